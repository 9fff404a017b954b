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

public class SearchQueue<T>
{
    public SearchStatus CurrentState => throw new System.NotImplementedException("J1");

    public SearchQueue<T> CurrentSearchQueue => throw new System.NotImplementedException("J1");

    public int CurrentHerbergStack => throw new System.NotImplementedException("J1");

    public int CurrentOpenStack => throw new System.NotImplementedException("J1");

    public DataPool<BlackboxBuildingNode> SearchedNodes => throw new System.NotImplementedException("J1");

    public Dictionary<int, int> SearchedElemLookup => throw new System.NotImplementedException("J1");

    public T this[int index] => throw new System.NotImplementedException("J1");

    public bool TryDequeueHead(out T element) => throw new System.NotImplementedException("J1");

    public void EnqueueTail(T element) => throw new System.NotImplementedException("J1");

    public void MarkHeadAsSearched(SearchResult result) => throw new System.NotImplementedException("J1");

    public bool TryPopSearchedElement(out T element) => throw new System.NotImplementedException("J1");

    public void ReactivateElement(T element) => throw new System.NotImplementedException("J1");

    public void ResetSearchQueue() => throw new System.NotImplementedException("J1");

    public bool TryPopOpenElement(out T element) => throw new System.NotImplementedException("J1");

    public void EnqueueOpenStack(T element) => throw new System.NotImplementedException("J1");

    public void MarkOpenAsSearched(SearchResult result) => throw new System.NotImplementedException("J1");

    public void TransformOpenToSearched(SearchResult result) => throw new System.NotImplementedException("J1");

    public Dictionary<int, int> WhiteList() => throw new System.NotImplementedException("J1");

    public Dictionary<int, int> BlackList() => throw new System.NotImplementedException("J1");

    public void CopyNodesFrom(DataPool<BlackboxBuildingNode> nodes, Dictionary<int, int> lookup) => throw new System.NotImplementedException("J1");

    public void Clear() => throw new System.NotImplementedException("J1");
}
