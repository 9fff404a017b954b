/*
 * Builds a combat situation in memory: a hive whose sector has one star and two planets, a ground
 * system with two bases, and a planet factory with enemies and buildings, all reached through
 * GameMain. It attaches TestCombatDetails with three overlay flags set and switches on any named
 * tool fields by reflection. It then runs the frames and prints the labels drawn, along with the
 * hp, energy, matter and alert values afterwards.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// A local planet (astro 1) whose factory holds two bases, three units, four buildings (two of
/// them stations, one a collector), and three relays landed from its hive, in a sector of one star
/// and two planets. TestCombatDetails shows all three overlays; the tools named in tools= are on.
/// </summary>
static class CombatScene
{
    public static void Run(Inputs inputs)
    {
        // Index 0 of astroPoses is left default; indices 1 and 2 give the two planets different
        // uPos and uPosNear values.
        EnemyDFHiveSystem hive = new EnemyDFHiveSystem
        {
            sector = new SpaceSector
            {
                starCount = 1,
                planetCount = 2,
                astroPoses = new[]
                {
                    new AstroData(),
                    new AstroData { uPos = new VectorLF3(150, 0, 0), uPosNear = new VectorLF3(300, 0, 0) },
                    new AstroData { uPos = new VectorLF3(0, 190, 0), uPosNear = new VectorLF3(0, 400, 0) }
                }
            },
            starData = new StarData { type = EStarType.MainSeqStar },
            relayPool = Relays(),
            relayCursor = 4,
            combatStatistics = new CombatStatistics { energyStored = 0, matterStored = 20 }
        };
        // Relays() builds a new array on each call, so hive and ground hold separate relays, and
        // hp changes in one do not show in the other. baseCursor 3 covers bases 1 and 2, and
        // spaceDroneIds has two rows, matching spaceDroneCount.
        EnemyDFGroundSystem ground = new EnemyDFGroundSystem
        {
            relayPool = Relays(),
            relayCursor = 4,
            basePool = new[] { new DFGBaseComponent(), new DFGBaseComponent { id = 1, hp = 900 }, new DFGBaseComponent { id = 2, hp = 50 } },
            baseCursor = 3,
            spaceDroneIds = new[] { new[] { 5, 6, 7 }, new[] { 8, 9 } },
            spaceDroneCount = 2
        };
        // astroId 1 matches the index at which dfHivesByAstro holds the hive.
        PlanetData planet = new PlanetData { astroId = 1 };
        // Enemies 1 and 2 belong to bases 1 and 2; enemies 3 to 5 have no base, and only 3 and 4
        // have a velocity. Entities 2 and 3 carry stationIds 1 and 2, which index stationPool,
        // where station 2 is the collector.
        planet.factory = new PlanetFactory
        {
            planet = planet,
            enemySystem = ground,
            model = new ModelProto { prefabDesc = new PrefabDesc { monsterMaxHp = 4000 } },
            enemyPool = new[]
            {
                new EnemyData(),
                new EnemyData { id = 1, dfInherited = 1, baseId = 1, combatStat = 100, hp = 300, pos = new VectorLF3(200, 0, 0) },
                new EnemyData { id = 2, dfInherited = 1, baseId = 2, combatStat = 200, hp = 3000, pos = new VectorLF3(0, 200, 0) },
                new EnemyData { id = 3, dfInherited = 1, hp = 37, vel = new VectorLF3(1, 0, 0) },
                new EnemyData { id = 4, dfInherited = 1, hp = 37, vel = new VectorLF3(0, 2, 0) },
                new EnemyData { id = 5, dfInherited = 1, hp = 37 }
            },
            enemyCursor = 6,
            entityPool = new[] { new EntityData(), new EntityData { id = 1 }, new EntityData { id = 2, stationId = 1 }, new EntityData { id = 3, stationId = 2 }, new EntityData { id = 4 } },
            entityCursor = 5,
            entitySignPool = new SignData[5],
            entityHpPool = new HPData[5]
        };
        // Only entity 2 gets a non-zero hp before the run; the other hp records stay default.
        planet.factory.entityHpPool[2].hp = 120;
        GameMain.instance = new GameMain
        {
            gameData = new GameData
            {
                history = new GameHistoryData { dfHiveThreat = new[] { 0f, 0.5f }, universeObservationLevel = 3, combatSettings = new CombatSettings { attackScale = 1f } },
                statistics = new GameStatData { sandboxStatistics = new SandboxStatistics { totalRelayCount = 7 } },
                localPlanet = planet,
                dfHivesByAstro = new[] { null, hive },
                galacticTransport = new GalacticTransport { stationPool = new[] { null, new StationComponent(), new StationComponent { isCollector = true } } }
            }
        };
        // Kept inactive until gskin, the overlay flags and the tool fields are set, so the
        // component is enabled with all of them in place.
        GameObject go = new GameObject("TestCombatDetails");
        go.SetActive(false);
        TestCombatDetails details = go.AddComponent<TestCombatDetails>();
        details.gskin = new GUISkin();
        details.showEnemyStatUI = details.showEnemyHatred = details.showMechaHatred = true;
        // Each comma-separated name must be a public field of TestCombatDetails. For an unknown
        // name GetField returns null, and the SetValue call then throws.
        foreach (string tool in inputs.Get("tools", "").Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            typeof(TestCombatDetails).GetField(tool).SetValue(details, true);
        }
        go.SetActive(true);
        int frames = inputs.Get("frames", 1);
        Frames.Run(frames);
        PlanetFactory factory = planet.factory;
        GameHistoryData history = GameMain.history;
        Console.WriteLine($"after {frames} frames, labels:");
        // Each label pairs its rectangle with its text; multi-line texts are printed on one line,
        // with " | " between the lines.
        foreach ((Rect rect, string text) in GUI.labels)
        {
            Console.WriteLine($"  at ({rect.x}, {rect.y}): {text.TrimEnd('\n').Replace("\n", " | ")}");
        }
        Console.WriteLine($"relayCount {details.relayCount}, activeUnitCount {details.activeUnitCount}");
        Console.WriteLine($"hive timeScale {hive.timeScale:0.######}, birth genes {hive.minBirthGene}..{hive.maxBirthGene}; ground timeScale {ground.timeScale:0.###}");
        Console.WriteLine($"assault targetPos {details.targetPos}, alerts [{string.Join(", ", history.dfAlerts.Select(a => $"{a.pos} level {a.level}"))}]");
        // Skip(1) drops each pool's unused slot 0.
        Console.WriteLine($"enemy hp [{string.Join(", ", factory.enemyPool.Skip(1).Select(e => e.hp))}], relay hp [{string.Join(", ", hive.relayPool.Skip(1).Select(r => r.hp))}], base hp [{string.Join(", ", ground.basePool.Skip(1).Select(b => b.hp))}]");
        Console.WriteLine($"hive energy {hive.combatStatistics.energyStored}, matter {hive.combatStatistics.matterStored}; energyMaxEnemyDrone {ground.energyMaxEnemyDrone}");
        Console.WriteLine($"building hp [{string.Join(", ", factory.entityHpPool.Skip(1).Select(h => $"{h.hp}/{h.hpMax}"))}], sign marks [{string.Join(", ", factory.entitySignPool.Skip(1).Select(s => s.mark))}]");
    }

    /// <summary>
    /// Slot 0 is empty. The three relays sit on planet 1 with rising hatred, and only the first two
    /// carry a target or position state.
    /// </summary>
    static DFRelayComponent[] Relays() => new[]
    {
        new DFRelayComponent(),
        new DFRelayComponent { id = 1, planetId = 1, hatred = 100f, hp = 500, targetState = 1, posState = 1 },
        new DFRelayComponent { id = 2, planetId = 1, hatred = 250f, hp = 500, targetState = 2 },
        new DFRelayComponent { id = 3, planetId = 1, hatred = 400f, hp = 500 }
    };
}
