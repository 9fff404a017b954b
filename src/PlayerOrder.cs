/*
 * Keeps a player's orders in a fixed 16-slot array that works as a first-in, first-out queue, with
 * the current order at its head. Order replaces the whole queue with one node, and Enqueue appends
 * while there is room. Achieve, Abort and Dequeue advance or reset the queue. tempOrder stands in
 * as the current order only while the queue is empty. ReachTest marks movement-type orders as
 * reached once the player is close enough.
 */
using System.Linq;
using UnityEngine;

public class PlayerOrder
{
	public const int kMaxOrder = 16;

	private OrderNode[] queue = new OrderNode[kMaxOrder];

	private int queueCount;

	public Player player;

	private OrderNode tempOrder;

	public OrderNode[] orderQueue
	{
		get
		{
			OrderNode[] copy = new OrderNode[orderCount];
			for (int i = 0; i < orderCount; i++)
			{
				copy[i] = queue[i];
			}
			return copy;
		}
		set
		{
			// A null array counts as empty, and entries past kMaxOrder are dropped. Slots beyond
			// the new count keep their old references.
			int count = ((value != null) ? value.Length : 0);
			orderCount = 0;
			for (int i = 0; i < count && i < kMaxOrder; i++)
			{
				queue[i] = value[i];
				orderCount++;
			}
		}
	}

	public int orderCount
	{
		get
		{
			return queueCount;
		}
		private set
		{
			queueCount = value;
		}
	}

	public OrderNode currentOrder
	{
		get
		{
			if (queueCount <= 0)
			{
				// With an empty queue the value comes from tempOrder, or from a fresh Stop node
				// when none is set.
				return tempOrder ?? OrderNode.Stop;
			}
			return queue[0];
		}
		set
		{
			if (queueCount <= 0)
			{
				Debug.LogError("Set current order with empty order queue!");
			}
			else
			{
				queue[0] = value;
			}
		}
	}

	public void _trimEnd()
	{
		OrderNode[] trimmed = new OrderNode[Mathf.Max(kMaxOrder, queueCount)];
		for (int i = 0; i < queueCount; i++)
		{
			trimmed[i] = queue[i];
		}
		queue = trimmed;
	}

	public OrderNode Dequeue()
	{
		OrderNode result = OrderNode.Stop;
		// With two or more orders, the rest shift down one slot and the returned node is the new
		// head. With one order, that node is returned and the queue empties. With none, the result
		// is a fresh Stop.
		if (queueCount > 1)
		{
			result = queue[1];
			for (int i = 1; i < queueCount; i++)
			{
				queue[i - 1] = queue[i];
			}
			queueCount--;
		}
		else if (queueCount == 1)
		{
			result = queue[0];
			queueCount--;
		}
		return result;
	}

	public void Order(OrderNode order)
	{
		queueCount = 1;
		queue[0] = order;
	}

	public void Enqueue(OrderNode order)
	{
		if (queueCount < kMaxOrder)
		{
			queue[queueCount] = order;
			queueCount++;
		}
	}

	public Vector3 GetNextOrderStartPos(bool multiOrdering)
	{
		Vector3 result = Vector3.zero;
		// Chaining starts from the last queued target only when multi-ordering is on, the queue
		// has room, and the tail order is neither Stop nor Loot. Otherwise the result is
		// Vector3.zero.
		if (multiOrdering && queueCount < kMaxOrder && queueCount > 0 && queue[queueCount - 1].type != EOrderType.Stop && queue[queueCount - 1].type != EOrderType.Loot)
		{
			result = queue[queueCount - 1].target;
		}
		return result;
	}

	public void FindOrderAndPrevOrder(ref OrderNode order, ref OrderNode prev)
	{
		if (tempOrder != null)
		{
			order = currentOrder;
			return;
		}
		for (prev = null; order == null; prev = order, order = Dequeue())
		{
		}
	}

	public void Achieve()
	{
		if (queueCount <= 0)
		{
			Debug.LogError("Achieve empty order queue!");
		}
		else if (queueCount <= 1)
		{
			// The last order is replaced by Stop rather than removed, so the queue keeps one
			// entry.
			Order(OrderNode.Stop);
		}
		else
		{
			Dequeue();
		}
		tempOrder = null;
	}

	public void Abort()
	{
		Order(OrderNode.Stop);
		tempOrder = null;
	}

	public void Clear()
	{
		tempOrder = null;
		queueCount = 0;
		for (int i = 0; i < kMaxOrder; i++)
		{
			queue[i] = null;
		}
	}

	public void ReachTest(OrderNode order)
	{
		Vector3 position = player.position;
		EOrderType type = order.type;
		if (type == EOrderType.Move || type == EOrderType.MinerMine || type == EOrderType.Sail)
		{
			float magnitude = (order.target - position).magnitude;
			// Example: with minimapScale 0.1, the reach radius is 1.5 + 7.86 = 9.36 units.
			order.targetReached = magnitude <= 1.5f + 78.6f * UIRoot.instance.dfGroundRenderer.minimapRenderer.minimapScale;
		}
	}

	public void GameTick(long time)
	{
		_ = GameMain.instance;
	}
}
