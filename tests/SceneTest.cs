using System.IO;
using CnControls;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in engine holds one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test begins in a new scene, with nothing saved.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        SceneManager.LoadScene("Test");
        PlayerPrefs.DeleteAll();
    }

    // The city with its first frame run, then StartWorking pressed and one more frame.
    protected static CityScene BeginJob(Mission job)
    {
        CityScene city = new CityScene(job);
        Engine.Frame();
        PressStartWorking();
        return city;
    }

    protected static void PressStartWorking()
    {
        CnInputManager.Press("StartWorking");
        Engine.Frame();
    }

    // What the engine prints while the action runs.
    protected static string Printed(System.Action action)
    {
        TextWriter console = System.Console.Out;
        StringWriter printed = new StringWriter();
        System.Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        return printed.ToString();
    }
}
