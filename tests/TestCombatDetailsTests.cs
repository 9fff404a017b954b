/*
 * Builds a small combat world by hand and runs the TestCombatDetails overlay over it: one hive for
 * astro 1, plus a ground enemy system on the local planet with that astro id. The tests check the
 * overlay labels, the time scales written back into the hive and ground systems, and the debug
 * toggles that set hit points, matter and energy and raise an assault alert. The fields are
 * rebuilt for each test, so changes do not carry over between tests.
 */
using UnityEngine;
using Xunit;

public class TestCombatDetailsTests : Scene
{
    EnemyDFHiveSystem hive = new EnemyDFHiveSystem
    {
        sector = new SpaceSector { starCount = 1, planetCount = 1, astroPoses = new[] { new AstroData(), new AstroData { uPos = new VectorLF3(0, 0, 100), uPosNear = new VectorLF3(0, 0, 300) } } },
        starData = new StarData(),
        relayPool = Relays(),
        relayCursor = 3,
        combatStatistics = new CombatStatistics { matterStored = 50 }
    };

    PlanetFactory factory = new PlanetFactory
    {
        enemySystem = new EnemyDFGroundSystem
        {
            relayPool = Relays(),
            relayCursor = 3,
            basePool = new[] { new DFGBaseComponent(), new DFGBaseComponent { id = 1, hp = 10 } },
            baseCursor = 2,
            spaceDroneIds = new[] { new[] { 4, 5, 6 } },
            spaceDroneCount = 1
        },
        model = new ModelProto { prefabDesc = new PrefabDesc { monsterMaxHp = 900 } },
        enemyPool = new[]
        {
            new EnemyData(),
            new EnemyData { id = 1, dfInherited = 1, baseId = 1, combatStat = 100, hp = 5, pos = new VectorLF3(0, 100, 0) },
            new EnemyData { id = 2, dfInherited = 1, hp = 5, vel = new VectorLF3(1, 0, 0) }
        },
        enemyCursor = 3,
        entityPool = new[] { new EntityData(), new EntityData { id = 1 } },
        entityCursor = 2,
        entitySignPool = new SignData[2],
        entityHpPool = new HPData[2]
    };

    TestCombatDetails details;

    public TestCombatDetailsTests()
    {
        // astroId 1 ties the planet to dfHivesByAstro[1], the hive. The planet and the factory
        // point at each other.
        PlanetData planet = new PlanetData { astroId = 1, factory = factory };
        factory.planet = planet;
        GameMain.instance = new GameMain
        {
            gameData = new GameData
            {
                history = new GameHistoryData { dfHiveThreat = new float[2], universeObservationLevel = 6, combatSettings = new CombatSettings { attackScale = 2f } },
                statistics = new GameStatData { sandboxStatistics = new SandboxStatistics { totalRelayCount = 9 } },
                localPlanet = planet,
                dfHivesByAstro = new[] { null, hive }
            }
        };
        details = Add<TestCombatDetails>(d => { d.gskin = new GUISkin(); d.showEnemyStatUI = d.showEnemyHatred = true; });
    }

    /// <summary>
    /// Relay 1 sits on planet 1 with hatred 500, and relay 2 has planet 0 with hatred 300. Each
    /// call makes a new array, so the hive and ground pools stay separate.
    /// </summary>
    static DFRelayComponent[] Relays() => new[]
    {
        new DFRelayComponent(),
        new DFRelayComponent { id = 1, planetId = 1, hatred = 500f, hp = 1, targetState = 1, posState = 1 },
        new DFRelayComponent { id = 2, hatred = 300f, hp = 1 }
    };

    [Fact]
    public void OverlayShowsRelayCountAndHatred()
    {
        Frames.Step();
        // Only relay 1 is counted and listed, giving one against the sandbox total of 9.
        Assert.Equal(new[] { "敌方信号塔数目1 / 9", "信号仇恨值\nID = 1，仇恨值 = 500.0\n" }, GUI.labels.ConvertAll(l => l.text));
        Assert.Equal(1, details.activeUnitCount);
    }

    [Fact]
    public void OverlayListsTheHiveRelaysWhenTheGroundHoldsNone()
    {
        // A one-slot pool with cursor 1 holds no relay, yet the same relay 1 labels still appear.
        factory.enemySystem.relayPool = new DFRelayComponent[1];
        factory.enemySystem.relayCursor = 1;
        Frames.Step();
        Assert.Equal(new[] { "敌方信号塔数目1 / 9", "信号仇恨值\nID = 1，仇恨值 = 500.0\n" }, GUI.labels.ConvertAll(l => l.text));
    }

    [Fact]
    public void OnGuiDrawsOnlyOnTheSecondCallOfAFrame()
    {
        // With a fresh frame number, the first call of the frame draws nothing.
        Time.frameCount++;
        details.OnGUI();
        Assert.Empty(GUI.labels);
        details.OnGUI();
        Assert.Equal(2, GUI.labels.Count);
    }

    [Fact]
    public void TimeScalesFollowRelayHatred()
    {
        Frames.Step();
        // The expected hive scale is 2.5 × 7 / 3600, about 0.00486.
        Assert.Equal((2.0 + 0.5) * 7 / 3600, hive.timeScale, 9);
        Assert.Equal(7, hive.maxBirthGene);
        Assert.Equal(1.5, factory.enemySystem.timeScale, 9);
    }

    [Fact]
    public void ToolsActOnlyWhenToggled()
    {
        Frames.Step();
        // With every toggle off, a frame changes no hp and raises no alert.
        Assert.Equal(5, factory.enemyPool[1].hp);
        Assert.Empty(GameMain.history.dfAlerts);
        details.findAssultPos = details.lockEnemyHp = details.lockBuilidingsHp = details.lockEnemyEnergyAndMatter = true;
        Frames.Run(2);
        // Enemies get the model's monsterMaxHp of 900 and matter rises from 50 to 150. After two
        // frames there is still only one alert.
        Assert.Equal(new[] { 900, 900 }, new[] { factory.enemyPool[1].hp, factory.enemyPool[2].hp });
        Assert.Equal(10000, hive.relayPool[1].hp);
        Assert.Equal(20000, factory.enemySystem.basePool[1].hp);
        Assert.Equal(5000, factory.entityHpPool[1].hp);
        Assert.Equal(50f, factory.entitySignPool[1].count0);
        Assert.Equal(150, hive.combatStatistics.matterStored);
        Assert.Equal(1000000, hive.combatStatistics.energyStored);
        Assert.Equal(3, factory.enemySystem.energyMaxEnemyDrone);
        (Vector3 pos, int level) alert = Assert.Single(GameMain.history.dfAlerts);
        Assert.Equal(280, alert.level);
        Assert.Equal(details.targetPos, alert.pos);
        Assert.Equal(1100f, alert.pos.magnitude, 2);
    }

    [Theory]
    [InlineData(1, 1100f)]
    [InlineData(0, 1000f)]
    public void AssaultPosFindsBasesAcrossTheEnemyPoolAndNeedsNone(int baseIdOfEnemy2, float distance)
    {
        // Enemy 1 loses its base, so enemy 2's baseId alone decides the result. A base anywhere in
        // the pool puts the alert 1100 out; with no base, an alert is still raised, 1000 out.
        factory.enemyPool[1].baseId = 0;
        factory.enemyPool[2].baseId = baseIdOfEnemy2;
        details.findAssultPos = true;
        Frames.Step();
        Assert.Equal(distance, Assert.Single(GameMain.history.dfAlerts).pos.magnitude, 2);
    }
}
