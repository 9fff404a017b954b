/*
 * Drives blackbox contexts on the local planet from the inspector. Ticking createBlackbox makes
 * the next Update build a source by scanning the factory with the two monitor id arrays and
 * scanSettings, bind a new context to it, and switch state to Running. From then on, each Update
 * advances every context and runs validation once a context leaves Idle or its monitors pass the
 * Idle test. gameData is assigned by CreateBlackbox and read by Update, so the creation step has
 * to happen before the Running branch.
 */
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
		// The toggle acts as a one-shot button: it is cleared before the call, so one tick creates
		// exactly one blackbox.
		if (createBlackbox)
		{
			createBlackbox = false;
			CreateBlackbox();
		}
		if (state != EBlackboxControlState.Running)
		{
			return;
		}
		BlackboxSystem blackboxSystem = gameData.blackboxSystem;
		PlanetFactory factory = gameData.localPlanet.factory;
		BlackboxSource[] sourcePool = blackboxSystem.blackboxSources.buffer;
		// Slot 0 of the context pool is skipped; entries run from 1 up to cursor minus one.
		for (int i = 1; i < blackboxSystem.blackboxContexts.cursor; i++)
		{
			BlackboxContext context = blackboxSystem.blackboxContexts.buffer[i];
			// InternalUpdate runs before the test, so the test sees the state after this update.
			// Any non-Idle context validates. An Idle context validates only when every monitor
			// has itemCount above 0 and a steady first result. itemCount is checked first, so
			// analysisResults[0] is read only for monitors that have seen items, and an empty
			// pathMonitors array passes TrueForAll.
			context.InternalUpdate(factory, sourcePool);
			// A bound context is judged once every monitored flow has settled.
			if (context.state != EBlackboxContextState.Idle || System.Array.TrueForAll(context.pathMonitors, m => m.itemCount > 0 && m.analysisResults[0].isSteady))
			{
				context.ExecuteValidation(sourcePool);
			}
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateBlackbox()
	{
		gameData = GameMain.data;
		BlackboxSystem blackboxSystem = gameData.blackboxSystem;
		PlanetFactory factory = gameData.localPlanet.factory;
		BlackboxSource source = blackboxSystem.blackboxSources.Add();
		// The monitor arrays are cloned, and a null array stays null through ?., so the scan works
		// on its own copies and the inspector arrays keep their entered values. scanSettings is
		// passed by ref, so the scan may change it.
		source.ScanTopologies(factory, (int[])testInputMonitors?.Clone(), (int[])testOutputMonitors?.Clone(), ref scanSettings);
		blackboxSystem.blackboxContexts.Add().BindBlackboxSource(source.id, factory, blackboxSystem.blackboxSources.buffer);
		state = EBlackboxControlState.Running;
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
