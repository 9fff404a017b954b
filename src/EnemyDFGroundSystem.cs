using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class EnemyDFGroundSystem
{
	public DFRelayComponent[] relayPool;

	public int relayCursor;

	public DFGBaseComponent[] basePool;

	public int baseCursor;

	public double timeScale;

	public int[][] spaceDroneIds;

	public int spaceDroneCount;

	public int energyMaxEnemyDrone;

	/// <summary>
	/// The id (index + 1) of the history's alert nearest to pos within radius, which pos is moved
	/// to; 0 when there is none.
	/// </summary>
	public int GetNearestDFAlert(ref Vector3 pos, string radius, object filter)
	{
		List<(Vector3 pos, int level)> alerts = GameMain.history.dfAlerts;
		float nearest = float.Parse(radius, CultureInfo.InvariantCulture);
		int id = 0;
		for (int i = 0; i < alerts.Count; i++)
		{
			float distance = (alerts[i].pos - pos).magnitude;
			if (distance <= nearest)
			{
				nearest = distance;
				id = i + 1;
			}
		}
		if (id > 0)
		{
			pos = alerts[id - 1].pos;
		}
		return id;
	}
}
