/// <summary>
/// Names of the game's scenes, from splash through level play.
/// </summary>
public enum SceneName
{
	Splash,
	WorldMap,
	Level,
	Loading,
	DeckBuilder,
	SkillUpgrade,
}
