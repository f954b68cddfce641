using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace MenuChooseGames
{
	/// <summary>
	/// Paged sideways scroll: a drag moves _content, and on release it closes softly onto the
	/// nearest page (or the next one after a flick). Page i is centred when _content sits at
	/// local x = -i * _pageWidth. _pageMarks shows which page is current.
	/// </summary>
	public abstract class SoftClosingScroll : BaseMonoBehaviour
	{
		private const float DragThreshold = 0.2f;
		private const float FlickPart = 0.15f;

		[SerializeField] private Transform _content;
		[SerializeField] private float _pageWidth = 10.24f;
		[SerializeField] private int _pagesCount = 1;
		[SerializeField] private float _closingTime = 0.3f;
		[SerializeField] private List<GameObject> _pageMarks = new List<GameObject>();

		private bool _isTouched;
		private bool _isScrolling;
		private float _touchStartX;
		private float _contentStartX;

		protected virtual void OnStartScroll()
		{
		}

		protected virtual void OnEndScroll()
		{
		}

		protected virtual void OnUpdate()
		{
		}

		/// <summary>
		/// Closes onto the page (clamped to the pages there are), then calls OnEndScroll.
		/// </summary>
		protected void MoveToPos(int index)
		{
			index = Mathf.Clamp(index, 0, _pagesCount - 1);
			OnStartScroll();
			_content.DOKill();
			_content.DOLocalMoveX(-index * _pageWidth, _closingTime).SetEase(Ease.OutCubic).OnComplete(OnEndScroll);
		}

		protected void UpdateScrollPages(int index)
		{
			for (int i = 0; i < _pageMarks.Count; i++)
			{
				_pageMarks[i].SetActive(i == index);
			}
		}

		protected override void Update()
		{
			if (!SingletonMonoBehaviour<PopupManager>.Instance.IsPopupOpened)
			{
				HandleInput();
			}
			OnUpdate();
		}

		private void HandleInput()
		{
			float x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
			if (Input.GetMouseButtonDown(0))
			{
				_isTouched = true;
				_isScrolling = false;
				_touchStartX = x;
				_contentStartX = _content.localPosition.x;
			}

			if (!_isTouched)
			{
				return;
			}

			float delta = x - _touchStartX;
			if (Input.GetMouseButton(0))
			{
				if (!_isScrolling && Mathf.Abs(delta) > DragThreshold)
				{
					// Buttons are switched off first, so the drag does not end in a click.
					_isScrolling = true;
					_content.DOKill();
					OnStartScroll();
				}

				if (_isScrolling)
				{
					float newX = Mathf.Clamp(_contentStartX + delta, -(_pagesCount - 0.5f) * _pageWidth, _pageWidth / 2);
					_content.localPosition = new Vector3(newX, _content.localPosition.y, _content.localPosition.z);
				}
			}
			else
			{
				_isTouched = false;
				if (_isScrolling)
				{
					_isScrolling = false;
					int startPage = Mathf.RoundToInt(-_contentStartX / _pageWidth);
					int page = Mathf.RoundToInt(-_content.localPosition.x / _pageWidth);
					if (page == startPage && Mathf.Abs(delta) > _pageWidth * FlickPart)
					{
						page -= (int)Mathf.Sign(delta);
					}
					MoveToPos(page);
				}
			}
		}
	}
}
