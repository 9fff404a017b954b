/*
 * Holds the data types that describe a blackbox. These are the building node with its sorted
 * upstream and downstream id sets, the building topology with monitor and belt ids, searched nodes
 * and problem lists, and the recipe topology with its rate and cycle arrays. A source owns one
 * topology of each kind and rebuilds them from a scan. Each type writes and reads its own binary
 * layout, and the layouts nest: a source writes a presence flag before each topology, and the
 * building topology embeds its node pool's export. Import must read fields in exactly the order
 * Export writes them.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// A value type: its methods change only the variable they are called on, so an edited copy must be
/// stored back to reach the pool.
/// </summary>
public struct BlackboxBuildingNode : IPoolElement
{
    public int entityId;

    public EBlackboxNodeStatus status;

    public int[] upstreamIds;

    public int[] downstreamIds;

    public int id;

    public int ID
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    public void Init()
    {
    }

    public void Free()
    {
    }

    /// <summary>
    /// Gives both id arrays a usable empty state. After Reset they are null, the Add methods then
    /// refuse, and Export needs them non-null.
    /// </summary>
    public void Clear()
    {
        upstreamIds = new int[0];
        downstreamIds = new int[0];
    }

    /// <summary>
    /// Keeps upstreamIds sorted with no duplicates, using 0 as a free slot. An existing id returns
    /// true at once; otherwise the first 0 is reused or the array grows by one, and then it is
    /// re-sorted. For example, [0, 3, 7] plus 5 becomes [3, 5, 7], and [3, 5, 7] plus 9 grows to
    /// [3, 5, 7, 9]. Returns false only when the array is null.
    /// </summary>
    public bool AddUpstreamId(int _upstreamId)
    {
        if (upstreamIds == null)
        {
            return false;
        }
        // Binary search works here because every change made by this method re-sorts the array.
        if (System.Array.BinarySearch(upstreamIds, _upstreamId) >= 0)
        {
            return true;
        }
        int freeSlot = System.Array.IndexOf(upstreamIds, 0, 0, upstreamIds.Length);
        if (freeSlot < 0)
        {
            System.Array.Resize(ref upstreamIds, upstreamIds.Length + 1);
            upstreamIds[upstreamIds.Length - 1] = _upstreamId;
        }
        else
        {
            upstreamIds[freeSlot] = _upstreamId;
        }
        System.Array.Sort(upstreamIds);
        return true;
    }

    /// <summary>
    /// Same rules as AddUpstreamId, applied to downstreamIds.
    /// </summary>
    public bool AddDownstreamId(int _downstreamId)
    {
        if (downstreamIds == null)
        {
            return false;
        }
        if (System.Array.BinarySearch(downstreamIds, _downstreamId) >= 0)
        {
            return true;
        }
        int freeSlot = System.Array.IndexOf(downstreamIds, 0, 0, downstreamIds.Length);
        if (freeSlot < 0)
        {
            System.Array.Resize(ref downstreamIds, downstreamIds.Length + 1);
            downstreamIds[downstreamIds.Length - 1] = _downstreamId;
        }
        else
        {
            downstreamIds[freeSlot] = _downstreamId;
        }
        System.Array.Sort(downstreamIds);
        return true;
    }

    /// <summary>
    /// Leaves the id arrays null rather than empty; status is not reset.
    /// </summary>
    public void Reset()
    {
        id = 0;
        entityId = 0;
        upstreamIds = null;
        downstreamIds = null;
    }

    /// <summary>
    /// Writes id and entityId, then each array as a count followed by its values; both arrays must
    /// be non-null.
    /// </summary>
    public void Export(BinaryWriter w)
    {
        w.Write(id);
        w.Write(entityId);
        w.Write(upstreamIds.Length);
        for (int i = 0; i < upstreamIds.Length; i++)
        {
            w.Write(upstreamIds[i]);
        }
        w.Write(downstreamIds.Length);
        for (int j = 0; j < downstreamIds.Length; j++)
        {
            w.Write(downstreamIds[j]);
        }
    }

    public void Import(BinaryReader r)
    {
        id = r.ReadInt32();
        entityId = r.ReadInt32();
        upstreamIds = new int[r.ReadInt32()];
        for (int i = 0; i < upstreamIds.Length; i++)
        {
            upstreamIds[i] = r.ReadInt32();
        }
        downstreamIds = new int[r.ReadInt32()];
        for (int j = 0; j < downstreamIds.Length; j++)
        {
            downstreamIds[j] = r.ReadInt32();
        }
    }
}
/// <summary>
/// Result of a building scan: monitor arrays hold the selected ids as given or the found ones, and
/// belt arrays hold the normalized ids that ScanRecipes walks. internalNodes and dicEntityNode hold
/// the search queue's searched nodes and lookup.
/// </summary>
public class BlackboxBuildingTopology
{
    public int[] inputMonitorEntityIds;

    public int[] outputMonitorEntityIds;

    public int[] inputBeltEntityIds;

    public int[] outputBeltEntityIds;

    public DataPool<BlackboxBuildingNode> internalNodes = new DataPool<BlackboxBuildingNode>();

    public Dictionary<int, int> dicEntityNode = new Dictionary<int, int>();

    public int[] warningNodeIds;

    public int[] errorNodeIds;

    public int[] ambigiousNodes;

    public bool isValid;

    /// <summary>
    /// Init gives every array an empty, non-null value, while Free nulls them. Export writes a null
    /// array the same as an empty one, so both come back empty after a round trip.
    /// </summary>
    public void Init()
    {
        inputMonitorEntityIds = new int[0];
        outputMonitorEntityIds = new int[0];
        inputBeltEntityIds = new int[0];
        outputBeltEntityIds = new int[0];
        dicEntityNode.Clear();
        internalNodes.Clear();
        warningNodeIds = new int[0];
        errorNodeIds = new int[0];
        ambigiousNodes = new int[0];
    }

    /// <summary>
    /// Free resets the node pool with Reset, while Init empties it with Clear.
    /// </summary>
    public void Free()
    {
        inputMonitorEntityIds = null;
        outputMonitorEntityIds = null;
        inputBeltEntityIds = null;
        outputBeltEntityIds = null;
        dicEntityNode.Clear();
        internalNodes.Reset();
        warningNodeIds = null;
        errorNodeIds = null;
        ambigiousNodes = null;
    }

    /// <summary>
    /// Layout: the four id arrays as count plus values, then the node pool's own export, the lookup
    /// as all keys and then all values, the warning, error and ambiguous arrays, and finally the
    /// validity flag.
    /// </summary>
    public void Export(BinaryWriter w)
    {
        if (inputMonitorEntityIds != null)
        {
            w.Write(inputMonitorEntityIds.Length);
            for (int i = 0; i < inputMonitorEntityIds.Length; i++)
            {
                w.Write(inputMonitorEntityIds[i]);
            }
        }
        else
        {
            w.Write(0);
        }
        if (outputMonitorEntityIds != null)
        {
            w.Write(outputMonitorEntityIds.Length);
            for (int j = 0; j < outputMonitorEntityIds.Length; j++)
            {
                w.Write(outputMonitorEntityIds[j]);
            }
        }
        else
        {
            w.Write(0);
        }
        if (inputBeltEntityIds != null)
        {
            w.Write(inputBeltEntityIds.Length);
            for (int k = 0; k < inputBeltEntityIds.Length; k++)
            {
                w.Write(inputBeltEntityIds[k]);
            }
        }
        else
        {
            w.Write(0);
        }
        if (outputBeltEntityIds != null)
        {
            w.Write(outputBeltEntityIds.Length);
            for (int l = 0; l < outputBeltEntityIds.Length; l++)
            {
                w.Write(outputBeltEntityIds[l]);
            }
        }
        else
        {
            w.Write(0);
        }
        internalNodes.Export(w);
        if (dicEntityNode != null)
        {
            // Keys and Values of one Dictionary enumerate in the same order, which Import relies
            // on to pair them back.
            Dictionary<int, int>.KeyCollection keys = dicEntityNode.Keys;
            w.Write(keys.Count);
            foreach (int key in keys)
            {
                w.Write(key);
            }
            Dictionary<int, int>.ValueCollection values = dicEntityNode.Values;
            w.Write(values.Count);
            foreach (int value in values)
            {
                w.Write(value);
            }
        }
        else
        {
            w.Write(0);
            w.Write(0);
        }
        if (warningNodeIds != null)
        {
            w.Write(warningNodeIds.Length);
            for (int m = 0; m < warningNodeIds.Length; m++)
            {
                w.Write(warningNodeIds[m]);
            }
        }
        else
        {
            w.Write(0);
        }
        if (errorNodeIds != null)
        {
            w.Write(errorNodeIds.Length);
            for (int n = 0; n < errorNodeIds.Length; n++)
            {
                w.Write(errorNodeIds[n]);
            }
        }
        else
        {
            w.Write(0);
        }
        if (ambigiousNodes != null)
        {
            w.Write(ambigiousNodes.Length);
            for (int i = 0; i < ambigiousNodes.Length; i++)
            {
                w.Write(ambigiousNodes[i]);
            }
        }
        else
        {
            w.Write(0);
        }
        w.Write(isValid);
    }

    /// <summary>
    /// Null arrays were written as empty, so every array comes back non-null.
    /// </summary>
    public void Import(BinaryReader r)
    {
        inputMonitorEntityIds = new int[r.ReadInt32()];
        for (int i = 0; i < inputMonitorEntityIds.Length; i++)
        {
            inputMonitorEntityIds[i] = r.ReadInt32();
        }
        outputMonitorEntityIds = new int[r.ReadInt32()];
        for (int j = 0; j < outputMonitorEntityIds.Length; j++)
        {
            outputMonitorEntityIds[j] = r.ReadInt32();
        }
        inputBeltEntityIds = new int[r.ReadInt32()];
        for (int k = 0; k < inputBeltEntityIds.Length; k++)
        {
            inputBeltEntityIds[k] = r.ReadInt32();
        }
        outputBeltEntityIds = new int[r.ReadInt32()];
        for (int l = 0; l < outputBeltEntityIds.Length; l++)
        {
            outputBeltEntityIds[l] = r.ReadInt32();
        }
        internalNodes.Import(r);
        int keyCount = r.ReadInt32();
        int[] keys = new int[keyCount];
        for (int m = 0; m < keyCount; m++)
        {
            keys[m] = r.ReadInt32();
        }
        int valueCount = r.ReadInt32();
        int[] values = new int[valueCount];
        for (int n = 0; n < valueCount; n++)
        {
            values[n] = r.ReadInt32();
        }
        // Rebuilt with Add after all keys and values are read; the two counts Export writes are
        // equal, since both come from one dictionary.
        dicEntityNode.Clear();
        for (int i = 0; i < keyCount; i++)
        {
            dicEntityNode.Add(keys[i], values[i]);
        }
        warningNodeIds = new int[r.ReadInt32()];
        for (int i = 0; i < warningNodeIds.Length; i++)
        {
            warningNodeIds[i] = r.ReadInt32();
        }
        errorNodeIds = new int[r.ReadInt32()];
        for (int i = 0; i < errorNodeIds.Length; i++)
        {
            errorNodeIds[i] = r.ReadInt32();
        }
        ambigiousNodes = new int[r.ReadInt32()];
        for (int i = 0; i < ambigiousNodes.Length; i++)
        {
            ambigiousNodes[i] = r.ReadInt32();
        }
        if (r.ReadBoolean())
        {
            isValid = true;
        }
        else
        {
            isValid = false;
        }
    }
}
/// <summary>
/// The add, cut and cycle methods treat maxInputs and maxOutputs as [itemId, rate, itemId, rate,
/// ...] pairs, with one recipeCycles entry per pair.
/// </summary>
public class BlackboxRecipeTopology
{
    public float[] maxInputs;

    public float[] maxOutputs;

    public int[] recipeCycles;

    /// <summary>
    /// Empty arrays rather than null, so the add and cut methods can read Length at once.
    /// </summary>
    public void Init()
    {
        maxInputs = new float[0];
        maxOutputs = new float[0];
        recipeCycles = new int[0];
    }

    public void Free()
    {
        maxInputs = null;
        maxOutputs = null;
        recipeCycles = null;
    }

    /// <summary>
    /// Each array is written as its length and values, with null written as length 0; Import reads
    /// them back in the same order as non-null arrays.
    /// </summary>
    public void Export(BinaryWriter w)
    {
        if (maxInputs != null)
        {
            w.Write(maxInputs.Length);
            for (int i = 0; i < maxInputs.Length; i++)
            {
                w.Write(maxInputs[i]);
            }
        }
        else
        {
            w.Write(0);
        }
        if (maxOutputs != null)
        {
            w.Write(maxOutputs.Length);
            for (int j = 0; j < maxOutputs.Length; j++)
            {
                w.Write(maxOutputs[j]);
            }
        }
        else
        {
            w.Write(0);
        }
        if (recipeCycles != null)
        {
            w.Write(recipeCycles.Length);
            for (int k = 0; k < recipeCycles.Length; k++)
            {
                w.Write(recipeCycles[k]);
            }
        }
        else
        {
            w.Write(0);
        }
    }

    public void Import(BinaryReader r)
    {
        maxInputs = new float[r.ReadInt32()];
        for (int i = 0; i < maxInputs.Length; i++)
        {
            maxInputs[i] = r.ReadSingle();
        }
        maxOutputs = new float[r.ReadInt32()];
        for (int j = 0; j < maxOutputs.Length; j++)
        {
            maxOutputs[j] = r.ReadSingle();
        }
        recipeCycles = new int[r.ReadInt32()];
        for (int k = 0; k < recipeCycles.Length; k++)
        {
            recipeCycles[k] = r.ReadInt32();
        }
    }

    /// <summary>
    /// Item ids are stored as floats in the even slots and compared exactly. A new item appends its
    /// pair and one zero cycle entry, while a known item adds to its rate. For example, AddInput(5,
    /// 30) on empty arrays gives [5, 30] with cycles [0], and a second AddInput(5, 15) gives [5,
    /// 45].
    /// </summary>
    public void AddInput(int itemId, float itemPerMin)
    {
        int index = -1;
        for (int i = 0; i < maxInputs.Length; i += 2)
        {
            if (maxInputs[i] == itemId)
            {
                index = i;
                break;
            }
        }
        if (index == -1)
        {
            float[] newInputs = new float[maxInputs.Length + 2];
            int[] newCycles = new int[recipeCycles.Length + 1];
            System.Array.Copy(maxInputs, newInputs, maxInputs.Length);
            if (recipeCycles.Length != 0)
            {
                System.Array.Copy(recipeCycles, newCycles, recipeCycles.Length);
            }
            maxInputs = newInputs;
            recipeCycles = newCycles;
            maxInputs[System.Math.Max(0, maxInputs.Length - 2)] = itemId;
            maxInputs[System.Math.Max(0, maxInputs.Length - 1)] = itemPerMin;
        }
        else
        {
            maxInputs[index + 1] += itemPerMin;
        }
    }

    /// <summary>
    /// Same as AddInput but builds the new arrays with Concat. The search does not stop at a match,
    /// so the last matching pair receives the rate.
    /// </summary>
    public void AddOutput(int itemId, float itemPerMin)
    {
        int index = -1;
        for (int i = 0; i < maxOutputs.Length; i += 2)
        {
            if (maxOutputs[i] == itemId)
            {
                index = i;
            }
        }
        if (index == -1)
        {
            maxOutputs = maxOutputs.Concat(new float[2] { itemId, itemPerMin });
            recipeCycles = recipeCycles.Concat(new int[1]);
        }
        else
        {
            maxOutputs[index + 1] += itemPerMin;
        }
    }

    /// <summary>
    /// Removes one item that is both an input and an output per call. It takes the first output
    /// item, in output order, that also appears as an input, subtracts that input's rate from the
    /// output's rate, and drops the input pair and the cycle entry at that pair index. It recurses
    /// while inputs remain. Inputs [5, 20] and outputs [5, 50, 7, 10] end as inputs [] and outputs
    /// [5, 30, 7, 10].
    /// </summary>
    public void CutNetFlows()
    {
        if (maxInputs.Length == 0)
        {
            return;
        }
        if (maxOutputs.Length == 0)
        {
            return;
        }
        int inputPair = -1;
        for (int i = 0; i < maxOutputs.Length; i += 2)
        {
            float outputItemId = maxOutputs[i];
            int inputPos = 0;
            while (inputPos < maxInputs.Length)
            {
                float inputItemId = maxInputs[inputPos];
                if (outputItemId == inputItemId)
                {
                    inputPair = inputPos / 2;
                    break;
                }
                inputPos += 2;
            }
            if (inputPair != -1)
            {
                break;
            }
        }
        if (inputPair == -1)
        {
            return;
        }
        float inputFlow = maxInputs[inputPair * 2 + 1];
        for (int j = 0; j < maxOutputs.Length; j += 2)
        {
            if (maxOutputs[j] == maxInputs[inputPair * 2])
            {
                maxOutputs[j + 1] -= inputFlow;
                break;
            }
        }
        // The rate slot is removed before the id slot so the id's index is still correct.
        maxInputs = maxInputs.RemoveAt(inputPair * 2 + 1);
        maxInputs = maxInputs.RemoveAt(inputPair * 2);
        recipeCycles = recipeCycles.RemoveAt(inputPair);
        if (maxInputs.Length != 0)
        {
            CutNetFlows();
        }
    }

    /// <summary>
    /// Writes the cycle at the item's pair index, looking in maxInputs first and then in
    /// maxOutputs; an item in neither is ignored. Input pair k and output pair k share
    /// recipeCycles[k].
    /// </summary>
    public void AddRecipeCycle(int itemId, int recipeCycle)
    {
        int inputIndex = -1;
        for (int i = 0; i < maxInputs.Length; i += 2)
        {
            if (maxInputs[i] == itemId)
            {
                inputIndex = i;
                break;
            }
        }
        int outputIndex = -1;
        for (int j = 0; j < maxOutputs.Length; j += 2)
        {
            if (maxOutputs[j] == itemId)
            {
                outputIndex = j;
                break;
            }
        }
        if (inputIndex != -1)
        {
            recipeCycles[inputIndex / 2] = recipeCycle;
        }
        else if (outputIndex != -1)
        {
            recipeCycles[outputIndex / 2] = recipeCycle;
        }
    }
}
/// <summary>
/// Owns one blackbox's building and recipe topologies, either of which may be null.
/// </summary>
public class BlackboxSource : IPoolElement
{
    public int id;

    public int ID
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    public BlackboxBuildingTopology buildingTopology;

    public BlackboxRecipeTopology recipeTopology;

    public int factoryId;

    /// <summary>
    /// A boolean presence flag precedes each topology, and Import creates an instance only when
    /// that flag is set.
    /// </summary>
    public void Export(BinaryWriter w)
    {
        w.Write(id);
        w.Write(buildingTopology != null);
        if (buildingTopology != null)
        {
            buildingTopology.Export(w);
        }
        w.Write(recipeTopology != null);
        if (recipeTopology != null)
        {
            recipeTopology.Export(w);
        }
        w.Write(factoryId);
    }

    public void Import(BinaryReader r)
    {
        id = r.ReadInt32();
        buildingTopology = r.ReadBoolean() ? new BlackboxBuildingTopology() : null;
        buildingTopology?.Import(r);
        recipeTopology = r.ReadBoolean() ? new BlackboxRecipeTopology() : null;
        recipeTopology?.Import(r);
        factoryId = r.ReadInt32();
    }

    public void Reset()
    {
        id = 0;
        buildingTopology = null;
        recipeTopology = null;
        factoryId = 0;
    }

    /// <summary>
    /// Rebuilds both topologies from the given monitors, then rescales rates and cycles. With no
    /// monitors at all, the building topology becomes null and the recipe topology is left
    /// untouched. The old topology objects are freed and re-initialised before the scan results
    /// replace them.
    /// </summary>
    public void ScanTopologies(PlanetFactory factory, int[] inputMonitors, int[] outputMonitors, ref BlackboxScanSettings scanSettings)
    {
        int monitorCount = 0;
        if (inputMonitors != null)
        {
            monitorCount += inputMonitors.Length;
        }
        if (outputMonitors != null)
        {
            monitorCount += outputMonitors.Length;
        }
        if (monitorCount > 0)
        {
            if (buildingTopology != null)
            {
                buildingTopology.Free();
                buildingTopology.Init();
            }
            else
            {
                buildingTopology = new BlackboxBuildingTopology();
            }
            buildingTopology = BlackboxScanner.ScanBuildingTopology(factory, inputMonitors, outputMonitors, ref scanSettings);
        }
        else
        {
            buildingTopology = null;
        }
        if (buildingTopology == null)
        {
            return;
        }
        if (recipeTopology != null)
        {
            recipeTopology.Free();
            recipeTopology.Init();
        }
        else
        {
            recipeTopology = new BlackboxRecipeTopology();
        }
        recipeTopology = BlackboxScanner.ScanRecipes(factory, buildingTopology, ref scanSettings);
        int? inputFactor = null;
        int? outputFactor = null;
        // Takes the GCD of the values in maxInputs, then of those in maxOutputs, each truncated to
        // int by the foreach conversion (22.5 becomes 22). It then folds every recipe cycle into
        // both with LCM. For example, maxInputs [30, 45] gives 15, and a cycle of 2 turns it into
        // 30; a zero cycle makes the result 0.
        foreach (int entry in recipeTopology.maxInputs)
        {
            if (inputFactor.HasValue)
            {
                inputFactor = BlackboxUtils.GCD(inputFactor.Value, entry);
            }
            else
            {
                inputFactor = entry;
            }
        }
        foreach (int entry in recipeTopology.maxOutputs)
        {
            if (outputFactor.HasValue)
            {
                outputFactor = BlackboxUtils.GCD(outputFactor.Value, entry);
            }
            else
            {
                outputFactor = entry;
            }
        }
        foreach (int cycle in recipeTopology.recipeCycles)
        {
            if (inputFactor.HasValue)
            {
                inputFactor = (int)BlackboxUtils.LCM(inputFactor.Value, cycle);
            }
            if (outputFactor.HasValue)
            {
                outputFactor = (int)BlackboxUtils.LCM(outputFactor.Value, cycle);
            }
        }
        // An empty side defaults to 1. The output factor over the input factor picks the
        // multiplier: 20 over 30 is about 0.67, which doubles once past 0.8, giving 1.
        int cycleMulti = BlackboxScanner.GetCycleMulti(outputFactor.GetValueOrDefault(1) / (float)inputFactor.GetValueOrDefault(1));
        int i = 0;
        for (int j = 0; j < recipeTopology.maxOutputs.Length / 2; j++)
        {
            // Walks the arrays in pairs. The even slot is scaled by 4 / cycle in integer division
            // (cycle 1 gives 4, 2 gives 2, 3 gives 1), or by 1 when the cycle is 0 or less. The
            // odd slot is scaled by cycleMulti, and afterwards every cycle is set to 4.
            recipeTopology.maxOutputs[i] *= recipeTopology.recipeCycles[j] > 0 ? 4 / recipeTopology.recipeCycles[j] : 1;
            recipeTopology.maxOutputs[i + 1] *= cycleMulti;
            i += 2;
        }
        i = 0;
        for (int j = 0; j < recipeTopology.maxInputs.Length / 2; j++)
        {
            recipeTopology.maxInputs[i] *= recipeTopology.recipeCycles[j] > 0 ? 4 / recipeTopology.recipeCycles[j] : 1;
            recipeTopology.maxInputs[i + 1] *= cycleMulti;
            i += 2;
        }
        for (int j = 0; j < recipeTopology.recipeCycles.Length; j++)
        {
            recipeTopology.recipeCycles[j] = 4;
        }
    }
}
