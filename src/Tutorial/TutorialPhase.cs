namespace Tutorial
{
	/// <summary>
	/// Stored as an int and advanced by one, so complete must stay last.
	/// </summary>
	public enum TutorialPhase
	{
		start,
		complete
	}
}
