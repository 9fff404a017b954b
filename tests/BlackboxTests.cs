/*
 * Checks the blackbox scanner, sources, contexts and their save format against a small factory
 * built by hand. Factory lays out belts, an assembler and two monitors in the entity, prebuild and
 * belt pools, and it also writes the static itemSettingHolder and BlackboxScanner.toFile, so every
 * test that calls it sets that shared state anew. Run wires the factory into fresh GameData and
 * GameMain and adds a TestBlackbox that asks for a blackbox. It then steps frames while putting
 * cargo on belts 1 and 5, and the facts read the results from index 1 of the system's pools. The
 * later facts call scanner, node, recipe and context methods on hand-made data without stepping
 * any frames.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BlackboxTests : Scene
{
    /// <summary>
    /// Factory's cargoPool holds ItemIn at index 1 and ItemOut at index 2, so Run passes one item
    /// by setting a belt's cargoId to 1 or 2, and none by setting it to 0.
    /// </summary>
    const int ItemIn = 101, ItemOut = 102;

    /// <summary>
    /// Belts 1 -> 2 -> 3 feed assembler 4, which feeds belts 5 -> 6 -> 7. Belt 1 is monitored for
    /// item 101 by monitor 8, belt 5 for 102 by monitor 9; recipe 1 has cycle 4 and takes 101 at
    /// 30/min to make 102 at 15/min. Extra belt pieces (id, next, feeds, fed by) may be added.
    /// </summary>
    static PlanetFactory Factory(params int[][] extraBelts)
    {
        // Every pool has 16 slots, so entity, belt and monitor ids, extra belts included, must
        // stay below 16; the loop test's belts 10 and 11 fit.
        PlanetFactory factory = new PlanetFactory
        {
            entityPool = new EntityData[16],
            prebuildPool = new PrebuildData[16],
            cargoTraffic = new CargoTraffic
            {
                beltPool = new BeltComponent[16],
                cargoPool = new[] { default, new Cargo { item = ItemIn, stack = 1 }, new Cargo { item = ItemOut, stack = 1 } }
            }
        };
        int[][] belts = { new[] { 1, 2, 0, 0 }, new[] { 2, 3, 0, 0 }, new[] { 3, 0, 4, 0 }, new[] { 5, 6, 0, 4 }, new[] { 6, 7, 0, 0 }, new[] { 7, 0, 0, 0 } };
        foreach (int[] b in belts.Concat(extraBelts))
        {
            // A belt piece uses one number as its entity id, belt id and pcId, so the entity ids
            // the tests assert are also belt ids. The row's next, output and input values go
            // straight into the belt component.
            factory.entityPool[b[0]] = new EntityData { id = b[0], protoId = 2001, beltId = b[0], pcId = b[0] };
            factory.cargoTraffic.beltPool[b[0]] = new BeltComponent { id = b[0], entityId = b[0], nextBeltId = b[1], outputEntityId = b[2], inputEntityId = b[3] };
        }
        factory.entityPool[4] = new EntityData { id = 4, protoId = 2303, pcId = 4 };
        factory.prebuildPool[4].refId = 4;
        // Monitor and belt point at each other. The monitor's entity names the belt as its beltId,
        // and the monitor's prebuild refId is the belt's entity id. The belt's own entity refId is
        // itself, and its prebuild carries the watched item as protoId and the monitor's id as
        // refId. For belt 1 this gives entityPool[8].beltId = 1, prebuildPool[8].refId = 1 and
        // prebuildPool[1] = (101, 8).
        foreach ((int belt, int monitor, int item) in new[] { (1, 8, ItemIn), (5, 9, ItemOut) })
        {
            factory.entityPool[belt].refId = belt;
            factory.prebuildPool[belt] = new PrebuildData { protoId = item, refId = monitor };
            factory.entityPool[monitor] = new EntityData { id = monitor, protoId = 2030, beltId = belt, pcId = monitor };
            factory.prebuildPool[monitor].refId = belt;
        }
        Objects.itemSettingHolder = new ItemSettingData[ItemOut + 1];
        Objects.itemSettingHolder[ItemIn] = new ItemSettingData { rate = 30f, recipeId = new[] { 1 } };
        Objects.itemSettingHolder[ItemOut] = new ItemSettingData { rate = 15f, recipeId = new[] { 1 } };
        BlackboxScanner.toFile[1] = 4;
        return factory;
    }

    /// <summary>
    /// Loads a game on the factory, sets createBlackbox on a TestBlackbox watching belts 1 and 5, and
    /// runs frames with cargo passing belt 1 at rateIn and belt 5 at 15 items a minute.
    /// </summary>
    static BlackboxSystem Run(PlanetFactory factory, int rateIn, int frames)
    {
        GameData data = new GameData { localPlanet = new PlanetData { factory = factory } };
        data.blackboxSystem = new BlackboxSystem { gameData = data, blackboxSources = new ObjectPool<BlackboxSource>(), blackboxContexts = new ObjectPool<BlackboxContext>() };
        GameMain.instance = new GameMain { gameData = data };
        Add<TestBlackbox>(t => { t.testInputMonitors = new[] { 1 }; t.testOutputMonitors = new[] { 5 }; t.createBlackbox = true; });
        BeltComponent[] belts = factory.cargoTraffic.beltPool;
        for (int tick = 1; tick <= frames; tick++)
        {
            // A cargo goes on belt 1 only on ticks where the integer count tick * rateIn / 3600
            // steps up, which spreads rateIn items over 3600 ticks. At 30 a minute, tick 119 gives
            // 3570 / 3600 = 0 and tick 120 gives 1, so one item arrives every 120 ticks; at 40 a
            // minute, one arrives every 90 ticks.
            belts[1].cargoId = tick * rateIn / 3600 > (tick - 1) * rateIn / 3600 ? 1 : 0;
            // Belt 5 carries ItemOut every 240th tick, and 3600 / 240 = 15 items over the same
            // 3600 ticks.
            belts[5].cargoId = tick % 240 == 0 ? 2 : 0;
            Frames.Step();
        }
        return data.blackboxSystem;
    }

    static int[] Entities(BlackboxBuildingTopology topology, int[] nodeIds)
    {
        return nodeIds.Select(n => topology.internalNodes.buffer[n].entityId).ToArray();
    }

    static int Node(BlackboxBuildingTopology topology, int entityId)
    {
        return topology.dicEntityNode[entityId];
    }

    [Fact]
    public void CreateBlackboxScansTheAreaBetweenTheMonitors()
    {
        BlackboxSource source = Run(Factory(), 30, 1).blackboxSources.buffer[1];
        BlackboxBuildingTopology building = source.buildingTopology;
        Assert.True(building.isValid);
        Assert.Equal(new[] { 1 }, building.inputMonitorEntityIds);
        Assert.Equal(new[] { 8 }, building.inputBeltEntityIds);
        Assert.Equal(new[] { 9 }, building.outputBeltEntityIds);
        // Belts 6 and 7, which lie past the output belt 5, get no node, and neither do the monitor
        // entities 8 and 9.
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, building.dicEntityNode.Keys.OrderBy(e => e));
        BlackboxBuildingNode assembler = building.internalNodes.buffer[Node(building, 4)];
        // upstreamIds and downstreamIds hold node ids, which Entities turns back into entity ids
        // before the comparison.
        Assert.Equal(new[] { 3 }, Entities(building, assembler.upstreamIds));
        Assert.Equal(new[] { 5 }, Entities(building, assembler.downstreamIds));
        Assert.Equal(new[] { 30f }, source.recipeTopology.maxInputs);
        Assert.Equal(new[] { 15f }, source.recipeTopology.maxOutputs);
        Assert.Equal(new[] { 4, 4 }, source.recipeTopology.recipeCycles);
    }

    [Theory]
    [InlineData(30, EBlackboxContextState.Valid)]
    [InlineData(40, EBlackboxContextState.WaitingRebind)]
    public void ContextsJudgeTheMonitoredFlowsAgainstTheRecipe(int rateIn, EBlackboxContextState judged)
    {
        // 1200 frames at 30 a minute put 10 items on belt 1 (ticks 120 to 1200) and 5 on belt 5
        // (ticks 240 to 1200); at 40 a minute, belt 1 gets 13.
        BlackboxContext context = Run(Factory(), rateIn, 1200).blackboxContexts.buffer[1];
        Assert.Equal(judged, context.state);
        FlowResult input = context.pathMonitors[0].analysisResults[0];
        Assert.True(input.isSteady);
        Assert.Equal(rateIn, input.itemsPerMinute);
        Assert.Equal(rateIn == 30 ? 2 : 3, input.steadyCycle);
        if (judged == EBlackboxContextState.Valid)
        {
            // resultSum holds inputs as negative and outputs as positive amounts, so a valid
            // context shows the recipe's 30 in and 15 out a minute.
            Assert.Equal(-30f, context.resultSum[ItemIn]);
            Assert.Equal(15f, context.resultSum[ItemOut]);
        }
    }

    [Fact]
    public void SourcesAndContextsSurviveSaveAndLoad()
    {
        BlackboxSystem system = Run(Factory(), 30, 1200);
        BlackboxSource source = system.blackboxSources.buffer[1];
        BlackboxContext context = system.blackboxContexts.buffer[1];
        MemoryStream saved = new MemoryStream();
        BinaryWriter w = new BinaryWriter(saved);
        // Source and context go one after the other into a single stream and are read back in the
        // same order. The position check then shows that the two Imports together read every byte
        // that was written.
        source.Export(w);
        context.Export(w);
        saved.Position = 0;
        BinaryReader r = new BinaryReader(saved);
        BlackboxSource loadedSource = new BlackboxSource();
        loadedSource.Import(r);
        BlackboxContext loadedContext = new BlackboxContext();
        loadedContext.Import(r);
        Assert.Equal(saved.Length, saved.Position);

        Assert.Equal(source.buildingTopology.dicEntityNode, loadedSource.buildingTopology.dicEntityNode);
        // Index 4 here is a node index, not entity 4.
        Assert.Equal(source.buildingTopology.internalNodes.buffer[4].downstreamIds, loadedSource.buildingTopology.internalNodes.buffer[4].downstreamIds);
        Assert.Equal(source.recipeTopology.maxOutputs, loadedSource.recipeTopology.maxOutputs);
        Assert.Equal(EBlackboxContextState.Valid, loadedContext.state);
        Assert.Equal(context.resultSum, loadedContext.resultSum);
        Assert.Equal(context.pathMonitors[1].itemFlows[0].history, loadedContext.pathMonitors[1].itemFlows[0].history);
        MemoryStream again = new MemoryStream();
        loadedSource.Export(new BinaryWriter(again));
        loadedContext.Export(new BinaryWriter(again));
        // Exporting the loaded objects must reproduce the saved bytes exactly, so nothing is lost
        // or reordered in the round trip.
        Assert.Equal(saved.ToArray(), again.ToArray());

        // After Reset the source exports without a building topology. The factoryId set afterwards
        // still comes through, and the shorter record is read to its end.
        source.Reset();
        source.factoryId = 7;
        saved = new MemoryStream();
        source.Export(new BinaryWriter(saved));
        saved.Position = 0;
        loadedSource.Import(new BinaryReader(saved));
        Assert.Equal(7, loadedSource.factoryId);
        Assert.Null(loadedSource.buildingTopology);
        Assert.Equal(saved.Length, saved.Position);
    }

    [Fact]
    public void AScanWithoutChosenInputsOrOutputsTakesTheLanesItFinds()
    {
        BlackboxScanSettings inputsFound = default, outputsFound = default;
        BlackboxSource source = new BlackboxSource { id = 1 };
        // inputsFound and outputsFound start as default and are passed by ref, so each scan may
        // write into its own settings; each scan also runs on a fresh Factory.
        source.ScanTopologies(Factory(), null, new[] { 5 }, ref inputsFound);
        Assert.Equal(new[] { 1 }, source.buildingTopology.inputMonitorEntityIds);
        // With no outputs chosen, the scan takes the output belts it finds as the output monitors
        // as well.
        source.ScanTopologies(Factory(), new[] { 1 }, null, ref outputsFound);
        Assert.Equal(source.buildingTopology.outputBeltEntityIds, source.buildingTopology.outputMonitorEntityIds);
        Assert.Equal(new[] { 30f }, source.recipeTopology.maxInputs);
    }

    [Fact]
    public void MonitorLookupAnswersTheEntityIdOfTheMonitoredBelt()
    {
        // Monitor 20 stands on the run of belt pieces 1 -> 2 and watches piece 2, entity 21.
        PlanetFactory factory = new PlanetFactory { entityPool = new EntityData[24], prebuildPool = new PrebuildData[24], cargoTraffic = new CargoTraffic { beltPool = new BeltComponent[3] } };
        factory.entityPool[20] = new EntityData { id = 20, beltId = 1, pcId = 20 };
        factory.prebuildPool[20].refId = 21;
        factory.cargoTraffic.beltPool[1] = new BeltComponent { id = 1, entityId = 22, nextBeltId = 2 };
        factory.cargoTraffic.beltPool[2] = new BeltComponent { id = 2, entityId = 21 };
        Assert.Equal(21, BlackboxScanner.GetMonitorEntityIdByBelt(factory, 20));
    }

    [Fact]
    public void TheScanEndsOnALoopAndKeepsItsNodes()
    {
        // Assembler 4 also feeds belt 10 -> 11, which runs back into it.
        PlanetFactory factory = Factory(new[] { 10, 11, 0, 4 }, new[] { 11, 0, 4, 0 });
        BlackboxScanSettings settings = default;
        BlackboxBuildingTopology building = BlackboxScanner.ScanBuildingTopology(factory, new[] { 1 }, new[] { 5 }, ref settings);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 10, 11 }, building.dicEntityNode.Keys.OrderBy(e => e));
        // The assembler is now fed from both belt 3 and belt 11, and belt 10 takes from the
        // assembler, so the loop's pieces sit in the topology as ordinary nodes.
        Assert.Equal(new[] { 3, 11 }, Entities(building, building.internalNodes.buffer[Node(building, 4)].upstreamIds).OrderBy(e => e));
        Assert.Equal(new[] { 4 }, Entities(building, building.internalNodes.buffer[Node(building, 10)].upstreamIds));
        Assert.True(settings.hasGlobalBlacklist);
    }

    [Fact]
    public void NodeIdListsStaySortedAndUnique()
    {
        BlackboxBuildingNode node = default;
        node.Clear();
        // Adding 5, 2, 5 and 9 leaves {2, 5, 9}: each id goes into its sorted place, and the
        // second 5 is dropped.
        node.AddUpstreamId(5);
        node.AddUpstreamId(2);
        node.AddUpstreamId(5);
        node.AddUpstreamId(9);
        Assert.Equal(new[] { 2, 5, 9 }, node.upstreamIds);
        // A preset array of two zeros ends as {4, 7} after two adds, so those zero entries are
        // filled rather than kept as ids.
        node.downstreamIds = new int[2];
        node.AddDownstreamId(7);
        node.AddDownstreamId(4);
        Assert.Equal(new[] { 4, 7 }, node.downstreamIds);
        node.Reset();
        // After Reset the node takes no more ids, and AddUpstreamId reports false.
        Assert.False(node.AddUpstreamId(1));
    }

    [Fact]
    public void CutNetFlowsNetsItemsThatGoBothInAndOut()
    {
        BlackboxRecipeTopology recipes = new BlackboxRecipeTopology();
        recipes.Init();
        recipes.AddInput(101, 30f);
        recipes.AddInput(103, 10f);
        recipes.AddInput(101, 5f);
        recipes.AddOutput(102, 15f);
        recipes.AddOutput(15, 4f);
        // The two inputs of item 101 add up to 30 + 5 = 35 against an output of 50. The cut
        // removes 101 from the inputs and leaves 50 - 35 = 15 going out, while 103 and the other
        // outputs, read as item and rate pairs, stay as they were.
        recipes.AddOutput(101, 50f);
        Assert.Equal(new[] { 102f, 15f, 15f, 4f, 101f, 50f }, recipes.maxOutputs);
        recipes.CutNetFlows();
        Assert.Equal(new[] { 103f, 10f }, recipes.maxInputs);
        Assert.Equal(new[] { 102f, 15f, 15f, 4f, 101f, 15f }, recipes.maxOutputs);
        Assert.Equal(4, recipes.recipeCycles.Length);
    }

    [Fact]
    public void ValidationMovesThroughItsStates()
    {
        BlackboxSource[] sources = new BlackboxSource[2];
        BlackboxContext context = new BlackboxContext { state = EBlackboxContextState.Idle, pathMonitors = new PathMonitor[0] };
        // With sourceId left at 0 and both sources null, one pass from Idle gives Error, and the
        // next pass gives WaitingRebind.
        context.ExecuteValidation(sources);
        Assert.Equal(EBlackboxContextState.Error, context.state);
        context.ExecuteValidation(sources);
        Assert.Equal(EBlackboxContextState.WaitingRebind, context.state);

        context = new BlackboxContext { state = EBlackboxContextState.Idle, sourceId = 1, pathMonitors = new PathMonitor[0] };
        // A sourceId of 1 that points at an empty slot also gives Error.
        context.ExecuteValidation(sources);
        Assert.Equal(EBlackboxContextState.Error, context.state);

        sources[1] = new BlackboxSource { id = 1, buildingTopology = new BlackboxBuildingTopology(), recipeTopology = new BlackboxRecipeTopology() };
        sources[1].buildingTopology.Init();
        sources[1].recipeTopology.Init();
        context = new BlackboxContext { state = EBlackboxContextState.Validation, sourceId = 1, pathMonitors = new PathMonitor[0] };
        // The loop makes 62 passes, 0 to 61, and checks the state before each one. Validation
        // therefore holds through 61 passes and turns Valid on the 62nd, which leaves passCount
        // back at 0.
        for (int pass = 0; pass <= 61; pass++)
        {
            Assert.Equal(EBlackboxContextState.Validation, context.state);
            context.ExecuteValidation(sources);
        }
        Assert.Equal(EBlackboxContextState.Valid, context.state);
        Assert.Equal(0, context.passCount);

        // The context is reset while passCount is high, and its state, sourceId and pathMonitors
        // are then set again. From Idle, with a source present, one pass moves it to Validation.
        context.passCount = 61;
        context.Reset();
        context.state = EBlackboxContextState.Idle;
        context.sourceId = 1;
        context.pathMonitors = new PathMonitor[0];
        context.ExecuteValidation(sources);
        Assert.Equal(EBlackboxContextState.Validation, context.state);
    }

    [Fact]
    public void FinalTestAllowsSixtyItemsAMinuteEitherWay()
    {
        BlackboxContext context = new BlackboxContext();
        context.resultSum[101] = -60f;
        context.resultSum[102] = 60f;
        // Sums of exactly -60 and 60 pass, while 60.5 on the output side or -60.5 on the input
        // side fails, so a size of 60 a minute is still allowed.
        Assert.True(context.FinalTest(null));
        context.resultSum[102] = 60.5f;
        Assert.False(context.FinalTest(null));
        context.resultSum[102] = 0f;
        context.resultSum[101] = -60.5f;
        Assert.False(context.FinalTest(null));
    }

    [Fact]
    public void CycleMultiCountsTheDoublingsThatBringARatioNearOne()
    {
        // As the name has it, 0.5 needs one doubling to reach 1 and 0.3 needs two, to reach 1.2,
        // while 1 and 0.8 count as near enough with none.
        Assert.Equal(0, BlackboxScanner.GetCycleMulti(1f));
        Assert.Equal(0, BlackboxScanner.GetCycleMulti(0.8f));
        Assert.Equal(1, BlackboxScanner.GetCycleMulti(0.5f));
        Assert.Equal(2, BlackboxScanner.GetCycleMulti(0.3f));
        Assert.Equal(1, BlackboxScanner.GetCycleMulti(1.5f));
        Assert.Equal(0, BlackboxScanner.GetCycleMulti(2f));
    }
}
