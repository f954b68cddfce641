namespace Games
{
	public enum GamesId
	{
		aquarium,
		cleaning,
		differences,
		faces,
		flappy,
		kusachka,
		match3,
		memory,
		music,
		placeItems,
		quadrocopter,
		train,
		vitamin,
		wreckingTap
	}
}
