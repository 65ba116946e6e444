using System;
using System.IO;
using UnityEngine;
using Xunit;

// Tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's commands on its scenes, saving to a temporary folder of its own.</summary>
public abstract class GameTest : IDisposable
{
    readonly string m_DataPath = Directory.CreateTempSubdirectory("cat-test").FullName;

    protected string SaveFile { get { return Path.Combine(m_DataPath, "PlayerData.json"); } }

    /// <summary>Starts the game; edit, when given, changes a new player's data and saves it first.</summary>
    protected void Start(Action<PlayerData> edit = null)
    {
        Application.persistentDataPath = m_DataPath;
        if (edit != null)
        {
            PlayerData data = JsonUtility.FromJson<PlayerData>(Resources.Load<TextAsset>("PlayerData").text);
            edit(data);
            File.WriteAllText(SaveFile, JsonUtility.ToJson(data));
        }
        Program.Start();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected static string Do(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { foreach (string line in lines) Program.Run(line); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static void PlayLevel(int level) { Do("click SinglePlayer", "wait 1.6", "click PlayButton" + level); }

    protected static GameObject Find(string name) { return Program.Find(name, false); }
    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
    protected static bool Active(string name) { return Find(name).activeInHierarchy; }
    protected static string Text(string name) { return Get<UnityEngine.UI.Text>(name).text; }
    protected static PlayerData Data { get { return PlayerManager.Instance.playerData; } }
    protected static Vector3 Position(string name) { return Find(name).transform.position; }

    public void Dispose()
    {
        EngineHost.Reset();
        Directory.Delete(m_DataPath, true);
    }
}
