// The start: does the engine's part. It builds the scenes, loads scene 0 and runs the commands read
// from standard input (see README.md), printing what the game logs.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

EngineHost.PrefsFile = "PlayerPrefs.txt";
Scenes.Register();
Application.LoadLevel(0);
string line;
// Reading stops at end of input or once the game has asked to quit.
while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
{
    // Text after '#' is dropped and blank lines are skipped, so "wait 2 # settle" becomes "wait
    // 2".
    line = line.Split('#')[0].Trim();
    if (line.Length == 0)
        continue;
    Console.WriteLine("> " + line);
    try
    {
        // Splitting into at most two parts keeps the argument whole: "axis Horizontal 0.5" gives
        // "axis" and "Horizontal 0.5".
        Run(line.Split(' ', 2));
    }
    catch (Exception e)
    {
        // A failing command prints its message, and the next line is still read.
        Console.WriteLine("error: " + e.Message);
    }
}

static void Run(string[] words)
{
    string arg = words.Length > 1 ? words[1].Trim() : null;
    switch (words[0])
    {
        case "wait":
            EngineHost.Run(float.Parse(arg, CultureInfo.InvariantCulture));
            break;
        case "key":
            EngineHost.PressKey(Enum.Parse<KeyCode>(arg));
            break;
        case "axis":
            var axis = arg.Split(' ');
            EngineHost.SetAxis(axis[0], float.Parse(axis[1], CultureInfo.InvariantCulture));
            break;
        case "trigger":
            // The first active Player-tagged object enters the trigger of the first active object
            // holding the named component.
            var horse = EngineHost.Objects.First(g => g.activeInHierarchy && g.tag == "Player");
            EngineHost.Trigger(Holder(TypeNamed(arg)).gameObject, horse);
            break;
        case "show":
            foreach (var g in EngineHost.Objects.Where(g => g.transform.parent == null))
                Show(g.transform, "");
            break;
        default:
            var click = words[0].Split('.');
            var type = TypeNamed(click[0]);
            // Any other command is Type.Method with an optional argument, and it picks the first
            // public method of that name taking zero parameters, or one when an argument is given.
            var method = type.GetMethods().First(m => m.Name == click[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
            var args = arg == null ? null : new[] { Arg(method.GetParameters()[0].ParameterType, arg) };
            // Instance methods run on the first active holder of the type, and DoNotWrapExceptions
            // lets the method's own message reach the catch above.
            method.Invoke(method.IsStatic ? null : Holder(type), System.Reflection.BindingFlags.DoNotWrapExceptions, null, args, null);
            break;
    }
}

static Type TypeNamed(string name) =>
    typeof(GameManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == name) ?? throw new ArgumentException("no type " + name);

static Component Holder(Type type) =>
    EngineHost.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null)
    ?? throw new ArgumentException("no active " + type.Name);

static object Arg(Type type, string arg)
{
    if (type == typeof(int))
        return int.Parse(arg, CultureInfo.InvariantCulture);
    if (type == typeof(float))
        return float.Parse(arg, CultureInfo.InvariantCulture);
    if (type == typeof(string))
        return arg;
    // Any other parameter type names a scene object; a component type yields that object's
    // component, which is null if it has none.
    var named = EngineHost.Objects.FirstOrDefault(g => g.name == arg) ?? throw new ArgumentException("no object " + arg);
    return type == typeof(GameObject) ? named : named.GetComponent(type);
}

static void Show(Transform t, string indent)
{
    // An inactive object hides its whole subtree, even children that are active themselves.
    if (!t.gameObject.activeSelf)
        return;
    Console.WriteLine(indent + t.name + Shows(t.gameObject));
    foreach (Transform child in t)
        Show(child, indent + "  ");
}

static string Shows(GameObject g)
{
    string shown = "";
    var text = g.GetComponent<Text>();
    if (text != null)
        shown += $" \"{text.text}\"" + (text.color.r + text.color.g + text.color.b < 3 ? " " + text.color : "");
    var image = g.GetComponent<Image>();
    // fillAmount prints with at most two decimals, so 0.456 shows as 0.46 and 1 as 1.
    if (image != null)
        shown += $" fill {image.fillAmount:0.##}" + (image.sprite ? " sprite " + image.sprite.name : "");
    var input = g.GetComponent<InputField>();
    if (input != null)
        shown += $" input \"{input.text}\"";
    return shown;
}
