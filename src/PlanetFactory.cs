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

	/// <summary>
	/// The entities upstream of the entity at pcId (the made factories give each entity its own id
	/// as pcId): the belt pieces that feed it and whatever feeds its own belt piece.
	/// </summary>
	public int[] GetPrebuildDetailIdsAffectedByPose(int pcId)
	{
		System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
		BeltComponent[] beltPool = cargoTraffic.beltPool;
		for (int i = 1; i < beltPool.Length; i++)
		{
			if (beltPool[i].id > 0 && BeltDownstream(beltPool[i]) == pcId)
			{
				ids.Add(beltPool[i].entityId);
			}
			if (beltPool[i].id > 0 && beltPool[i].entityId == pcId && beltPool[i].inputEntityId > 0)
			{
				ids.Add(beltPool[i].inputEntityId);
			}
		}
		return ids.ToArray();
	}

	/// <summary>
	/// The entities downstream of the entity at pcId: the belt pieces it feeds and what its own belt
	/// piece feeds.
	/// </summary>
	public int[] GetPowerNetDetailIdsAffectedByPose(int pcId)
	{
		System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
		BeltComponent[] beltPool = cargoTraffic.beltPool;
		for (int i = 1; i < beltPool.Length; i++)
		{
			if (beltPool[i].id > 0 && beltPool[i].entityId == pcId && BeltDownstream(beltPool[i]) > 0)
			{
				ids.Add(BeltDownstream(beltPool[i]));
			}
			if (beltPool[i].id > 0 && beltPool[i].inputEntityId == pcId)
			{
				ids.Add(beltPool[i].entityId);
			}
		}
		return ids.ToArray();
	}

	private int BeltDownstream(BeltComponent belt)
	{
		return belt.nextBeltId > 0 ? cargoTraffic.beltPool[belt.nextBeltId].entityId : belt.outputEntityId;
	}

	public VectorLF3 GetEnemyPos(int enemyId)
	{
		return enemyPool[enemyId].pos;
	}
}
