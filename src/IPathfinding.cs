using System.Collections.Generic;

/// <summary>
/// Finds a path on a weighted graph given as edges[from][to] = weight.
/// </summary>
public abstract class IPathfinding
{
    public abstract List<T> FindPath<T>(Dictionary<T, Dictionary<T, int>> edges, T originNode, T destinationNode) where T : IGraphNode;

    protected List<T> GetNeigbours<T>(Dictionary<T, Dictionary<T, int>> edges, T node) where T : IGraphNode
    {
        Dictionary<T, int> next;
        return edges.TryGetValue(node, out next) ? new List<T>(next.Keys) : new List<T>();
    }
}
