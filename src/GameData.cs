/// <summary>
/// Plain container of the game's history, statistics, player, local planet, hives and transport.
/// </summary>
public class GameData
{
	public GameHistoryData history;

	public GameStatData statistics;

	public Player mainPlayer;

	public PlanetData localPlanet;

	public EnemyDFHiveSystem[] dfHivesByAstro;

	public GalacticTransport galacticTransport;

	public BlackboxSystem blackboxSystem;
}
