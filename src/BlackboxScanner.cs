/*
 * Walks a factory's entity graph to describe what a blackbox encloses. ScanBuildingTopology starts
 * from the selected monitors and runs a phased search driven by a SearchQueue's state. Phases that
 * hit a conflict adjust the blacklists and whitelist in the caller's scan settings and restart the
 * search. ScanRecipes takes that result, traces each monitor's belt lane to the earlier monitor
 * that feeds it, and fills per-monitor rates and cycles from item settings. The helpers map
 * between monitor entities, belts and normalized entities, and GetCycleMulti turns a rate ratio
 * into a doubling count.
 */
using System.Collections.Generic;

public static partial class BlackboxScanner
{
    /// <summary>
    /// Asks the factory for the ids tied to the entity's pcId; the breadth-first phase treats these
    /// as upstream.
    /// </summary>
    public static int[] GetUpstreamEntities(PlanetFactory factory, int entityId)
    {
        return factory.GetPrebuildDetailIdsAffectedByPose(factory.entityPool[entityId].pcId);
    }

    /// <summary>
    /// A belt entity is replaced by its belt's output entity, recursively, and a belt with no
    /// output entity yields an empty array. An entity whose prebuild slot has a positive protoId is
    /// replaced by that prebuild's refId before the factory is asked for downstream ids.
    /// </summary>
    public static int[] GetDownstreamEntities(PlanetFactory factory, int entityId)
    {
        EntityData entityData = factory.entityPool[entityId];
        int beltId = entityData.beltId;
        if (beltId > 0)
        {
            int beltOutputEntityId = GetBeltOutputEntityId(factory, factory.cargoTraffic.beltPool, beltId);
            if (beltOutputEntityId == 0)
            {
                return new int[0];
            }
            return GetDownstreamEntities(factory, beltOutputEntityId);
        }
        PrebuildData prebuildData = factory.prebuildPool[entityData.pcId];
        if (prebuildData.protoId > 0)
        {
            return GetDownstreamEntities(factory, prebuildData.refId);
        }
        return factory.GetPowerNetDetailIdsAffectedByPose(factory.entityPool[entityId].pcId);
    }

    /// <summary>
    /// Belt entities count as forbidden. The building scan never blacklists them, and it pushes
    /// them downstream only when they are selected outputs or no outputs were selected.
    /// </summary>
    public static bool IsForbiddenEntity(PlanetFactory factory, int entityId)
    {
        EntityData entityData = factory.entityPool[entityId];
        return entityData.beltId > 0;
    }

    /// <summary>
    /// Follows belt outputs and prebuild refIds until it reaches an entity that is neither, and
    /// returns that entity. A belt with no output entity falls through to the prebuild check, so it
    /// can normalize to itself.
    /// </summary>
    public static int GetNormalizedId(PlanetFactory factory, int entityId)
    {
        EntityData entityData = factory.entityPool[entityId];
        if (entityData.beltId > 0)
        {
            int beltOutputEntityId = GetBeltOutputEntityId(factory, factory.cargoTraffic.beltPool, entityData.beltId);
            if (beltOutputEntityId > 0)
            {
                return GetNormalizedId(factory, beltOutputEntityId);
            }
        }
        PrebuildData prebuildData = factory.prebuildPool[entityData.pcId];
        if (prebuildData.protoId > 0)
        {
            return GetNormalizedId(factory, prebuildData.refId);
        }
        return entityId;
    }

    /// <summary>
    /// Walks the chain from the monitor's own beltId through nextBeltId until it meets the belt
    /// whose entityId equals the refId of entityPool[pcId]. It returns that belt id, not an entity
    /// id. If the chain ends first, it returns the last beltId seen, which is zero or less.
    /// </summary>
    public static int GetBeltEntityIdByMonitor(PlanetFactory factory, int monitorEntityId)
    {
        CargoTraffic cargoTraffic = factory.cargoTraffic;
        EntityData entityData = factory.entityPool[monitorEntityId];
        EntityData pcEntityData = factory.entityPool[entityData.pcId];
        int beltId = entityData.beltId;
        while (beltId > 0)
        {
            BeltComponent beltComponent = cargoTraffic.beltPool[beltId];
            if (beltComponent.entityId == pcEntityData.refId)
            {
                return beltId;
            }
            beltId = beltComponent.nextBeltId;
        }
        return beltId;
    }

    /// <summary>
    /// Returns its argument unchanged for an entity with no belt. Otherwise it walks the chain like
    /// GetBeltEntityIdByMonitor, compares against the prebuild refId, and returns the matching
    /// belt's entityId, or 0 when none matches.
    /// </summary>
    public static int GetMonitorEntityIdByBelt(PlanetFactory factory, int beltEntityId)
    {
        CargoTraffic cargoTraffic = factory.cargoTraffic;
        EntityData entityData = factory.entityPool[beltEntityId];
        PrebuildData prebuildData = factory.prebuildPool[entityData.pcId];
        int beltId = entityData.beltId;
        if (beltId <= 0)
        {
            return beltEntityId;
        }
        while (beltId > 0)
        {
            BeltComponent beltComponent = cargoTraffic.beltPool[beltId];
            if (beltComponent.entityId == prebuildData.refId)
            {
                return beltComponent.entityId;
            }
            beltId = beltComponent.nextBeltId;
        }
        return 0;
    }

    /// <summary>
    /// Valid only when there are no error nodes and no ambiguous nodes; null arrays count as empty.
    /// </summary>
    public static bool CheckValidity(BlackboxBuildingTopology buildingTopology, PlanetFactory factory, ref BlackboxScanSettings scanSettings)
    {
        if (buildingTopology.errorNodeIds != null && buildingTopology.errorNodeIds.Length != 0)
        {
            return false;
        }
        return buildingTopology.ambigiousNodes == null || buildingTopology.ambigiousNodes.Length == 0;
    }

    /// <summary>
    /// The caller's selectedInputMonitors and selectedOutputMonitors are overwritten in place with
    /// normalized ids, while the clones keep the raw monitor ids for the result. Either list may be
    /// null: missing inputs are then taken from the search's upstream stack and missing outputs
    /// from its open stack.
    /// </summary>
    public static BlackboxBuildingTopology ScanBuildingTopology(PlanetFactory factory, int[] selectedInputMonitors, int[] selectedOutputMonitors, ref BlackboxScanSettings scanSettings)
    {
        int[] oriInputMonitors = (int[])selectedInputMonitors?.Clone();
        int[] oriOutputMonitors = (int[])selectedOutputMonitors?.Clone();
        SearchQueue<int> searchQueue = new SearchQueue<int>();
        if (selectedInputMonitors != null)
        {
            for (int i = 0; i < selectedInputMonitors.Length; i++)
            {
                // The raw monitor id seeds the open stack before its slot is normalized; outputs
                // are likewise enqueued at the tail with their raw id.
                searchQueue.EnqueueOpenStack(selectedInputMonitors[i]);
                selectedInputMonitors[i] = GetNormalizedId(factory, selectedInputMonitors[i]);
            }
        }
        if (selectedOutputMonitors != null)
        {
            for (int j = 0; j < selectedOutputMonitors.Length; j++)
            {
                searchQueue.EnqueueTail(selectedOutputMonitors[j]);
                selectedOutputMonitors[j] = GetNormalizedId(factory, selectedOutputMonitors[j]);
            }
        }
        bool searching = true;
        // Each pass handles one step of the phase the queue reports, and the loop ends on any
        // state not listed. A continue inside the switch restarts this while loop.
        while (searching)
        {
            switch (searchQueue.CurrentState)
            {
                case SearchStatus.BreadthFirstSearch:
                {
                    // When nothing can be dequeued, the loop simply asks the queue for its state
                    // again.
                    if (!searchQueue.TryDequeueHead(out var element))
                    {
                        continue;
                    }
                    int[] upstreamIds = GetUpstreamEntities(factory, element);
                    foreach (int upstreamId in upstreamIds)
                    {
                        // Only non-belt entities are filtered by protoId, so belts are always
                        // enqueued. An entity whose protoId is in the input blacklist or the
                        // global blacklist is left out of the search.
                        if (!IsForbiddenEntity(factory, upstreamId))
                        {
                            EntityData entityData = factory.entityPool[upstreamId];
                            if (scanSettings.hasInputBlacklist && scanSettings.inputBlacklist.ContainsKey(entityData.protoId))
                            {
                                continue;
                            }
                            if (scanSettings.hasGlobalBlacklist && scanSettings.globalBlacklist.ContainsKey(entityData.protoId))
                            {
                                continue;
                            }
                        }
                        searchQueue.EnqueueTail(upstreamId);
                    }
                    // A head with any upstream id is marked as on the path and one with none as a
                    // leaf; the count includes entities the blacklists dropped.
                    searchQueue.MarkHeadAsSearched((upstreamIds.Length != 0) ? SearchResult.HerbergOnPath : SearchResult.HerbergLeaf);
                    continue;
                }
                case SearchStatus.CycleBreak:
                {
                    if (!searchQueue.TryPopSearchedElement(out var element))
                    {
                        continue;
                    }
                    // A searched element with nothing downstream is skipped without resetting the
                    // queue.
                    int[] downstreamIds = GetDownstreamEntities(factory, element);
                    if (downstreamIds.Length == 0)
                    {
                        continue;
                    }
                    // With outputs selected, reaching one of the normalized output ids stores the
                    // queue's whitelist in the settings; otherwise the element is put back into
                    // the search.
                    if (selectedOutputMonitors != null)
                    {
                        bool reachesOutput = false;
                        foreach (int entityId in downstreamIds)
                        {
                            if (BlackboxUtils.ArrayContains(selectedOutputMonitors, entityId))
                            {
                                reachesOutput = true;
                                break;
                            }
                        }
                        if (reachesOutput)
                        {
                            scanSettings.hasOutputWhitelist = true;
                            scanSettings.outputWhitelist = searchQueue.WhiteList();
                        }
                        else
                        {
                            searchQueue.ReactivateElement(element);
                        }
                    }
                    else
                    {
                        // With no outputs selected, every protoId directly downstream of the
                        // element is blacklisted for the input side. A new dictionary replaces any
                        // earlier one, so only the last such element's downstream types remain.
                        scanSettings.hasInputBlacklist = true;
                        scanSettings.inputBlacklist = new Dictionary<int, int>();
                        foreach (int downstreamId in downstreamIds)
                        {
                            scanSettings.inputBlacklist[factory.entityPool[downstreamId].protoId] = 0;
                        }
                        searchQueue.ReactivateElement(element);
                    }
                    // Restarts the search so later passes run under the updated settings.
                    searchQueue.ResetSearchQueue();
                    continue;
                }
                case SearchStatus.FingersFirstSearch:
                    {
                        if (!searchQueue.TryPopOpenElement(out var element))
                        {
                            continue;
                        }
                        int[] downstreamIds = GetDownstreamEntities(factory, element);
                        if (downstreamIds.Length == 0)
                        {
                            // An element with nothing downstream is marked as a fingers leaf.
                            searchQueue.MarkOpenAsSearched(SearchResult.FingersLeaf);
                            continue;
                        }
                        foreach (int downstreamId in downstreamIds)
                        {
                            // A downstream id is pushed when no outputs were selected, when it is
                            // not a belt, or when it is one of the normalized outputs.
                            if (selectedOutputMonitors == null || !IsForbiddenEntity(factory, downstreamId) || BlackboxUtils.ArrayContains(selectedOutputMonitors, downstreamId))
                            {
                                searchQueue.EnqueueOpenStack(downstreamId);
                            }
                        }
                        continue;
                    }
                case SearchStatus.GlobalConstraint:
                    // Turns the queue's blacklist into the global blacklist, which the
                    // breadth-first phase consults, fixes the two mask settings, and restarts the
                    // search.
                    scanSettings.hasGlobalBlacklist = true;
                    scanSettings.globalBlacklist = searchQueue.BlackList();
                    scanSettings.passThroughMask = EBlacklistType.NoPassThrough;
                    scanSettings.forceWhitelist = EBlacklistType.NoForceWhitelist;
                    searchQueue.ResetSearchQueue();
                    continue;
                default:
                    searching = false;
                    break;
            }
        }
        // With no inputs given, the first CurrentHerbergStack entries of the queue become the
        // inputs and outputs default to empty. With inputs but no outputs, the first
        // CurrentOpenStack entries become the outputs. With both given, the normalized arrays are
        // used as they are.
        if (selectedInputMonitors == null)
        {
            int currentHerbergStack = searchQueue.CurrentHerbergStack;
            selectedInputMonitors = new int[currentHerbergStack];
            for (int j = 0; j < currentHerbergStack; j++)
            {
                selectedInputMonitors[j] = searchQueue[j];
            }
            if (selectedOutputMonitors == null)
            {
                selectedOutputMonitors = new int[0];
            }
        }
        else if (selectedOutputMonitors == null)
        {
            int currentOpenStack = searchQueue.CurrentOpenStack;
            selectedOutputMonitors = new int[currentOpenStack];
            for (int k = 0; k < currentOpenStack; k++)
            {
                selectedOutputMonitors[k] = searchQueue[k];
            }
        }
        // Monitor ids keep the caller's raw ids when given, else the found ids; belt ids always
        // hold the normalized or found ids. The node pool and lookup are read from the queue
        // before it is cleared.
        BlackboxBuildingTopology blackboxBuildingTopology = new BlackboxBuildingTopology
        {
            inputMonitorEntityIds = oriInputMonitors ?? selectedInputMonitors,
            outputMonitorEntityIds = oriOutputMonitors ?? selectedOutputMonitors,
            inputBeltEntityIds = selectedInputMonitors,
            outputBeltEntityIds = selectedOutputMonitors,
            internalNodes = searchQueue.SearchedNodes,
            dicEntityNode = searchQueue.SearchedElemLookup
        };
        searchQueue.Clear();
        blackboxBuildingTopology.isValid = CheckValidity(blackboxBuildingTopology, factory, ref scanSettings);
        return blackboxBuildingTopology;
    }

    /// <summary>
    /// Fills a recipe topology sized from the building topology, with one maxInputs slot per input
    /// belt, one maxOutputs slot per output belt and one cycle per belt. Inputs are traced
    /// downstream and outputs upstream. Each lane tries to find its feeding monitor among the
    /// monitors already processed.
    /// </summary>
    public static BlackboxRecipeTopology ScanRecipes(PlanetFactory factory, BlackboxBuildingTopology buildingTopology, ref BlackboxScanSettings scanSettings)
    {
        BlackboxRecipeTopology blackboxRecipeTopology = new BlackboxRecipeTopology();
        blackboxRecipeTopology.Init();
        blackboxRecipeTopology.maxInputs = new float[buildingTopology.inputBeltEntityIds.Length];
        blackboxRecipeTopology.maxOutputs = new float[buildingTopology.outputBeltEntityIds.Length];
        blackboxRecipeTopology.recipeCycles = new int[buildingTopology.inputBeltEntityIds.Length + buildingTopology.outputBeltEntityIds.Length];
        SearchQueue<int> searchQueue = new SearchQueue<int>();
        searchQueue.CopyNodesFrom(buildingTopology.internalNodes, buildingTopology.dicEntityNode);
        for (int i = 0; i < buildingTopology.inputBeltEntityIds.Length; i++)
        {
            searchQueue.CurrentSearchQueue.EnqueueTail(buildingTopology.inputBeltEntityIds[i]);
        }
        for (int j = 0; j < buildingTopology.outputBeltEntityIds.Length; j++)
        {
            searchQueue.CurrentSearchQueue.EnqueueTail(buildingTopology.outputBeltEntityIds[j]);
        }
        searchQueue.ResetSearchQueue();
        // knownMonitors maps a normalized monitor entity to its raw monitor id and grows after
        // each lane. laneSources maps a lane index (inputs first, then outputs) to the monitor
        // that feeds it.
        Dictionary<int, int> knownMonitors = new Dictionary<int, int>();
        Dictionary<int, int> laneSources = new Dictionary<int, int>();
        for (int k = 0; k < buildingTopology.inputBeltEntityIds.Length; k++)
        {
            int inputMonitorEntityId = buildingTopology.inputBeltEntityIds[k];
            int monitorEntityIdByBelt = GetMonitorEntityIdByBelt(factory, inputMonitorEntityId);
            // The monitor's protoId marks where the walk stops: a belt end leading to an entity of
            // the same type is not followed further.
            int protoId = factory.entityPool[monitorEntityIdByBelt].protoId;
            int beltEntityId = GetBeltEntityIdByMonitor(factory, monitorEntityIdByBelt);
            searchQueue.EnqueueOpenStack(beltEntityId);
            searchQueue.TransformOpenToSearched(SearchResult.HerbergOnPath);
            // Walks the lane downstream along belts while there is a next belt. At a belt's end,
            // it moves into the non-belt entities tied to the output entity, if that entity is of
            // another type than the monitor.
            while (searchQueue.CurrentState == SearchStatus.FingersFirstSearch && searchQueue.TryPopOpenElement(out var element))
            {
                int downstreamBeltId = GetDownstreamBeltId(factory, factory.cargoTraffic.beltPool, element);
                if (downstreamBeltId > 0)
                {
                    searchQueue.EnqueueOpenStack(downstreamBeltId);
                }
                else
                {
                    int beltOutputEntityId = GetBeltOutputEntityId(factory, factory.cargoTraffic.beltPool, element);
                    if (beltOutputEntityId > 0 && factory.entityPool[beltOutputEntityId].protoId != protoId)
                    {
                        int[] affectedIds = factory.GetPowerNetDetailIdsAffectedByPose(factory.prebuildPool[factory.entityPool[beltOutputEntityId].pcId].refId);
                        foreach (int affectedId in affectedIds)
                        {
                            if (!IsForbiddenEntity(factory, affectedId))
                            {
                                searchQueue.EnqueueOpenStack(affectedId);
                            }
                        }
                    }
                }
                searchQueue.MarkOpenAsSearched(SearchResult.FingersLeaf);
            }
            // Then walks back through the searched elements, and reaching another belt reactivates
            // it and ends this lane. Otherwise every non-belt entity at the lane's end must
            // normalize to a known monitor, all the same one. An unknown one is reactivated, and a
            // second, different monitor leaves the lane unresolved.
            while (searchQueue.CurrentState == SearchStatus.CycleBreak && searchQueue.TryPopSearchedElement(out var element))
            {
                int downstreamBeltId = GetDownstreamBeltId(factory, factory.cargoTraffic.beltPool, element);
                if (downstreamBeltId > 0)
                {
                    searchQueue.ReactivateElement(downstreamBeltId);
                    break;
                }
                int beltOutputEntityId = GetBeltOutputEntityId(factory, factory.cargoTraffic.beltPool, element);
                if (beltOutputEntityId > 0 && factory.entityPool[beltOutputEntityId].protoId != protoId)
                {
                    int[] affectedIds = factory.GetPowerNetDetailIdsAffectedByPose(factory.prebuildPool[factory.entityPool[beltOutputEntityId].pcId].refId);
                    int matchedMonitor = -1;
                    bool unresolved = false;
                    foreach (int affectedId in affectedIds)
                    {
                        if (IsForbiddenEntity(factory, affectedId))
                        {
                            continue;
                        }
                        int normalizedId = GetNormalizedId(factory, affectedId);
                        if (knownMonitors.ContainsKey(normalizedId))
                        {
                            if (matchedMonitor == -1)
                            {
                                matchedMonitor = knownMonitors[normalizedId];
                            }
                            else if (matchedMonitor != knownMonitors[normalizedId])
                            {
                                unresolved = true;
                            }
                        }
                        else
                        {
                            searchQueue.ReactivateElement(affectedId);
                            unresolved = true;
                        }
                    }
                    if (!unresolved)
                    {
                        // No matched monitor means the lane records its own raw monitor id. The
                        // first input lane can only resolve to itself, since knownMonitors is
                        // still empty then.
                        laneSources[k] = matchedMonitor == -1 ? buildingTopology.inputMonitorEntityIds[k] : matchedMonitor;
                        break;
                    }
                }
            }
            searchQueue.ResetSearchQueue();
            // Registered after the lane is traced, so a lane never matches its own monitor.
            knownMonitors[monitorEntityIdByBelt] = buildingTopology.inputMonitorEntityIds[k];
        }
        // Output lanes mirror the input loop but walk upstream, and their laneSources keys are
        // offset by the number of input lanes: with 2 inputs, output 0 is key 2.
        for (int l = 0; l < buildingTopology.outputBeltEntityIds.Length; l++)
        {
            int outputMonitorEntityId = buildingTopology.outputBeltEntityIds[l];
            int monitorEntityIdByBelt = GetMonitorEntityIdByBelt(factory, outputMonitorEntityId);
            int beltEntityId = GetBeltEntityIdByMonitor(factory, monitorEntityIdByBelt);
            searchQueue.EnqueueOpenStack(beltEntityId);
            searchQueue.TransformOpenToSearched(SearchResult.HerbergOnPath);
            // Pops the open stack once and discards the element, so only the searched phase runs
            // for outputs.
            searchQueue.TryPopOpenElement(out var openElement);
            while (searchQueue.CurrentState == SearchStatus.CycleBreak && searchQueue.TryPopSearchedElement(out var element))
            {
                int upstreamBeltId = GetUpstreamBeltId(factory, factory.cargoTraffic.beltPool, element);
                if (upstreamBeltId > 0)
                {
                    searchQueue.ReactivateElement(upstreamBeltId);
                    break;
                }
                EntityData entityData = factory.entityPool[element];
                int pcId = entityData.pcId;
                int refId = factory.prebuildPool[pcId].refId;
                // Upstream ids come from the prebuild refId of the element's entity rather than
                // from the element itself.
                int[] upstreamEntities = GetUpstreamEntities(factory, refId);
                int matchedMonitor = -1;
                bool unresolved = false;
                foreach (int upstreamId in upstreamEntities)
                {
                    if (!IsForbiddenEntity(factory, upstreamId))
                    {
                        int normalizedId = GetNormalizedId(factory, upstreamId);
                        if (knownMonitors.ContainsKey(normalizedId))
                        {
                            if (matchedMonitor == -1)
                            {
                                matchedMonitor = knownMonitors[normalizedId];
                            }
                            else if (matchedMonitor != knownMonitors[normalizedId])
                            {
                                unresolved = true;
                            }
                        }
                        else
                        {
                            unresolved = true;
                            searchQueue.ReactivateElement(upstreamId);
                        }
                    }
                }
                if (!unresolved)
                {
                    laneSources[l + buildingTopology.inputBeltEntityIds.Length] = matchedMonitor == -1 ? buildingTopology.outputMonitorEntityIds[l] : matchedMonitor;
                    break;
                }
            }
            searchQueue.ResetSearchQueue();
            knownMonitors[monitorEntityIdByBelt] = buildingTopology.outputMonitorEntityIds[l];
        }
        // For each resolved input lane, the item type is the prebuild protoId of its source
        // monitor's entity. The item's rate goes to the maxInputs slot of the monitor whose id
        // equals the lane belt's monitor entity. If none matches, no rate is set, and slots of
        // unresolved lanes stay 0 unless another lane maps to them.
        for (int m = 0; m < buildingTopology.inputBeltEntityIds.Length; m++)
        {
            if (laneSources.ContainsKey(m))
            {
                int protoId = factory.prebuildPool[factory.entityPool[laneSources[m]].pcId].protoId;
                int monitorIndex = 0;
                while (monitorIndex < buildingTopology.inputMonitorEntityIds.Length && GetMonitorEntityIdByBelt(factory, buildingTopology.inputBeltEntityIds[m]) != buildingTopology.inputMonitorEntityIds[monitorIndex])
                {
                    monitorIndex++;
                }
                if (monitorIndex < buildingTopology.inputMonitorEntityIds.Length)
                {
                    blackboxRecipeTopology.maxInputs[monitorIndex] = Objects.itemSettingHolder[protoId].rate;
                }
                // Each input belt whose prebuild has the same protoId takes its cycle from toFile,
                // keyed by the item's first recipe id, or 0 when absent. AddRecipeCycle is called
                // once per input belt either way.
                for (int n = 0; n < buildingTopology.inputBeltEntityIds.Length; n++)
                {
                    PrebuildData prebuildData = factory.prebuildPool[factory.entityPool[buildingTopology.inputBeltEntityIds[n]].pcId];
                    int recipeCycle = 0;
                    if (prebuildData.protoId == protoId)
                    {
                        ItemSettingData itemSetting = Objects.itemSettingHolder[protoId];
                        if (toFile.ContainsKey(itemSetting.recipeId[0]))
                        {
                            recipeCycle = toFile[itemSetting.recipeId[0]];
                        }
                    }
                    blackboxRecipeTopology.AddRecipeCycle(protoId, recipeCycle);
                }
            }
        }
        // Outputs repeat the same steps with maxOutputs and the offset lane keys.
        for (int i = 0; i < buildingTopology.outputBeltEntityIds.Length; i++)
        {
            if (!laneSources.ContainsKey(i + buildingTopology.inputBeltEntityIds.Length))
            {
                continue;
            }
            int protoId = factory.prebuildPool[factory.entityPool[laneSources[i + buildingTopology.inputBeltEntityIds.Length]].pcId].protoId;
            int monitorIndex = 0;
            while (monitorIndex < buildingTopology.outputMonitorEntityIds.Length && GetMonitorEntityIdByBelt(factory, buildingTopology.outputBeltEntityIds[i]) != buildingTopology.outputMonitorEntityIds[monitorIndex])
            {
                monitorIndex++;
            }
            if (monitorIndex < buildingTopology.outputMonitorEntityIds.Length)
            {
                blackboxRecipeTopology.maxOutputs[monitorIndex] = Objects.itemSettingHolder[protoId].rate;
            }
            for (int j = 0; j < buildingTopology.outputBeltEntityIds.Length; j++)
            {
                PrebuildData prebuildData = factory.prebuildPool[factory.entityPool[buildingTopology.outputBeltEntityIds[j]].pcId];
                int recipeCycle = 0;
                if (prebuildData.protoId == protoId)
                {
                    ItemSettingData itemSetting = Objects.itemSettingHolder[protoId];
                    if (toFile.ContainsKey(itemSetting.recipeId[0]))
                    {
                        recipeCycle = toFile[itemSetting.recipeId[0]];
                    }
                }
                blackboxRecipeTopology.AddRecipeCycle(protoId, recipeCycle);
            }
        }
        return blackboxRecipeTopology;
    }

    /// <summary>
    /// Folds the ratio into its closeness to 1 and counts doublings until that reaches 0.8. A ratio
    /// of 1.0 gives 0; 1.5 and 0.5 both fold to 0.5, which doubles once to 1.0, giving 1; 0.3
    /// becomes 0.6 then 1.2, giving 2. Ratios of 0 or of 2 and above fold to 0 or less and give 0.
    /// </summary>
    public static int GetCycleMulti(float extraRatio)
    {
        extraRatio = 1f - System.Math.Abs(1f - extraRatio);
        int result = 0;
        while (extraRatio > 0f && extraRatio < 0.8f)
        {
            extraRatio *= 2f;
            result++;
        }
        return result;
    }
}
