using System.Collections.Generic;

public static partial class BlackboxScanner
{
    /// <summary>
    /// A recipe's cycle by recipe id, as the game's data tables give it.
    /// </summary>
    public static Dictionary<int, int> toFile = new Dictionary<int, int>();

    /// <summary>
    /// The entity that the belt feeds when it ends its run, else 0.
    /// </summary>
    public static int GetBeltOutputEntityId(PlanetFactory factory, BeltComponent[] beltPool, int beltId)
    {
        return beltPool[beltId].nextBeltId > 0 ? 0 : beltPool[beltId].outputEntityId;
    }

    public static int GetDownstreamBeltId(PlanetFactory factory, BeltComponent[] beltPool, int beltEntityId)
    {
        return beltPool[beltPool[factory.entityPool[beltEntityId].beltId].nextBeltId].entityId;
    }

    public static int GetUpstreamBeltId(PlanetFactory factory, BeltComponent[] beltPool, int beltEntityId)
    {
        int beltId = factory.entityPool[beltEntityId].beltId;
        for (int i = 1; beltId > 0 && i < beltPool.Length; i++)
        {
            if (beltPool[i].nextBeltId == beltId)
            {
                return beltPool[i].entityId;
            }
        }
        return 0;
    }
}
