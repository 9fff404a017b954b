using System.Collections.Generic;
using System.IO;
using System.Linq;

public partial class BlackboxContext : IPoolElement
{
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

    public int sourceId;

    public int factoryId;

    public EBlackboxContextState state = EBlackboxContextState.WaitingSource;

    public PathMonitor[] pathMonitors;

    public int passCount;

    public Dictionary<int, float> resultSum = new Dictionary<int, float>();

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

    public void Import(BinaryReader r)
    {
        id = r.ReadInt32();
        sourceId = r.ReadInt32();
        factoryId = r.ReadInt32();
        state = (EBlackboxContextState)r.ReadInt32();
        int num = r.ReadInt32();
        pathMonitors = new PathMonitor[num];
        for (int i = 0; i < num; i++)
        {
            pathMonitors[i] = new PathMonitor();
            pathMonitors[i].Import(r);
        }
        passCount = r.ReadInt32();
        int num2 = r.ReadInt32();
        float[] values = new float[num2];
        for (int j = 0; j < num2; j++)
        {
            values[j] = r.ReadSingle();
        }
        resultSum.Clear();
        int num3 = r.ReadInt32();
        for (int k = 0; k < num3; k++)
        {
            int key = r.ReadInt32();
            resultSum[key] = k < num2 ? values[k] : 0f;
        }
    }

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

    public void BindBlackboxSource(int _sourceId, PlanetFactory factory, BlackboxSource[] sourcePool)
    {
        BlackboxSource blackboxSource = sourcePool[_sourceId];
        if (blackboxSource == null || blackboxSource.id != _sourceId)
        {
            state = EBlackboxContextState.WaitingSource;
            return;
        }
        sourceId = _sourceId;
        int longitude = blackboxSource.buildingTopology.inputMonitorEntityIds.Length;
        int longitude2 = blackboxSource.buildingTopology.outputMonitorEntityIds.Length;
        pathMonitors = new PathMonitor[longitude + longitude2];
        for (int i = 0; i < longitude; i++)
        {
            pathMonitors[i] = new PathMonitor();
            pathMonitors[i].targetBeltId = BlackboxScanner.GetBeltEntityIdByMonitor(factory, blackboxSource.buildingTopology.inputMonitorEntityIds[i]);
            pathMonitors[i].isInput = true;
        }
        for (int j = longitude; j < longitude + longitude2; j++)
        {
            pathMonitors[j] = new PathMonitor();
            pathMonitors[j].targetBeltId = BlackboxScanner.GetBeltEntityIdByMonitor(factory, blackboxSource.buildingTopology.outputMonitorEntityIds[j - longitude]);
            pathMonitors[j].isInput = false;
        }
        state = EBlackboxContextState.Idle;
    }

    public int AddPathMonitor(PlanetFactory factory, int entityId, bool isInput)
    {
        if (state != EBlackboxContextState.Idle)
        {
            return 0;
        }
        System.Array.Resize(ref pathMonitors, pathMonitors.Length + 1);
        int num = BlackboxScanner.GetBeltEntityIdByMonitor(factory, entityId);
        pathMonitors[pathMonitors.Length - 1] = new PathMonitor
        {
            targetBeltId = num,
            isInput = isInput
        };
        return num;
    }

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

    public void ExecuteValidation(BlackboxSource[] sourcePool)
    {
        if (state == EBlackboxContextState.Idle)
        {
            state = EBlackboxContextState.Validation;
        }
        bool flag = state == EBlackboxContextState.Error || state == EBlackboxContextState.WaitingRebind;
        bool flag2 = state == EBlackboxContextState.Validation;
        if (flag || passCount > 60)
        {
            if (flag)
            {
                state = EBlackboxContextState.WaitingRebind;
            }
            else if (flag2)
            {
                state = EBlackboxContextState.Valid;
            }
            ResetPassCount();
        }
        else
        {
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
                return;
            }
            if (passCount % 120 == 0)
            {
                resultSum.Clear();
                int num = blackboxSource.recipeTopology.maxInputs.Length + blackboxSource.recipeTopology.maxOutputs.Length;
                if (pathMonitors.Length != num || !ValidateTopology(sourcePool) || !TestInput(sourcePool) || !TestOutput(sourcePool) || !FinalTest(sourcePool))
                {
                    state = EBlackboxContextState.Error;
                    ResetPassCount();
                    return;
                }
            }
            passCount++;
        }
    }

    public void ExecuteOutputTest(BlackboxSource[] sourcePool)
    {
        if (state == EBlackboxContextState.Idle)
        {
            state = EBlackboxContextState.Validation;
        }
        bool flag = state == EBlackboxContextState.Error || state == EBlackboxContextState.WaitingRebind;
        if ((flag || passCount > 60) && flag)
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

    public void ExecuteInputTest(BlackboxSource[] sourcePool)
    {
        if (state == EBlackboxContextState.Idle)
        {
            state = EBlackboxContextState.Validation;
        }
        bool flag = state == EBlackboxContextState.Error || state == EBlackboxContextState.WaitingRebind;
        if ((flag || passCount > 60) && flag)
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

    public void ExecuteFinalTest(BlackboxSource[] sourcePool)
    {
        if (state == EBlackboxContextState.Idle)
        {
            state = EBlackboxContextState.Validation;
        }
        bool flag = state == EBlackboxContextState.Error || state == EBlackboxContextState.WaitingRebind;
        if ((flag || passCount > 60) && flag)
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

    public void ExecutePostEncapsulationTest(BlackboxSource[] sourcePool)
    {
        if (state == EBlackboxContextState.Idle)
        {
            state = EBlackboxContextState.Validation;
        }
        bool flag = state == EBlackboxContextState.Error || state == EBlackboxContextState.WaitingRebind;
        if ((flag || passCount > 60) && flag)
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

    public bool ValidateTopology(BlackboxSource[] sourcePool)
    {
        BlackboxSource blackboxSource = sourcePool[sourceId];
        int num = 0;
        int num2 = 0;
        PathMonitor[] array = pathMonitors;
        foreach (PathMonitor pathMonitor in array)
        {
            if (blackboxSource.buildingTopology.inputMonitorEntityIds.Contains(pathMonitor.targetBeltId))
            {
                if (!pathMonitor.isInput)
                {
                    return false;
                }
                num++;
            }
            else
            {
                if (!blackboxSource.buildingTopology.outputMonitorEntityIds.Contains(pathMonitor.targetBeltId) || pathMonitor.isInput)
                {
                    return false;
                }
                num2++;
            }
        }
        BlackboxRecipeTopology recipeTopology = blackboxSource.recipeTopology;
        if (num != recipeTopology.maxInputs.Length)
        {
            return false;
        }
        return num2 == recipeTopology.maxOutputs.Length;
    }

    public bool TestOutput(BlackboxSource[] sourcePool)
    {
        BlackboxSource blackboxSource = sourcePool[sourceId];
        int num = 0;
        int num2 = 0;
        PathMonitor[] array = pathMonitors;
        foreach (PathMonitor pathMonitor in array)
        {
            if (pathMonitor.isInput)
            {
                continue;
            }
            float num3 = 0f;
            for (int j = 0; j < pathMonitor.itemCount; j++)
            {
                FlowResult flowResult = pathMonitor.analysisResults[j];
                if (flowResult.isSteady)
                {
                    num3 += flowResult.itemsPerMinute;
                }
            }
            float num4 = blackboxSource.recipeTopology.maxOutputs[num];
            if (num4 < num3 * 0.99f || num4 > num3 * 1.01f)
            {
                return false;
            }
            int multi = pathMonitor.analysisResults[0].steadyCycle;
            int num5 = blackboxSource.recipeTopology.recipeCycles[num2];
            if (!TestCycleMatching(multi, num5))
            {
                return false;
            }
            if (resultSum.ContainsKey(pathMonitor.itemIds[0]))
            {
                resultSum[pathMonitor.itemIds[0]] += num3;
            }
            else
            {
                resultSum[pathMonitor.itemIds[0]] = num3;
            }
            num2++;
            num++;
        }
        return num == blackboxSource.recipeTopology.maxOutputs.Length;
    }

    public bool TestInput(BlackboxSource[] sourcePool)
    {
        BlackboxSource blackboxSource = sourcePool[sourceId];
        int num = 0;
        int num2 = 0;
        PathMonitor[] array = pathMonitors;
        foreach (PathMonitor pathMonitor in array)
        {
            if (!pathMonitor.isInput)
            {
                continue;
            }
            float num4 = 0f;
            for (int j = 0; j < pathMonitor.itemCount; j++)
            {
                FlowResult flowResult = pathMonitor.analysisResults[j];
                if (flowResult.isSteady)
                {
                    num4 += flowResult.itemsPerMinute;
                }
            }
            float num5 = blackboxSource.recipeTopology.maxInputs[num];
            if (num5 < num4 * 0.99f || num5 > num4 * 1.01f)
            {
                return false;
            }
            long num6 = pathMonitor.analysisResults[0].steadyCycle;
            int num7 = blackboxSource.recipeTopology.recipeCycles[num2];
            if (!TestCycleMatching(num6, num7))
            {
                return false;
            }
            if (resultSum.ContainsKey(pathMonitor.itemIds[0]))
            {
                resultSum[pathMonitor.itemIds[0]] -= num4;
            }
            else
            {
                resultSum[pathMonitor.itemIds[0]] = 0f - num4;
            }
            num2++;
            num++;
        }
        return true;
    }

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

    public bool PostEncapsulationTest(BlackboxSource[] sourcePool)
    {
        BlackboxSource blackboxSource = sourcePool[sourceId];
        int num = 0;
        int num2 = 0;
        PathMonitor[] array = pathMonitors;
        foreach (PathMonitor pathMonitor in array)
        {
            if (pathMonitor.isInput)
            {
                continue;
            }
            float num3 = 0f;
            for (int j = 0; j < pathMonitor.itemCount; j++)
            {
                FlowResult flowResult = pathMonitor.analysisResults[j];
                if (!flowResult.isSteady)
                {
                    Log.Warn($"PostEncapsulationTest: Output monitor item {pathMonitor.itemIds[j]} is not steady!");
                    break;
                }
                num3 += flowResult.itemsPerMinute;
            }
            float num4 = blackboxSource.recipeTopology.maxOutputs[num];
            if (!(num4 >= num3 * 0.99f) || !(num4 <= num3 * 1.01f))
            {
                Log.Warn($"PostEncapsulationTest: Output monitor item {pathMonitor.itemIds[0]} {num3}/min is mismatch with maxOutput {num4}");
                return false;
            }
            long num5 = pathMonitor.analysisResults[0].steadyCycle;
            int num6 = blackboxSource.recipeTopology.recipeCycles[num2];
            if (!TestCycleMatching(num5, num6) && num5 != 1)
            {
                Log.Warn($"PostEncapsulationTest: Output monitor item {pathMonitor.itemIds[0]} cycle {num5} is mismatch wit 1 or {num6}!");
                return false;
            }
            if (resultSum.ContainsKey(pathMonitor.itemIds[0]))
            {
                resultSum[pathMonitor.itemIds[0]] += num3;
            }
            else
            {
                resultSum[pathMonitor.itemIds[0]] = num3;
            }
            num2++;
            num++;
        }
        int num7 = 0;
        PathMonitor[] array2 = pathMonitors;
        foreach (PathMonitor pathMonitor2 in array2)
        {
            if (!pathMonitor2.isInput)
            {
                continue;
            }
            float num9 = 0f;
            for (int k = 0; k < pathMonitor2.itemCount; k++)
            {
                FlowResult flowResult2 = pathMonitor2.analysisResults[k];
                if (!flowResult2.isSteady)
                {
                    Log.Warn($"PostEncapsulationTest: Input monitor item {pathMonitor2.itemIds[k]} is not steady!");
                    break;
                }
                num9 += flowResult2.itemsPerMinute;
            }
            float num10 = blackboxSource.recipeTopology.maxInputs[num7];
            if (num10 < num9 * 0.99f || num10 > num9 * 1.01f)
            {
                Log.Warn($"PostEncapsulationTest: Input monitor item {pathMonitor2.itemIds[0]} {num9}/min is mismatch with maxInput {num10}");
                return false;
            }
            long num11 = pathMonitor2.analysisResults[0].steadyCycle;
            int num12 = blackboxSource.recipeTopology.recipeCycles[num2];
            if (!TestCycleMatching(num11, num12) && num11 != 1)
            {
                Log.Warn($"PostEncapsulationTest: Input monitor item {pathMonitor2.itemIds[0]} cycle {num11} is mismatch wit 1 or {num12}!");
                return false;
            }
            if (resultSum.ContainsKey(pathMonitor2.itemIds[0]))
            {
                resultSum[pathMonitor2.itemIds[0]] -= num9;
            }
            else
            {
                resultSum[pathMonitor2.itemIds[0]] = 0f - num9;
            }
            num2++;
            num7++;
        }
        return true;
    }

    public void ResetPassCount()
    {
        passCount = 0;
    }
}
