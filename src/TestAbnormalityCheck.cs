/*
 * A Unity component that publishes a static instance field and carries many inspector fields.
 * These include an array of AbnormalityDisplay records, save and version values, print and
 * message-box switches, and a long series of header-grouped bool switches, each followed by the
 * ids or values placed with it. Start, OnDestroy and Update are Unity lifecycle hooks, and
 * GameTick takes a long time value.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestAbnormalityCheck : MonoBehaviour
{
	/// <summary>
	/// Static field of the component's own type, so the class holds at most one shared reference at
	/// a time, reachable without a scene lookup.
	/// </summary>
	public static TestAbnormalityCheck instance;
	public AbnormalityDisplay[] displayDatas;

	[Header("存档创建时间")]
	public string createTime = "";

	[Header("检测版本")]
	public int checkVersion = 20230829;
	public string gameAbnormalState = "";

	[Header("打印当前星系结构点数&细胞点数&戴森球总发电量")]
	public bool printDysonPower;

	[Header("开启打印老版本异常信息")]
	public bool openPrintOldGameInfo;

	[Header("显示MessageBox")]
	public bool showMessageBox;
	public string title = "";
	public string text = "";
	public string btn1 = "";
	public string btn2 = "";

	[Header("*增加物品消耗量")]
	public bool addConsumption;
	public int itemId = 0;
	public int consumption = 0;

	[Header("*直接解锁公式")]
	public bool unlockRecipe;
	public int recipeId = 0;

	[Header("*直接解锁科技")]
	public bool unlockTech;
	public int techId = 0;

	[Header("*修改ItemProto")]
	public bool modItemProto;

	[Header("*修改矿物消耗率")]
	public bool modCostRate;
	public float costRate = 1f;

	[Header("*修改矿物采集速率")]
	public bool modMiningSpeed;
	public float miningSpeed = 1f;

	[Header("*修改玩家行走速度")]
	public bool modWalkSpeed;
	public float walkSpeed = 6f;

	[Header("*修改无人机速度")]
	public bool modDroneSpeed;
	public float droneSpeed = 2f;

	[Header("*修改无人机数量")]
	public bool modDroneCount;
	public int droneCount = 0;

	[Header("*修改无人机建设数")]
	public bool modDroneTaskCount;
	public int droneTaskCount = 0;

	[Header("*修改核心最大能量")]
	public bool modCoreEnergy;
	public double coreEnergy;

	[Header("*修改当前恒星质量与光度")]
	public bool modStarValue;
	public float starMass;
	public float starLumino;
	public bool getCurValue;

	[Header("*修改当前制造设备已选公式")]
	public int curAssemblerId;
	public int curAssemblerRecipeId;
	public int[] items;
	public int[] itemCounts;
	public int[] products;
	public int[] productCounts;

	[Header("*修改当前发电设备参数")]
	public bool modPowerGenVal;
	public int curPowerGenId;
	public long genEnnergyPerTick = 545000000L;
	public long useFuelPerTick = 12000;

	[Header("*修改当前挖矿设备参数")]
	public bool modMinerVal;
	public int curMinerId;
	public int minerSpeed = 1000000;

	[Header("*修改当前储液罐参数")]
	public bool modTankVal;
	public int curTankId;
	public int tankItem = 1209;
	public int tankCap = 12000;

	[Header("*修改存档账号信息")]
	public bool modAccountInfo;

	[Header("*清除异常")]
	public int index;
	public bool clearAbnormality;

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
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick(long time)
	{
	}

	/// <summary>
	/// Serializable lets Unity show and save each element of displayDatas in the inspector. Because
	/// it is a struct, each element is stored by value inside the array.
	/// </summary>
	[Serializable]
	public struct AbnormalityDisplay
	{
		public string name;
		public int protoId;

		[Header("数据index")]
		public int index;

		[Header("检测时间")]
		public long abnormalityTime;

		[Header("打印异常详情")]
		public bool printDetail;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear()
		{
		}
	}
}
