/*
 * Drives PlayerOrder through its queue: ordering, enqueuing, reach tests, achieving, dequeuing,
 * aborting and clearing, plus where the next order starts. NewOrders runs first in each test,
 * since it installs the UIRoot.instance carrying the minimap scale these tests use.
 */
using UnityEngine;
using Xunit;

public class PlayerOrderTests : Scene
{
    static PlayerOrder NewOrders(Vector3 playerPos, float minimapScale)
    {
        UIRoot root = Add<UIRoot>(r => r.dfGroundRenderer = new EnemyDFGroundRenderer { minimapRenderer = new MinimapRenderer { minimapScale = minimapScale } });
        UIRoot.instance = root;
        return new PlayerOrder { player = new Player { position = playerPos } };
    }

    [Fact]
    public void PlayerQueuesOrdersAndWorksThroughThem()
    {
        PlayerOrder orders = NewOrders(Vector3.zero, 0.01f);
        orders.Order(OrderNode.MoveTo(new Vector3(2f, 0f, 0f)));
        orders.Enqueue(OrderNode.MineTarget(new Vector3(10f, 0f, 0f), default, 7, Vector3.one));
        Assert.Equal(2, orders.orderCount);
        // With chaining on, the next order starts where the last queued one ends, which is the
        // mine target at x = 10.
        Assert.Equal(new Vector3(10f, 0f, 0f), orders.GetNextOrderStartPos(true));

        orders.ReachTest(orders.currentOrder);
        Assert.True(orders.currentOrder.targetReached);
        orders.Achieve();
        Assert.Equal(EOrderType.MinerMine, orders.currentOrder.type);
        orders.ReachTest(orders.currentOrder);
        Assert.False(orders.currentOrder.targetReached);
        orders.Achieve();
        // Achieving the last order leaves a single Stop rather than an empty queue.
        Assert.Equal(EOrderType.Stop, orders.currentOrder.type);
        Assert.Equal(1, orders.orderCount);
        orders.GameTick(1);
    }

    [Fact]
    public void ReachRadiusGrowsWithMinimapScale()
    {
        OrderNode near = OrderNode.MoveTo(new Vector3(2.28f, 0f, 0f));
        OrderNode far = OrderNode.MoveTo(new Vector3(2.30f, 0f, 0f));
        OrderNode stop = OrderNode.Stop;
        PlayerOrder orders = NewOrders(Vector3.zero, 0.01f);
        // At minimap scale 0.01, a player at the origin reaches x = 2.28 but not x = 2.30, and a
        // Stop order is not marked reached.
        orders.ReachTest(near);
        orders.ReachTest(far);
        orders.ReachTest(stop);
        Assert.True(near.targetReached);
        Assert.False(far.targetReached);
        Assert.False(stop.targetReached);
    }

    [Fact]
    public void DequeueReturnsNewHeadThenLastThenStop()
    {
        PlayerOrder orders = NewOrders(Vector3.zero, 0f);
        OrderNode a = OrderNode.MoveTo(Vector3.one), b = OrderNode.MoveTo(Vector3.zero);
        orders.Order(a);
        orders.Enqueue(b);
        // Dequeue removes the head and returns the new one. When one order is left, it removes and
        // returns that one.
        Assert.Same(b, orders.Dequeue());
        Assert.Same(b, orders.Dequeue());
        Assert.Equal(0, orders.orderCount);
        // On an empty queue, Dequeue returns a Stop, and currentOrder yields a new object on each
        // read.
        Assert.Equal(EOrderType.Stop, orders.Dequeue().type);
        Assert.NotSame(orders.currentOrder, orders.currentOrder);
    }

    [Fact]
    public void QueueHoldsSixteenAndChainsOnlyFromMovableOrders()
    {
        PlayerOrder orders = NewOrders(Vector3.zero, 0f);
        orders.orderQueue = null;
        Assert.Equal(0, orders.orderCount);
        OrderNode[] many = new OrderNode[20];
        for (int i = 0; i < many.Length; i++)
        {
            many[i] = OrderNode.MoveTo(new Vector3(i, 0f, 0f));
        }
        orders.orderQueue = many;
        // orderCount is capped at kMaxOrder even when the array is longer. Enqueue on the full
        // queue leaves an array of exactly kMaxOrder entries, and the chained start then falls
        // back to the player at the origin.
        Assert.Equal(PlayerOrder.kMaxOrder, orders.orderCount);
        orders.Enqueue(OrderNode.Stop);
        Assert.Equal(PlayerOrder.kMaxOrder, orders.orderQueue.Length);
        Assert.Equal(Vector3.zero, orders.GetNextOrderStartPos(true));

        orders.Order(OrderNode.MoveTo(Vector3.one));
        Assert.Equal(Vector3.one, orders.GetNextOrderStartPos(true));
        Assert.Equal(Vector3.zero, orders.GetNextOrderStartPos(false));
        orders.Enqueue(OrderNode.Stop);
        // A Stop at the tail ends chaining, so the start goes back to the player position.
        Assert.Equal(Vector3.zero, orders.GetNextOrderStartPos(true));
    }

    [Fact]
    public void AbortAndClearLeaveStopOrNothing()
    {
        PlayerOrder orders = NewOrders(Vector3.zero, 0f);
        orders.Order(OrderNode.MoveTo(Vector3.one));
        // Abort replaces the queue with one Stop. Clear empties it, and Achieve on the empty queue
        // keeps it empty.
        orders.Abort();
        Assert.Equal(1, orders.orderCount);
        Assert.Equal(EOrderType.Stop, orders.currentOrder.type);
        orders.Clear();
        Assert.Equal(0, orders.orderCount);
        orders.Achieve();
        Assert.Equal(0, orders.orderCount);

        OrderNode order = null, prev = OrderNode.Stop;
        // On an empty queue, the search reports a Stop order and sets prev to null.
        orders.FindOrderAndPrevOrder(ref order, ref prev);
        Assert.Equal(EOrderType.Stop, order.type);
        Assert.Null(prev);
    }
}
