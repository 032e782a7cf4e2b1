/*
 * Runs the game without the Unity player: Start fixes the culture, registers every scene and asset
 * through Scenes.Add and loads "rogo". Main then hands each line of standard input to Run until
 * input ends. Run splits a line into a command and up to two arguments and drives Engine with it:
 * it runs frames, presses the mouse, fills in an input field, calls a button method, loads a scene
 * or prints the scene. Any exception a command throws is printed as an "error:" line, so a bad
 * line does not stop the loop.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

//--
//起動：Unity プレイヤーの代わり。シーン "rogo" を読み、標準入力のコマンドを一行ずつ実行
//--

public static class Player
{
    static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) { Run(line); }
    }

    public static void Start()
    {
        // Invariant culture makes float.Parse accept "0.5" and makes F print a dot, whatever the
        // machine's locale is.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Add();
        Engine.LoadScene("rogo");
    }

    public static void Run(string line)
    {
        // The limit of 3 keeps spaces in the last piece, so "type NameSpace Taro Yamada" gives the
        // text "Taro Yamada". A blank or all-space line becomes a single empty word.
        var a = line.Trim().Split(' ', 3);
        try
        {
            switch (a[0])
            {
                case "": break;
                // A count of 0 or less runs no frame. A missing count throws, and the catch below
                // reports it.
                case "frames": for (int i = int.Parse(a[1]); i > 0; i--) { Engine.Frame(); } break;
                case "tap":
                    // With two numbers the press is at that world point. With one word it is at
                    // the named object's world position.
                    if (a.Length == 3) { Engine.Press(float.Parse(a[1]), float.Parse(a[2])); }
                    else { var p = Find(a[1]).transform.position; Engine.Press(p.x, p.y); }
                    // Only one frame runs, because Engine.Frame clears the press at its end, so
                    // just one round of Update sees the tap.
                    Engine.Frame();
                    break;
                // Sets the field directly and runs no frame. Without a third word the field is
                // emptied.
                case "type": Find(a[1]).GetComponent<InputField>().text = a.Length > 2 ? a[2] : ""; break;
                // A missing method name makes a[2] throw, and the catch below reports it.
                case "click": Click(Find(a[1]), a[2]); break;
                case "scene": Engine.LoadScene(a[1]); break;
                case "show": Show(); break;
                default: Console.WriteLine("error: unknown command " + a[0]); break;
            }
        }
        catch (Exception e) { Console.WriteLine("error: " + e.Message); }
    }

    static GameObject Find(string name)
    {
        // Looks only at objects in Engine's list, so prefabs held by Resources are never found.
        var o = GameObject.Find(name);
        if (o == null) { throw new ArgumentException("no object " + name); }
        return o;
    }

    //UI ボタンが結び付けた public メソッドを呼ぶ
    static void Click(GameObject o, string method)
    {
        foreach (var s in o.GetComponents<MonoBehaviour>())
        {
            // Finds only a public method with no parameters. Of the object's components, the first
            // one that has it is the only one called.
            var m = s.GetType().GetMethod(method, Type.EmptyTypes);
            if (m != null) { m.Invoke(s, null); return; }
        }
        throw new ArgumentException("no method " + method + " on " + o.name);
    }

    //スプライトか文字列を持つオブジェクトを一行ずつ
    static void Show()
    {
        // Lines come out in Engine's creation order, with kept objects from earlier scenes
        // included.
        foreach (var o in Engine.Objects)
        {
            var line = o.name + " (" + F(o.transform.position.x) + ", " + F(o.transform.position.y) + ")";
            var sr = o.GetComponent<SpriteRenderer>();
            var text = o.GetComponent<Text>();
            var input = o.GetComponent<InputField>();
            // A CharParent is printed as its children's sprite names in child order, so its chips
            // are not printed again on lines of their own.
            if (o.GetComponent<CharParent>() != null)
            {
                foreach (Transform chip in o.transform) { line += " " + Name(chip.GetComponent<SpriteRenderer>().sprite); }
            }
            else if (text != null || input != null) { line += " \"" + (text != null ? text.text : input.text) + "\""; }
            else if (sr != null && (o.transform.parent == null || o.transform.parent.GetComponent<CharParent>() == null))
            {
                var c = sr.color;
                line += " " + Name(sr.sprite) + " colour (" + F(c.r) + ", " + F(c.g) + ", " + F(c.b) + ", " + F(c.a) + ")";
                // Size is printed only when it is set, and Scenes never sets it.
                if (sr.size.x != 0 || sr.size.y != 0) { line += " size (" + F(sr.size.x) + ", " + F(sr.size.y) + ")"; }
            }
            else { continue; }
            Console.WriteLine(line);
        }
    }

    static string Name(Sprite s) { return s == null ? "none" : s.name; }
    /// <summary>
    /// Prints at most three decimals and drops trailing zeros: 0.16f gives "0.16", 1f gives "1",
    /// 1/3f gives "0.333".
    /// </summary>
    static string F(float f) { return f.ToString("0.###"); }
}
