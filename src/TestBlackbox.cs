using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestBlackbox : MonoBehaviour
{
	public bool active
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return isActiveAndEnabled;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateBlackbox()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDrawGizmos()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnGUI()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DrawContextDetails(BlackboxContext context, BlackboxSystem blackboxSystem, GUIStyle normalStyle, GUIStyle titleStyle)
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DrawMonitorStats(PathMonitor[] monitors, BlackboxRecipeTopology recipeTopology, bool isInputMode, GUIStyle style)
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DrawEntityNameRef(int entityId, EntityData[] entityPool, GUIStyle style)
	{
	}
	public GameData gameData;
	public int[] testInputMonitors;
	public int[] testOutputMonitors;
	[Header("ScanSetting")]
	public BlackboxScanSettings scanSettings;
	
	[Header("Control")]
	public bool createBlackbox;
	public EBlackboxControlState state;
	public int inspectingSourceId;
	public Vector2 guiScrollPos;
	public int expandedContextId;
	public Dictionary<int, float> totalValues;
}
