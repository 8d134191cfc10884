using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, and reads the log that the game writes.</summary>
public abstract class GameTest
{
    protected StringWriter log = new StringWriter();

    protected GameTest()
    {
        Engine.Clear();
        System.Console.SetOut(log);
    }
}
