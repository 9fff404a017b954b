using UnityEngine;

public class PlanetFactory
{
	public PlanetData planet;

	public EntityData[] entityPool;

	public int entityCursor;

	public PrebuildData[] prebuildPool;

	public CargoTraffic cargoTraffic;

	public SignData[] entitySignPool;

	public HPData[] entityHpPool;

	public EnemyData[] enemyPool;

	public int enemyCursor;

	public EnemyDFGroundSystem enemySystem;

	public ModelProto model;

	public int[] GetPrebuildDetailIdsAffectedByPose(int pcId)
	{
		throw new System.NotImplementedException("J1");
	}

	public int[] GetPowerNetDetailIdsAffectedByPose(int pcId)
	{
		throw new System.NotImplementedException("J1");
	}

	public VectorLF3 GetEnemyPos(int enemyId)
	{
		return enemyPool[enemyId].pos;
	}
}
