using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// What PathFinder searches: tiles in Vector2 coordinates on a map where map[x, y] true is walkable.
/// </summary>
public class SearchParameters
{
    public Vector2 startLocation { get; private set; }
    public Vector2 endLocation { get; private set; }
    public bool[,] map { get; private set; }
    public bool canMoveDiagonally { get; private set; }

    public SearchParameters(Vector2 startLocation, Vector2 endLocation, bool[,] map, bool canMoveDiagonally)
    {
        this.startLocation = startLocation;
        this.endLocation = endLocation;
        this.map = map;
        this.canMoveDiagonally = canMoveDiagonally;
    }
}

/// <summary>
/// A* search over the map of a SearchParameters; it touches no Unity object, so AStar_Parallel can
/// run it on a worker thread.
/// </summary>
public class PathFinder
{
    SearchParameters searchParameters;

    public PathFinder(SearchParameters searchParameters)
    {
        this.searchParameters = searchParameters;
    }

    /// <summary>
    /// The shortest path as the tiles after the start up to and including the end, moving to the 4
    /// side neighbours, or to all 8 when diagonal moves are allowed (a diagonal step costs √2); an
    /// empty list when the end can't be reached.
    /// </summary>
    public List<Vector2> FindPath()
    {
        bool[,] map = searchParameters.map;
        int width = map.GetLength(0), height = map.GetLength(1);
        int startX = (int)searchParameters.startLocation.x, startY = (int)searchParameters.startLocation.y;
        int endX = (int)searchParameters.endLocation.x, endY = (int)searchParameters.endLocation.y;
        List<Vector2> path = new List<Vector2>();
        if (endX < 0 || endY < 0 || endX >= width || endY >= height || !map[endX, endY])
            return path;

        float[,] cost = new float[width, height];
        int[,] parent = new int[width, height];
        bool[,] closed = new bool[width, height];
        for (int x = 0; x < width; x++)
            for (int y = 0; y < height; y++)
                cost[x, y] = float.MaxValue;
        cost[startX, startY] = 0;

        List<int> open = new List<int> { startX * height + startY };
        int steps = searchParameters.canMoveDiagonally ? 8 : 4;
        int[] dx = { 1, -1, 0, 0, 1, 1, -1, -1 };
        int[] dy = { 0, 0, 1, -1, 1, -1, 1, -1 };
        while (open.Count > 0)
        {
            // takes the open tile with the lowest cost plus straight-line distance to the end
            int best = 0;
            for (int i = 1; i < open.Count; i++)
                if (Score(open[i], height, cost, endX, endY) < Score(open[best], height, cost, endX, endY))
                    best = i;
            int current = open[best];
            open.RemoveAt(best);
            int cx = current / height, cy = current % height;
            if (closed[cx, cy])
                continue;
            closed[cx, cy] = true;
            if (cx == endX && cy == endY)
                break;
            for (int i = 0; i < steps; i++)
            {
                int nx = cx + dx[i], ny = cy + dy[i];
                if (nx < 0 || ny < 0 || nx >= width || ny >= height || !map[nx, ny] || closed[nx, ny])
                    continue;
                float newCost = cost[cx, cy] + (i < 4 ? 1f : (float)Math.Sqrt(2));
                if (newCost < cost[nx, ny])
                {
                    cost[nx, ny] = newCost;
                    parent[nx, ny] = current;
                    open.Add(nx * height + ny);
                }
            }
        }

        if (!closed[endX, endY])
            return path;
        for (int tile = endX * height + endY; tile != startX * height + startY; tile = parent[tile / height, tile % height])
            path.Insert(0, new Vector2(tile / height, tile % height));
        return path;
    }

    static float Score(int tile, int height, float[,] cost, int endX, int endY)
    {
        int x = tile / height, y = tile % height;
        return cost[x, y] + (float)Math.Sqrt((x - endX) * (x - endX) + (y - endY) * (y - endY));
    }
}
