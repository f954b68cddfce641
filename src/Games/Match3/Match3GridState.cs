namespace Games.Match3
{
	/// <summary>
	/// Input is taken only in none, so none must stay first.
	/// </summary>
	public enum Match3GridState
	{
		none,
		moving,
		droping
	}
}
