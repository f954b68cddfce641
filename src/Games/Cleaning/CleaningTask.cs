/*
 * Base for one dirty spot that a tool is dropped onto. When the drag system compares a tool's type
 * with this task's type and they match, the task reports completion to the controller at once and
 * starts its subclass animation through Compared. It disables its collider after UsageTime, when
 * the tool's action ends.
 */
using UnityEngine;
using DG.Tweening;

namespace Games.Cleaning
{
	public abstract class CleaningTask : AbstractDragAndDropTarget<CleaningTaskType>
	{
		[SerializeField] protected CleaningTaskType _taskType = CleaningTaskType.broken;
		[SerializeField] protected Transform _helpWp;
		[SerializeField] protected Collider _collider = null;

		public CleaningTaskType TaskType { get { return this._taskType; } }
		public Transform HelpWp { get { return this._helpWp; } }

		/// <summary>
		/// Turning off the collider keeps the drag system from hitting this task again; subclasses
		/// extend this to snap their visuals to the cleaned state.
		/// </summary>
		public virtual void Deactivate()
		{
			this._collider.enabled = false;
		}

		public override bool Compare(CleaningTaskType taskType)
		{
			if(taskType == this._taskType)
			{
				// Completion is reported right away, while the collider stays on until the delayed
				// Deactivate runs.
				this.Invoke("Deactivate", CleaningInstrument.UsageTime);
				SceneController<CleaningGameController>.Instance.CompleteTask(this);
				this.Compared();
				return true;
			}
			return false;
		}

		protected abstract void Compared();
	}
}
