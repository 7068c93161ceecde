using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A walker on an Area's tile map. GoTo fills path with the waypoints of the shortest way (A*)
/// from the tile nearest the agent to the tile nearest the target; with no way through it stays
/// empty.
/// </summary>
[System.Serializable]
public class Agent
{
    public static List<Agent> agents = new List<Agent>();
    public bool selected;
    /// <summary>The waypoints still ahead; empty on arrival.</summary>
    public List<Vector3> path = new List<Vector3>();
    public Area area;
    public Transform transform;

    Node NearestNode(Vector3 pos)
    {
        int x = Mathf.Clamp(Mathf.RoundToInt(pos.x / area.tileSize), 0, area.tilesInX - 1);
        int z = Mathf.Clamp(Mathf.RoundToInt(pos.z / area.tileSize), 0, area.tilesInZ - 1);
        return area.map[x, z];
    }

    static float Distance(Node a, Node b)
    {
        return System.Math.Abs(a.pos.x - b.pos.x) + System.Math.Abs(a.pos.z - b.pos.z);
    }

    public void GoTo(Vector3 target)
    {
        path.Clear();
        area.ResetMap();
        Node start = NearestNode(transform.position);
        Node goal = NearestNode(target);
        start.G = 0;
        start.H = Distance(start, goal);
        start.F = start.H;
        start.state = State.Open;
        List<Node> open = new List<Node> { start };
        while (open.Count > 0)
        {
            Node current = open[0];
            foreach (Node n in open)
            {
                if (n.F < current.F)
                {
                    current = n;
                }
            }
            if (current == goal)
            {
                for (Node n = goal; n != start; n = n.parent)
                {
                    path.Insert(0, n.pos);
                }
                return;
            }
            open.Remove(current);
            current.state = State.Close;
            foreach (Node next in current.neighbour)
            {
                float g = current.G + next.cost;
                if (!next.walkable || next.state == State.Close || (next.state == State.Open && g >= next.G))
                {
                    continue;
                }
                next.G = g;
                next.H = Distance(next, goal);
                next.F = g + next.H;
                next.parent = current;
                if (next.state != State.Open)
                {
                    next.state = State.Open;
                    open.Add(next);
                }
            }
        }
    }
}
