namespace Games
{
	public enum GameStates
	{
		init,
		play,
		end
	}
}
