/*
 * Builds the factory described below in code, fills the item settings and recipe cycle that the
 * blackbox code reads, then lets TestBlackbox run while cargo is placed on belts 1 and 5 at the
 * requested per-minute rates. Each tick sets both belts' cargoId before one frame is stepped.
 * After the run it walks the source and context pools. It prints each source's building and recipe
 * topology, and each context's state, totals and per-monitor flow results.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// A small factory as a save holds it. Input run: belt 1 (monitored, item 101) -> 2 -> 3,
/// which feeds assembler 4; 4 feeds output run 5 (monitored, item 102) -> 6 -> 7. Monitors 8 and 9
/// sit on belts 1 and 5. Recipe 1 (cycle 4) turns 2 x 101 into 1 x 102: item 101 at 30/min in,
/// 102 at 15/min out. Each tick, cargo passes belt 1 at `in` and belt 5 at `out` items per minute.
/// TestBlackbox gets createBlackbox set, then runs `frames` frames.
/// </summary>
static class BlackboxScene
{
    /// <summary>
    /// Item, recipe and prototype ids used by the entity tables in MakeFactory; ItemOut also sizes
    /// the item-setting array.
    /// </summary>
    const int ItemIn = 101, ItemOut = 102, Recipe = 1, BeltProto = 2001, AssemblerProto = 2303, MonitorProto = 2030;

    public static void Run(Inputs inputs)
    {
        // Rates are items per minute. With the defaults 30 and 15, Passes lets one cargo through
        // belt 1 every 120 ticks and through belt 5 every 240, since a minute is counted as 3600
        // ticks.
        double rateIn = inputs.Get("in", 30f), rateOut = inputs.Get("out", 15f);
        int frames = inputs.Get("frames", 1200);
        PlanetFactory factory = MakeFactory();
        // GameData reaches the factory through localPlanet, and the factory is then pointed back
        // at the same planet, so the two are linked both ways.
        GameData data = new GameData { localPlanet = new PlanetData { factory = factory } };
        factory.planet = data.localPlanet;
        // Both pools start empty; whatever TestBlackbox creates lands in them, and the printing
        // loops read it back from there.
        data.blackboxSystem = new BlackboxSystem
        {
            gameData = data,
            blackboxSources = new ObjectPool<BlackboxSource>(),
            blackboxContexts = new ObjectPool<BlackboxContext>()
        };
        GameMain.instance = new GameMain { gameData = data };
        // Sized ItemOut + 1 so both item ids index the array directly. The fixed rates 30 and 15
        // follow from 2 x 101 in and 1 x 102 out per 4-second cycle, and they do not change with
        // the in/out inputs.
        Objects.itemSettingHolder = new ItemSettingData[ItemOut + 1];
        Objects.itemSettingHolder[ItemIn] = new ItemSettingData { rate = 30f, recipeId = new[] { Recipe } };
        Objects.itemSettingHolder[ItemOut] = new ItemSettingData { rate = 15f, recipeId = new[] { Recipe } };
        // toFile is a shared static table keyed by recipe id; this entry gives recipe 1 its cycle
        // of 4.
        BlackboxScanner.toFile[Recipe] = 4;

        TestBlackbox test = new GameObject("TestBlackbox").AddComponent<TestBlackbox>();
        test.testInputMonitors = new[] { 1 };
        test.testOutputMonitors = new[] { 5 };
        test.createBlackbox = true;
        BeltComponent[] belts = factory.cargoTraffic.beltPool;
        for (int tick = 1; tick <= frames; tick++)
        {
            // cargoId 1 and 2 index cargoPool entries carrying items 101 and 102; 0 means nothing
            // passes the piece this tick. Both are set before the frame is stepped.
            belts[1].cargoId = Passes(tick, rateIn) ? 1 : 0;
            belts[5].cargoId = Passes(tick, rateOut) ? 2 : 0;
            Frames.Step();
        }

        BlackboxSystem system = data.blackboxSystem;
        // Pools are read from index 1 up to cursor, so slot 0 is never printed.
        for (int i = 1; i < system.blackboxSources.cursor; i++)
        {
            BlackboxSource source = system.blackboxSources.buffer[i];
            BlackboxBuildingTopology building = source.buildingTopology;
            Console.WriteLine($"source {source.id}: building topology, valid {building.isValid}");
            Console.WriteLine($"  input monitors [{Join(building.inputMonitorEntityIds)}], interface belts [{Join(building.inputBeltEntityIds)}]");
            Console.WriteLine($"  output monitors [{Join(building.outputMonitorEntityIds)}], interface belts [{Join(building.outputBeltEntityIds)}]");
            BlackboxBuildingNode[] nodes = building.internalNodes.buffer;
            for (int n = 1; n < building.internalNodes.cursor; n++)
            {
                // upstreamIds and downstreamIds hold node indices rather than entity ids, so each
                // is mapped through nodes before printing.
                Console.WriteLine($"  node {n}: entity {nodes[n].entityId}, upstream [{Join(nodes[n].upstreamIds.Select(u => nodes[u].entityId))}], downstream [{Join(nodes[n].downstreamIds.Select(d => nodes[d].entityId))}]");
            }
            BlackboxRecipeTopology recipes = source.recipeTopology;
            Console.WriteLine($"  recipe topology: maxInputs [{Join(recipes.maxInputs)}], maxOutputs [{Join(recipes.maxOutputs)}], recipeCycles [{Join(recipes.recipeCycles)}]");
        }
        for (int i = 1; i < system.blackboxContexts.cursor; i++)
        {
            BlackboxContext context = system.blackboxContexts.buffer[i];
            Console.WriteLine($"context {context.id} (source {context.sourceId}): {context.state}, resultSum {{{Join(context.resultSum.Select(kv => $"{kv.Key}: {kv.Value}"))}}}");
            foreach (PathMonitor monitor in context.pathMonitors)
            {
                Console.Write($"  {(monitor.isInput ? "input" : "output")} monitor on belt {monitor.targetBeltId}:");
                for (int k = 0; k < monitor.itemCount; k++)
                {
                    FlowResult flow = monitor.analysisResults[k];
                    Console.Write($" item {monitor.itemIds[k]} {flow.itemsPerMinute}/min, {(flow.isSteady ? $"steady every {flow.steadyCycle} s" : "not steady")}");
                }
                Console.WriteLine();
            }
        }
    }

    /// <summary>
    /// True when floor(tick * perMinute / 3600) rises at this tick. At 30 per minute, tick 119
    /// gives 0 and tick 120 gives 1, so tick 120 passes; ticks 121 to 239 all give 1 and do not
    /// pass.
    /// </summary>
    static bool Passes(int tick, double perMinute) => (int)(tick * perMinute / 3600) > (int)((tick - 1) * perMinute / 3600);

    static string Join<T>(System.Collections.Generic.IEnumerable<T> values) => string.Join(", ", values);

    static PlanetFactory MakeFactory()
    {
        PlanetFactory factory = new PlanetFactory
        {
            entityPool = new EntityData[10],
            prebuildPool = new PrebuildData[10],
            cargoTraffic = new CargoTraffic
            {
                beltPool = new BeltComponent[10],
                cargoPool = new[] { default, new Cargo { item = ItemIn, stack = 1 }, new Cargo { item = ItemOut, stack = 1 } }
            }
        };
        // id, protoId, beltId, refId; the made factory gives each entity its own id as pcId.
        int[,] entities = { { 1, BeltProto, 1, 1 }, { 2, BeltProto, 2, 0 }, { 3, BeltProto, 3, 0 }, { 4, AssemblerProto, 0, 0 }, { 5, BeltProto, 5, 5 }, { 6, BeltProto, 6, 0 }, { 7, BeltProto, 7, 0 }, { 8, MonitorProto, 1, 0 }, { 9, MonitorProto, 5, 0 } };
        // Each row is stored at its own id, so pool index, entity id and pcId agree; index 0 stays
        // default.
        for (int i = 0; i < entities.GetLength(0); i++)
        {
            int id = entities[i, 0];
            factory.entityPool[id] = new EntityData { id = id, protoId = entities[i, 1], beltId = entities[i, 2], pcId = id, refId = entities[i, 3] };
        }
        // belt id (= its entity id), next piece, the entity its last piece feeds, the entity feeding its first piece
        int[,] belts = { { 1, 2, 0, 0 }, { 2, 3, 0, 0 }, { 3, 0, 4, 0 }, { 5, 6, 0, 4 }, { 6, 7, 0, 0 }, { 7, 0, 0, 0 } };
        for (int i = 0; i < belts.GetLength(0); i++)
        {
            int id = belts[i, 0];
            // Belt 3's outputEntityId and belt 5's inputEntityId are both 4, which ties the two
            // runs to the assembler. Pieces 3 and 7 end their runs with nextBeltId 0.
            factory.cargoTraffic.beltPool[id] = new BeltComponent { id = id, entityId = id, nextBeltId = belts[i, 1], outputEntityId = belts[i, 2], inputEntityId = belts[i, 3] };
        }
        // A monitored belt's record names its monitor and the item it counts; the monitor's names its belt.
        factory.prebuildPool[1] = new PrebuildData { protoId = ItemIn, refId = 8 };
        factory.prebuildPool[8] = new PrebuildData { refId = 1 };
        factory.prebuildPool[5] = new PrebuildData { protoId = ItemOut, refId = 9 };
        factory.prebuildPool[9] = new PrebuildData { refId = 5 };
        // The assembler's record refers back to its own entity id 4.
        factory.prebuildPool[4] = new PrebuildData { refId = 4 };
        return factory;
    }
}
