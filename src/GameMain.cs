/// <summary>
/// The running game. Its statics read the one GameData the game has loaded.
/// </summary>
public class GameMain
{
	public static GameMain instance;

	public GameData gameData;

	public bool fullscreenPaused;

	public static GameData data => instance?.gameData;

	public static GameHistoryData history => data?.history;

	public static PlanetData localPlanet => data?.localPlanet;

	public static bool isFullscreenPaused => instance != null && instance.fullscreenPaused;
}
