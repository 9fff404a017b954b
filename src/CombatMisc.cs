public class GameStatData
{
	public SandboxStatistics sandboxStatistics;
}

public class SandboxStatistics
{
	public int totalRelayCount;
}

public class GalacticTransport
{
	public StationComponent[] stationPool;
}

public class StationComponent
{
	public bool isCollector;
}

public class ConfigSingleton<T> where T : new()
{
	public static T instance = new T();
}

public class DysonSphereDefineContainer
{
	public int dfRelayHP;

	public int dfBaseHP;

	public long dfRelayEnergyStore;

	public int dfRelayMatterStore;
}

public static class RandomTable
{
	public static VectorLF3 SphericNormal(int seed, double scale)
	{
		throw new System.NotImplementedException("J11");
	}
}

public static class StatisticData
{
	public static int frame => UnityEngine.Time.frameCount;
}

public static class Localization
{
	public static string Translate(this string s)
	{
		return s;
	}
}
