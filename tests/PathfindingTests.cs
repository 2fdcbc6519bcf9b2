/*
 * Runs the grid path search AStar_Parallel on small maps of walkable cells. Each test checks the
 * path it reports, how it treats diagonal steps and an unreachable end, and that its component is
 * removed once it has answered. Search starts the search from (0, 0) on a new object, then sleeps
 * 1 ms and runs a frame up to 500 times until the callback sets the response. It runs one more
 * frame before checking that the component is gone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PathfindingTests
{
    static AStarResponse Search(bool[,] map, Vector2 end, bool diagonal)
    {
        Engine.Reset();
        GameObject responder = new GameObject("Responder");
        AStarResponse response = null;
        AStar_Parallel.Initialize(responder, r => response = r, new Vector2(0, 0), end, map, diagonal);
        // If the callback never fires within 500 frames, Search returns null.
        for (int i = 0; i < 500 && response == null; i++)
        {
            System.Threading.Thread.Sleep(1);
            Engine.Frame();
        }
        Engine.Frame();
        Assert.Null(responder.GetComponent<AStar_Parallel>());
        return response;
    }

    static bool[,] Open(int width, int height, params int[] walls)
    {
        // Every cell starts walkable (true). Each pair of wall numbers is then an x and a y set to
        // false, so Open(3, 4, 1, 0, 1, 1) blocks (1, 0) and (1, 1).
        bool[,] map = new bool[width, height];
        for (int x = 0; x < width; x++)
            for (int y = 0; y < height; y++)
                map[x, y] = true;
        for (int i = 0; i < walls.Length; i += 2)
            map[walls[i], walls[i + 1]] = false;
        return map;
    }

    [Fact]
    public void AnswersInALaterFrameWithTheShortestPathAndRemovesItself()
    {
        // a wall at x = 1 from y = 0 to 2 forces the path up and around it
        AStarResponse response = Search(Open(3, 4, 1, 0, 1, 1, 1, 2), new Vector2(2, 0), false);
        Assert.Equal(new[] { "(0, 1)", "(0, 2)", "(0, 3)", "(1, 3)", "(2, 3)", "(2, 2)", "(2, 1)", "(2, 0)" },
            response.path.Select(p => p.ToString()));
        Assert.Equal(8, response.pathSize);
    }

    [Fact]
    public void DiagonalMovesCostTheirLengthAndAnUnreachableEndGivesAnEmptyPath()
    {
        AStarResponse response = Search(Open(3, 4, 1, 0, 1, 1, 1, 2), new Vector2(2, 0), true);
        // With diagonals the path cuts the corners at (0, 2) → (1, 3) → (2, 2), taking 6 steps
        // instead of 8.
        Assert.Equal(new[] { "(0, 1)", "(0, 2)", "(1, 3)", "(2, 2)", "(2, 1)", "(2, 0)" }, response.path.Select(p => p.ToString()));
        // Here the wall fills the whole column x = 1, so no path exists and the response is empty
        // with a size of 0.
        response = Search(Open(3, 3, 1, 0, 1, 1, 1, 2), new Vector2(2, 2), true);
        Assert.Empty(response.path);
        Assert.Equal(0, response.pathSize);
        // An end cell that is itself a wall also gives an empty path.
        Assert.Empty(Search(Open(3, 3, 2, 2), new Vector2(2, 2), true).path);
    }
}
