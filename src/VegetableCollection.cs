using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public partial class VegetableCollection
{
	/// <summary>
	/// next == 0 ends a list, so index 0 can't be reached as a real node.
	/// </summary>
	public struct Node
	{
		public int ownerIndex;

		public int protoId;

		public int count;

		public int next;
	}

	public struct OwnerData
	{
		public long ownerKey;

		public int nodeCount;

		public int headNode;
	}

	public Dictionary<int, int> playerVegeDict = new Dictionary<int, int>();

	public OwnerData[] ownerPool = new OwnerData[32];

	public int ownerCursor;

	public Node[] nodePool = new Node[32];

	public int nodeCursor;

	public Dictionary<long, int> ownerIndexDict = new Dictionary<long, int>();

	public Action onPlayerVegeChanged;

	public void Free()
	{
		playerVegeDict = null;
		ownerPool = null;
		nodePool = null;
		ownerIndexDict = null;
	}

	public void Export(BinaryWriter w)
	{
		// Version tag. Import rejects any other value.
		w.Write(20210921);
		w.Write(playerVegeDict.Count);
		foreach (int key in playerVegeDict.Keys)
		{
			w.Write(key);
			w.Write(playerVegeDict[key]);
		}
		// Counted first because the owner count precedes the records. Owners with nodeCount 0,
		// such as transferred ones, are skipped.
		int ownerCount = 0;
		for (int i = 0; i < ownerCursor; i++)
		{
			if (ownerPool[i].nodeCount > 0)
			{
				ownerCount++;
			}
		}
		w.Write(ownerCount);
		for (int i = 0; i < ownerCursor; i++)
		{
			ref OwnerData reference = ref ownerPool[i];
			if (reference.nodeCount > 0)
			{
				w.Write(reference.ownerKey);
				// Import reads exactly nodeCount pairs, so each list's length must equal
				// nodeCount.
				w.Write(reference.nodeCount);
				int num = reference.headNode;
				while (num != 0)
				{
					ref Node reference2 = ref nodePool[num];
					w.Write(reference2.protoId);
					w.Write(reference2.count);
					num = reference2.next;
				}
			}
		}
	}

	public void Import(BinaryReader r)
	{
		// Everything is reset before reading, so a rejected version leaves an empty collection.
		// The pools keep their size.
		playerVegeDict.Clear();
		ownerCursor = 0;
		for (int i = 0; i < ownerPool.Length; i++)
		{
			ownerPool[i] = default(OwnerData);
		}
		nodeCursor = 0;
		for (int j = 0; j < nodePool.Length; j++)
		{
			nodePool[j] = default(Node);
		}
		ownerIndexDict.Clear();
		int num = r.ReadInt32();
		if (num != 20210921)
		{
			Debug.LogWarning("vegetable migration not compitable for export version: " + num);
			return;
		}
		int num2 = r.ReadInt32();
		for (int k = 0; k < num2; k++)
		{
			int key = r.ReadInt32();
			int value = r.ReadInt32();
			playerVegeDict[key] = value;
		}
		int num3 = r.ReadInt32();
		for (int l = 0; l < num3; l++)
		{
			long ownerKey = r.ReadInt64();
			int ownerIndex = GetOrCreateOwner(ownerKey);
			int num4 = r.ReadInt32();
			for (int m = 0; m < num4; m++)
			{
				int protoId = r.ReadInt32();
				int count = r.ReadInt32();
				InsertNewNodeTo(ownerIndex, protoId, count);
			}
		}
	}

	/// <summary>
	/// astroId sits in bits 0-31, objType in 32-35 and objId from bit 36. For example 5, 2, 3 gives
	/// 5 + 8589934592 + 206158430208 = 214748364805. The Get methods only recover the parts if
	/// astroId is non-negative and objType is below 16.
	/// </summary>
	public static long CalculateOwnerKey(int astroId, EObjectType objType, int objId)
	{
		long num = astroId;
		num += (long)objType << 32;
		num += (long)objId << 36;
		return num;
	}

	public static int GetAstroId(long ownerKey)
	{
		return (int)ownerKey;
	}

	public static EObjectType GetObjType(long ownerKey)
	{
		return (EObjectType)((int)(ownerKey >> 32) & 0xF);
	}

	public static int GetObjId(long ownerKey)
	{
		return (int)(ownerKey >> 36);
	}

	public void AddVegeToPlayer(int protoId, int count = 1)
	{
		if (count != 0)
		{
			if (!playerVegeDict.ContainsKey(protoId))
			{
				playerVegeDict[protoId] = 0;
			}
			playerVegeDict[protoId] += count;
			onPlayerVegeChanged?.Invoke();
		}
	}

	public void AddVege(int astroId, EObjectType objType, int objId, int vegeProtoId, int count = 1)
	{
		// Only positive counts pass here. The long-key overload doesn't check.
		if (count > 0)
		{
			long ownerKey = CalculateOwnerKey(astroId, objType, objId);
			AddVege(ownerKey, vegeProtoId, count);
		}
	}

	public void AddVege(long ownerKey, int vegeProtoId, int count)
	{
		int orCreateOwner = GetOrCreateOwner(ownerKey);
		bool flag = false;
		// Matching protoIds are merged, so each owner has one node per protoId.
		for (int num = ownerPool[orCreateOwner].headNode; num != 0; num = nodePool[num].next)
		{
			ref Node reference = ref nodePool[num];
			if (reference.protoId == vegeProtoId)
			{
				reference.count += count;
				flag = true;
				break;
			}
		}
		if (!flag)
		{
			InsertNewNodeTo(orCreateOwner, vegeProtoId, count);
		}
	}

	public int RemoveVegeFromPlayer(int protoId, int count = 1)
	{
		if (playerVegeDict.TryGetValue(protoId, out var value))
		{
			// If the stock is short, the entry is removed and the amount actually held is
			// returned.
			if (value >= count)
			{
				playerVegeDict[protoId] -= count;
				onPlayerVegeChanged?.Invoke();
				return count;
			}
			playerVegeDict.Remove(protoId);
			onPlayerVegeChanged?.Invoke();
			return value;
		}
		return 0;
	}

	public void TransferVegeToPlayer(int astroId, EObjectType objType, int objId)
	{
		long key = CalculateOwnerKey(astroId, objType, objId);
		if (!ownerIndexDict.TryGetValue(key, out var value))
		{
			return;
		}
		// The owner slot is unkeyed but not reused, because ownerCursor stays put. nodeCount 0
		// keeps it out of Export.
		ownerIndexDict.Remove(key);
		ownerPool[value].ownerKey = 0L;
		if (ownerPool[value].nodeCount <= 0)
		{
			return;
		}
		ownerPool[value].nodeCount = 0;
		for (int num = ownerPool[value].headNode; num != 0; num = nodePool[num].next)
		{
			ref Node reference = ref nodePool[num];
			int protoId = reference.protoId;
			int count = reference.count;
			AddVegeToPlayer(protoId, count);
			reference.ownerIndex = 0;
			reference.protoId = 0;
			reference.count = 0;
		}
		// This fires once more after the per-item notifications from AddVegeToPlayer.
		onPlayerVegeChanged?.Invoke();
	}

	public int GetOrCreateOwner(long ownerKey)
	{
		if (ownerIndexDict.TryGetValue(ownerKey, out var value))
		{
			return value;
		}
		// The error is logged, but the owner is still created.
		if (ownerKey <= 0)
		{
			Debug.LogError("Invalid ownerKey when GetOrCreateOwner!");
		}
		value = ownerCursor;
		ownerCursor++;
		// Grows once the cursor reaches the length, for example from 32 to 64, so the next slot
		// exists.
		if (ownerCursor >= ownerPool.Length)
		{
			Array.Resize(ref ownerPool, ownerCursor * 2);
		}
		ownerPool[value].ownerKey = ownerKey;
		ownerIndexDict.Add(ownerKey, value);
		return value;
	}

	public void RemoveVegeNode(int nodeIndex)
	{
		// Index 0 is the list terminator, and indices at or past nodeCursor are unallocated.
		if (nodeIndex <= 0 || nodeIndex >= nodeCursor)
		{
			Debug.LogError("Remove vegetable node with invalid index!");
			return;
		}
		ref Node reference = ref nodePool[nodeIndex];
		reference.count = 0;
		reference.protoId = 0;
		ref OwnerData reference2 = ref ownerPool[reference.ownerIndex];
		// For the last node only the count is zeroed, and the list links stay as they are.
		if (reference2.nodeCount <= 1)
		{
			reference2.nodeCount = 0;
			return;
		}
		int num = reference2.headNode;
		if (num == nodeIndex)
		{
			reference2.headNode = reference.next;
			reference2.nodeCount--;
			return;
		}
		// Walks the list with num as the predecessor so the match can be unlinked.
		int num2 = nodePool[num].next;
		while (num2 != 0)
		{
			ref Node reference3 = ref nodePool[num2];
			if (num2 == nodeIndex)
			{
				nodePool[num].next = reference3.next;
				reference2.nodeCount--;
				break;
			}
			num = num2;
			num2 = reference3.next;
		}
	}
}
