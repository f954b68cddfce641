namespace Games.Cleaning
{
	/// <summary>
	/// One kind of mess, each fixed by its own instrument.
	/// </summary>
	public enum CleaningTaskType
	{
		broken,
		mud,
		electric,
		commode
	}
}
