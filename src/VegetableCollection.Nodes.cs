using System;

public partial class VegetableCollection
{
	/// <summary>
	/// Appends a node to the owner's list. Nodes are allocated from index 1, since next == 0 ends a
	/// list; an owner whose nodeCount has dropped to 0 starts a fresh list.
	/// </summary>
	public void InsertNewNodeTo(int ownerIndex, int protoId, int count)
	{
		if (nodeCursor <= 0)
		{
			nodeCursor = 1;
		}
		int index = nodeCursor;
		nodeCursor++;
		if (nodeCursor >= nodePool.Length)
		{
			Array.Resize(ref nodePool, nodeCursor * 2);
		}
		ref Node node = ref nodePool[index];
		node.ownerIndex = ownerIndex;
		node.protoId = protoId;
		node.count = count;
		node.next = 0;
		ref OwnerData owner = ref ownerPool[ownerIndex];
		if (owner.nodeCount <= 0)
		{
			owner.headNode = index;
			owner.nodeCount = 1;
			return;
		}
		int tail = owner.headNode;
		while (nodePool[tail].next != 0)
		{
			tail = nodePool[tail].next;
		}
		nodePool[tail].next = index;
		owner.nodeCount++;
	}
}
