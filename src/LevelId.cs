/// <summary>
/// Every scene the game loads through LevelChanger; LevelsConfig maps each to its scene.
/// </summary>
public enum LevelId
{
	Logo,
	ComixZone,
	MenuMap,
	MenuChooseGames,
	Aquarium,
	Cleaning,
	Differences,
	Faces,
	Flappy,
	Kusachka,
	Match3,
	Memory,
	Music,
	PlaceItems,
	Quadrocopter,
	Train,
	Vitamin,
	WreckingTap
}
