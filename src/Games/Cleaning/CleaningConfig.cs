/*
 * Holds the cleaning game's settings as read from JSON: help timing and speed, a mud cleaning
 * time, and spawn limits for each task type. The JSON serializer fills the private fields through
 * their JsonProperty attributes, the read-only properties expose them, and GetTaskConfig picks the
 * limits for one task type.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Games.Cleaning
{
	[System.Serializable]
	public sealed class CleaningConfig 
	{
		[JsonProperty] private int _helpWaitTime = 0;
		[JsonProperty] private float _helpMoveSpeed = 0f;
		[JsonProperty] private int _mudCleaningTime = 0;
		[JsonProperty] private List<CleaningTaskConfig> _taskConfig = null;

		[JsonIgnore] public int HelpWaitTime { get { return this._helpWaitTime; } }
		[JsonIgnore] public float HelpMoveSpeed { get { return this._helpMoveSpeed; } }
		[JsonIgnore] public int MudCleaningTime { get { return this._mudCleaningTime; } }

		public CleaningTaskConfig GetTaskConfig(CleaningTaskType taskType)
		{
			// Returns the first entry whose type matches, or null when no entry has that type, so
			// a repeated type in the list is ignored after its first occurrence.
			return this._taskConfig.FirstOrDefault(a => a.TaskType == taskType);
		}
	}

	public class CleaningTaskConfig
	{
		[JsonProperty] private CleaningTaskType _taskType = CleaningTaskType.broken;
		/// <summary>
		/// MinCount and MaxCount are both inclusive bounds on how many tasks of this type the
		/// controller keeps active.
		/// </summary>
		[JsonProperty] private int _minCount;
		[JsonProperty] private int _maxCount;

		[JsonIgnore] public CleaningTaskType TaskType { get { return this._taskType; } }
		[JsonIgnore] public int MinCount { get { return this._minCount; } }
		[JsonIgnore] public int MaxCount { get { return this._maxCount; } }
	}
}
