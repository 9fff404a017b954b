/*
 * Scan settings: three optional item dictionaries, each paired with a has-flag, plus two
 * EBlacklistType values.
 */
using System;
using System.Collections.Generic;

[Serializable]
public struct BlackboxScanSettings
{
    public bool hasInputBlacklist;

    public Dictionary<int, int> inputBlacklist;

    public bool hasGlobalBlacklist;

    public Dictionary<int, int> globalBlacklist;

    public bool hasOutputWhitelist;

    public Dictionary<int, int> outputWhitelist;

    public EBlacklistType passThroughMask;

    public EBlacklistType forceWhitelist;
}

public enum EBlacklistType
{
    NoPassThrough,
    NoForceWhitelist
}
