using System;
using System.IO;
using System.Linq;
using Facebook;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the example's scene, loaded anew (what DontDestroyOnLoad keeps stays), with its own
/// data folder, the console captured, music on and Facebook signed out.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly string data = Directory.CreateTempSubdirectory("salon").FullName;

    protected Play()
    {
        Console.SetOut(output);
        Application.persistentDataPath = data;
        Engine.quit = false;
        FB.Logout();
        Input.SetPointer(false, Vector3.zero);
        SalonScene.Start();
        if (!Constants.musicEnable) BackGroundAudioLoop.Instance.PlayBGSound();
    }

    protected static string Do(params string[] commands)
    {
        return string.Concat(commands.Select(Host.Do));
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }

    public void Dispose()
    {
        Directory.Delete(data, true);
    }
}
