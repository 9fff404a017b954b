/// <summary>
/// Plain value structs of ids, hit points and state fields; EnemyData also carries double-precision
/// position and velocity.
/// </summary>
public struct EnemyData
{
	public int id;

	public int dfInherited;

	public int baseId;

	public int combatStat;

	public int hp;

	public VectorLF3 pos;

	public VectorLF3 vel;
}

public struct DFRelayComponent
{
	public int id;

	public int planetId;

	public float hatred;

	public int hp;

	public int targetState;

	public int posState;
}

public struct DFGBaseComponent
{
	public int id;

	public int hp;
}
