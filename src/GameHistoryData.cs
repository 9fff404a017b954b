/*
 * Plain history fields plus a list of alert positions and levels; DFTryAddAlert always appends, so
 * repeated alerts for one position are all kept.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameHistoryData
{
	public float logisticCourierSpeed;

	public float[] dfHiveThreat;

	public int universeObservationLevel;

	public CombatSettings combatSettings;

	public List<(Vector3 pos, int level)> dfAlerts = new List<(Vector3 pos, int level)>();

	public void DFTryAddAlert(Vector3 pos, int level)
	{
		dfAlerts.Add((pos, level));
	}
}

public struct CombatSettings
{
	public float attackScale;
}
