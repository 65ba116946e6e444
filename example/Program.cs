// The engine's part, and no more: registers the scenes, loads "MainMenu", then runs one command a
// line from standard input until it ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: click NAME | slide NAME VALUE | axis NAME VALUE | press NAME | release NAME | enter A B | exit A B | collide A B | wait SECONDS | frame | load SCENE | show [NAME]";

    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>A fresh start: nothing left of an earlier one, the scenes registered, MainMenu loaded.</summary>
    public static void Start()
    {
        EngineHost.Reset();
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0] + "/" + w.Length)
            {
                case "click/2": Find(w[1], true).GetComponent<Button>().onClick.Invoke(); break;
                case "slide/3": Find(w[1], true).GetComponent<Slider>().value = Number(w[2]); break;
                case "axis/3": EngineHost.SetAxis(w[1], Number(w[2])); break;
                case "press/2": EngineHost.Press(w[1]); break;
                case "release/2": EngineHost.Release(w[1]); break;
                case "enter/3": Contact(w[1], w[2], "OnTriggerEnter", false); break;
                case "exit/3": Contact(w[1], w[2], "OnTriggerExit", false); break;
                case "collide/3": Contact(w[1], w[2], "OnCollisionEnter", true); break;
                case "wait/2": for (int i = (int)Math.Round(Number(w[1]) / Time.fixedDeltaTime); i > 0; i--) EngineHost.Step(); break;
                case "frame/1": EngineHost.Frame(); break;
                case "load/2": SceneManager.LoadScene(w[1]); break;
                case "show/1": foreach (GameObject go in EngineHost.Roots) if (go.activeSelf) Show(go, 0); break;
                case "show/2": Show(Find(w[1], false), 0); break;
                default: Console.WriteLine(Usage); break;
            }
        }
        catch (ArgumentException e) { Console.WriteLine(e.Message); }
        catch (Exception e) { Debug.LogError(e); }
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    /// <summary>Both objects get the message, each naming the other; a collision also stops their
    /// vertical motion, as landing does.</summary>
    static void Contact(string nameA, string nameB, string message, bool collide)
    {
        GameObject a = Find(nameA, true), b = Find(nameB, true);
        foreach (Rigidbody body in collide ? new[] { a.GetComponent<Rigidbody>(), b.GetComponent<Rigidbody>() } : new Rigidbody[0])
            if (body != null) body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
        Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
        if (a.activeInHierarchy) a.SendMessage(message, collide ? new Collision(colliderB) : colliderB);
        if (b && b.activeInHierarchy) b.SendMessage(message, collide ? new Collision(colliderA) : colliderA);
    }

    /// <summary>An object by its name, or by its path from a root where names repeat; an active one first.</summary>
    public static GameObject Find(string name, bool mustBeActive)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in EngineHost.Roots) Collect(root.transform, "", name, found);
        GameObject go = found.FirstOrDefault(f => f.activeInHierarchy) ?? (mustBeActive ? null : found.FirstOrDefault());
        if (go == null) throw new ArgumentException("no " + (mustBeActive ? "active " : "") + "object named " + name);
        return go;
    }

    static void Collect(Transform t, string path, string name, List<GameObject> found)
    {
        path += "/" + t.name;
        if (path.EndsWith("/" + name)) found.Add(t.gameObject);
        foreach (Transform child in t) Collect(child, path, name, found);
    }

    static void Show(GameObject go, int depth)
    {
        StringBuilder line = new StringBuilder(new string(' ', depth * 2) + go.name + " " + go.transform.position);
        if (go.transform.eulerAngles != Vector3.zero) line.Append(" turned " + go.transform.eulerAngles);
        if (!go.activeInHierarchy) line.Append(" (inactive)");
        foreach (Component c in go.GetComponents<Component>())
            if (c.ToString() != "") line.Append(" | " + c.GetType().Name + ": " + c);
        Console.WriteLine(line);
        foreach (Transform child in go.transform)
            if (child.gameObject.activeSelf) Show(child.gameObject, depth + 1);
    }
}
