using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Profiling;

public class TestCombatDetails : MonoBehaviour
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
	public void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		PlanetFactory factory = GameMain.localPlanet?.factory;
		if (factory == null)
		{
			return;
		}
		SetHiveTimeScale(GameMain.data.dfHivesByAstro[factory.planet.astroId]);
		SetGroundTimeScale(factory.enemySystem);
		if (findAssultPos)
		{
			FindLancerAssultPos(factory);
		}
		if (lockEnemyHp)
		{
			LockEnemyHp(factory);
		}
		if (lockBuilidingsHp)
		{
			LockBuildingsHp(factory);
		}
		if (lockEnemyEnergyAndMatter)
		{
			LockEnemyEnergyAndMatter(factory);
		}
		if (addFuelToStar)
		{
			AddFuelToArtficialStar(factory);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnGUI()
	{
		if (!active)
		{
			return;
		}
		if (StatisticData.frame != _last_frame_input_on_gui)
		{
			_last_frame_input_on_gui = StatisticData.frame;
			return;
		}
		bool flag = GameMain.data != null;
		if (flag)
		{
			GameStatData statistics = GameMain.data.statistics;
			bool flag2 = showEnemyStatUI && GameMain.localPlanet != null;
			if (flag2)
			{
				PlanetData localPlanet = GameMain.localPlanet;
				PlanetFactory factory = localPlanet.factory;
				EnemyDFHiveSystem planetHive = GameMain.data.dfHivesByAstro[localPlanet.astroId];
				EnemyDFGroundSystem groundSystem = factory.enemySystem;
				bool flag3 = groundSystem != null;
				if (flag3)
				{
					EnemyData[] enemyPool = factory.enemyPool;
					int enemyCursor = factory.enemyCursor;
					DFRelayComponent[] relayPool = planetHive.relayPool;
					int relayCursor = planetHive.relayCursor;
					activeUnitCount = 0;
					relayCount = 0;
					int num;
					for (int num2 = 1; num2 < relayCursor; num2 = num)
					{
						bool flag4 = relayPool[num2].id == num2 && relayPool[num2].planetId > 0;
						if (flag4)
						{
							relayCount++;
						}
						num = num2 + 1;
					}
					int num3;
					for (int num4 = 1; num4 < enemyCursor; num4 = num3)
					{
						bool flag5 = enemyPool[num4].id == num4 && enemyPool[num4].dfInherited > 0;
						if (flag5)
						{
							bool flag6 = enemyPool[num4].vel.sqrMagnitude > 0.0;
							if (flag6)
							{
								activeUnitCount++;
							}
						}
						num3 = num4 + 1;
					}
					int totalRelayCount = statistics.sandboxStatistics.totalRelayCount;
					GUIStyle label = gskin.label;
					label.alignment = TextAnchor.UpperCenter;
					GUI.Label(new Rect(0f, 0f, 1000f, 100f), string.Format("{0}{1} / {2}", "敌方信号塔数目".Translate(), relayCount, totalRelayCount), gskin.label);
				}
			}
			bool flag7 = showEnemyHatred && GameMain.localPlanet != null;
			if (flag7)
			{
				PlanetData localPlanet2 = GameMain.localPlanet;
				PlanetFactory factory2 = localPlanet2.factory;
				EnemyDFHiveSystem enemyDFHiveSystem = GameMain.data.dfHivesByAstro[localPlanet2.astroId];
				EnemyDFGroundSystem enemySystem = factory2.enemySystem;
				bool flag8 = enemySystem != null;
				if (flag8)
				{
					DFRelayComponent[] relayPool2 = enemyDFHiveSystem.relayPool;
					int relayCursor2 = enemyDFHiveSystem.relayCursor;
					EnemyData[] enemyPool2 = factory2.enemyPool;
					int enemyCursor2 = factory2.enemyCursor;
					string text = "信号仇恨值".Translate() + "\n";
					int num5;
					for (int num6 = 1; num6 < relayCursor2; num6 = num5)
					{
						bool flag9 = relayPool2[num6].id == num6 && relayPool2[num6].planetId > 0;
						if (flag9)
						{
							text = string.Concat(new string[]
							{
								text,
								"ID = ",
								relayPool2[num6].id.ToString(),
								"，仇恨值 = ",
								relayPool2[num6].hatred.ToString("0.0"),
								"\n"
							});
						}
						num5 = num6 + 1;
					}
					GUIStyle label2 = gskin.label;
					label2.alignment = TextAnchor.UpperLeft;
					GUI.Label(new Rect(0f, 150f, 1000f, 800f), text, gskin.label);
				}
			}
			bool flag10 = showMechaHatred && GameMain.localPlanet != null;
			if (flag10)
			{
				PlanetData localPlanet3 = GameMain.localPlanet;
				PlanetFactory factory3 = localPlanet3.factory;
				EnemyDFHiveSystem enemyDFHiveSystem2 = GameMain.data.dfHivesByAstro[localPlanet3.astroId];
				EnemyDFGroundSystem enemySystem2 = factory3.enemySystem;
				bool flag11 = enemySystem2 != null;
				if (flag11)
				{
					string text2 = "机甲仇恨值".Translate() + "\n";
					GUIStyle label3 = gskin.label;
					label3.alignment = TextAnchor.UpperLeft;
					GUI.Label(new Rect(0f, 150f, 1000f, 800f), text2, gskin.label);
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OtherTest()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FindLancerAssultPos(PlanetFactory factory)
	{
		EnemyDFGroundSystem enemySystem = factory.enemySystem;
		bool flag = enemySystem == null;
		if (!flag)
		{
			int num = 0;
			float num2 = 0f;
			int num3 = 0;
			VectorLF3 vectorLF = default(VectorLF3);
			float num4 = Mathf.Pow(expandRadius, 2f);
			int baseCursor = enemySystem.baseCursor;
			EnemyDFHiveSystem enemyDFHiveSystem = GameMain.data.dfHivesByAstro[factory.planet.astroId];
			int relayCursor = enemyDFHiveSystem.relayCursor;
			int num5;
			for (int num6 = 1; num6 < factory.enemyCursor; num6 = num5)
			{
				EnemyData[] enemyPool = factory.enemyPool;
				bool flag2 = enemyPool[num6].id == num6 && enemyPool[num6].dfInherited > 0;
				if (flag2)
				{
					vectorLF += factory.GetEnemyPos(num6);
				}
				bool flag3 = enemyPool[num6].id == num6 && enemyPool[num6].baseId > 0;
				if (flag3)
				{
					int num7 = 1;
					int num8 = num + num7;
					num = num8;
					num2 += (float)(enemyPool[num6].combatStat + (int)(50f * GameMain.history.dfHiveThreat[factory.planet.astroId]));
				}
				num5 = num6 + 1;
			}
			Vector3 vector = vectorLF / (double)num;
			float num9 = 0f - Mathf.Sqrt(num4 - Mathf.Pow(GameMain.history.dfHiveThreat[factory.planet.astroId], 2f));
			float num10 = Mathf.Sqrt(num4 - Mathf.Pow(GameMain.history.dfHiveThreat[factory.planet.astroId], 2f));
			float num11 = 0f;
			float num12 = 0f;
			Vector3 vector2 = Vector3.zero;
			int num13;
			for (int num14 = 1; num14 < relayCursor; num14 = num13)
			{
				bool flag4 = enemyDFHiveSystem.relayPool[num14].id == num14 && enemyDFHiveSystem.relayPool[num14].planetId > 0;
				if (flag4)
				{
					num11 += enemyDFHiveSystem.relayPool[num14].hatred;
					VectorLF3 vectorLF2 = RandomTable.SphericNormal(num14 * 2 + 11111, 2);
					VectorLF3 vectorLF3 = new VectorLF3(num9 * vectorLF2.x / 2.0, num9 * vectorLF2.y / 2.0, num10 / 2.0);
					num12 += enemyDFHiveSystem.relayPool[num14].hatred + (float)((int)(500.0 * (double)GameMain.history.dfHiveThreat[factory.planet.astroId]));
					vectorLF += vectorLF3 * (double)((enemyDFHiveSystem.relayPool[num14].hatred + (float)((int)(500.0 * (double)GameMain.history.dfHiveThreat[factory.planet.astroId]))) / 1000.0);
				}
				num13 = num14 + 1;
			}
			num10 = (float)(1000 + num * 100);
			bool flag5 = (double)num12 / 1000.0 > 1.0;
			if (flag5)
			{
				num10 *= (float)((double)num12 / 1000.0);
			}
			bool flag6 = (double)num2 / 1000.0 > 1.0;
			if (flag6)
			{
				num10 *= (float)((double)num2 / 1000.0);
			}
			Vector3 normalized = (vectorLF / (double)Mathf.Max(num + num3, 1)).normalized;
			vector2 = normalized * num10;
			targetPos = new VectorLF3((double)vector2.x, (double)vector2.y, (double)vector2.z);
			bool flag7 = factory.enemySystem.GetNearestDFAlert(ref vector2, 500.ToString(), null) == 0;
			if (flag7)
			{
				GameMain.history.DFTryAddAlert(vector2, 280);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetHiveTimeScale(EnemyDFHiveSystem hive)
	{
		bool flag = hive != null;
		if (flag)
		{
			GameStatData statistics = GameMain.data.statistics;
			SpaceSector sector = hive.sector;
			bool flag2 = sector != null && hive.starData.type != EStarType.BlackHole;
			if (flag2)
			{
				int num = 0;
				int num2 = 0;
				AstroData[] astroPoses = sector.astroPoses;
				for (int i = 0; i < sector.planetCount; i++)
				{
					bool flag3 = astroPoses[i + sector.starCount].uPosNear.magnitude < 200.0;
					if (flag3)
					{
						num += 10;
					}
					else
					{
						bool flag4 = astroPoses[i + sector.starCount].uPos.magnitude < 200.0;
						if (flag4)
						{
							num += 4;
						}
					}
				}
				num2++;
				bool flag5 = num2 != 0;
				if (flag5)
				{
					num /= num2;
				}
				int num3 = num;
				bool flag6 = GameMain.history.universeObservationLevel > num3;
				if (flag6)
				{
					num3 = GameMain.history.universeObservationLevel + 1;
				}
				if (num3 < 5 || num3 > 10)
				{
					num3 = 5;
				}
				double num4 = GameMain.data.history.combatSettings.attackScale;
				foreach (DFRelayComponent dfrelayComponent in hive.relayPool)
				{
					bool flag7 = dfrelayComponent.id == dfrelayComponent.targetState && dfrelayComponent.id == dfrelayComponent.posState;
					if (flag7)
					{
						num4 += (double)((float)dfrelayComponent.hatred / 1000f);
					}
				}
				hive.timeScale = num4 * (double)num3 / 3600.0;
				hive.minBirthGene = num3;
				hive.maxBirthGene = num3;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetGroundTimeScale(EnemyDFGroundSystem ground)
	{
		bool flag = ground != null;
		if (flag)
		{
			double num = 0.0;
			DFRelayComponent[] relayPool = ground.relayPool;
			int relayCursor = ground.relayCursor;
			for (int i = 1; i < relayCursor; i++)
			{
				bool flag2 = ground.relayPool[i].id == ground.relayPool[i].targetState;
				if (flag2)
				{
					num += (double)((float)ground.relayPool[i].hatred / 1000f);
				}
			}
			ground.timeScale = num + 1.0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LockIcarusHp()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LockEnemyHp(PlanetFactory factory)
	{
		EnemyDFGroundSystem enemySystem = factory.enemySystem;
		bool flag = enemySystem != null;
		if (flag)
		{
			int enemyCursor = factory.enemyCursor;
			EnemyDFHiveSystem enemyDFHiveSystem = GameMain.data.dfHivesByAstro[factory.planet.astroId];
			int relayCursor = enemyDFHiveSystem.relayCursor;
			int num;
			for (int num2 = 1; num2 < enemyCursor; num2 = num)
			{
				EnemyData[] enemyPool = factory.enemyPool;
				bool flag2 = enemyPool[num2].id == num2;
				if (flag2)
				{
					enemyPool[num2].hp = factory.model.prefabDesc.monsterMaxHp;
				}
				num = num2 + 1;
			}
			int num3;
			for (int num4 = 1; num4 < relayCursor; num4 = num3)
			{
				bool flag3 = enemyDFHiveSystem.relayPool[num4].id == num4;
				if (flag3)
				{
					enemyDFHiveSystem.relayPool[num4].hp = ConfigSingleton<DysonSphereDefineContainer>.instance.dfRelayHP;
				}
				num3 = num4 + 1;
			}
			DFGBaseComponent[] basePool = factory.enemySystem.basePool;
			int baseCursor = factory.enemySystem.baseCursor;
			int num5;
			for (int num6 = 1; num6 < baseCursor; num6 = num5)
			{
				bool flag4 = basePool[num6].id == num6;
				if (flag4)
				{
					basePool[num6].hp = ConfigSingleton<DysonSphereDefineContainer>.instance.dfBaseHP;
				}
				num5 = num6 + 1;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LockEnemyEnergyAndMatter(PlanetFactory factory)
	{
		EnemyDFGroundSystem enemySystem = factory.enemySystem;
		bool flag = enemySystem != null;
		if (flag)
		{
			EnemyDFHiveSystem enemyDFHiveSystem = GameMain.data.dfHivesByAstro[factory.planet.astroId];
			int relayCursor = enemyDFHiveSystem.relayCursor;
			int num;
			for (int num2 = 1; num2 < relayCursor; num2 = num)
			{
				bool flag2 = enemyDFHiveSystem.relayPool[num2].id == num2;
				if (flag2)
				{
					bool flag3 = enemyDFHiveSystem.combatStatistics.energyStored < 100;
					if (flag3)
					{
						enemyDFHiveSystem.combatStatistics.AddEnergyAmount(ConfigSingleton<DysonSphereDefineContainer>.instance.dfRelayEnergyStore);
					}
					bool flag4 = enemyDFHiveSystem.combatStatistics.matterStored < 100;
					if (flag4)
					{
						enemyDFHiveSystem.combatStatistics.AddMatterAmount(ConfigSingleton<DysonSphereDefineContainer>.instance.dfRelayMatterStore);
					}
				}
				num = num2 + 1;
			}
			int num4;
			for (int i = 0; i < factory.enemySystem.spaceDroneCount; i = num4)
			{
				int[] array = factory.enemySystem.spaceDroneIds[i];
				enemySystem.energyMaxEnemyDrone = array.Length;
				num4 = i + 1;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DestroyIcrusShiled()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddFuelToArtficialStar(PlanetFactory factory)
	{
		GameHistoryData history = GameMain.history;
		GalacticTransport transport = GameMain.data.galacticTransport;
		int num = 0;
		int num2 = 0;
		int num3;
		for (int num4 = 1; num4 < factory.entityCursor; num4 = num3)
		{
			bool flag = factory.entityPool[num4].id != num4;
			if (!flag)
			{
				bool flag2 = factory.entityPool[num4].stationId > 0;
				if (flag2)
				{
					num++;
					StationComponent stationComponent = transport.stationPool[factory.entityPool[num4].stationId];
					bool isCollector = stationComponent.isCollector;
					if (isCollector)
					{
						num2++;
					}
				}
			}
			num3 = num4 + 1;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LockBuildingsHp(PlanetFactory factory)
	{
		int entityCursor = factory.entityCursor;
		int num;
		for (int num2 = 1; num2 < entityCursor; num2 = num)
		{
			bool flag = factory.entityPool[num2].id == num2;
			if (flag)
			{
				factory.entitySignPool[num2].mark = 1;
				factory.entitySignPool[num2].iconType = 1U;
				factory.entitySignPool[num2].iconId0 = 9U;
				factory.entitySignPool[num2].buildMark = 1;
				factory.entitySignPool[num2].buildMark2 = 1;
				factory.entitySignPool[num2].count0 = 50;
				factory.entitySignPool[num2].count1 = 50;
				factory.entitySignPool[num2].count2 = 50;
				factory.entityHpPool[num2].id = num2;
				factory.entityHpPool[num2].damageState = EEntityDamageState.None;
				factory.entityHpPool[num2].hp = 5000;
				factory.entityHpPool[num2].hpMax = 5000;
			}
			num = num2 + 1;
		}
	}

	public UnityEngine.GUISkin gskin;

	public bool showEnemyStatUI;

	public bool showEnemyHatred;

	public bool showMechaHatred;

	public bool playerSailingDndMode;

	[Header("敌人单位数量统计")]
	public int relayCount;

	public int sailingRelayCount;

	public int activeUnitCount;

	public int missileCount;

	[Header("Ctrl+T 发动袭击")]
	public int assaultCount0;

	public int assaultCount1;

	public int assaultAp0;

	public int assaultAp1;

	public float expandRadius = 2000f;

	public bool activateGuardian;

	[Header("激活太空单位")]
	public int lancerCount;

	public int humpbackCount;

	public int fortressCount;

	public bool assaultLocalPlanet;

	public bool findAssultPos;

	[Header("工具")]
	public bool lockIcarusHp;

	public bool lockBuilidingsHp;

	public bool lockEnemyHp;

	public bool lockEnemyEnergyAndMatter;

	public bool destroyIcarusShild;

	public bool addFuelToStar;

	public Vector3 targetPos;

	public bool markPos;

	public GameObject assultPosGO;

	public GameObject maxHatredPosGO;

	public int _last_frame_input_on_gui;
}
