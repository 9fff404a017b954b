/*
 * A Unity component with OnEnable, OnDisable and Update hooks, conversions between thread-count
 * option and real values, and steps for preparing test data and moving through conditions. It
 * holds a GameThreadController, a timer, a testing flag, begin and end counters, and a ulong
 * worker mask.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestCustomThreadCondition : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEnable()
	{
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ThreadCountOption2Real()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ThreadCountReal2Option()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareTestData()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool MoveToNextPossibleCondition()
	{
		return false;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ulong GetNextMainThreadCombination(ulong current, ulong mainThreadMask)
	{
		return 0UL;
	}
	[Header("恢复当前设置")]
	[SerializeField]
	public bool refresh;
	[Header("更新线程数")]
	[SerializeField]
	public int workerThreadCount;
	[SerializeField]
	public bool updateWorkThreadCount;
	[Header("更新Mask")]
	[SerializeField]
	public string mainThreadMask;

	/// <summary>
	/// Starts as an empty list rather than null, so a new component already has a list to add masks
	/// to.
	/// </summary>
	[SerializeField]
	public List<string> workerThreadMasks = new List<string>();

	[SerializeField]
	public bool updateThreadMask;

	[Header("在当前主线程掩码和线程数设置下测试一些可能卡顿的情况")]
	[SerializeField]
	public bool testPossibleConditions;
	[SerializeField]
	public bool moveNext;
	public GameThreadController threadCtrl;
	public float timer;

	public bool isTesting;

	public long beginCounter;

	public long endCounter;

	public ulong testWorkerThreadMask;
}
