/*
 * Builds the tile map its Agent searches and walks the transform along the path GoTo leaves. Awake
 * fills area.map with one node per tile at (x * tileSize, height, z * tileSize) and links each to
 * its side neighbours. It then registers the agent in the shared Agent.agents list, which
 * OnDestroy undoes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds its Area's tile map and walks the transform along its agent's path.
/// </summary>
public class AgentComponent : MonoBehaviour
{
    public Agent agent = new Agent();
    public Area area;
    public float speed = 2;

    void Awake()
    {
        // One node per tile; a tile where a collider tagged Wall stands is not walkable.
        area.map = new Node[area.tilesInX, area.tilesInZ];
        for (int x = 0; x < area.tilesInX; x++)
        {
            for (int z = 0; z < area.tilesInZ; z++)
            {
                Node node = new Node(new Vector3(x * area.tileSize, area.height, z * area.tileSize));
                node.cost = area.tileSize;
                RaycastHit hit;
                // Only the first collider a 20-unit ray from 10 above meets counts; the tile is
                // blocked when that collider is tagged Wall.
                node.walkable = !(Physics.Raycast(new Ray(node.pos + Vector3.up * 10, Vector3.down), out hit, 20) && hit.collider.tag == "Wall");
                node.walkableInitial = node.walkable;
                area.map[x, z] = node;
            }
        }
        for (int x = 0; x < area.tilesInX; x++)
        {
            for (int z = 0; z < area.tilesInZ; z++)
            {
                List<Node> sides = new List<Node>();
                // A corner gets two links and an interior tile four; diagonals are never linked.
                if (x > 0) sides.Add(area.map[x - 1, z]);
                if (x < area.tilesInX - 1) sides.Add(area.map[x + 1, z]);
                if (z > 0) sides.Add(area.map[x, z - 1]);
                if (z < area.tilesInZ - 1) sides.Add(area.map[x, z + 1]);
                area.map[x, z].neighbour = sides.ToArray();
            }
        }
        agent.area = area;
        agent.transform = transform;
        Agent.agents.Add(agent);
    }

    void Update()
    {
        if (agent.path.Count > 0)
        {
            transform.position = Vector3.MoveTowards(transform.position, agent.path[0], speed * Time.deltaTime);
            // MoveTowards returns the waypoint exactly once within one step of it, so this
            // equality drops it and the next frame heads for the next one.
            if (transform.position == agent.path[0])
            {
                agent.path.RemoveAt(0);
            }
        }
    }

    void OnDestroy()
    {
        Agent.agents.Remove(agent);
    }
}
