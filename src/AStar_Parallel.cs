/*
 * Runs a grid path search on a background thread and hands the result back on Unity's main thread.
 * Initialize adds a new component to the given object. _Initialize stores the inputs, starts a
 * stopwatch and launches the thread. The thread builds SearchParameters, runs PathFinder.FindPath,
 * and stores the path and its count before raising the volatile finishedCalculating flag. Update
 * polls that flag every frame. When it is set, Update calls the response callback with the path,
 * the elapsed milliseconds and the size, then destroys the component.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;

public class AStar_Parallel : MonoBehaviour
{

    /// <summary>
    /// Each call adds its own component, so several searches can be pending on the same object,
    /// each with its own callback.
    /// </summary>
    public static void Initialize(GameObject responseObject, Action<AStarResponse> responseMethod, Vector2 startLocation, Vector2 endLocation, bool[,] map, bool canMoveDiagonally)
    {
        responseObject.AddComponent<AStar_Parallel>()._Initialize(responseMethod, startLocation, endLocation, map, canMoveDiagonally);
    }

    Thread thread;

    /// <summary>
    /// This flag is the only handoff between the worker thread and Update. Update clears it before
    /// invoking the callback, so the callback fires once.
    /// </summary>
    volatile bool finishedCalculating;

    bool canMoveDiagonally;
    bool[,] map;
    Vector2 startLocation;
    Vector2 endLocation;
    int pathSize;

    Action<AStarResponse> responseMethod;

    Stopwatch timeWatch;
    protected void _Initialize(Action<AStarResponse> responseMethod, Vector2 startLocation, Vector2 endLocation, bool[,] map, bool canMoveDiagonally)
    {
        this.responseMethod = responseMethod;
        this.startLocation = startLocation;
        this.endLocation = endLocation;
        this.map = map;
        this.canMoveDiagonally = canMoveDiagonally;
        finishedCalculating = false;

        // Stays at int.MaxValue until the worker thread replaces it with the path's count.
        pathSize = int.MaxValue;

        timeWatch = new Stopwatch();
        timeWatch.Start();

        thread = new Thread(AStar_Parallel_Start);
        thread.Start();
    }


    void Update()
    {
        if (finishedCalculating)
        {
            finishedCalculating = false;
            // The elapsed time is measured from the moment _Initialize started the stopwatch.
            responseMethod(new AStarResponse(path, (float)timeWatch.Elapsed.TotalMilliseconds, pathSize));
            Destroy(this);
        }
    }
    
    List<Vector2> path;
    void AStar_Parallel_Start()
    {
        SearchParameters searchParameters = new SearchParameters(startLocation, endLocation, map, canMoveDiagonally);
        //get pathfin class and store path
        PathFinder pathFinder = new PathFinder(searchParameters);
        path = pathFinder.FindPath();
        // path and pathSize are written before the volatile finishedCalculating, so Update reads
        // complete values once it sees the flag.
        pathSize = path.Count;
        //set the bool to worked when its done
        finishedCalculating = true;

        timeWatch.Stop();

        thread.Abort();
        thread.Join();
    }

}


public class AStarResponse
{
    public List<Vector2> path { get; private set; }
    public float timeElapsed { get; private set; }
    public int pathSize { get; private set; }

    /// <summary>
    /// numberOfTiles is exposed as pathSize.
    /// </summary>
    public AStarResponse(List<Vector2> path, float timeElapsed, int numberOfTiles)
    {
        this.path = path;
        this.timeElapsed = timeElapsed;
        this.pathSize = numberOfTiles;
    }
}
