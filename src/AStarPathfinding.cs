/// <summary>
/// Finds an A*-style route through a weighted graph given as each node's map of neighbours to edge
/// weights. The priority queue ranks frontier nodes by cost so far plus the GetDistance estimate to
/// the destination. cost keeps the cheapest known cost per reached node, and visited keeps the node
/// it was reached from. Search stops when the destination is dequeued or the queue empties, and the
/// visited links are then walked back into the result.
/// </summary>
class AStarPathfinding : IPathfinding
{
    public override System.Collections.Generic.List<T> FindPath<T>(System.Collections.Generic.Dictionary<T, System.Collections.Generic.Dictionary<T, int>> edges, T originNode, T destinationNode)
    {
        IPriorityQueue<T> priorityQueue = new HeapPriorityQueue<T>();
        priorityQueue.Enqueue(originNode, 0);

        System.Collections.Generic.Dictionary<T, T> visited = new System.Collections.Generic.Dictionary<T, T>();
        visited.Add(originNode, default(T));

        System.Collections.Generic.Dictionary<T, int> cost = new System.Collections.Generic.Dictionary<T, int>();
        cost.Add(originNode, 0);

        while (priorityQueue.Count != 0)
        {
            T current = priorityQueue.Dequeue();

            if (current.Equals(destinationNode))
            {
                break;
            }
            else
            {
                System.Collections.Generic.List<T> neighbours = GetNeigbours(edges, current);
                foreach (var neighbour in neighbours)
                {
                    // Example: cost 3 at current plus an edge weight of 2 gives 5, and with an
                    // estimate of 4 the neighbour is queued at priority 9.
                    int newCost = cost[current] + edges[current][neighbour];

                    // A cheaper route overwrites cost and parent and queues the node again; its
                    // older queue entry is not removed.
                    if (!cost.ContainsKey(neighbour) || newCost < cost[neighbour])
                    {
                        cost[neighbour] = newCost;
                        visited[neighbour] = current;
                        int priority = newCost + Heuristic(destinationNode, neighbour);
                        priorityQueue.Enqueue(neighbour, priority);
                    }
                }
            }
        }

        System.Collections.Generic.List<T> path = new System.Collections.Generic.List<T>();

        // An unreached destination yields an empty list.
        if (!visited.ContainsKey(destinationNode))
        {
            return path;
        }

        // The path runs from destination back towards origin and leaves out the origin itself;
        // origin equal to destination gives just that node.
        path.Add(destinationNode);
        T currentNode = destinationNode;
        while (!currentNode.Equals(originNode) && !visited[currentNode].Equals(originNode))
        {
            path.Add(visited[currentNode]);
            currentNode = visited[currentNode];
        }

        return path;
    }

    private int Heuristic<T>(T a, T b) where T : IGraphNode
    {
        return a.GetDistance(b);
    }
}
