/*
 * The start: plays the engine's part for the game's scripts. It registers the four scenes that
 * Scenes builds, loads scene 0 and runs its first frame, then reads one command a line from
 * standard input and runs one frame after each (the README lists them). The end of input, or
 * quit, ends the game as the engine does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Program
{
    /// <summary>The shader keywords that the water's scripts switch.</summary>
    static readonly string[] Keywords = { "WATER_VERTEX_DISPLACEMENT_ON", "WATER_VERTEX_DISPLACEMENT_OFF" };

    static void Main()
    {
        Scenes.Register();
        Engine.LoadScene(0);
        Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            if (words[0] == "quit") break;
            try
            {
                Run(words);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        Engine.Quit();
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                Click(words[1], words.Skip(2).ToArray());
                break;
            case "touch":
            case "leave":
                Engine.Touch(Find(words[1], true), Find(words[2], true), words[0] == "touch");
                break;
            case "wait":
                for (int i = 1; i < Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 30); i++)
                    Frame();
                break;
            case "show":
                Show(words.Length > 1 ? words[1] : null);
                break;
            case "prefs":
                foreach (var kv in PlayerPrefs.All)
                    Console.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
        Frame();
    }

    /// <summary>One frame, and the first frame of a scene that it loads, before the player can act.</summary>
    static void Frame()
    {
        while (Engine.Frame()) { }
    }

    /// <summary>An object by name, the active one first.</summary>
    static GameObject Find(string name, bool active = false) =>
        Engine.Objects.Where(g => g.name == name && (g.activeInHierarchy || !active)).OrderBy(g => !g.activeInHierarchy).FirstOrDefault()
        ?? throw new ArgumentException("no " + (active ? "active object " : "object ") + name);

    /// <summary>
    /// Calls a public method of the first active component of that type, as a button wired to it
    /// would; an object's name may stand for the type (a slider: click MusicSlider.set_value 0.5).
    /// </summary>
    static void Click(string target, string[] args)
    {
        int dot = target.LastIndexOf('.');
        if (dot < 0) throw new ArgumentException("click takes Type.Method");
        string type = target.Substring(0, dot), name = target.Substring(dot + 1);
        var methods = Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>())
            .Where(c => c.GetType().Name == type || c.name == type)
            .OrderBy(c => c.GetType().Name != type)
            .SelectMany(c => c.GetType().GetMethods().Where(m => m.Name == name && m.GetParameters().Length == args.Length).Select(m => (c, m)));
        var (component, method) = methods.FirstOrDefault();
        if (method == null) throw new ArgumentException("no active " + type + " with a public " + name + " taking " + args.Length);
        var parameters = method.GetParameters();
        Engine.Call(component, method, args.Select((a, i) => Convert.ChangeType(a, parameters[i].ParameterType, CultureInfo.InvariantCulture)).ToArray());
    }

    static void Show(string name)
    {
        if (name != null)
        {
            Describe(Find(name), true);
            return;
        }
        Console.WriteLine("scene " + Engine.SceneIndex + " " + Engine.SceneName + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture)
            + ", timeScale " + Time.timeScale + ", shader keywords: " + string.Join(" ", Keywords.Where(Shader.IsKeywordEnabled)));
        foreach (var g in Engine.Objects.Where(g => g.transform.parent == null))
            Tree(g.transform, 0);
    }

    static void Tree(Transform t, int depth)
    {
        if (!t.gameObject.activeInHierarchy) return;
        Describe(t.gameObject, false, depth);
        for (int i = 0; i < t.childCount; i++)
            Tree(t.GetChild(i), depth + 1);
    }

    /// <summary>One line an object: its name and what its UI shows; in full, every component's state.</summary>
    static void Describe(GameObject g, bool full, int depth = 0)
    {
        var parts = new List<string> { new string(' ', 2 * depth) + g.name };
        if (full)
            parts.Add((g.activeInHierarchy ? "active" : "inactive") + ", tag " + g.tag + ", at " + g.transform.position + ", facing " + g.transform.forward);
        parts.AddRange(g.GetComponents<Component>().Select(c => c switch
        {
            Text t => "text \"" + t.text + "\"",
            Slider s => "value " + s.value.ToString(CultureInfo.InvariantCulture),
            Image i => "fill " + i.fillAmount.ToString(CultureInfo.InvariantCulture) + " color " + i.color,
            Button b => b.interactable ? "clickable" : "not clickable",
            _ => null
        }).Where(s => s != null));
        Console.WriteLine(string.Join(", ", parts));
        if (!full) return;
        foreach (var c in g.GetComponents<Component>().Where(c => !(c is Transform)))
            Console.WriteLine("  " + c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : "") + ": " + Fields(c));
        for (int i = 0; i < g.transform.childCount; i++)
            Tree(g.transform.GetChild(i), 1);
    }

    /// <summary>The fields of an object's own type and its bases below the engine's, with their values.</summary>
    static string Fields(object o)
    {
        var shown = new List<string>();
        for (var t = o.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
            {
                if (f.IsLiteral) continue;
                string value = f.GetValue(f.IsStatic ? null : o) switch
                {
                    null => null,
                    Material m => m.name + " {" + Fields(m) + "}",
                    GameObject or Component => null,
                    Object x => x ? x.name : null,
                    string s => "\"" + s + "\"",
                    IDictionary d => string.Join(" ", d.Keys.Cast<object>().Select(k => k + "=" + Convert.ToString(d[k], CultureInfo.InvariantCulture))),
                    IEnumerable => null,
                    var v => Convert.ToString(v, CultureInfo.InvariantCulture)
                };
                if (value == f.FieldType.FullName) continue;
                string field = f.Name.StartsWith("<") ? f.Name.Substring(1, f.Name.IndexOf('>') - 1) : f.Name;
                if (value != null) shown.Add(field + "=" + value);
            }
        return string.Join(" ", shown);
    }
}
