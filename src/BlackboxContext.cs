/*
 * Tracks one blackbox at run time. It binds to the BlackboxSource in the slot with its own id and
 * builds one PathMonitor per input and output monitor of that source's building topology. It then
 * ticks those monitors and checks the rates and cycles they measure against the source's recipe
 * topology. The state field drives the flow: binding moves WaitingSource to Idle, and the Execute
 * methods move Idle to Validation and on to Valid, Error or WaitingRebind. Output tests add to
 * resultSum per item and input tests subtract from it, so FinalTest only means something after
 * both have run on a cleared map.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

public partial class BlackboxContext : IPoolElement
{
    /// <summary>
    /// InternalUpdate also uses this id as the source index to bind to while the context waits for
    /// its source.
    /// </summary>
    public int id; //object pool id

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

    /// <summary>
    /// Index into the source pool, set only by a successful bind; zero or less makes every Execute
    /// method end in Error.
    /// </summary>
    public int sourceId;

    public int factoryId;

    /// <summary>
    /// New and reset contexts start unbound, and InternalUpdate keeps retrying the bind while this
    /// state holds.
    /// </summary>
    public EBlackboxContextState state = EBlackboxContextState.WaitingSource;

    /// <summary>
    /// Inputs come first, then outputs, in the order of the source's monitor arrays; null until
    /// bound or after Reset.
    /// </summary>
    public PathMonitor[] pathMonitors;

    /// <summary>
    /// Counts ExecuteValidation calls in the current round; once it passes 60 the state can be
    /// promoted and the count goes back to 0.
    /// </summary>
    public int passCount;

    /// <summary>
    /// Net measured rate per item, keyed by the first item each monitor saw: output tests add,
    /// input tests subtract.
    /// </summary>
    public Dictionary<int, float> resultSum = new Dictionary<int, float>();

    /// <summary>
    /// Writes id, source, factory and state, then the monitor count and monitors, the pass count,
    /// and then resultSum as all values followed by all keys. A null monitor array or map is
    /// written as empty.
    /// </summary>
    public void Export(BinaryWriter w)
    {
        w.Write(id);
        w.Write(sourceId);
        w.Write(factoryId);
        w.Write((int)state);
        if (pathMonitors != null)
        {
            w.Write(pathMonitors.Length);
            for (int i = 0; i < pathMonitors.Length; i++)
            {
                pathMonitors[i].Export(w);
            }
        }
        else
        {
            w.Write(0);
        }
        w.Write(passCount);
        if (resultSum != null)
        {
            // Keys and Values of one Dictionary enumerate in matching order, which lets Import
            // pair them back by position.
            Dictionary<int, float>.ValueCollection values = resultSum.Values;
            w.Write(values.Count);
            foreach (float value in values)
            {
                w.Write(value);
            }
            Dictionary<int, float>.KeyCollection keys = resultSum.Keys;
            w.Write(keys.Count);
            foreach (int key in keys)
            {
                w.Write(key);
            }
        }
        else
        {
            w.Write(0);
            w.Write(0);
        }
    }

    /// <summary>
    /// Reads the layout Export writes, in the same order; a stored monitor count of zero gives an
    /// empty array rather than null.
    /// </summary>
    public void Import(BinaryReader r)
    {
        id = r.ReadInt32();
        sourceId = r.ReadInt32();
        factoryId = r.ReadInt32();
        state = (EBlackboxContextState)r.ReadInt32();
        int monitorCount = r.ReadInt32();
        pathMonitors = new PathMonitor[monitorCount];
        for (int i = 0; i < monitorCount; i++)
        {
            pathMonitors[i] = new PathMonitor();
            pathMonitors[i].Import(r);
        }
        passCount = r.ReadInt32();
        int valueCount = r.ReadInt32();
        float[] values = new float[valueCount];
        for (int j = 0; j < valueCount; j++)
        {
            values[j] = r.ReadSingle();
        }
        // Cleared only after the values are read, so the map is rebuilt from the stream alone.
        resultSum.Clear();
        int keyCount = r.ReadInt32();
        for (int k = 0; k < keyCount; k++)
        {
            int key = r.ReadInt32();
            // Pairs the k-th key with the k-th value; keys beyond the stored value count get 0.
            resultSum[key] = k < valueCount ? values[k] : 0f;
        }
    }

    /// <summary>
    /// Returns the context to its pool state; resultSum is cleared rather than replaced, so the
    /// same dictionary instance is kept.
    /// </summary>
    public void Reset()
    {
        id = 0;
        sourceId = 0;
        factoryId = 0;
        state = EBlackboxContextState.WaitingSource;
        pathMonitors = null;
        passCount = 0;
        resultSum.Clear();
    }

    /// <summary>
    /// Binds only if sourcePool[_sourceId] holds a source whose id matches that index. Otherwise
    /// the state returns to WaitingSource and the other fields keep their values. _sourceId must be
    /// a valid index into the pool.
    /// </summary>
    public void BindBlackboxSource(int _sourceId, PlanetFactory factory, BlackboxSource[] sourcePool)
    {
        BlackboxSource blackboxSource = sourcePool[_sourceId];
        if (blackboxSource == null || blackboxSource.id != _sourceId)
        {
            state = EBlackboxContextState.WaitingSource;
            return;
        }
        sourceId = _sourceId;
        // With 2 input and 3 output monitors the array gets 5 entries: indices 0 and 1 are inputs,
        // 2 to 4 are outputs, and index j reads output monitor j - 2.
        int inputCount = blackboxSource.buildingTopology.inputMonitorEntityIds.Length;
        int outputCount = blackboxSource.buildingTopology.outputMonitorEntityIds.Length;
        pathMonitors = new PathMonitor[inputCount + outputCount];
        for (int i = 0; i < inputCount; i++)
        {
            pathMonitors[i] = new PathMonitor();
            pathMonitors[i].targetBeltId = BlackboxScanner.GetBeltEntityIdByMonitor(factory, blackboxSource.buildingTopology.inputMonitorEntityIds[i]);
            pathMonitors[i].isInput = true;
        }
        for (int j = inputCount; j < inputCount + outputCount; j++)
        {
            pathMonitors[j] = new PathMonitor();
            pathMonitors[j].targetBeltId = BlackboxScanner.GetBeltEntityIdByMonitor(factory, blackboxSource.buildingTopology.outputMonitorEntityIds[j - inputCount]);
            pathMonitors[j].isInput = false;
        }
        // Idle is the only state AddPathMonitor accepts and the state from which the Execute
        // methods start validation.
        state = EBlackboxContextState.Idle;
    }

    /// <summary>
    /// Appends one monitor for a monitor entity, but only while Idle. Returns 0 when refused,
    /// otherwise the belt id found from that monitor, which is zero or less when the walk finds
    /// none. The extra entry changes the array length that the tests compare against the recipe's
    /// input plus output count.
    /// </summary>
    public int AddPathMonitor(PlanetFactory factory, int entityId, bool isInput)
    {
        if (state != EBlackboxContextState.Idle)
        {
            return 0;
        }
        System.Array.Resize(ref pathMonitors, pathMonitors.Length + 1);
        int beltId = BlackboxScanner.GetBeltEntityIdByMonitor(factory, entityId);
        pathMonitors[pathMonitors.Length - 1] = new PathMonitor
        {
            targetBeltId = beltId,
            isInput = isInput
        };
        return beltId;
    }

    /// <summary>
    /// Called once per tick. Until bound, it only retries the bind, using this context's own id as
    /// the source index. Once bound, it ticks each monitor, which needs pathMonitors to be
    /// non-null.
    /// </summary>
    public void InternalUpdate(PlanetFactory factory, BlackboxSource[] sourcePool)
    {
        if (state == EBlackboxContextState.WaitingSource)
        {
            BindBlackboxSource(id, factory, sourcePool);
            return;
        }
        for (int i = 0; i < pathMonitors.Length; i++)
        {
            pathMonitors[i].InternalUpdate(factory);
        }
    }

    /// <summary>
    /// Runs one validation step per call. The state and passCount decide whether this call rebinds,
    /// promotes, or runs the checks.
    /// </summary>
    public void ExecuteValidation(BlackboxSource[] sourcePool)
    {
        if (state == EBlackboxContextState.Idle)
        {
            state = EBlackboxContextState.Validation;
        }
        bool needsRebind = state == EBlackboxContextState.Error || state == EBlackboxContextState.WaitingRebind;
        bool isValidating = state == EBlackboxContextState.Validation;
        if (needsRebind || passCount > 60)
        {
            // Error and WaitingRebind both become WaitingRebind with the count reset, without
            // looking at the source.
            if (needsRebind)
            {
                state = EBlackboxContextState.WaitingRebind;
            }
            else if (isValidating)
            {
                // Only a context still in Validation is promoted; a Valid one stays Valid and just
                // starts a new round.
                state = EBlackboxContextState.Valid;
            }
            ResetPassCount();
        }
        else
        {
            // A source index of 0 or less means the bind never succeeded.
            if (sourceId <= 0)
            {
                state = EBlackboxContextState.Error;
                ResetPassCount();
                return;
            }
            BlackboxSource blackboxSource = sourcePool[sourceId];
            // The slot may have been emptied or reused since binding; the id check catches a slot
            // that now holds another source.
            if (blackboxSource == null || blackboxSource.id != sourceId || blackboxSource.buildingTopology == null || blackboxSource.recipeTopology == null)
            {
                state = EBlackboxContextState.Error;
                ResetPassCount();
                return;
            }
            // passCount is reset once it passes 60, so this holds only at 0. Trace: the call at 0
            // runs the checks and counts to 1, calls at 1 to 60 only count up, and the call that
            // sees 61 promotes and resets. A round is therefore 62 calls, and even a Valid context
            // rechecks at the start of each round.
            if (passCount % 120 == 0)
            {
                // TestOutput and TestInput accumulate into resultSum, so it must be emptied first
                // or FinalTest would see sums from the previous round.
                resultSum.Clear();
                int expectedMonitorCount = blackboxSource.recipeTopology.maxInputs.Length + blackboxSource.recipeTopology.maxOutputs.Length;
                // The checks short-circuit left to right, so a wrong monitor count fails before
                // any monitor data is read. With 2 recipe inputs and 1 output, the array must hold
                // exactly 3 monitors.
                if (pathMonitors.Length != expectedMonitorCount || !ValidateTopology(sourcePool) || !TestInput(sourcePool) || !TestOutput(sourcePool) || !FinalTest(sourcePool))
                {
                    state = EBlackboxContextState.Error;
                    ResetPassCount();
                    return;
                }
            }
            passCount++;
        }
    }

    /// <summary>
    /// Runs the topology, input and output checks once, without clearing resultSum or counting
    /// passes. The first condition reduces to needsRebind alone, and unlike ExecuteValidation it
    /// does not return. A context moved to WaitingRebind therefore still runs the checks and may
    /// end in Error, while passing them leaves the state unchanged.
    /// </summary>
    public void ExecuteOutputTest(BlackboxSource[] sourcePool)
    {
        if (state == EBlackboxContextState.Idle)
        {
            state = EBlackboxContextState.Validation;
        }
        bool needsRebind = state == EBlackboxContextState.Error || state == EBlackboxContextState.WaitingRebind;
        if ((needsRebind || passCount > 60) && needsRebind)
        {
            state = EBlackboxContextState.WaitingRebind;
        }
        if (sourceId <= 0)
        {
            state = EBlackboxContextState.Error;
            ResetPassCount();
            return;
        }
        BlackboxSource blackboxSource = sourcePool[sourceId];
        if (blackboxSource == null || blackboxSource.id != sourceId || blackboxSource.buildingTopology == null || blackboxSource.recipeTopology == null)
        {
            state = EBlackboxContextState.Error;
            ResetPassCount();
        }
        else if (pathMonitors.Length != blackboxSource.recipeTopology.maxInputs.Length + blackboxSource.recipeTopology.maxOutputs.Length || !ValidateTopology(sourcePool) || !TestInput(sourcePool) || !TestOutput(sourcePool))
        {
            state = EBlackboxContextState.Error;
            ResetPassCount();
        }
    }

    /// <summary>
    /// Same flow as ExecuteOutputTest but ending with TestInput, so resultSum only gains negative
    /// input rates on top of what it already held.
    /// </summary>
    public void ExecuteInputTest(BlackboxSource[] sourcePool)
    {
        if (state == EBlackboxContextState.Idle)
        {
            state = EBlackboxContextState.Validation;
        }
        bool needsRebind = state == EBlackboxContextState.Error || state == EBlackboxContextState.WaitingRebind;
        if ((needsRebind || passCount > 60) && needsRebind)
        {
            state = EBlackboxContextState.WaitingRebind;
        }
        if (sourceId <= 0)
        {
            state = EBlackboxContextState.Error;
            ResetPassCount();
            return;
        }
        BlackboxSource blackboxSource = sourcePool[sourceId];
        if (blackboxSource == null || blackboxSource.id != sourceId || blackboxSource.buildingTopology == null || blackboxSource.recipeTopology == null)
        {
            state = EBlackboxContextState.Error;
            ResetPassCount();
        }
        else if (pathMonitors.Length != blackboxSource.recipeTopology.maxInputs.Length + blackboxSource.recipeTopology.maxOutputs.Length || !ValidateTopology(sourcePool) || !TestInput(sourcePool))
        {
            state = EBlackboxContextState.Error;
            ResetPassCount();
        }
    }

    /// <summary>
    /// Checks the topology and then FinalTest on whatever resultSum the earlier test calls left;
    /// the map is neither cleared nor refilled here.
    /// </summary>
    public void ExecuteFinalTest(BlackboxSource[] sourcePool)
    {
        if (state == EBlackboxContextState.Idle)
        {
            state = EBlackboxContextState.Validation;
        }
        bool needsRebind = state == EBlackboxContextState.Error || state == EBlackboxContextState.WaitingRebind;
        if ((needsRebind || passCount > 60) && needsRebind)
        {
            state = EBlackboxContextState.WaitingRebind;
        }
        if (sourceId <= 0)
        {
            state = EBlackboxContextState.Error;
            ResetPassCount();
            return;
        }
        BlackboxSource blackboxSource = sourcePool[sourceId];
        if (blackboxSource == null || blackboxSource.id != sourceId || blackboxSource.buildingTopology == null || blackboxSource.recipeTopology == null)
        {
            state = EBlackboxContextState.Error;
            ResetPassCount();
        }
        else if (pathMonitors.Length != blackboxSource.recipeTopology.maxInputs.Length + blackboxSource.recipeTopology.maxOutputs.Length || !ValidateTopology(sourcePool) || !FinalTest(sourcePool))
        {
            state = EBlackboxContextState.Error;
            ResetPassCount();
        }
    }

    /// <summary>
    /// Same flow with PostEncapsulationTest as the last check; that check adds to resultSum without
    /// clearing it first.
    /// </summary>
    public void ExecutePostEncapsulationTest(BlackboxSource[] sourcePool)
    {
        if (state == EBlackboxContextState.Idle)
        {
            state = EBlackboxContextState.Validation;
        }
        bool needsRebind = state == EBlackboxContextState.Error || state == EBlackboxContextState.WaitingRebind;
        if ((needsRebind || passCount > 60) && needsRebind)
        {
            state = EBlackboxContextState.WaitingRebind;
        }
        if (sourceId <= 0)
        {
            state = EBlackboxContextState.Error;
            ResetPassCount();
            return;
        }
        BlackboxSource blackboxSource = sourcePool[sourceId];
        if (blackboxSource == null || blackboxSource.id != sourceId || blackboxSource.buildingTopology == null || blackboxSource.recipeTopology == null)
        {
            state = EBlackboxContextState.Error;
            ResetPassCount();
        }
        else if (pathMonitors.Length != blackboxSource.recipeTopology.maxInputs.Length + blackboxSource.recipeTopology.maxOutputs.Length || !ValidateTopology(sourcePool) || !PostEncapsulationTest(sourcePool))
        {
            state = EBlackboxContextState.Error;
            ResetPassCount();
        }
    }

    /// <summary>
    /// Sorts each monitor by whether its targetBeltId appears among the source's input or output
    /// monitor ids. A monitor found in neither list, or whose isInput flag disagrees with its list,
    /// fails at once. The input list is checked first, so an id in both lists counts as an input.
    /// </summary>
    public bool ValidateTopology(BlackboxSource[] sourcePool)
    {
        BlackboxSource blackboxSource = sourcePool[sourceId];
        int inputCount = 0;
        int outputCount = 0;
        foreach (PathMonitor pathMonitor in pathMonitors)
        {
            if (blackboxSource.buildingTopology.inputMonitorEntityIds.Contains(pathMonitor.targetBeltId))
            {
                if (!pathMonitor.isInput)
                {
                    return false;
                }
                inputCount++;
            }
            else
            {
                if (!blackboxSource.buildingTopology.outputMonitorEntityIds.Contains(pathMonitor.targetBeltId) || pathMonitor.isInput)
                {
                    return false;
                }
                outputCount++;
            }
        }
        BlackboxRecipeTopology recipeTopology = blackboxSource.recipeTopology;
        // The counts must match the recipe exactly: 2 matched inputs against 3 maxInputs entries
        // fails.
        if (inputCount != recipeTopology.maxInputs.Length)
        {
            return false;
        }
        return outputCount == recipeTopology.maxOutputs.Length;
    }

    /// <summary>
    /// For each output monitor in array order, sums the per-minute rates of its steady items and
    /// compares the sum with the recipe. outputIndex and cycleIndex count only output monitors, so
    /// output k is checked against maxOutputs[k] and recipeCycles[k].
    /// </summary>
    public bool TestOutput(BlackboxSource[] sourcePool)
    {
        BlackboxSource blackboxSource = sourcePool[sourceId];
        int outputIndex = 0;
        int cycleIndex = 0;
        foreach (PathMonitor pathMonitor in pathMonitors)
        {
            if (pathMonitor.isInput)
            {
                continue;
            }
            float measuredFlow = 0f;
            for (int j = 0; j < pathMonitor.itemCount; j++)
            {
                FlowResult flowResult = pathMonitor.analysisResults[j];
                if (flowResult.isSteady)
                {
                    measuredFlow += flowResult.itemsPerMinute;
                }
            }
            float maxOutput = blackboxSource.recipeTopology.maxOutputs[outputIndex];
            // Accepts maxOutput between 0.99 and 1.01 times the measured flow: with 60 measured it
            // must lie in 59.4 to 60.6, and with 0 measured only 0 passes. Items that are not
            // steady add nothing to the sum.
            if (maxOutput < measuredFlow * 0.99f || maxOutput > measuredFlow * 1.01f)
            {
                return false;
            }
            // Only the first item's cycle is checked, and reading index 0 needs the monitor to
            // have seen at least one item.
            int multi = pathMonitor.analysisResults[0].steadyCycle;
            int recipeCycle = blackboxSource.recipeTopology.recipeCycles[cycleIndex];
            if (!TestCycleMatching(multi, recipeCycle))
            {
                return false;
            }
            // The whole monitor's flow is credited to its first item, even when it carries
            // several.
            if (resultSum.ContainsKey(pathMonitor.itemIds[0]))
            {
                resultSum[pathMonitor.itemIds[0]] += measuredFlow;
            }
            else
            {
                resultSum[pathMonitor.itemIds[0]] = measuredFlow;
            }
            cycleIndex++;
            outputIndex++;
        }
        // Fails when fewer output monitors were seen than the recipe lists.
        return outputIndex == blackboxSource.recipeTopology.maxOutputs.Length;
    }

    /// <summary>
    /// Mirror of TestOutput for input monitors, against maxInputs, with the same 1% window and
    /// cycle check. Flow is subtracted from resultSum, so an item consumed and produced at equal
    /// rates nets to about 0. Its cycleIndex also starts at 0, so input k reads recipeCycles[k].
    /// </summary>
    public bool TestInput(BlackboxSource[] sourcePool)
    {
        BlackboxSource blackboxSource = sourcePool[sourceId];
        int inputIndex = 0;
        int cycleIndex = 0;
        foreach (PathMonitor pathMonitor in pathMonitors)
        {
            if (!pathMonitor.isInput)
            {
                continue;
            }
            float measuredFlow = 0f;
            for (int j = 0; j < pathMonitor.itemCount; j++)
            {
                FlowResult flowResult = pathMonitor.analysisResults[j];
                if (flowResult.isSteady)
                {
                    measuredFlow += flowResult.itemsPerMinute;
                }
            }
            float maxInput = blackboxSource.recipeTopology.maxInputs[inputIndex];
            if (maxInput < measuredFlow * 0.99f || maxInput > measuredFlow * 1.01f)
            {
                return false;
            }
            long steadyCycle = pathMonitor.analysisResults[0].steadyCycle;
            int recipeCycle = blackboxSource.recipeTopology.recipeCycles[cycleIndex];
            if (!TestCycleMatching(steadyCycle, recipeCycle))
            {
                return false;
            }
            if (resultSum.ContainsKey(pathMonitor.itemIds[0]))
            {
                resultSum[pathMonitor.itemIds[0]] -= measuredFlow;
            }
            else
            {
                resultSum[pathMonitor.itemIds[0]] = 0f - measuredFlow;
            }
            cycleIndex++;
            inputIndex++;
        }
        // Unlike TestOutput, it returns true without comparing the number of input monitors with
        // the recipe.
        return true;
    }

    /// <summary>
    /// Passes when every item's net rate lies within -60 to 60 per minute, bounds included; an
    /// empty map passes. For example, output 160 and input 100 of one item nets 60 and passes,
    /// while output 190 nets 90 and fails.
    /// </summary>
    public bool FinalTest(BlackboxSource[] sourcePool)
    {
        foreach (KeyValuePair<int, float> item in resultSum)
        {
            if (item.Value < -60f || item.Value > 60f)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Checks outputs first and then inputs, like TestOutput and TestInput, and logs each mismatch
    /// before returning false. Summing stops at the first item that is not steady, which is logged.
    /// A steady cycle of exactly 1 is accepted even when it differs from the recipe cycle.
    /// </summary>
    public bool PostEncapsulationTest(BlackboxSource[] sourcePool)
    {
        BlackboxSource blackboxSource = sourcePool[sourceId];
        int outputIndex = 0;
        int cycleIndex = 0;
        foreach (PathMonitor pathMonitor in pathMonitors)
        {
            if (pathMonitor.isInput)
            {
                continue;
            }
            float measuredFlow = 0f;
            for (int j = 0; j < pathMonitor.itemCount; j++)
            {
                FlowResult flowResult = pathMonitor.analysisResults[j];
                if (!flowResult.isSteady)
                {
                    Log.Warn($"PostEncapsulationTest: Output monitor item {pathMonitor.itemIds[j]} is not steady!");
                    break;
                }
                measuredFlow += flowResult.itemsPerMinute;
            }
            float maxOutput = blackboxSource.recipeTopology.maxOutputs[outputIndex];
            // Written with negations, so a NaN on either side also fails the check.
            if (!(maxOutput >= measuredFlow * 0.99f) || !(maxOutput <= measuredFlow * 1.01f))
            {
                Log.Warn($"PostEncapsulationTest: Output monitor item {pathMonitor.itemIds[0]} {measuredFlow}/min is mismatch with maxOutput {maxOutput}");
                return false;
            }
            long steadyCycle = pathMonitor.analysisResults[0].steadyCycle;
            int recipeCycle = blackboxSource.recipeTopology.recipeCycles[cycleIndex];
            if (!TestCycleMatching(steadyCycle, recipeCycle) && steadyCycle != 1)
            {
                Log.Warn($"PostEncapsulationTest: Output monitor item {pathMonitor.itemIds[0]} cycle {steadyCycle} is mismatch wit 1 or {recipeCycle}!");
                return false;
            }
            if (resultSum.ContainsKey(pathMonitor.itemIds[0]))
            {
                resultSum[pathMonitor.itemIds[0]] += measuredFlow;
            }
            else
            {
                resultSum[pathMonitor.itemIds[0]] = measuredFlow;
            }
            cycleIndex++;
            outputIndex++;
        }
        // cycleIndex is not reset between the loops, so with 2 outputs the first input reads
        // recipeCycles[2].
        int inputIndex = 0;
        foreach (PathMonitor pathMonitor in pathMonitors)
        {
            if (!pathMonitor.isInput)
            {
                continue;
            }
            float measuredFlow = 0f;
            for (int k = 0; k < pathMonitor.itemCount; k++)
            {
                FlowResult flowResult = pathMonitor.analysisResults[k];
                if (!flowResult.isSteady)
                {
                    Log.Warn($"PostEncapsulationTest: Input monitor item {pathMonitor.itemIds[k]} is not steady!");
                    break;
                }
                measuredFlow += flowResult.itemsPerMinute;
            }
            float maxInput = blackboxSource.recipeTopology.maxInputs[inputIndex];
            if (maxInput < measuredFlow * 0.99f || maxInput > measuredFlow * 1.01f)
            {
                Log.Warn($"PostEncapsulationTest: Input monitor item {pathMonitor.itemIds[0]} {measuredFlow}/min is mismatch with maxInput {maxInput}");
                return false;
            }
            long steadyCycle = pathMonitor.analysisResults[0].steadyCycle;
            int recipeCycle = blackboxSource.recipeTopology.recipeCycles[cycleIndex];
            if (!TestCycleMatching(steadyCycle, recipeCycle) && steadyCycle != 1)
            {
                Log.Warn($"PostEncapsulationTest: Input monitor item {pathMonitor.itemIds[0]} cycle {steadyCycle} is mismatch wit 1 or {recipeCycle}!");
                return false;
            }
            if (resultSum.ContainsKey(pathMonitor.itemIds[0]))
            {
                resultSum[pathMonitor.itemIds[0]] -= measuredFlow;
            }
            else
            {
                resultSum[pathMonitor.itemIds[0]] = 0f - measuredFlow;
            }
            cycleIndex++;
            inputIndex++;
        }
        // Like TestInput, the input loop does not compare the number of monitors with the recipe
        // counts.
        return true;
    }

    public void ResetPassCount()
    {
        passCount = 0;
    }
}
