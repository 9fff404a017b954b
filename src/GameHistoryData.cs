using UnityEngine;

public class GameHistoryData
{
	public float logisticCourierSpeed;

	public float[] dfHiveThreat;

	public int universeObservationLevel;

	public CombatSettings combatSettings;

	public void DFTryAddAlert(Vector3 pos, int level)
	{
		throw new System.NotImplementedException("J11");
	}
}

public struct CombatSettings
{
	public float attackScale;
}
