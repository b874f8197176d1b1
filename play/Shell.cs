/*
 * Turns one console line into an action on the running scene. The first word picks quit, wait,
 * scene, show or type, and any other word is taken as a Type.Method tap. Scripts are found by type
 * name and active ones are preferred. A tap converts its single argument for every parameter,
 * refuses when the matching button is off, invokes the method, then steps the engine. Show prints
 * a script's fields through Describe, which formats only the value kinds it knows and leaves out
 * the rest.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads one typed line: a tap on a script's public method, text typed into an input field, game
/// time passing, a look at a script's state, a scene load, or quit.
/// </summary>
public static class Shell
{
    /// <summary>
    /// Printed at startup and again after a tap whose script or method is not found.
    /// </summary>
    public const string Usage = "commands: Type.Method [argument] | type Type.field text | wait seconds | show Type | scene name | quit";

    // The button behind each tap that the game switches off; a tap on a button that is off does nothing.
    static readonly Dictionary<string, string> Buttons = new Dictionary<string, string>
    {
        ["CheckM.CheckOpen"] = "ThisBtn",
        ["QuestM.Btn_FirstItemQuest"] = "FirstItemQuestButton",
        ["QuestM.Btn_FirstDrillQuest"] = "FirstDrillQuestButton",
        ["QuestM.Btn_ItemGetNumQuest"] = "ItemGetNumButton",
        ["QuestM.Btn_BoxGetNumQuest"] = "BoxGetNumButton",
        ["QuestM.Btn_GiftGetNumQuest"] = "GiftGetNumButton",
        ["QuestM.Btn_ItemRoyalGetNumQuest"] = "ItemRoyalGetNumButton",
        ["MGM.Btn_MyButton"] = "MyButton",
        ["MGM.Btn_Mini1Start"] = "Mini1Button",
        ["MGM.Btn_Mini1Left"] = "LeftButton",
        ["MGM.Btn_Mini1Right"] = "RightButton",
        ["MGM.Btn_Mini2Start"] = "Mini2Button",
        ["MGM.Btn_Mini2btn"] = "Mini2ClickButton",
        ["MGM.Btn_Mini3Start"] = "Mini3Button",
        ["MGM.Btn_Mini3_123"] = "Mini3Btn",
        ["MGM.NewDrillOK"] = "NewDrillButton",
    };

    /// <summary>Runs one line; false after quit.</summary>
    public static bool Execute(string line)
    {
        // Splits at the first space into at most two words, so "MGM.Btn_Mini3_123 2" gives the
        // command and "2"; a blank line gives no words and is ignored.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        // rest is null when there is no argument, and each case below supplies its own default.
        string rest = words.Length > 1 ? words[1].Trim() : null;
        switch (words[0])
        {
            case "quit":
                Engine.Quit();
                return false;
            case "wait":
                // A missing or unparsable number runs zero seconds; the invariant culture makes
                // "0.5" parse whatever the locale.
                Engine.Run(float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) ? seconds : 0f);
                break;
            case "scene":
                // The engine is stepped right after the load.
                Engine.LoadScene(rest ?? "");
                Engine.Step();
                break;
            case "show":
                Show(rest ?? "");
                break;
            case "type":
                // The text keeps its inner spaces: "type T.f hello world" sets the field to "hello
                // world".
                string[] parts = (rest ?? "").Split(' ', 2);
                if (Field(parts[0]) is InputField field)
                {
                    field.text = parts.Length > 1 ? parts[1] : "";
                    Engine.Step();
                }
                else
                {
                    Console.WriteLine("no input field " + parts[0]);
                }
                break;
            default:
                Tap(words[0], rest);
                break;
        }
        return true;
    }

    /// <summary>
    /// An empty name returns null before any lookup; types are searched only in the assembly that
    /// defines GM.
    /// </summary>
    static Type GameType(string name) => name == "" ? null : typeof(GM).Assembly.GetType(name);

    /// <summary>The active scripts of a type, or the first inactive one when none is active.</summary>
    static Component[] Find(string typeName)
    {
        Type type = GameType(typeName);
        if (type == null)
        {
            return new Component[0];
        }
        Component[] active = UnityEngine.Object.FindObjectsOfType(type).Cast<Component>().ToArray();
        // The true argument includes inactive objects, so a hidden script can still be shown when
        // no active one exists.
        return active.Length > 0 ? active : UnityEngine.Object.FindObjectsOfType(type, true).Cast<Component>().Take(1).ToArray();
    }

    static object Field(string typeAndField)
    {
        string[] names = typeAndField.Split('.');
        // Only the exact form Type.field resolves; "A.b.c" or a bare name gives null.
        Component script = names.Length == 2 ? Find(names[0]).FirstOrDefault() : null;
        return script?.GetType().GetField(names[1])?.GetValue(script);
    }

    static void Tap(string typeAndMethod, string argument)
    {
        string[] names = typeAndMethod.Split('.');
        // The script's own object must be activeSelf, so the inactive fallback from Find cannot be
        // tapped.
        Component script = names.Length == 2 ? Find(names[0]).FirstOrDefault(c => c.gameObject.activeSelf) : null;
        MethodInfo method = script?.GetType().GetMethod(names[1], BindingFlags.Instance | BindingFlags.Public);
        if (method == null)
        {
            Console.WriteLine("no active " + typeAndMethod + "; " + Usage);
            return;
        }
        object[] args;
        try
        {
            // The one argument is converted for every parameter; a method with no parameters
            // ignores it, while an int parameter with no argument fails and prints the parameter
            // types.
            args = method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        }
        catch (Exception)
        {
            Console.WriteLine(typeAndMethod + " takes " + string.Join(", ", method.GetParameters().Select(p => p.ParameterType.Name)));
            return;
        }
        // An EventM method ending in a digit checks EventButton plus that digit; any other tap
        // uses the table, and unlisted taps check no button.
        string buttonName = names[0] == "EventM" && char.IsDigit(names[1][^1]) ? "EventButton" + names[1][^1] : Buttons.GetValueOrDefault(typeAndMethod);
        object button = buttonName == null ? null : script.GetType().GetField(buttonName).GetValue(script);
        // A button array is indexed by the first argument, so "MGM.Btn_Mini3_123 2" checks
        // Mini3Btn[2].
        if (button is Button[] row)
        {
            button = row[(int)args[0]];
        }
        // Only a disabled Button blocks the call; a missing field or another kind of value lets it
        // through.
        if (button is Button b && !b.enabled)
        {
            Console.WriteLine("(" + buttonName + " is off)");
        }
        else
        {
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown inside the tapped method is printed, and the input loop
                // keeps running.
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
        // The engine steps even when the tap was refused or threw.
        string scene = Engine.sceneName;
        Engine.Step();
        if (Engine.sceneName != scene)
        {
            // The player sees a new scene after its first frame.
            Engine.Step();
        }
    }

    static void Show(string typeName)
    {
        Component[] scripts = Find(typeName);
        if (scripts.Length == 0)
        {
            Console.WriteLine("no " + typeName + " in scene " + Engine.sceneName);
        }
        foreach (Component script in scripts)
        {
            Console.WriteLine("[" + typeName + "] " + script.gameObject.name + " at " + script.transform.position
                + (script.gameObject.activeSelf ? "" : " (hidden)"));
            // Static and private fields are listed too, but only those declared by the script's
            // own type.
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public
                | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                string value = Describe(f.IsStatic ? f.GetValue(null) : f.GetValue(script));
                // Values Describe cannot format come back null and are skipped, as is the
                // singleton field.
                if (value != null && f.Name != "_instance")
                {
                    Console.WriteLine("  " + f.Name + ": " + value);
                }
            }
            if (script.GetComponent<AudioSource>() is AudioSource sound)
            {
                Console.WriteLine("  sound: " + (sound.isPlaying ? "played" : "stopped") + ", volume " + sound.volume + ", listener volume " + AudioListener.volume);
            }
        }
    }

    static string Hidden(Component c) => c.gameObject.activeSelf ? "" : " (hidden)";

    static string Describe(object value)
    {
        switch (value)
        {
            case int _:
            case bool _:
            case string _:
                return value.ToString();
            case float f:
                return f.ToString("0.###", CultureInfo.InvariantCulture);
            case Text t:
                return "\"" + t.text.Replace("\n", "\\n") + "\"" + Hidden(t);
            case InputField i:
                return "\"" + i.text + "\"";
            case Image i:
                return "image " + (i.sprite?.name ?? "-") + ", " + i.color + Hidden(i);
            case SpriteRenderer r:
                return "sprite " + (r.sprite?.name ?? "-") + ", " + r.color;
            case Slider s:
                return "slider " + s.value.ToString("0.###", CultureInfo.InvariantCulture);
            case Button b:
                return "button " + (b.enabled ? "on" : "off") + ", " + b.GetComponent<Image>()?.color;
            case Canvas c:
                return c.gameObject.activeSelf ? "shown" : "hidden";
            case GameObject go:
                return go.activeSelf ? "shown" : "hidden";
            case Transform t:
                return "position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale;
            case Animator a:
                return "animator speed " + a.speed;
            case Material m:
                return "offset " + m.mainTextureOffset;
            case bool[] flags:
                return flags.Count(x => x) + " of " + flags.Length + " set";
            // Image arrays of up to 14 are listed; longer ones, such as the 63 drill images, fall
            // to the default case and are left out.
            case Image[] images when images.Length <= 14:
                return string.Join(" | ", images.Select(i => Describe(i) + " at " + i.transform.position));
            case Button[] buttons:
                return string.Join(" | ", buttons.Select(b => Describe(b)));
            default:
                return null;
        }
    }
}
