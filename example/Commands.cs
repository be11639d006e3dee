/*
 * Runs one typed command line against the running game and prints what it finds. Run splits the
 * line into words, skips blank and '#' lines, and hands the rest to Execute, which picks the
 * action by the first word. Any exception is printed as one "? " line instead of ending the input
 * loop. Find, Number and Rest turn arguments into objects, floats and trailing text. Click calls a
 * component method by reflection, with Parse converting its argument. Get walks a dotted member
 * chain through Member, Format prints the result, and Show lists the visible panels' widgets.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The start's typed commands, one a line (the README lists them). PATH is an object's name or its
/// a/b/c path; inactive objects are found too.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Parsing with the invariant culture means "1.5" reads the same whatever the machine's locale
    /// is.
    /// </summary>
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static void Run(string line)
    {
        // RemoveEmptyEntries keeps runs of spaces from making empty words, so "wait   2" splits
        // into ["wait", "2"].
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        // A missing word (an index out of range), a bad number or an unknown object each throws;
        // the catch prints the message, and the next line still runs.
        try { Execute(words, line); }
        catch (Exception e) { Console.WriteLine("? " + e.Message); }
    }

    /// <summary>
    /// w holds the split words. The raw line is kept for arguments that may contain spaces and are
    /// read with Rest.
    /// </summary>
    static void Execute(string[] w, string line)
    {
        switch (w[0])
        {
            case "wait": Host.Wait(Number(w[1])); break;
            // Everything after the third word, inner spaces included, becomes the single click
            // argument; with only three words the argument is null.
            case "click": Click(Find(w[1]), w[2], w.Length > 3 ? Rest(line, 3) : null); break;
            case "key": Host.Key(Enum.Parse<KeyCode>(w[1], true)); Host.Step(); break;
            // Only the exact word "down" presses the button; any other word releases it.
            case "mouse": Host.Mouse(int.Parse(w[1]), w[2] == "down"); Host.Step(); break;
            // All words between the command and the last word form the axis name, so "axis Mouse X
            // 0.5" gives the name "Mouse X" and the value 0.5.
            case "axis": Host.Axis(string.Join(" ", w[1..^1]), Number(w[^1])); break;
            case "touch": Host.Touch(int.Parse(w[1]), Enum.Parse<TouchPhase>(w[2], true), new Vector2(Number(w[3]), Number(w[4]))); Host.Step(); break;
            case "type": Host.Type(Rest(line, 1)); Host.Step(); break;
            case "move":
                var t = Find(w[1]).transform;
                t.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                // The optional fifth number sets only the yaw; the x and z rotation are set to
                // zero.
                if (w.Length > 5) t.rotation = Quaternion.Euler(0, Number(w[5]), 0);
                break;
            case "velocity": Find(w[1]).GetComponent<Rigidbody>().velocity = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
            case "enter":
            case "stay":
            case "exit":
                // The command word is capitalised into the message name: "enter" gives
                // "OnTriggerEnter", "stay" gives "OnTriggerStay" and "exit" gives "OnTriggerExit".
                if (!Host.Trigger("OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1), Find(w[1]), Find(w[2]))) NoContact();
                break;
            case "hit": if (!Host.Collide(Find(w[1]), Find(w[2]), Number(w[3]))) NoContact(); break;
            case "url": Host.Url(w.Length > 1 ? w[1] : ""); break;
            case "show": Show(); break;
            // With two arguments ("get PATH Chain") the chain starts at the object. With one ("get
            // Type.Member") it starts at a type's static members.
            case "get": Console.WriteLine(Format(w.Length > 2 ? Get(Find(w[1]), w[2]) : Get(null, w[1]))); break;
            case "prefs":
                // The key may contain spaces. Only an int value is read, and a missing key prints
                // "(none)".
                string key = Rest(line, 1);
                Console.WriteLine(PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key).ToString() : "(none)");
                break;
            default: Console.WriteLine("? unknown command " + w[0]); break;
        }
    }

    static float Number(string s) => float.Parse(s, Invariant);
    /// <summary>
    /// The split count of skip + 1 leaves the remainder unsplit in the last slot: Rest("click Menu
    /// A.B hello world", 3) gives "hello world". Fewer words throw, and Run catches the error.
    /// </summary>
    static string Rest(string line, int skip) => line.Trim().Split(' ', skip + 1, StringSplitOptions.RemoveEmptyEntries)[skip];
    static void NoContact() => Console.WriteLine("(no contact: a collider is off, missing or on an inactive object)");
    /// <summary>
    /// A null from Host.Find becomes an exception that names the path.
    /// </summary>
    static GameObject Find(string path) => Host.Find(path) ?? throw new ArgumentException("no object " + path);

    /// <summary>
    /// Components match by short type name only; the first one in component order wins.
    /// </summary>
    static Component ComponentOf(GameObject g, string type) =>
        g.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == type) ?? throw new ArgumentException(g.name + " has no " + type);

    /// <summary>What a button does: calls the public method, with ARG as its first parameter.</summary>
    static void Click(GameObject g, string member, string arg)
    {
        var button = g.GetComponent<UIButton>();
        var collider = g.GetComponent<Collider>();
        // Either a UIButton with isEnabled off or a disabled Collider stops the click before any
        // method is looked up.
        if ((button != null && !button.isEnabled) || (collider != null && !collider.enabled))
        {
            Console.WriteLine("(disabled: " + g.name + " takes no click)");
            return;
        }
        // member must be "Component.Method". Without a dot, index [1] throws, and Run prints the
        // error.
        var target = ComponentOf(g, member.Split('.')[0]);
        string name = member.Split('.')[1];
        // Overloads are ordered by how far their parameter count is from the argument count. With
        // an argument, methods taking 0, 1 and 2 parameters score 1, 0 and 1, so the one-parameter
        // method is called. OrderBy is stable, so ties keep GetMethods' order.
        var method = target.GetType().GetMethods().Where(m => m.Name == name)
            .OrderBy(m => Math.Abs(m.GetParameters().Length - (arg == null ? 0 : 1))).FirstOrDefault()
            ?? throw new ArgumentException(target.GetType().Name + " has no method " + name);
        // Only the first parameter gets the parsed argument; every other parameter gets its
        // declared default.
        var args = method.GetParameters().Select((p, i) => i == 0 && arg != null ? Parse(arg, p.ParameterType) : p.DefaultValue).ToArray();
        try { method.Invoke(target, args); }
        catch (TargetInvocationException e) { Console.WriteLine("Exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
    }

    static object Parse(string s, Type type)
    {
        // Nullable types are unwrapped, so an int? parameter parses as int.
        type = Nullable.GetUnderlyingType(type) ?? type;
        if (type == typeof(GameObject)) return Find(s);
        // The first component on the found object that fits the parameter type is used, or null if
        // none fits.
        if (typeof(Component).IsAssignableFrom(type)) return Find(s).GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
        if (type.IsArray)
        {
            // Array arguments are comma-separated, and each element is parsed recursively: "A,B"
            // for a GameObject[] finds two objects.
            var names = s.Split(',');
            var array = Array.CreateInstance(type.GetElementType(), names.Length);
            for (int i = 0; i < names.Length; i++) array.SetValue(Parse(names[i], type.GetElementType()), i);
            return array;
        }
        // Enum names match case-insensitively. Other types go through Convert.ChangeType, e.g.
        // "2.5" to float.
        return type.IsEnum ? Enum.Parse(type, s, true) : Convert.ChangeType(s, type, Invariant);
    }

    /// <summary>Component.Member.Member... on an object, or Type.Member... for a static; a number
    /// picks a list's entry.</summary>
    static object Get(GameObject g, string chain)
    {
        var parts = chain.Split('.');
        // With no object the value starts null, which reads static members. The first part
        // "GameObject" means the object itself rather than a component.
        object value = g == null ? null : parts[0] == "GameObject" ? g : ComponentOf(g, parts[0]);
        // A static start searches the game's assembly (the one holding GameManager) and then
        // UnityEngine's, matching the simple type name.
        Type type = g == null ? typeof(GameManager).Assembly.GetTypes().Concat(typeof(Object).Assembly.GetTypes())
            .FirstOrDefault(t => t.Name == parts[0]) ?? throw new ArgumentException("no type " + parts[0]) : value.GetType();
        foreach (var part in parts.Skip(1))
        {
            // A numeric part indexes into a list; any other part is a field or property. If a step
            // yields null, type becomes null and the next part throws "null has no member ...".
            value = value is IList list && int.TryParse(part, out int index) ? list[index] : Member(type, value, part);
            type = value?.GetType();
        }
        return value;
    }

    static object Member(Type type, object target, string name)
    {
        // DeclaredOnly, together with the walk up BaseType, reaches private members declared on
        // base classes, which a single lookup does not return. At each level a field wins over a
        // property.
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
        for (var t = type; t != null; t = t.BaseType)
        {
            var field = t.GetField(name, all);
            if (field != null) return field.GetValue(target);
            var property = t.GetProperty(name, all);
            if (property != null) return property.GetValue(target);
        }
        throw new ArgumentException((type?.Name ?? "null") + " has no member " + name);
    }

    static string Format(object value)
    {
        switch (value)
        {
            case null: return "null";
            // string is matched before IEnumerable; otherwise it would print as a list of
            // characters.
            case string s: return s;
            // Unity's overloaded == is true for a destroyed object, which tells a destroyed object
            // apart from a real null.
            case Object o: return o == null ? "null (destroyed)" : o.name;
            // Each item is formatted recursively, so nested lists print as nested brackets.
            case IEnumerable items: return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
            default: return Convert.ToString(value, Invariant);
        }
    }

    /// <summary>Each panel with alpha above 0, and its active labels, sliders, sprites and buttons.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + Host.Scene);
        // Only panels with alpha above 0 are listed.
        foreach (var panel in Object.FindObjectsOfType<UIPanel>().Where(p => p.alpha > 0))
        {
            Console.WriteLine("[" + panel.name + "] alpha " + panel.alpha.ToString("0.##", Invariant));
            foreach (var widget in panel.GetComponentsInChildren<MonoBehaviour>())
            {
                // Disabled labels and sprites give null and are skipped. A button is always
                // listed, on or off. Any other behaviour is skipped.
                string shown = widget is UILabel label ? (label.enabled ? "\"" + label.text + "\"" : null)
                    : widget is UISlider slider ? slider.value.ToString("0.##", Invariant)
                    : widget is UISprite sprite ? (sprite.enabled ? "sprite " + sprite.spriteName : null)
                    : widget is UIButton button ? (button.isEnabled ? "button on" : "button off") : null;
                if (shown != null) Console.WriteLine("  " + widget.name + ": " + shown);
            }
        }
    }
}
