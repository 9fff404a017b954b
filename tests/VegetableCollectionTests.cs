/*
 * Tests VegetableCollection, which keeps per-owner lists of proto counts in pooled nodes linked by
 * index, plus a dictionary of the player's own stock. The tests add stock to owners and to the
 * player, move an owner's stock to the player and remove nodes. They also check that Export
 * followed by Import reproduces the same lists. Describe walks each owner from its head node
 * through the next links until it reaches index 0, then appends the player entries, so two
 * collections that give the same text hold the same data in the same order.
 */
using System.IO;
using Xunit;

public class VegetableCollectionTests
{
    /// <summary>
    /// Writes source to memory and reads it back into a new collection, rewinding the stream in
    /// between.
    /// </summary>
    static VegetableCollection RoundTrip(VegetableCollection source)
    {
        MemoryStream ms = new MemoryStream();
        source.Export(new BinaryWriter(ms));
        ms.Position = 0;
        VegetableCollection copy = new VegetableCollection();
        copy.Import(new BinaryReader(ms));
        return copy;
    }

    static string Describe(VegetableCollection c)
    {
        string s = "";
        for (int i = 0; i < c.ownerCursor; i++)
        {
            // Owners whose lists have been emptied are skipped, so they do not appear in the text.
            if (c.ownerPool[i].nodeCount > 0)
            {
                s += c.ownerPool[i].ownerKey + ":";
                for (int n = c.ownerPool[i].headNode; n != 0; n = c.nodePool[n].next)
                {
                    s += c.nodePool[n].protoId + "x" + c.nodePool[n].count + ",";
                }
                s += ";";
            }
        }
        foreach (var kv in c.playerVegeDict)
        {
            s += "p" + kv.Key + "x" + kv.Value;
        }
        return s;
    }

    [Fact]
    public void VegetablesMoveToPlayerAndSurviveSaveAndLoad()
    {
        VegetableCollection c = new VegetableCollection();
        c.AddVege(5, (EObjectType)2, 3, 1001, 4);
        c.AddVege(5, (EObjectType)2, 3, 1002, 1);
        // A second add of proto 1001 for the same owner goes into its existing node, so the owner
        // keeps two nodes: 1001 with 6 and 1002 with 1.
        c.AddVege(5, (EObjectType)2, 3, 1001, 2);
        c.AddVege(6, (EObjectType)1, 9, 1003, 5);
        c.AddVegeToPlayer(1003, 2);
        Assert.Equal(2, c.ownerPool[c.GetOrCreateOwner(VegetableCollection.CalculateOwnerKey(5, (EObjectType)2, 3))].nodeCount);

        // Moving owner 6's five of proto 1003 to the player gives 2 + 5 = 7, and removing 3 leaves
        // 4; the emptied owner drops out of the text.
        c.TransferVegeToPlayer(6, (EObjectType)1, 9);
        Assert.Equal(7, c.playerVegeDict[1003]);
        Assert.Equal(3, c.RemoveVegeFromPlayer(1003, 3));

        VegetableCollection copy = RoundTrip(c);
        Assert.Equal("214748364805:1001x6,1002x1,;p1003x4", Describe(copy));
        Assert.Equal(Describe(c), Describe(copy));
    }

    [Fact]
    public void NodesStartAtOneAndPoolsGrow()
    {
        VegetableCollection c = new VegetableCollection();
        for (int i = 0; i < 40; i++)
        {
            c.AddVege(1, (EObjectType)0, i, 2000 + i, 1);
        }
        // Node 0 stays unused, so index 0 can end a list, and the first real node is 1.
        Assert.Equal(0, c.nodePool[0].protoId);
        Assert.Equal(2000, c.nodePool[1].protoId);
        Assert.Equal(41, c.nodeCursor);
        Assert.True(c.nodePool.Length > 41 && c.ownerPool.Length > 40);
        Assert.Equal(Describe(c), Describe(RoundTrip(c)));
    }

    [Fact]
    public void RemovedNodesLeaveListsExportable()
    {
        VegetableCollection c = new VegetableCollection();
        c.AddVege(1, (EObjectType)0, 1, 10, 1);
        c.AddVege(1, (EObjectType)0, 1, 11, 1);
        c.AddVege(1, (EObjectType)0, 1, 12, 1);
        c.AddVege(2, (EObjectType)0, 1, 20, 1);
        // Nodes 1 to 3 belong to owner 1 and node 4 to owner 2; removing 2 and 1 leaves 12,
        // removing 4 empties owner 2, and removing 0 changes nothing.
        c.RemoveVegeNode(2);
        c.RemoveVegeNode(1);
        c.RemoveVegeNode(4);
        c.RemoveVegeNode(0);
        Assert.Equal("68719476737:12x1,;", Describe(c));

        c.AddVege(2, (EObjectType)0, 1, 21, 3);
        Assert.Equal("68719476737:12x1,;68719476738:21x3,;", Describe(RoundTrip(c)));
    }

    [Fact]
    public void PlayerStockAndVersionRules()
    {
        VegetableCollection c = new VegetableCollection();
        int changes = 0;
        c.onPlayerVegeChanged = () => changes++;
        // Zero counts neither call the change callback nor create an owner.
        c.AddVegeToPlayer(1, 0);
        c.AddVege(1, (EObjectType)0, 1, 10, 0);
        Assert.Equal(0, changes);
        Assert.Equal(0, c.ownerCursor);
        c.AddVegeToPlayer(1, 2);
        // Removing more than is held returns what was held, 2, and deletes the entry; a later
        // removal returns 0 without a callback, so only two changes are counted.
        Assert.Equal(2, c.RemoveVegeFromPlayer(1, 5));
        Assert.False(c.playerVegeDict.ContainsKey(1));
        Assert.Equal(0, c.RemoveVegeFromPlayer(1));
        Assert.Equal(2, changes);

        c.AddVege(1, (EObjectType)0, 1, 10, 1);
        MemoryStream ms = new MemoryStream();
        // A stream holding only the Int32 1 is imported over a collection with one owner, and the
        // collection is left without owners or key entries.
        new BinaryWriter(ms).Write(1);
        ms.Position = 0;
        c.Import(new BinaryReader(ms));
        Assert.Equal(0, c.ownerCursor);
        Assert.Empty(c.ownerIndexDict);
    }
}
