/// <summary>
/// Plain data holder for a sector, star, relay pool with its cursor, time scale, gene bounds and a
/// CombatStatistics whose Add methods only add to running totals.
/// </summary>
public class EnemyDFHiveSystem
{
	public SpaceSector sector;

	public StarData starData;

	public DFRelayComponent[] relayPool;

	public int relayCursor;

	public double timeScale;

	public int minBirthGene;

	public int maxBirthGene;

	public CombatStatistics combatStatistics;
}

public class CombatStatistics
{
	public long energyStored;

	public int matterStored;

	public void AddEnergyAmount(long amount)
	{
		energyStored += amount;
	}

	public void AddMatterAmount(int amount)
	{
		matterStored += amount;
	}
}
