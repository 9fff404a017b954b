/*
 * Tracks vegetation counts in two places: a per-player tally keyed by proto id, and per-owner
 * lists keyed by a packed 64-bit owner key. Owners live in ownerPool, and their entries live in
 * nodePool as singly linked lists joined through next, with index 0 ending a list. AddVege merges
 * counts into an owner's list, and TransferVegeToPlayer drains one list into the player tally.
 * Export and Import write and rebuild both structures in a tagged binary layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public partial class VegetableCollection
{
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
		// After Free, any member that touches these collections throws NullReferenceException.
		playerVegeDict = null;
		ownerPool = null;
		nodePool = null;
		ownerIndexDict = null;
	}

	public void Export(BinaryWriter w)
	{
		// Layout: the format tag, then the player entry count and its protoId/count pairs, then
		// the owner count and, for each owner, its key, node count and protoId/count pairs.
		w.Write(20210921);
		w.Write(playerVegeDict.Count);
		foreach (int key in playerVegeDict.Keys)
		{
			w.Write(key);
			w.Write(playerVegeDict[key]);
		}
		int ownerCount = 0;
		for (int i = 0; i < ownerCursor; i++)
		{
			// Owners left with nodeCount 0 are skipped, so the owner count written here matches
			// the blocks that follow.
			if (ownerPool[i].nodeCount > 0)
			{
				ownerCount++;
			}
		}
		w.Write(ownerCount);
		for (int i = 0; i < ownerCursor; i++)
		{
			ref OwnerData owner = ref ownerPool[i];
			if (owner.nodeCount > 0)
			{
				w.Write(owner.ownerKey);
				w.Write(owner.nodeCount);
				int nodeIndex = owner.headNode;
				while (nodeIndex != 0)
				{
					ref Node node = ref nodePool[nodeIndex];
					w.Write(node.protoId);
					w.Write(node.count);
					nodeIndex = node.next;
				}
			}
		}
	}

	public void Import(BinaryReader r)
	{
		// All state is reset before the tag is checked, so an unrecognized tag leaves the
		// collection empty rather than partly loaded.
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
		int version = r.ReadInt32();
		if (version != 20210921)
		{
			Debug.LogWarning("vegetable migration not compitable for export version: " + version);
			return;
		}
		int vegeCount = r.ReadInt32();
		for (int k = 0; k < vegeCount; k++)
		{
			int key = r.ReadInt32();
			int value = r.ReadInt32();
			playerVegeDict[key] = value;
		}
		int ownerCount = r.ReadInt32();
		for (int l = 0; l < ownerCount; l++)
		{
			long ownerKey = r.ReadInt64();
			// Slots are handed out afresh in file order, which also packs away the owners that
			// Export skipped.
			int ownerIndex = GetOrCreateOwner(ownerKey);
			int nodeCount = r.ReadInt32();
			for (int m = 0; m < nodeCount; m++)
			{
				int protoId = r.ReadInt32();
				int count = r.ReadInt32();
				InsertNewNodeTo(ownerIndex, protoId, count);
			}
		}
	}

	public static long CalculateOwnerKey(int astroId, EObjectType objType, int objId)
	{
		// astroId goes in the low 32 bits, objType starts at bit 32 and objId at bit 36. For
		// example, (5, 1, 2) gives 5 + 2^32 + 2·2^36 = 141733920773, which the getters below split
		// back into 5, 1 and 2.
		long key = astroId;
		key += (long)objType << 32;
		key += (long)objId << 36;
		return key;
	}

	public static int GetAstroId(long ownerKey)
	{
		return (int)ownerKey;
	}

	public static EObjectType GetObjType(long ownerKey)
	{
		// Only four bits of the type are kept.
		return (EObjectType)((int)(ownerKey >> 32) & 0xF);
	}

	public static int GetObjId(long ownerKey)
	{
		return (int)(ownerKey >> 36);
	}

	public void AddVegeToPlayer(int protoId, int count = 1)
	{
		// A zero count is ignored. A negative count lowers the tally.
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
		if (count > 0)
		{
			long ownerKey = CalculateOwnerKey(astroId, objType, objId);
			AddVege(ownerKey, vegeProtoId, count);
		}
	}

	public void AddVege(long ownerKey, int vegeProtoId, int count)
	{
		int ownerIndex = GetOrCreateOwner(ownerKey);
		bool merged = false;
		// Only the first node with the same proto id takes the count. If none matches, a new node
		// is inserted.
		for (int nodeIndex = ownerPool[ownerIndex].headNode; nodeIndex != 0; nodeIndex = nodePool[nodeIndex].next)
		{
			ref Node node = ref nodePool[nodeIndex];
			if (node.protoId == vegeProtoId)
			{
				node.count += count;
				merged = true;
				break;
			}
		}
		if (!merged)
		{
			InsertNewNodeTo(ownerIndex, vegeProtoId, count);
		}
	}

	public int RemoveVegeFromPlayer(int protoId, int count = 1)
	{
		if (playerVegeDict.TryGetValue(protoId, out var value))
		{
			// Returns how many were actually taken. Holding 3 and asking for 5 removes the entry
			// and returns 3.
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
		if (!ownerIndexDict.TryGetValue(key, out var ownerIndex))
		{
			return;
		}
		// The key mapping and ownerKey are cleared even for an owner with no nodes.
		// GetOrCreateOwner does not reuse the slot, because it always takes ownerCursor.
		ownerIndexDict.Remove(key);
		ownerPool[ownerIndex].ownerKey = 0L;
		if (ownerPool[ownerIndex].nodeCount <= 0)
		{
			return;
		}
		ownerPool[ownerIndex].nodeCount = 0;
		// Each node's count moves into the player tally and the node is zeroed. Links stay intact,
		// and nodeCount 0 marks the owner as empty.
		for (int nodeIndex = ownerPool[ownerIndex].headNode; nodeIndex != 0; nodeIndex = nodePool[nodeIndex].next)
		{
			ref Node node = ref nodePool[nodeIndex];
			int protoId = node.protoId;
			int count = node.count;
			AddVegeToPlayer(protoId, count);
			node.ownerIndex = 0;
			node.protoId = 0;
			node.count = 0;
		}
		onPlayerVegeChanged?.Invoke();
	}

	public int GetOrCreateOwner(long ownerKey)
	{
		if (ownerIndexDict.TryGetValue(ownerKey, out var value))
		{
			return value;
		}
		// A non-positive key is logged but still registered.
		if (ownerKey <= 0)
		{
			Debug.LogError("Invalid ownerKey when GetOrCreateOwner!");
		}
		value = ownerCursor;
		ownerCursor++;
		// Doubling once the cursor reaches the length keeps the next slot in range. With 32 slots,
		// creating index 31 grows the pool to 64.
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
		// Valid indices run from 1 to nodeCursor - 1, since slot 0 acts as the list terminator.
		if (nodeIndex <= 0 || nodeIndex >= nodeCursor)
		{
			Debug.LogError("Remove vegetable node with invalid index!");
			return;
		}
		ref Node node = ref nodePool[nodeIndex];
		node.count = 0;
		node.protoId = 0;
		ref OwnerData owner = ref ownerPool[node.ownerIndex];
		// A sole node is not unlinked: the owner is only marked empty, and headNode still points
		// at the zeroed node.
		if (owner.nodeCount <= 1)
		{
			owner.nodeCount = 0;
			return;
		}
		int prev = owner.headNode;
		if (prev == nodeIndex)
		{
			owner.headNode = node.next;
			owner.nodeCount--;
			return;
		}
		// Walks the list with prev as the predecessor so the match can be unlinked.
		int current = nodePool[prev].next;
		while (current != 0)
		{
			ref Node currentNode = ref nodePool[current];
			if (current == nodeIndex)
			{
				nodePool[prev].next = currentNode.next;
				owner.nodeCount--;
				break;
			}
			prev = current;
			current = currentNode.next;
		}
	}
}
