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

	public int GetNearestDFAlert(ref Vector3 pos, string radius, object filter)
	{
		throw new System.NotImplementedException("J11");
	}
}
