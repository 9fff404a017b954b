/*
 * Adjusts and displays combat state on the player's current planet. Each Update finds the local
 * factory, resets the time scale of that planet's hive and ground enemy systems from relay hatred,
 * then runs whichever helpers are switched on: locking enemy and building HP, topping up hive
 * energy and matter, counting stations, or computing an assault position. The switches are never
 * cleared here, so a chosen helper repeats every frame until it is turned off. OnGUI reads the
 * same enemy and relay pools to draw relay counts and hatred lists. All its blocks share one label
 * style, whose alignment each block sets before drawing.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Profiling;

public class TestCombatDetails : MonoBehaviour
{
	/// <summary>
	/// True only while this component is enabled and its GameObject is active in the hierarchy;
	/// OnGUI draws nothing otherwise.
	/// </summary>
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
		// With no local planet, or a planet whose factory is not loaded, the whole update is
		// skipped.
		PlanetFactory factory = GameMain.localPlanet?.factory;
		if (factory == null)
		{
			return;
		}
		// Both time scales are recomputed on every frame that has a factory, whatever the switches
		// below say.
		SetHiveTimeScale(GameMain.data.dfHivesByAstro[factory.planet.astroId]);
		SetGroundTimeScale(factory.enemySystem);
		// The switches are checked in this fixed order and stay on after running, so each chosen
		// helper repeats every frame.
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
		// Unity calls OnGUI once per GUI event, so it can run several times per frame. The first
		// call after StatisticData.frame changes only records the new value and returns, and
		// drawing happens from the second call on. For frame 100, the first call stores 100 and
		// exits, and later calls while the value is still 100 draw.
		if (StatisticData.frame != _last_frame_input_on_gui)
		{
			_last_frame_input_on_gui = StatisticData.frame;
			return;
		}
		if (GameMain.data != null)
		{
			GameStatData statistics = GameMain.data.statistics;
			if (showEnemyStatUI && GameMain.localPlanet != null)
			{
				PlanetData localPlanet = GameMain.localPlanet;
				PlanetFactory factory = localPlanet.factory;
				EnemyDFHiveSystem planetHive = GameMain.data.dfHivesByAstro[localPlanet.astroId];
				EnemyDFGroundSystem groundSystem = factory.enemySystem;
				if (groundSystem != null)
				{
					EnemyData[] enemyPool = factory.enemyPool;
					int enemyCursor = factory.enemyCursor;
					DFRelayComponent[] relayPool = planetHive.relayPool;
					int relayCursor = planetHive.relayCursor;
					activeUnitCount = 0;
					relayCount = 0;
					// Relay slots start at 1. A slot counts when its id matches its index and its
					// planetId is positive.
					for (int i = 1; i < relayCursor; i++)
					{
						if (relayPool[i].id == i && relayPool[i].planetId > 0)
						{
							relayCount++;
						}
					}
					// activeUnitCount includes only live enemies with a positive dfInherited and a
					// non-zero velocity.
					for (int i = 1; i < enemyCursor; i++)
					{
						if (enemyPool[i].id == i && enemyPool[i].dfInherited > 0)
						{
							if (enemyPool[i].vel.sqrMagnitude > 0.0)
							{
								activeUnitCount++;
							}
						}
					}
					int totalRelayCount = statistics.sandboxStatistics.totalRelayCount;
					GUIStyle label = gskin.label;
					// gskin.label returns the skin's shared style object, so this alignment stays
					// on it for later labels. That is why each block below sets its own alignment
					// before drawing.
					label.alignment = TextAnchor.UpperCenter;
					GUI.Label(new Rect(0f, 0f, 1000f, 100f), string.Format("{0}{1} / {2}", "敌方信号塔数目".Translate(), relayCount, totalRelayCount), gskin.label);
				}
			}
			if (showEnemyHatred && GameMain.localPlanet != null)
			{
				PlanetData localPlanet = GameMain.localPlanet;
				PlanetFactory factory = localPlanet.factory;
				EnemyDFHiveSystem planetHive = GameMain.data.dfHivesByAstro[localPlanet.astroId];
				EnemyDFGroundSystem groundSystem = factory.enemySystem;
				if (groundSystem != null)
				{
					DFRelayComponent[] relayPool = planetHive.relayPool;
					int relayCursor = planetHive.relayCursor;
					EnemyData[] enemyPool = factory.enemyPool;
					int enemyCursor = factory.enemyCursor;
					// Lists each relay slot that passes the same id and planetId test, one per
					// line, with its hatred at one decimal place.
					string text = "信号仇恨值".Translate() + "\n";
					for (int i = 1; i < relayCursor; i++)
					{
						if (relayPool[i].id == i && relayPool[i].planetId > 0)
						{
							text = text + "ID = " + relayPool[i].id.ToString() + "，仇恨值 = " + relayPool[i].hatred.ToString("0.0") + "\n";
						}
					}
					GUIStyle label = gskin.label;
					label.alignment = TextAnchor.UpperLeft;
					GUI.Label(new Rect(0f, 150f, 1000f, 800f), text, gskin.label);
				}
			}
			if (showMechaHatred && GameMain.localPlanet != null)
			{
				PlanetData localPlanet = GameMain.localPlanet;
				PlanetFactory factory = localPlanet.factory;
				EnemyDFHiveSystem planetHive = GameMain.data.dfHivesByAstro[localPlanet.astroId];
				EnemyDFGroundSystem groundSystem = factory.enemySystem;
				if (groundSystem != null)
				{
					// Only the heading is drawn here, in the same rectangle at y 150 that the
					// relay hatred list uses.
					string text = "机甲仇恨值".Translate() + "\n";
					GUIStyle label = gskin.label;
					label.alignment = TextAnchor.UpperLeft;
					GUI.Label(new Rect(0f, 150f, 1000f, 800f), text, gskin.label);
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
		if (enemySystem != null)
		{
			int baseEnemyCount = 0;
			float baseThreat = 0f;
			int extraCount = 0;
			VectorLF3 posSum = default(VectorLF3);
			// expandRadius is squared so the roots below can subtract the squared hive threat.
			// With the default 2000, this is 4,000,000.
			float radiusSqr = Mathf.Pow(expandRadius, 2f);
			int baseCursor = enemySystem.baseCursor;
			EnemyDFHiveSystem hive = GameMain.data.dfHivesByAstro[factory.planet.astroId];
			int relayCursor = hive.relayCursor;
			// One pass over enemy slots does two things. Live enemies with a positive dfInherited
			// add their position to posSum. Live enemies with a positive baseId add to
			// baseEnemyCount and add to baseThreat their combatStat plus 50 times the hive threat,
			// truncated to int.
			for (int i = 1; i < factory.enemyCursor; i++)
			{
				EnemyData[] enemyPool = factory.enemyPool;
				if (enemyPool[i].id == i && enemyPool[i].dfInherited > 0)
				{
					posSum += factory.GetEnemyPos(i);
				}
				if (enemyPool[i].id == i && enemyPool[i].baseId > 0)
				{
					baseEnemyCount++;
					baseThreat += enemyPool[i].combatStat + (int)(50f * GameMain.history.dfHiveThreat[factory.planet.astroId]);
				}
			}
			Vector3 enemyCentre = posSum / baseEnemyCount;
			// lateral and reach are the negative and positive forms of the same root,
			// sqrt(expandRadius² − threat²). lateral scales the x and y of each relay offset, and
			// reach scales its z. With expandRadius 2000 and threat 0, they are −2000 and 2000.
			float lateral = -Mathf.Sqrt(radiusSqr - Mathf.Pow(GameMain.history.dfHiveThreat[factory.planet.astroId], 2f));
			float reach = Mathf.Sqrt(radiusSqr - Mathf.Pow(GameMain.history.dfHiveThreat[factory.planet.astroId], 2f));
			float hatredSum = 0f;
			float relayThreat = 0f;
			Vector3 assaultPos = Vector3.zero;
			for (int i = 1; i < relayCursor; i++)
			{
				if (hive.relayPool[i].id == i && hive.relayPool[i].planetId > 0)
				{
					hatredSum += hive.relayPool[i].hatred;
					// Each relay's direction comes from a table seeded by its slot index as i * 2
					// + 11111, so slot 3 uses seed 11117.
					VectorLF3 sphereNormal = RandomTable.SphericNormal(i * 2 + 11111, 2);
					VectorLF3 offset = new VectorLF3(lateral * sphereNormal.x / 2.0, lateral * sphereNormal.y / 2.0, reach / 2.0);
					relayThreat += hive.relayPool[i].hatred + (int)(500.0 * GameMain.history.dfHiveThreat[factory.planet.astroId]);
					// Each relay pulls posSum by its offset, weighted by (hatred + truncated 500 ×
					// threat) / 1000. For example, hatred 300 at threat 0.4 gives 300 + 200 = 500,
					// which is a weight of 0.5, and the same 500 is added to relayThreat.
					posSum += offset * ((hive.relayPool[i].hatred + (int)(500.0 * GameMain.history.dfHiveThreat[factory.planet.astroId])) / 1000.0);
				}
			}
			// reach is reassigned here, so the root computed above only shapes the offsets. The
			// distance starts at 1000 plus 100 per base enemy.
			reach = 1000 + baseEnemyCount * 100;
			// Each threat total scales reach only when it is above 1000, so reach can grow but
			// never shrink. For example, 5 base enemies give 1500, relayThreat 2000 doubles that
			// to 3000, and baseThreat 800 leaves it unchanged.
			if (relayThreat / 1000.0 > 1.0)
			{
				reach *= (float)(relayThreat / 1000.0);
			}
			if (baseThreat / 1000.0 > 1.0)
			{
				reach *= (float)(baseThreat / 1000.0);
			}
			// Max keeps the divisor at 1 when no base enemies were counted; extraCount stays 0 in
			// this method.
			Vector3 direction = (posSum / Mathf.Max(baseEnemyCount + extraCount, 1)).normalized;
			assaultPos = direction * reach;
			targetPos = new VectorLF3(assaultPos.x, assaultPos.y, assaultPos.z);
			// assaultPos is passed by ref, so the query may adjust it before it is used. An alert
			// with 280 is added only when the query returns 0.
			if (factory.enemySystem.GetNearestDFAlert(ref assaultPos, 500.ToString(), null) == 0)
			{
				GameMain.history.DFTryAddAlert(assaultPos, 280);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetHiveTimeScale(EnemyDFHiveSystem hive)
	{
		if (hive != null)
		{
			GameStatData statistics = GameMain.data.statistics;
			SpaceSector sector = hive.sector;
			// Hives without a sector, and hives around a black hole, keep their current time scale
			// and birth genes.
			if (sector != null && hive.starData.type != EStarType.BlackHole)
			{
				int nearness = 0;
				int sampleCount = 0;
				AstroData[] astroPoses = sector.astroPoses;
				// Planet entries are read from offset starCount in astroPoses. A planet adds 10
				// when uPosNear is within 200 of the origin, or otherwise 4 when uPos is.
				for (int i = 0; i < sector.planetCount; i++)
				{
					if (astroPoses[i + sector.starCount].uPosNear.magnitude < 200.0)
					{
						nearness += 10;
					}
					else
					{
						if (astroPoses[i + sector.starCount].uPos.magnitude < 200.0)
						{
							nearness += 4;
						}
					}
				}
				sampleCount++;
				if (sampleCount != 0)
				{
					nearness /= sampleCount;
				}
				int level = nearness;
				// An observation level above nearness replaces it with that level plus one. The
				// result is then forced to 5 whenever it falls outside 5 to 10, rather than
				// clamped to the nearer bound, so 12 becomes 5 while 7 stays 7. For example,
				// nearness 4 with observation level 6 gives 7.
				if (GameMain.history.universeObservationLevel > level)
				{
					level = GameMain.history.universeObservationLevel + 1;
				}
				if (level < 5 || level > 10)
				{
					level = 5;
				}
				double scale = GameMain.data.history.combatSettings.attackScale;
				// foreach walks the whole relayPool, slot 0 and unused slots included. A relay
				// adds hatred / 1000 only when its id equals both targetState and posState.
				foreach (DFRelayComponent relay in hive.relayPool)
				{
					if (relay.id == relay.targetState && relay.id == relay.posState)
					{
						scale += relay.hatred / 1000f;
					}
				}
				// With attackScale 1, no matching relays and level 6, timeScale is 6 / 3600 ≈
				// 0.00167. The minimum and maximum birth gene are both pinned to level.
				hive.timeScale = scale * level / 3600.0;
				hive.minBirthGene = level;
				hive.maxBirthGene = level;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetGroundTimeScale(EnemyDFGroundSystem ground)
	{
		if (ground != null)
		{
			double scale = 0.0;
			DFRelayComponent[] relayPool = ground.relayPool;
			int relayCursor = ground.relayCursor;
			// Each ground relay whose id equals its targetState adds hatred / 1000 on top of a
			// base of 1. A single such relay at hatred 500 gives a time scale of 1.5.
			for (int i = 1; i < relayCursor; i++)
			{
				if (ground.relayPool[i].id == ground.relayPool[i].targetState)
				{
					scale += ground.relayPool[i].hatred / 1000f;
				}
			}
			ground.timeScale = scale + 1.0;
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
		if (enemySystem != null)
		{
			int enemyCursor = factory.enemyCursor;
			EnemyDFHiveSystem hive = GameMain.data.dfHivesByAstro[factory.planet.astroId];
			int relayCursor = hive.relayCursor;
			for (int i = 1; i < enemyCursor; i++)
			{
				EnemyData[] enemyPool = factory.enemyPool;
				if (enemyPool[i].id == i)
				{
					// Every live enemy gets the same value, the factory model's prefab
					// monsterMaxHp, whatever its kind. Because this repeats each frame, HP is
					// refilled as damage lands.
					enemyPool[i].hp = factory.model.prefabDesc.monsterMaxHp;
				}
			}
			// All live relays of the planet's hive are refilled, without the planetId test that
			// OnGUI applies. Ground bases are then refilled to the configured base HP.
			for (int i = 1; i < relayCursor; i++)
			{
				if (hive.relayPool[i].id == i)
				{
					hive.relayPool[i].hp = ConfigSingleton<DysonSphereDefineContainer>.instance.dfRelayHP;
				}
			}
			DFGBaseComponent[] basePool = factory.enemySystem.basePool;
			int baseCursor = factory.enemySystem.baseCursor;
			for (int i = 1; i < baseCursor; i++)
			{
				if (basePool[i].id == i)
				{
					basePool[i].hp = ConfigSingleton<DysonSphereDefineContainer>.instance.dfBaseHP;
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LockEnemyEnergyAndMatter(PlanetFactory factory)
	{
		EnemyDFGroundSystem enemySystem = factory.enemySystem;
		if (enemySystem != null)
		{
			EnemyDFHiveSystem hive = GameMain.data.dfHivesByAstro[factory.planet.astroId];
			int relayCursor = hive.relayCursor;
			for (int i = 1; i < relayCursor; i++)
			{
				if (hive.relayPool[i].id == i)
				{
					// The below-100 checks sit inside the relay loop, so with several live relays
					// a store can be topped up more than once in a frame until it passes 100. With
					// no live relays, nothing is added.
					if (hive.combatStatistics.energyStored < 100)
					{
						hive.combatStatistics.AddEnergyAmount(ConfigSingleton<DysonSphereDefineContainer>.instance.dfRelayEnergyStore);
					}
					if (hive.combatStatistics.matterStored < 100)
					{
						hive.combatStatistics.AddMatterAmount(ConfigSingleton<DysonSphereDefineContainer>.instance.dfRelayMatterStore);
					}
				}
			}
			// Each pass overwrites energyMaxEnemyDrone, so after the loop it holds the length of
			// the last spaceDroneIds entry. It is left unchanged when spaceDroneCount is 0.
			for (int i = 0; i < factory.enemySystem.spaceDroneCount; i++)
			{
				int[] droneIds = factory.enemySystem.spaceDroneIds[i];
				enemySystem.energyMaxEnemyDrone = droneIds.Length;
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
		int stationCount = 0;
		int collectorCount = 0;
		for (int i = 1; i < factory.entityCursor; i++)
		{
			if (factory.entityPool[i].id == i)
			{
				if (factory.entityPool[i].stationId > 0)
				{
					stationCount++;
					StationComponent stationComponent = transport.stationPool[factory.entityPool[i].stationId];
					if (stationComponent.isCollector)
					{
						collectorCount++;
					}
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LockBuildingsHp(PlanetFactory factory)
	{
		int entityCursor = factory.entityCursor;
		for (int i = 1; i < entityCursor; i++)
		{
			// Every live entity has its sign fields rewritten and its HP record reset each frame:
			// the record id is tied to the entity slot, the damage state is cleared, and hp and
			// hpMax are set to 5000.
			if (factory.entityPool[i].id == i)
			{
				factory.entitySignPool[i].mark = 1;
				factory.entitySignPool[i].iconType = 1U;
				factory.entitySignPool[i].iconId0 = 9U;
				factory.entitySignPool[i].buildMark = 1;
				factory.entitySignPool[i].buildMark2 = 1;
				factory.entitySignPool[i].count0 = 50;
				factory.entitySignPool[i].count1 = 50;
				factory.entitySignPool[i].count2 = 50;
				factory.entityHpPool[i].id = i;
				factory.entityHpPool[i].damageState = EEntityDamageState.None;
				factory.entityHpPool[i].hp = 5000;
				factory.entityHpPool[i].hpMax = 5000;
			}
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

	/// <summary>
	/// Used only by FindLancerAssultPos. It must exceed the hive threat there for the square root
	/// to stay a real number.
	/// </summary>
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

	/// <summary>
	/// Holds the last StatisticData.frame seen by OnGUI, which skips its first call after each
	/// change of that value.
	/// </summary>
	public int _last_frame_input_on_gui;
}
