/*
 * Runs the cleaning game. At init it trims each task type's scene-placed tasks down to a random
 * count taken from the config, then tracks completions to drive Progress, shows a help hint after
 * idle time and plays an end animation. Tasks report completion through CompleteTask, instruments
 * read TaskSpawnData to learn whether their type is finished, and the instrument set calls
 * CheckGameOver once its tools run out. Update advances the idle timer and each completion resets
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

namespace Games.Cleaning
{
	/// <summary>
	/// Модель игры "cleaning".
	/// </summary>
	public sealed class CleaningGameController : AbstractGameController<CleaningGameController, CleaningConfig> 
	{
		/// <summary>
		/// Each entry pairs a task type with its instrument and the scene tasks it can clean; the
		/// task lists shrink as tasks are trimmed or completed.
		/// </summary>
		[SerializeField] private List<CleaningTaskSpawnData> _taskSpawnData = new List<CleaningTaskSpawnData>();
		[SerializeField] private List<tk2dSprite> _endGameStars = new List<tk2dSprite>();

		private float _helpWaitTimer = 0f;
		private int _totalCount = 0;

		public List<CleaningTaskSpawnData> TaskSpawnData { get { return _taskSpawnData; } }

		/// <summary>
		/// Recomputed on every read by summing the remaining tasks of all types, so it reflects
		/// removals made by OnInitGame and CompleteTask.
		/// </summary>
		private int _currentTasksCount
		{
			get
			{
				var count = 0;
				this._taskSpawnData.ForEach(a => count += a.Tasks.Count);
				return count;
			}
		}

		protected override CleaningConfig LoadMiniGameConfig()
		{
			return FileManager.LoadConfigFromResources<CleaningConfig>(@"Games/GameCleaningConfig");
		}

		/// <summary>
		/// Keeps a random count of tasks per type between MinCount and MaxCount inclusive and
		/// deactivates the rest. If the roll is not below the scene count, nothing is removed; the
		/// total counts the tasks kept.
		/// </summary>
		protected override void OnInitGame()
		{
			foreach(var taskData in this.TaskSpawnData)
			{
				var taskConfig = this.Configs.GetTaskConfig(taskData.TaskType);
				// Integer Random.Range excludes its upper bound, hence the +1: with MinCount 2 and
				// MaxCount 4 the roll is 2, 3 or 4. Every type in TaskSpawnData needs a matching
				// config entry, since the lookup result is dereferenced here.
				var numToSpawn = Random.Range(taskConfig.MinCount, taskConfig.MaxCount + 1);
				while(numToSpawn < taskData.Tasks.Count)
				{ 
					// Removed tasks leave the list and lose their colliders, so they can't be
					// targeted and don't count toward the total.
					var task = taskData.Tasks.RemoveRandomItem();
					task.Deactivate();
				}
				// The total is the sum of the tasks kept and is the divisor for Progress, so it must
				// stay fixed once the game starts.
				this._totalCount += taskData.Tasks.Count;
			}
		}

		protected override void OnStartGame()
		{
			base.OnStartGame();
			SoundItemManager.PlayLocalizedSound("Audio.Games.Cleaning.Enter");
		}

		public void CompleteTask(CleaningTask task)
		{
			// A task whose type has no entry is ignored entirely, with no praise and no progress.
			var taskData = this._taskSpawnData.FirstOrDefault(a => a.TaskType == task.TaskType);
			if(taskData != null)
			{
				taskData.Tasks.Remove(task);
				SceneController<GamesCharactersController>.Instance.ShowPraise();
				// Resetting the idle timer puts the next hint a full HelpWaitTime after each
				// completion.
				this._helpWaitTimer = 0f;
				// Example: with 6 tasks kept and 2 left after this removal, Progress becomes 1 -
				// 2/6 ≈ 0.67; when none remain it reaches 1.
				this.Progress = 1f - (float)this._currentTasksCount / this._totalCount;
			}
		}

		/// <summary>
		/// Ends the game only when every type's task list is empty; the instrument set calls this
		/// after its queue runs out.
		/// </summary>
		public void CheckGameOver()
		{
			foreach(var taskData in this._taskSpawnData)
			{
				if(taskData.Tasks.Count > 0)
					return;
			}
			this.GameOver();
		}

		protected override void Update()
		{
			this._helpWaitTimer += Time.deltaTime;
			// HelpWaitTime is compared with accumulated frame time in seconds; when it elapses a
			// hint is shown and the timer starts again from zero.
			if(this._helpWaitTimer >= this.Configs.HelpWaitTime)
			{
				this._helpWaitTimer = 0f;
				this.ShowHelp();
			}
		}

		/// <summary>
		/// Hints only at the first type, in list order, that still has tasks, picking one of its
		/// tasks at random; shows nothing when all lists are empty.
		/// </summary>
		private void ShowHelp()
		{
			foreach(var taskData in this._taskSpawnData)
			{
				if(taskData.Tasks.Count > 0)
				{
					taskData.Instrument.ShowHelp(taskData.Tasks.GetRandomItem());
					break;
				}
			}
		}

		protected override void OnEndGame()
		{
			// Each star starts after its own random delay of 0 to 1 seconds; ShowPopup is invoked
			// by name 3.5 seconds later, after the longest star sequence of 1 + 1.2 seconds.
			this._endGameStars.ForEach(a => this.EndGameStarAnim(a, Random.Range(0f , 1f)));
			this.Invoke("ShowPopup", 3.5f);
		}

		/// <summary>
		/// Timeline from the delay: fade to 0.8 alpha over 0.2 s, scale up and back twice (4 yoyo
		/// steps of 0.3 s, 1.2 s in all) while spinning one full turn over the same 1.2 s, then
		/// fade out over the last 0.2 s, starting at delay + 1.0.
		/// </summary>
		private void EndGameStarAnim(tk2dSprite sprite, float delay)
		{
			var oneStepDuration = 0.3f;
			sprite.SetAlpha(0.8f, 0.2f).SetDelay(delay);
			sprite.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), oneStepDuration).SetLoops(4, LoopType.Yoyo).SetDelay(delay);
			sprite.transform.DORotate(new Vector3(0f, 0f, 360f), oneStepDuration * 4f, RotateMode.FastBeyond360).SetDelay(delay);
			sprite.SetAlpha(0f, 0.2f).SetDelay(delay + oneStepDuration * 4f - 0.2f);
		}
	}

	/// <summary>
	/// Set in the inspector: groups one task type with the instrument that cleans it and the tasks
	/// placed in the scene.
	/// </summary>
	[System.Serializable]
	public class CleaningTaskSpawnData
	{
		[SerializeField] private string _description = null;
		[SerializeField] private CleaningTaskType _taskType = CleaningTaskType.broken;
		[SerializeField] private CleaningInstrument _instrument = null;
		[SerializeField] private List<CleaningTask> _tasks = new List<CleaningTask>();

		public CleaningTaskType TaskType { get { return this._taskType; } }
		public CleaningInstrument Instrument { get { return this._instrument; } }
		public List<CleaningTask> Tasks { get { return this._tasks; } }
	}
}
