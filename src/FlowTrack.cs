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

    public sbyte[] history;
    public long lastUpdatedTick;
    public long firstRecordTick;
}
public class PathMonitor
{
    public bool isInput;
    public int targetBeltId;
    public sbyte offset;
    public int lastCargoId;
    public int formerCargoId;
    public int lastCargoOffset;
    public byte lastCargoStack;
    public long aliveTicks;

    public int[] itemIds;
    public ItemFlowTrack[] itemFlows;
    public FlowResult[] analysisResults;

    public int itemCount;

    public int[] _tempBlockSums;

    public void InternalUpdate(PlanetFactory factory)
    {
        throw new System.NotImplementedException("J2");
    }

    public void Export(System.IO.BinaryWriter w)
    {
        throw new System.NotImplementedException("J3");
    }

    public void Import(System.IO.BinaryReader r)
    {
        throw new System.NotImplementedException("J3");
    }
}
