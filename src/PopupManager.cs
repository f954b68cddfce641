/*
 * Owns the single open popup. On Awake it builds the popup camera and its background dummy. It
 * instantiates popup prefabs under itself and destroys the open popup when a scene loads. Asking
 * for a popup while one is open hides the current one first, and its hide callback reopens the
 * cached id after 0.1 s.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public sealed class PopupManager : SingletonMonoBehaviour<PopupManager>
{
	private PopupDictionary _popupDictionary;

	private PopupDummy _popupBackDummy;

	private AbstractPopupScreen _activePopup;

	private Camera _popupsCamera;

	private bool _isOpenAnotherPopup;

	private PopupId _cachedPopupId;
	
	private const string PopupsCameraResourcesPath = "GUI/Popups/PopupsCamera";

	/// <summary>
	/// Created on first access, so the config file loads the first time a popup is looked up.
	/// </summary>
	public PopupDictionary PopupDictionary
	{
		get
		{
			if (_popupDictionary == null)
			{
				_popupDictionary = new PopupDictionary();
			}
			return _popupDictionary;
		}
	}

	public bool IsPopupOpened
	{
		get
		{
			return _activePopup != null;
		}
	}

	public tk2dCamera TK2DCamera { get; private set; }

	public static event Action<PopupId> OnPopupShow;

	public static event Action<PopupId> OnPopupHide;

	protected override void OnEnable()
	{
		SceneManager.sceneLoaded += OnLevelLoaded;
	}

	protected override void OnDisable()
	{
		SceneManager.sceneLoaded -= OnLevelLoaded;
	}

	protected override void OnLevelLoaded(Scene scene, LoadSceneMode loadSceneMode)
	{
		if (_activePopup != null)
		{
			Destroy(_activePopup.gameObject);
		}

		// Resets the background dummy at once, hidden with its block collider off, because the
		// popup it backed is gone.
		_popupBackDummy.Hide(0f);
		_popupBackDummy.SetBlockColliderState(false);
	}

	protected override void OnAwake()
	{
		GameObject popupsCameraObject = Instantiate(Resources.Load(PopupsCameraResourcesPath)) as GameObject;
		_popupsCamera = popupsCameraObject.GetComponent<Camera>();
		TK2DCamera = popupsCameraObject.GetComponent<tk2dCamera>();
		popupsCameraObject.transform.SetParent(transform);
		popupsCameraObject.transform.localPosition = new Vector3(0f, 0f, -200f);
		_popupBackDummy = popupsCameraObject.GetComponentInChildren<PopupDummy>();
	}

	public void ShowPopup(PopupId popupId)
	{
		// While a switch is pending, new requests are dropped, not queued.
		if (!_isOpenAnotherPopup)
		{
			PopupData popupData = PopupDictionary.GetObject(popupId);
			// An id with no config entry opens nothing.
			if (popupData == null)
			{
				return;
			}
			if (_activePopup != null)
			{
				// To switch popups, the new id is remembered and the current popup is hidden.
				// ComleteHidePopup then reopens the cached id after its delay.
				_isOpenAnotherPopup = true;
				_cachedPopupId = popupData.PopupId;
				_activePopup.Hide(ComleteHidePopup);
			}
			else
			{
				UnityEngine.Object popupPrefab = Resources.Load(popupData.ResourcesPath);
				// If the prefab is missing, nothing opens and no event is raised.
				if (popupPrefab != null)
				{
					GameObject popupObject = Instantiate(popupPrefab) as GameObject;
					popupObject.transform.SetParent(transform);
					popupObject.transform.localPosition = new Vector3(0f, 0f, -120f);
					_activePopup = popupObject.GetComponent<AbstractPopupScreen>();
					_activePopup.Show(popupData.PopupId, _popupsCamera);
					if (popupData.PopupType == PopupType.Blocked)
					{
						_popupBackDummy.Show();
					}
					else
					{
						// A Blocked popup switched for this one left the dummy shown.
						_popupBackDummy.Hide(0.2f);
					}
					_popupBackDummy.SetBlockColliderState(true);
					if (PopupManager.OnPopupShow != null)
					{
						PopupManager.OnPopupShow(popupId);
					}
				}
			}
		}
	}

	public void HidePopup()
	{
		if (_activePopup != null)
		{
			_activePopup.Hide(ComleteHidePopup);
		}
	}

	private void ComleteHidePopup()
	{
		if (PopupManager.OnPopupHide != null)
		{
			PopupManager.OnPopupHide(_activePopup.PopuData.PopupId);
		}
		Destroy(_activePopup.gameObject);
		if (_isOpenAnotherPopup)
		{
			// OpenPopupWithDelay clears the pending flag before calling ShowPopup. Without that,
			// its guard would drop the cached request.
			SingletonMonoBehaviour<PopupManager>.Instance.StartCoroutine(SingletonMonoBehaviour<PopupManager>.Instance.OpenPopupWithDelay());
		}
		else
		{
			// Destroy takes effect at the end of the frame, so _activePopup and its data can still
			// be read here. After that, Unity's null comparison treats it as gone, which clears
			// IsPopupOpened.
			if (_activePopup.PopuData.PopupType == PopupType.Blocked)
			{
				_popupBackDummy.Hide(0.2f);
			}
			_popupBackDummy.SetBlockColliderState(false);
		}
	}

	private IEnumerator OpenPopupWithDelay()
	{
		yield return new WaitForSeconds(0.1f);
		_isOpenAnotherPopup = false;
		ShowPopup(_cachedPopupId);
	}
}
