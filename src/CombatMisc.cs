/// <summary>
/// Small combat support types: statistic holders, stations, a config singleton, define defaults, a
/// seeded normal-vector generator, a frame counter and an identity translation.
/// </summary>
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
	public int dfRelayHP = 10000;

	public int dfBaseHP = 20000;

	public long dfRelayEnergyStore = 1000000;

	public int dfRelayMatterStore = 100;
}

public static class RandomTable
{
	/// <summary>
	/// A vector of three normal deviates with standard deviation scale, the same for the same seed.
	/// </summary>
	public static VectorLF3 SphericNormal(int seed, double scale)
	{
		// A new Random is made on each call, so the result depends only on seed and scale.
		System.Random random = new System.Random(seed);
		return new VectorLF3(Normal(random), Normal(random), Normal(random)) * scale;
	}

	private static double Normal(System.Random random)
	{
		// Box–Muller transform. 1 - NextDouble lies in (0, 1], so the logarithm is always finite.
		return System.Math.Sqrt(-2.0 * System.Math.Log(1.0 - random.NextDouble())) * System.Math.Cos(2.0 * System.Math.PI * random.NextDouble());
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
