public enum EBlackboxContextState
{
    WaitingSource,
    Idle,
    ReadyToTick,
    Validation,
    Valid,
    Error,
    WaitingRebind
}

public enum EBlackboxNodeStatus
{
}

public enum EBlackboxControlState
{
}
