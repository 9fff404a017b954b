/// <summary>
/// Measures item flow on one belt piece. PathMonitor.InternalUpdate runs once a tick on its own
/// counter and adds each newly arrived cargo's stack to that item's ItemFlowTrack, a ring of
/// per-tick counts 72000 ticks long. It also zeroes the ticks where nothing arrived. Every 60
/// ticks, AnalyzeAllFlows turns the last 3600 ticks of each track into a FlowResult, which the
/// blackbox tests read. Export and Import save every history slot in a fixed order.
/// </summary>
public struct FlowResult
{
    public bool isSteady;
    public int steadyCycle;
    public float itemsPerMinute;
    public float variance;
}
public class ItemFlowTrack
{
    public const int MAX_HISTORY = 72000;

    public sbyte[] history = new sbyte[MAX_HISTORY];
    public long lastUpdatedTick;
    public long firstRecordTick;

    /// <summary>
    /// Clears the ticks after the last one recorded, up to currentTick: nothing passed in them.
    /// </summary>
    public void SyncTick(long currentTick)
    {
        // Starts after the last synced tick but at most one ring length back, so a long gap clears
        // each slot once. For example, last 100 and current 105 clears ticks 101 to 105. A
        // currentTick not past lastUpdatedTick clears nothing.
        for (long t = System.Math.Max(lastUpdatedTick + 1, currentTick - MAX_HISTORY + 1); t <= currentTick; t++)
        {
            history[t % MAX_HISTORY] = 0;
        }
        lastUpdatedTick = System.Math.Max(lastUpdatedTick, currentTick);
    }

    /// <summary>
    /// Syncing first clears the slot of a new tick before adding; further records in the same tick
    /// add to that slot.
    /// </summary>
    public void RecordFlow(long currentTick, sbyte count)
    {
        SyncTick(currentTick);
        history[currentTick % MAX_HISTORY] += count;
    }
}
public class PathMonitor
{
    public const int kSecondTicks = 60;

    public const int kAnalysisTicks = 3600;

    public const int kMaxCycle = 8;

    public const float kSteadyVariance = 0.05f;

    public bool isInput;
    public int targetBeltId;
    public sbyte offset;
    public int lastCargoId;
    public int formerCargoId;
    public int lastCargoOffset;
    public byte lastCargoStack;
    /// <summary>
    /// The monitor's own tick counter; every track's ticks are counted on it.
    /// </summary>
    public long aliveTicks;

    public int[] itemIds;
    public ItemFlowTrack[] itemFlows;
    public FlowResult[] analysisResults;

    public int itemCount;

    public int[] _tempBlockSums;

    /// <summary>
    /// Counts, once a tick, the cargo that newly passes the target belt piece, by item.
    /// </summary>
    public void InternalUpdate(PlanetFactory factory)
    {
        aliveTicks++;
        CargoTraffic cargoTraffic = factory.cargoTraffic;
        int cargoId = cargoTraffic.beltPool[targetBeltId].cargoId;
        // A cargo standing on the piece for several ticks is counted once, on the tick its id
        // first appears there.
        if (cargoId > 0 && cargoId != lastCargoId)
        {
            Cargo cargo = cargoTraffic.cargoPool[cargoId];
            lastCargoStack = cargo.stack;
            int index = GetOrAddItemIndex(cargo.item);
            itemFlows[index].RecordFlow(aliveTicks, (sbyte)cargo.stack);
        }
        formerCargoId = lastCargoId;
        lastCargoId = cargoId;
        for (int i = 0; i < itemCount; i++)
        {
            itemFlows[i].SyncTick(aliveTicks);
        }
        if (aliveTicks % kSecondTicks == 0)
        {
            AnalyzeAllFlows();
        }
    }

    /// <summary>
    /// Linear search over the items seen so far. A new item grows the three parallel arrays by one,
    /// and Array.Resize also creates them from null. lastUpdatedTick is set one tick back so the
    /// first RecordFlow clears exactly the current slot.
    /// </summary>
    public int GetOrAddItemIndex(int itemId)
    {
        for (int i = 0; i < itemCount; i++)
        {
            if (itemIds[i] == itemId)
            {
                return i;
            }
        }
        System.Array.Resize(ref itemIds, itemCount + 1);
        System.Array.Resize(ref itemFlows, itemCount + 1);
        System.Array.Resize(ref analysisResults, itemCount + 1);
        itemIds[itemCount] = itemId;
        itemFlows[itemCount] = new ItemFlowTrack
        {
            firstRecordTick = aliveTicks,
            lastUpdatedTick = aliveTicks - 1
        };
        // Returns the old count as the new index and then increments it; the new result stays
        // default (not steady) until the next analysis.
        return itemCount++;
    }

    /// <summary>
    /// Over the last minute of each item's history, finds the shortest cycle (in whole seconds, up
    /// to kMaxCycle, at least three cycles seen) in which the same count passes every time: the
    /// flow is steady with that cycle and its rate. Else it is not steady, with its rate per second.
    /// </summary>
    public void AnalyzeAllFlows()
    {
        // Sized for 60 blocks, the most that cycle 1 can produce from 3600 ticks.
        _tempBlockSums = _tempBlockSums ?? new int[kAnalysisTicks / kSecondTicks];
        for (int i = 0; i < itemCount; i++)
        {
            ItemFlowTrack track = itemFlows[i];
            long ticks = System.Math.Min(track.lastUpdatedTick - track.firstRecordTick + 1, kAnalysisTicks);
            FlowResult result = default;
            // A cycle is tried only if at least three whole blocks fit: 180 ticks for cycle 1,
            // 1440 for cycle 8. With less than 180 ticks of history, the result stays default: not
            // steady, with rate 0.
            for (int cycle = 1; cycle <= kMaxCycle && !result.isSteady && ticks / (cycle * kSecondTicks) >= 3; cycle++)
            {
                int blockTicks = cycle * kSecondTicks;
                int blocks = (int)(ticks / blockTicks);
                int total = 0;
                for (int b = 0; b < blocks; b++)
                {
                    _tempBlockSums[b] = 0;
                    // Block b covers the blockTicks ticks ending b blocks before lastUpdatedTick,
                    // newest first.
                    for (long t = track.lastUpdatedTick - (long)(b + 1) * blockTicks + 1; t <= track.lastUpdatedTick - (long)b * blockTicks; t++)
                    {
                        _tempBlockSums[b] += track.history[t % ItemFlowTrack.MAX_HISTORY];
                    }
                    total += _tempBlockSums[b];
                }
                float mean = total / (float)blocks;
                float variance = 0f;
                for (int b = 0; b < blocks; b++)
                {
                    // Population variance of the block sums. With 60 one-second blocks each
                    // holding 2 items, the mean is 2 and the variance 0, so the flow is steady
                    // with cycle 1 at 2 * 60 / 1 = 120 per minute.
                    variance += (_tempBlockSums[b] - mean) * (_tempBlockSums[b] - mean) / blocks;
                }
                result.isSteady = variance < kSteadyVariance;
                result.steadyCycle = result.isSteady ? cycle : 0;
                // Each tried cycle overwrites the result, so when none is steady the rate and
                // variance are those of the last cycle tried.
                result.itemsPerMinute = mean * 60f / cycle;
                result.variance = variance;
            }
            analysisResults[i] = result;
        }
    }

    /// <summary>
    /// Each item writes its id, both ticks, all 72000 history bytes and its last result, so every
    /// item adds over 72000 bytes.
    /// </summary>
    public void Export(System.IO.BinaryWriter w)
    {
        w.Write(isInput);
        w.Write(targetBeltId);
        w.Write(offset);
        w.Write(lastCargoId);
        w.Write(formerCargoId);
        w.Write(lastCargoOffset);
        w.Write(lastCargoStack);
        w.Write(aliveTicks);
        w.Write(itemCount);
        for (int i = 0; i < itemCount; i++)
        {
            w.Write(itemIds[i]);
            w.Write(itemFlows[i].lastUpdatedTick);
            w.Write(itemFlows[i].firstRecordTick);
            for (int t = 0; t < ItemFlowTrack.MAX_HISTORY; t++)
            {
                w.Write(itemFlows[i].history[t]);
            }
            w.Write(analysisResults[i].isSteady);
            w.Write(analysisResults[i].steadyCycle);
            w.Write(analysisResults[i].itemsPerMinute);
            w.Write(analysisResults[i].variance);
        }
    }

    /// <summary>
    /// Reads the same fields in the same order, filling the history array that each new
    /// ItemFlowTrack allocates.
    /// </summary>
    public void Import(System.IO.BinaryReader r)
    {
        isInput = r.ReadBoolean();
        targetBeltId = r.ReadInt32();
        offset = r.ReadSByte();
        lastCargoId = r.ReadInt32();
        formerCargoId = r.ReadInt32();
        lastCargoOffset = r.ReadInt32();
        lastCargoStack = r.ReadByte();
        aliveTicks = r.ReadInt64();
        itemCount = r.ReadInt32();
        itemIds = new int[itemCount];
        itemFlows = new ItemFlowTrack[itemCount];
        analysisResults = new FlowResult[itemCount];
        for (int i = 0; i < itemCount; i++)
        {
            itemIds[i] = r.ReadInt32();
            itemFlows[i] = new ItemFlowTrack
            {
                lastUpdatedTick = r.ReadInt64(),
                firstRecordTick = r.ReadInt64()
            };
            for (int t = 0; t < ItemFlowTrack.MAX_HISTORY; t++)
            {
                itemFlows[i].history[t] = r.ReadSByte();
            }
            analysisResults[i].isSteady = r.ReadBoolean();
            analysisResults[i].steadyCycle = r.ReadInt32();
            analysisResults[i].itemsPerMinute = r.ReadSingle();
            analysisResults[i].variance = r.ReadSingle();
        }
    }
}
