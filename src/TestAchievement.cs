/*
 * A Unity component with a static instance field, a set of header-labelled bool switches, an
 * enable string and an array of AchievementStateDisplay records, run through the Start, OnDestroy
 * and Update hooks.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
public class TestAchievement : MonoBehaviour
{
	public static TestAchievement instance;
	[Header("无视作弊")]
	public bool ignoreGameAbnormal;
	[Header("无视玩家不一致")]
	public bool ignoreNotSelfGame;
	[Header("解锁所有成就")]
	public bool unlockAll;
	[Header("重置所有成就")]
	public bool resetAll;
	[Header("重置所有平台成就")]
	public bool resetAllOnlyPlatform;
	[Header("启用成就")]
	public bool enableAchievement;
	public string achEnableStr;
	public AchievementStateDisplay[] states;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}
	/// <summary>
	/// Serializable so that each record in states appears in the inspector. progressValue,
	/// targetValue and unlockTick are long, and the resetNow and unlockNow flags sit inside the
	/// record they act on.
	/// </summary>
	[Serializable]
	public struct AchievementStateDisplay
	{
		public string name;
		public string desc;
		public int id;
		public long progressValue;
		public long targetValue;
		public bool unlocked;
		public long unlockTick;
		public bool resetNow;
		public bool unlockNow;
	}
}
