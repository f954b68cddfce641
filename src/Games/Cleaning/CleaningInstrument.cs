/*
 * A draggable cleaning tool for one task type. Dragging switches its animator to the drag state,
 * plays its voice line and moves the inner visual toward the touch point. On release, if the drag
 * base finds a matching target, the tool plays its action state and sound for UsageTime before
 * returning; otherwise it returns at once. Back home, it checks whether its type has tasks left
 * and, if none, hands over to the next tool in the set. It also draws the help hint, a faint copy
 * of its sprite gliding to a task.
 */
using UnityEngine;
using DG.Tweening;

namespace Games.Cleaning
{
	public sealed class CleaningInstrument : AbstractDragAndDropItem<CleaningTaskType, CleaningTask> 
	{
		/// <summary>
		/// Seconds the action animation runs before the tool returns; tasks use the same value so
		/// their cleaning animations end when the tool leaves.
		/// </summary>
		public const float UsageTime = 2f;
		private const string StateName = "State";
		/// <summary>
		/// State values written to the animator's integer parameter named by StateName.
		/// </summary>
		private const int IdleState = 0;
		private const int DragState = 1;
		private const int ActionState = 2;

		[SerializeField] private Transform _castPoint = null;
		[SerializeField] private Transform _rootTransform = null;
		[SerializeField] private Animator _animator = null;
		[SerializeField] private CleaningTaskType _taskType = CleaningTaskType.broken;
		[SerializeField] private Transform _innerObj = null;
		[SerializeField] private Transform _helpParent = null;
		[SerializeField] private CleaningInstrumentSet _instrumentSet = null;
		[SerializeField] private string _sfx = null;
		[SerializeField] private string _toolVoice = null;

		/// <summary>
		/// Local offset added to the touch point when moving the inner visual during a drag.
		/// </summary>
		[SerializeField] private Vector2 _tweenObjDragOffset = new Vector2(0f, 0f);
        
		/// <summary>
		/// Captured in Awake so GoToOriginPos returns the tool to the placement it had at load.
		/// </summary>
		private Vector3 _startPos;
		private Transform _touchWp;
		private Transform _spriteChild;
		private tk2dSprite _helpPhantom;
		/// <summary>
		/// Makes GoToOriginPosEnd advance the instrument set at most once for this tool.
		/// </summary>
		private bool _isHidden = false;

		public Transform RootTransform { get { return this._rootTransform; } }

		protected override CleaningTaskType _id { get { return _taskType; } }

		protected override void Awake()
		{
			base.Awake();
			this._startPos = this.transform.localPosition;
		}

		protected override Vector3 GetOriginPos()
		{
			return this._startPos;
		}

		private void SetAnimatorState(int state)
		{
			this._animator.SetInteger(StateName, state);
		}

		protected override void StartDrag()
		{
			this.SetAnimatorState(DragState);
			SoundItemManager.StopSound(SoundItemManager.SoundKeyType.tag, "toolvoice", 0.2f);
			SoundItemManager.PlayLocalizedSound(this._toolVoice, "toolvoice", null);
			// The touch helper is created on the first drag as a child of the tool and reused
			// afterwards.
			if(_touchWp == null)
			{
				var touchWpObj = new GameObject("touchWp");
				touchWpObj.transform.SetParent(this.transform);
				this._touchWp = touchWpObj.transform;
				this._touchWp.localPosition = Vector3.zero;
			}
			this._touchWp.position = GetTouchPos();

			// Converting the touch to the helper's local position gives the offset in this tool's
			// own space for the inner visual to move to.
			this.MoveTweenObjToPos(this._touchWp.localPosition + new Vector3(this._tweenObjDragOffset.x, this._tweenObjDragOffset.y, 0f));
		}

		/// <summary>
		/// Needs _touchWp to exist, because its current z is kept so only x and y follow the
		/// finger; reads the first touch only.
		/// </summary>
		private Vector3 GetTouchPos()
		{
			var pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			return new Vector3(pos.x, pos.y, this._touchWp.position.z);
		}
        
		protected void MoveTweenObjToPos(Vector3 newPos)
		{
			// Killing running tweens on the inner object first keeps a new move from competing
			// with an earlier one when drags start and end quickly.
			DOTween.Kill(this._innerObj);
			this._innerObj.DOLocalMove(newPos, 0.2f);
		}

		protected override void EndDrag()
		{
			// FindTarget comes from the drag base; a matching task runs CleaningTask.Compare
			// there, which completes the task.
			if(this.FindTarget())
			{
				this.SetAnimatorState(ActionState);
				SoundItemManager.PlaySound(this._sfx);
                // GoBack is delayed by UsageTime so the action animation plays at the target
                // before the tool returns.
                this.Invoke("GoBack", UsageTime);
			}
			else
			{
				this.GoBack();
			}
		}

		private void GoBack()
		{
			this.DragEnabled = false;
			this.GoToOriginPos();
			this.MoveTweenObjToPos(Vector3.zero);
			this.SetAnimatorState(IdleState);
		}

		protected override void GoToOriginPosEnd()
		{
			// Once no tasks of this tool's type remain, the tool stops accepting drags and the set
			// moves on to the next instrument. The lookup expects TaskSpawnData to hold an entry
			// for this type.
			if(!this._isHidden && SceneController<CleaningGameController>.Instance.TaskSpawnData.Find(a => a.TaskType == this._taskType).Tasks.Count == 0)
			{
				this.DragEnabled = false;
				this._isHidden = true;
				this._instrumentSet.NextInstrument();
			}
		}

		/// <summary>
		/// A drop on a target needs no extra work here, since the task reacts in its own Compare.
		/// </summary>
		protected override void OnTargetPlace(CleaningTask target)
		{
			// nothing
		}

		protected override Vector3 GetCastPoint()
		{
			return this._castPoint.position;
		}

		public void ShowHelp(CleaningTask task)
		{
			// The hint sprite is built once by cloning the tool's "obj/sprite" child under
			// _helpParent, with any "particles" child turned off, and is reused for every later
			// hint.
			if(this._helpPhantom == null)
			{
				this._spriteChild = this.transform.FindChild("obj").FindChild("sprite");
				this._helpPhantom = Instantiate(this._spriteChild.gameObject, this._helpParent).GetComponent<tk2dSprite>();
				var particles = this._helpPhantom.transform.Find("particles");
				if(particles != null)
				{
					particles.gameObject.SetActive(false);
				}
			}

			// Re-parenting to the task's help waypoint and then tweening the local position to
			// zero makes the copy start where the real sprite is and end on that waypoint.
			this._helpPhantom.transform.SetParent(task.HelpWp);
			this._helpPhantom.transform.position = this._spriteChild.position;
			this._helpPhantom.transform.rotation = this._spriteChild.rotation;
			this._helpPhantom.SetAlpha(0.3f, 0f);

			// The duration is the x-y distance divided by HelpMoveSpeed, which keeps the glide
			// speed constant: a gap of 6 units at speed 3 takes 2 seconds.
			var moveTime = Vector2.Distance(new Vector2(this._spriteChild.position.x, this._spriteChild.position.y), new Vector2(task.transform.position.x, task.transform.position.y)) / SceneController<CleaningGameController>.Instance.Configs.HelpMoveSpeed;
			this._helpPhantom.transform.DORotate(new Vector3(0f, 0f, 45f), moveTime);
			this._helpPhantom.transform.DOLocalMove(Vector3.zero, moveTime).OnComplete(() =>
			{
				// On arrival the copy stays in place and fades out over 0.2 s.
				this._helpPhantom.SetAlpha(0f, 0.2f);
			});
		}
	}
}
