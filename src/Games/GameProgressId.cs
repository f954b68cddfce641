namespace Games
{
	/// <summary>
	/// Progress rewards, named after the win count that opens them.
	/// </summary>
	public enum GameProgressId
	{
		GameFinishFirst,
		GameFinishFifth,
		GameFinishTenth
	}
}
