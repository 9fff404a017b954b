/*
 * Drives a search over element ids, converted to int with Convert.ToInt32, and records what it
 * reaches as a graph of linked nodes. The caller takes a head with TryDequeueHead, adds what it
 * finds from it with EnqueueTail and marks it with MarkHeadAsSearched; the open stack works the
 * same way through TryPopOpenElement, EnqueueOpenStack and MarkOpenAsSearched. Marked elements
 * pile up in a searched list drained last-in first-out, and their results feed WhiteList and
 * BlackList. CurrentState is recomputed from these collections on every read.
 */
using System.Collections.Generic;

public enum SearchStatus
{
    BreadthFirstSearch,
    CycleBreak,
    FingersFirstSearch,
    GlobalConstraint,
    Finished
}

public enum SearchResult
{
    HerbergOnPath,
    HerbergLeaf,
    FingersLeaf
}

/// <summary>
/// The scanner's search over entity ids. Its state follows what is left: BreadthFirstSearch while
/// the queue has elements, FingersFirstSearch while the open stack has some, CycleBreak while
/// searched elements are left to pop, then GlobalConstraint until the next reset, then Finished.
/// An element enters the queue or the open stack once until a reset or a reactivation. Each element
/// gets a node, linked to the element it was reached from; this[i] are the leaves, BFS leaves first.
/// </summary>
public class SearchQueue<T>
{
    /// <summary>
    /// Elements are never removed; head indexes the next to dequeue, so queue.Count - head are
    /// waiting.
    /// </summary>
    private List<T> queue = new List<T>();

    private int head;

    private List<T> open = new List<T>();

    private List<T> searched = new List<T>();

    private HashSet<T> visited = new HashSet<T>();

    private Dictionary<T, SearchResult> results = new Dictionary<T, SearchResult>();

    private List<T> leaves = new List<T>();

    private int herbergLeaves;

    private int fingersLeaves;

    /// <summary>
    /// Set by TryDequeueHead; EnqueueTail links only while it is true, so elements enqueued before
    /// the first dequeue are unlinked seeds.
    /// </summary>
    private bool hasHead;

    private T headElement;

    private bool hasOpen;

    private T openElement;

    /// <summary>
    /// Latched by ResetSearchQueue in the GlobalConstraint state; only Clear unsets it.
    /// </summary>
    private bool constrained;

    private DataPool<BlackboxBuildingNode> nodes = new DataPool<BlackboxBuildingNode>();

    private Dictionary<int, int> lookup = new Dictionary<int, int>();

    public SearchStatus CurrentState
    {
        get
        {
            // Checked in this order, so waiting queue elements give BreadthFirstSearch even while
            // the open stack has some.
            if (head < queue.Count)
            {
                return SearchStatus.BreadthFirstSearch;
            }
            if (open.Count > 0)
            {
                return SearchStatus.FingersFirstSearch;
            }
            if (searched.Count > 0)
            {
                return SearchStatus.CycleBreak;
            }
            return constrained ? SearchStatus.Finished : SearchStatus.GlobalConstraint;
        }
    }

    public SearchQueue<T> CurrentSearchQueue => this;

    public int CurrentHerbergStack => herbergLeaves;

    public int CurrentOpenStack => fingersLeaves;

    public DataPool<BlackboxBuildingNode> SearchedNodes => nodes;

    public Dictionary<int, int> SearchedElemLookup => lookup;

    public T this[int index] => leaves[index];

    public bool TryDequeueHead(out T element)
    {
        hasHead = head < queue.Count;
        element = hasHead ? queue[head++] : default;
        headElement = element;
        return hasHead;
    }

    public void EnqueueTail(T element)
    {
        int node = AddNode(element);
        if (hasHead)
        {
            // The new element is linked upstream of the head it was found from; the link is made
            // even when the element was visited before and is not queued again.
            Link(node, AddNode(headElement));
        }
        if (visited.Add(element))
        {
            queue.Add(element);
        }
    }

    public void MarkHeadAsSearched(SearchResult result)
    {
        Mark(headElement, result);
    }

    public bool TryPopSearchedElement(out T element)
    {
        element = default;
        if (searched.Count == 0)
        {
            return false;
        }
        element = searched[searched.Count - 1];
        searched.RemoveAt(searched.Count - 1);
        return true;
    }

    public void ReactivateElement(T element)
    {
        AddNode(element);
        visited.Add(element);
        open.Add(element);
    }

    public void ResetSearchQueue()
    {
        // Evaluated before clearing: with everything already empty it latches constrained, so the
        // next empty state reads Finished.
        constrained |= CurrentState == SearchStatus.GlobalConstraint;
        queue.Clear();
        head = 0;
        searched.Clear();
        visited.Clear();
        // The open stack survives a reset, so its elements stay visited and the state can remain
        // FingersFirstSearch.
        visited.UnionWith(open);
        hasHead = false;
        hasOpen = false;
    }

    public bool TryPopOpenElement(out T element)
    {
        hasOpen = open.Count > 0;
        element = hasOpen ? open[open.Count - 1] : default;
        if (hasOpen)
        {
            open.RemoveAt(open.Count - 1);
        }
        openElement = element;
        return hasOpen;
    }

    public void EnqueueOpenStack(T element)
    {
        int node = AddNode(element);
        if (hasOpen)
        {
            // Reversed from EnqueueTail: the popped open element is linked upstream of the new
            // one.
            Link(AddNode(openElement), node);
        }
        if (visited.Add(element))
        {
            open.Add(element);
        }
    }

    public void MarkOpenAsSearched(SearchResult result)
    {
        Mark(openElement, result);
    }

    public void TransformOpenToSearched(SearchResult result)
    {
        // open itself is not emptied, and leaves and leaf counts are not updated even for a leaf
        // result.
        foreach (T element in open)
        {
            results[element] = result;
            searched.Add(element);
        }
    }

    public Dictionary<int, int> WhiteList()
    {
        return Filter(false);
    }

    public Dictionary<int, int> BlackList()
    {
        return Filter(true);
    }

    public void CopyNodesFrom(DataPool<BlackboxBuildingNode> nodes, Dictionary<int, int> lookup)
    {
        this.nodes = new DataPool<BlackboxBuildingNode>
        {
            buffer = (BlackboxBuildingNode[])nodes.buffer.Clone(),
            cursor = nodes.cursor
        };
        // Cloning the buffer copies each node struct, but the copies would share id arrays, so
        // those are cloned too; each node in 1..cursor needs non-null arrays.
        for (int i = 1; i < nodes.cursor; i++)
        {
            this.nodes.buffer[i].upstreamIds = (int[])nodes.buffer[i].upstreamIds.Clone();
            this.nodes.buffer[i].downstreamIds = (int[])nodes.buffer[i].downstreamIds.Clone();
        }
        this.lookup = new Dictionary<int, int>(lookup);
    }

    /// <summary>
    /// Starts over with a new node pool and lookup: the ones handed out stay with their holder.
    /// </summary>
    public void Clear()
    {
        queue.Clear();
        head = 0;
        open.Clear();
        searched.Clear();
        visited.Clear();
        results.Clear();
        leaves.Clear();
        herbergLeaves = 0;
        fingersLeaves = 0;
        hasHead = false;
        hasOpen = false;
        constrained = false;
        nodes = new DataPool<BlackboxBuildingNode>();
        lookup = new Dictionary<int, int>();
    }

    private void Mark(T element, SearchResult result)
    {
        results[element] = result;
        searched.Add(element);
        // Marking an element twice overwrites its result but appends it to searched, and for a
        // leaf result to leaves, again.
        if (result == SearchResult.HerbergLeaf)
        {
            leaves.Add(element);
            herbergLeaves++;
        }
        else if (result == SearchResult.FingersLeaf)
        {
            leaves.Add(element);
            fingersLeaves++;
        }
    }

    private Dictionary<int, int> Filter(bool leaf)
    {
        Dictionary<int, int> list = new Dictionary<int, int>();
        foreach (KeyValuePair<T, SearchResult> pair in results)
        {
            // leaf false keeps HerbergOnPath entries, leaf true both leaf kinds; results {5:
            // HerbergOnPath, 9: FingersLeaf} give WhiteList {5: 0} and BlackList {9: 2}.
            if ((pair.Value != SearchResult.HerbergOnPath) == leaf)
            {
                list[System.Convert.ToInt32(pair.Key)] = (int)pair.Value;
            }
        }
        return list;
    }

    private int AddNode(T element)
    {
        int entityId = System.Convert.ToInt32(element);
        // On a fresh pool, the first call for id 42 makes node 1 with lookup[42] = 1; later calls
        // return 1 and add no node.
        if (!lookup.TryGetValue(entityId, out int id))
        {
            BlackboxBuildingNode node = default;
            node.Clear();
            node.entityId = entityId;
            id = nodes.Add(node);
            lookup[entityId] = id;
        }
        return id;
    }

    private void Link(int upstreamNode, int downstreamNode)
    {
        nodes.buffer[downstreamNode].AddUpstreamId(upstreamNode);
        nodes.buffer[upstreamNode].AddDownstreamId(downstreamNode);
    }
}
