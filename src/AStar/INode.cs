/*
 * Graph node contract for A* search: neighbours, equality and hashing, step cost to another node,
 * and a heuristic estimate toward a goal.
 */
using System.Collections.Generic;

namespace AStar
{
    public interface INode
    {
        IEnumerable<INode> Neighbours { get; }

        int GetHashCode();

        bool Equals(INode other);

        int DistanceTo(INode other);

        int Heuristic(INode goal);
    }
}
