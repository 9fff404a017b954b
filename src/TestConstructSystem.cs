/*
 * Through OnGUI, draws the object id of the last build-history record while showDroneStats is set.
 * The other switches are not read here.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestConstructSystem : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnGUI()
	{
		if (!showDroneStats)
		{
			return;
		}
		string text = "";
		PlayerAction_Build playerAction_Build = GameMain.data.mainPlayer.controller.actionBuild;
		// With an empty history, the label is still drawn, with empty text.
		BuildHistoryRecord lastRecord = playerAction_Build.buildHistory.GetLastRecord();
		if (lastRecord != null)
		{
			text = text + lastRecord.objId + "\n";
		}
		GUI.Label(new Rect(0f, 0f, 1000f, 800f), text);
	}

	public bool showEntityIds;
	public bool showPrebuildIds;
	public bool showBuildTargets;
	public bool showRepairTargets;
	public bool showAutoReconstructTargets;
	public bool showConstructStats;
	public bool showDroneStats;
}
