/*
 * A Unity component with Start, Update and OnGUI hooks whose inspector fields sit under three
 * headers. They describe a stat plan to add or a plan id to remove, a chart to add at a grid
 * position from a preset usage and index or a chart index to remove, and a switch for showing stat
 * plans, next to GameData and CustomCharts references.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestDashboard : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnGUI()
	{
	}
	[Header("统计项相关")]
	public EStatPlanType planType;

	public int[] filters;

	public bool addStatPlan;

	public int removeStatPlanId;

	public bool removeStatPlan;

	[Header("Dashboard相关")]
	public int selectStatPlanId;

	public int viewPageIndex;

	public Vector2Int addPos;

	public ChartPresets.EUsage addPresetUsage;

	public int addPresetIndex;

	public bool addChart;

	public int removeChartIndex;

	public bool removeChart;

	[Header("渲染相关")]
	public bool showStatPlans;
	public GameData gameData;
	public CustomCharts charts;
}
