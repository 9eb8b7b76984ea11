/// <summary>
/// Finds the route with the fewest edges by breadth-first search and ignores the edge weights. A
/// node is entered in visited, with the node it was found from, as soon as it is queued. So each
/// node enters the queue at most once and keeps its first, shortest parent. The search stops when
/// the destination is dequeued, and the visited links are then walked back into the result.
/// </summary>
class BreadthFirstSearch : IPathfinding
{
    public override System.Collections.Generic.List<T> FindPath<T>(System.Collections.Generic.Dictionary<T, System.Collections.Generic.Dictionary<T, int>> edges, T originNode, T destinationNode)
    {
        System.Collections.Generic.Queue<T> queue = new System.Collections.Generic.Queue<T>();
        queue.Enqueue(originNode);

        System.Collections.Generic.Dictionary<T, T> visited = new System.Collections.Generic.Dictionary<T, T>();
        visited.Add(originNode, default(T));

        while (queue.Count != 0)
        {
            T current = queue.Dequeue();

            if (current.Equals(destinationNode))
            {
                break;
            }

            System.Collections.Generic.List<T> neighbours = GetNeigbours(edges, current);
            foreach (T neighbour in neighbours)
            {
                if (!visited.ContainsKey(neighbour))
                {
                    visited.Add(neighbour, current);
                    queue.Enqueue(neighbour);
                }
            }
        }

        System.Collections.Generic.List<T> path = new System.Collections.Generic.List<T>();

        if (!visited.ContainsKey(destinationNode))
        {
            return path;
        }

        // Built backwards from destination, and the origin is left out of the list; origin equal to
        // destination gives just that node.
        path.Add(destinationNode);
        T currentNode = destinationNode;
        // Example: with C reached from B and B reached from A, origin A and destination C give the
        // list C then B.
        while (!currentNode.Equals(originNode) && !visited[currentNode].Equals(originNode))
        {
            path.Add(visited[currentNode]);
            currentNode = visited[currentNode];
        }

        return path;
    }
}
