/// <summary>
/// Enums for blackbox context state, node status and control state.
/// </summary>
public enum EBlackboxContextState
{
    WaitingSource,
    Idle,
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
    None,
    Running
}
