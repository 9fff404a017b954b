using System.Collections.Generic;

public static partial class BlackboxScanner
{
    public static int[] GetUpstreamEntities(PlanetFactory factory, int entityId)
    {
        return factory.GetPrebuildDetailIdsAffectedByPose(factory.entityPool[entityId].pcId);
    }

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

    public static bool IsForbiddenEntity(PlanetFactory factory, int entityId)
    {
        EntityData entityData = factory.entityPool[entityId];
        return entityData.beltId > 0;
    }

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

    public static int GetBeltEntityIdByMonitor(PlanetFactory factory, int monitorEntityId)
    {
        CargoTraffic cargoTraffic = factory.cargoTraffic;
        EntityData entityData = factory.entityPool[monitorEntityId];
        EntityData entityData2 = factory.entityPool[entityData.pcId];
        int beltId = entityData.beltId;
        while (beltId > 0)
        {
            BeltComponent beltComponent = cargoTraffic.beltPool[beltId];
            if (beltComponent.entityId == entityData2.refId)
            {
                return beltId;
            }
            beltId = beltComponent.nextBeltId;
        }
        return beltId;
    }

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

    public static bool CheckValidity(BlackboxBuildingTopology buildingTopology, PlanetFactory factory, ref BlackboxScanSettings scanSettings)
    {
        if (buildingTopology.errorNodeIds != null && buildingTopology.errorNodeIds.Length != 0)
        {
            return false;
        }
        return buildingTopology.ambigiousNodes == null || buildingTopology.ambigiousNodes.Length == 0;
    }

    public static BlackboxBuildingTopology ScanBuildingTopology(PlanetFactory factory, int[] selectedInputMonitors, int[] selectedOutputMonitors, ref BlackboxScanSettings scanSettings)
    {
        int[] oriInputMonitors = (int[])selectedInputMonitors?.Clone();
        int[] oriOutputMonitors = (int[])selectedOutputMonitors?.Clone();
        SearchQueue<int> searchQueue = new SearchQueue<int>();
        if (selectedInputMonitors != null)
        {
            for (int i = 0; i < selectedInputMonitors.Length; i++)
            {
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
        while (searching)
        {
            switch (searchQueue.CurrentState)
            {
                case SearchStatus.BreadthFirstSearch:
                {
                    if (!searchQueue.TryDequeueHead(out var element))
                    {
                        continue;
                    }
                    int[] array = GetUpstreamEntities(factory, element);
                    foreach (int num in array)
                    {
                        if (!IsForbiddenEntity(factory, num))
                        {
                            EntityData entityData = factory.entityPool[num];
                            if (scanSettings.hasInputBlacklist && scanSettings.inputBlacklist.ContainsKey(entityData.protoId))
                            {
                                continue;
                            }
                            if (scanSettings.hasGlobalBlacklist && scanSettings.globalBlacklist.ContainsKey(entityData.protoId))
                            {
                                continue;
                            }
                        }
                        searchQueue.EnqueueTail(num);
                    }
                    searchQueue.MarkHeadAsSearched((array.Length != 0) ? SearchResult.HerbergOnPath : SearchResult.HerbergLeaf);
                    continue;
                }
                case SearchStatus.CycleBreak:
                {
                    if (!searchQueue.TryPopSearchedElement(out var element3))
                    {
                        continue;
                    }
                    int[] array2 = GetDownstreamEntities(factory, element3);
                    if (array2.Length == 0)
                    {
                        continue;
                    }
                    if (selectedOutputMonitors != null)
                    {
                        bool reachesOutput = false;
                        int[] array3 = array2;
                        foreach (int entityId in array3)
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
                            searchQueue.ReactivateElement(element3);
                        }
                    }
                    else
                    {
                        scanSettings.hasInputBlacklist = true;
                        scanSettings.inputBlacklist = new Dictionary<int, int>();
                        int[] array3 = array2;
                        foreach (int num2 in array3)
                        {
                            scanSettings.inputBlacklist[factory.entityPool[num2].protoId] = 0;
                        }
                        searchQueue.ReactivateElement(element3);
                    }
                    searchQueue.ResetSearchQueue();
                    continue;
                }
                case SearchStatus.FingersFirstSearch:
                    {
                        if (!searchQueue.TryPopOpenElement(out var element2))
                        {
                            continue;
                        }
                        int[] array = GetDownstreamEntities(factory, element2);
                        if (array.Length == 0)
                        {
                            searchQueue.MarkOpenAsSearched(SearchResult.FingersLeaf);
                            continue;
                        }
                        int[] array3 = array;
                        foreach (int num3 in array3)
                        {
                            if (selectedOutputMonitors == null || !IsForbiddenEntity(factory, num3) || BlackboxUtils.ArrayContains(selectedOutputMonitors, num3))
                            {
                                searchQueue.EnqueueOpenStack(num3);
                            }
                        }
                        continue;
                    }
                case SearchStatus.GlobalConstraint:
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
        Dictionary<int, int> dictionary = new Dictionary<int, int>();
        Dictionary<int, int> dictionary2 = new Dictionary<int, int>();
        for (int k = 0; k < buildingTopology.inputBeltEntityIds.Length; k++)
        {
            int inputMonitorEntityId = buildingTopology.inputBeltEntityIds[k];
            int monitorEntityIdByBelt = GetMonitorEntityIdByBelt(factory, inputMonitorEntityId);
            int protoId = factory.entityPool[monitorEntityIdByBelt].protoId;
            int beltEntityId = GetBeltEntityIdByMonitor(factory, monitorEntityIdByBelt);
            searchQueue.EnqueueOpenStack(beltEntityId);
            searchQueue.TransformOpenToSearched(SearchResult.HerbergOnPath);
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
                    if (beltOutputEntityId > 0 && !(factory.entityPool[beltOutputEntityId].protoId == protoId))
                    {
                        int[] powerNetDetailIdsAffectedByPose = factory.GetPowerNetDetailIdsAffectedByPose(factory.prebuildPool[factory.entityPool[beltOutputEntityId].pcId].refId);
                        int[] array = powerNetDetailIdsAffectedByPose;
                        foreach (int num in array)
                        {
                            if (!IsForbiddenEntity(factory, num))
                            {
                                searchQueue.EnqueueOpenStack(num);
                            }
                        }
                    }
                }
                searchQueue.MarkOpenAsSearched(SearchResult.FingersLeaf);
            }
            while (searchQueue.CurrentState == SearchStatus.CycleBreak && searchQueue.TryPopSearchedElement(out var element2))
            {
                int downstreamBeltId2 = GetDownstreamBeltId(factory, factory.cargoTraffic.beltPool, element2);
                if (downstreamBeltId2 > 0)
                {
                    searchQueue.ReactivateElement(downstreamBeltId2);
                    break;
                }
                int beltOutputEntityId2 = GetBeltOutputEntityId(factory, factory.cargoTraffic.beltPool, element2);
                if (beltOutputEntityId2 > 0 && !(factory.entityPool[beltOutputEntityId2].protoId == protoId))
                {
                    int[] powerNetDetailIdsAffectedByPose2 = factory.GetPowerNetDetailIdsAffectedByPose(factory.prebuildPool[factory.entityPool[beltOutputEntityId2].pcId].refId);
                    int num2 = -1;
                    bool flag = false;
                    int[] array = powerNetDetailIdsAffectedByPose2;
                    foreach (int num3 in array)
                    {
                        if (IsForbiddenEntity(factory, num3))
                        {
                            continue;
                        }
                        int normalizedId = GetNormalizedId(factory, num3);
                        if (dictionary.ContainsKey(normalizedId))
                        {
                            if (num2 == -1)
                            {
                                num2 = dictionary[normalizedId];
                            }
                            else if (num2 != dictionary[normalizedId])
                            {
                                flag = true;
                            }
                        }
                        else
                        {
                            searchQueue.ReactivateElement(num3);
                            flag = true;
                        }
                    }
                    if (!flag)
                    {
                        dictionary2[k] = num2 == -1 ? buildingTopology.inputMonitorEntityIds[k] : num2;
                        break;
                    }
                }
            }
            searchQueue.ResetSearchQueue();
            dictionary[monitorEntityIdByBelt] = buildingTopology.inputMonitorEntityIds[k];
        }
        for (int l = 0; l < buildingTopology.outputBeltEntityIds.Length; l++)
        {
            int outputMonitorEntityId = buildingTopology.outputBeltEntityIds[l];
            int monitorEntityIdByBelt2 = GetMonitorEntityIdByBelt(factory, outputMonitorEntityId);
            int beltEntityId2 = GetBeltEntityIdByMonitor(factory, monitorEntityIdByBelt2);
            searchQueue.EnqueueOpenStack(beltEntityId2);
            searchQueue.TransformOpenToSearched(SearchResult.HerbergOnPath);
            searchQueue.TryPopOpenElement(out var element3);
            while (searchQueue.CurrentState == SearchStatus.CycleBreak && searchQueue.TryPopSearchedElement(out var element4))
            {
                int upstreamBeltId = GetUpstreamBeltId(factory, factory.cargoTraffic.beltPool, element4);
                if (upstreamBeltId > 0)
                {
                    searchQueue.ReactivateElement(upstreamBeltId);
                    break;
                }
                EntityData entityData = factory.entityPool[element4];
                int pcId = entityData.pcId;
                int refId = factory.prebuildPool[pcId].refId;
                int[] upstreamEntities = GetUpstreamEntities(factory, refId);
                int num4 = -1;
                bool flag2 = false;
                int[] array2 = upstreamEntities;
                foreach (int num5 in array2)
                {
                    if (!IsForbiddenEntity(factory, num5))
                    {
                        int normalizedId2 = GetNormalizedId(factory, num5);
                        if (dictionary.ContainsKey(normalizedId2))
                        {
                            if (num4 == -1)
                            {
                                num4 = dictionary[normalizedId2];
                            }
                            else if (num4 != dictionary[normalizedId2])
                            {
                                flag2 = true;
                            }
                        }
                        else
                        {
                            flag2 = true;
                            searchQueue.ReactivateElement(num5);
                        }
                    }
                }
                if (!flag2)
                {
                    dictionary2[l + buildingTopology.inputBeltEntityIds.Length] = num4 == -1 ? buildingTopology.outputMonitorEntityIds[l] : num4;
                    break;
                }
            }
            searchQueue.ResetSearchQueue();
            dictionary[monitorEntityIdByBelt2] = buildingTopology.outputMonitorEntityIds[l];
        }
        for (int m = 0; m < buildingTopology.inputBeltEntityIds.Length; m++)
        {
            if (dictionary2.ContainsKey(m))
            {
                int protoId2 = factory.prebuildPool[factory.entityPool[dictionary2[m]].pcId].protoId;
                int num6 = 0;
                while (num6 < buildingTopology.inputMonitorEntityIds.Length && GetMonitorEntityIdByBelt(factory, buildingTopology.inputBeltEntityIds[m]) != buildingTopology.inputMonitorEntityIds[num6])
                {
                    num6++;
                }
                if (num6 < buildingTopology.inputMonitorEntityIds.Length)
                {
                    blackboxRecipeTopology.maxInputs[num6] = Objects.itemSettingHolder[protoId2].rate;
                }
                for (int n = 0; n < buildingTopology.inputBeltEntityIds.Length; n++)
                {
                    PrebuildData prebuildData = factory.prebuildPool[factory.entityPool[buildingTopology.inputBeltEntityIds[n]].pcId];
                    int num8 = 0;
                    if (prebuildData.protoId == protoId2)
                    {
                        ItemSettingData itemSettingData2 = Objects.itemSettingHolder[protoId2];
                        if (toFile.ContainsKey(itemSettingData2.recipeId[0]))
                        {
                            ItemSettingData itemSettingData3 = Objects.itemSettingHolder[protoId2];
                            num8 = toFile[itemSettingData3.recipeId[0]];
                        }
                    }
                    blackboxRecipeTopology.AddRecipeCycle(protoId2, num8);
                }
            }
        }
        for (int num9 = 0; num9 < buildingTopology.outputBeltEntityIds.Length; num9++)
        {
            if (!dictionary2.ContainsKey(num9 + buildingTopology.inputBeltEntityIds.Length))
            {
                continue;
            }
            int protoId3 = factory.prebuildPool[factory.entityPool[dictionary2[num9 + buildingTopology.inputBeltEntityIds.Length]].pcId].protoId;
            int num10 = 0;
            while (num10 < buildingTopology.outputMonitorEntityIds.Length && GetMonitorEntityIdByBelt(factory, buildingTopology.outputBeltEntityIds[num9]) != buildingTopology.outputMonitorEntityIds[num10])
            {
                num10++;
            }
            if (num10 < buildingTopology.outputMonitorEntityIds.Length)
            {
                blackboxRecipeTopology.maxOutputs[num10] = Objects.itemSettingHolder[protoId3].rate;
            }
            for (int num12 = 0; num12 < buildingTopology.outputBeltEntityIds.Length; num12++)
            {
                PrebuildData prebuildData2 = factory.prebuildPool[factory.entityPool[buildingTopology.outputBeltEntityIds[num12]].pcId];
                int num13 = 0;
                if (prebuildData2.protoId == protoId3)
                {
                    ItemSettingData itemSettingData5 = Objects.itemSettingHolder[protoId3];
                    if (toFile.ContainsKey(itemSettingData5.recipeId[0]))
                    {
                        ItemSettingData itemSettingData6 = Objects.itemSettingHolder[protoId3];
                        num13 = toFile[itemSettingData6.recipeId[0]];
                    }
                }
                blackboxRecipeTopology.AddRecipeCycle(protoId3, num13);
            }
        }
        return blackboxRecipeTopology;
    }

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
