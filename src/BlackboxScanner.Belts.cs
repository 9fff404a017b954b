using System.Collections.Generic;

public static partial class BlackboxScanner
{
    public static Dictionary<int, int> toFile = new Dictionary<int, int>();

    public static int GetBeltOutputEntityId(PlanetFactory factory, BeltComponent[] beltPool, int beltId)
    {
        throw new System.NotImplementedException("J1");
    }

    public static int GetDownstreamBeltId(PlanetFactory factory, BeltComponent[] beltPool, int beltEntityId)
    {
        throw new System.NotImplementedException("J1");
    }

    public static int GetUpstreamBeltId(PlanetFactory factory, BeltComponent[] beltPool, int beltEntityId)
    {
        throw new System.NotImplementedException("J1");
    }
}
