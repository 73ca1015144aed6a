// The host's part: installs the scenes built in code, runs frames and reads typed commands on standard input.
// It prints what the game logs (runs of one line collapsed) and, after each command, what changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Stubs;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const string Help = "commands: load <scene> | tap <x> <y> | drag <x1> <y1> <x2> <y2> | click <object> | wait <seconds> | show <object> | key <KeyCode> | share <platform> [Success|Fail|Cancel] | type <object> <text> | quit | help\n" +
        "  screen points are pixels of the 1080x1920 screen, (0,0) bottom left";
    /// <summary>
    /// The name of the scene most recently loaded, set by the sceneLoaded handler and cleared once
    /// Command has reported it; while it is set, Command prints a fresh snapshot instead of a
    /// change list.
    /// </summary>
    static string loaded;
    /// <summary>
    /// The last snapshot of each object: its own active flag, its text (null when it has none) and
    /// whether it was a root. Destroyed objects stay as keys until the next snapshot, which is how
    /// Changes finds roots that are gone.
    /// </summary>
    static Dictionary<GameObject, (bool active, string text, bool root)> seen = new Dictionary<GameObject, (bool, string, bool)>();

    public static void Main()
    {
        LogLines log = new LogLines();
        // Set before the first scene is built, so every log line from the game passes through the
        // repeat collapsing.
        Engine.LogWriter = log;
        Scenes.Install();
        // Subscribed before the first load, so the first scene also gets the full snapshot.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) => loaded = scene.name;
        Console.WriteLine("Bubbles example (data folder " + Engine.DataPath + "). " + Help);
        // Scenes.Install puts "Splash" first, so the run starts there.
        Command("load " + Engine.BuildScenes[0], log);
        string line;
        // Reading stops at the end of input, when the game asks to quit, or on the quit command.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!Command(line, log)) break;
        }
    }

    static bool Command(string line, LogLines log)
    {
        // Empty entries are dropped, so "tap  100   200" parses like "tap 100 200", and a blank
        // line does nothing at all.
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return true;
        try
        {
            switch (a[0])
            {
                // A missing argument throws IndexOutOfRangeException, which the filter below turns
                // into the help text.
                case "load": Engine.LoadScene(a[1]); break;
                case "tap": Engine.Tap(Point(a, 1)); break;
                case "drag": Engine.Drag(Point(a, 1), Point(a, 3), 10); break;
                // The name is the rest of the line, so names with spaces work; a frame runs even
                // when no button matched.
                case "click": if (!Engine.Click(string.Join(" ", a.Skip(1)))) Console.WriteLine("no active, interactable button named " + string.Join(" ", a.Skip(1))); Engine.Frame(); break;
                case "wait": Engine.Run(float.Parse(a[1])); break;
                // Returns before the log flush and the change list, so changes since the last
                // listing carry over to the next command.
                case "show": Show(string.Join(" ", a.Skip(1))); return true;
                // The key name is matched ignoring case; an unknown name throws ArgumentException.
                case "key": Engine.KeyDown(Enum.Parse<KeyCode>(a[1], true)); Engine.Frame(); break;
                // What the user picks in the share plug-in's platform list, and how that share ends.
                case "share": cn.sharesdk.unity3d.ShareSDK.nextPlatform = Enum.Parse<cn.sharesdk.unity3d.PlatformType>(a[1], true); if (a.Length > 2) cn.sharesdk.unity3d.ShareSDK.nextState = Enum.Parse<cn.sharesdk.unity3d.ResponseState>(a[2], true); return true;
                // What the user types into an input field: the text of the named object's Text.
                case "type": Engine.Find(a[1]).GetComponent<Text>().text = string.Join(" ", a.Skip(2)); break;
                case "quit": return false;
                default: Console.WriteLine(Help); return true;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("bad command: " + e.Message + "\n" + Help);
        }
        if (loaded != null)
        {
            // A new scene: its first frame runs the Starts, and it is listed only by name.
            Engine.Frame();
            // Flushed first, so a pending repeat count prints above the scene line.
            log.Flush();
            Console.WriteLine("scene " + loaded + " loaded");
            loaded = null;
            // A snapshot rather than Changes, so the new scene's objects are not listed as new.
            Snapshot();
            return true;
        }
        log.Flush();
        Changes();
        return true;
    }

    /// <summary>
    /// Reads two numbers starting at index i: for "drag 100 200 300 400", Point(a, 1) is (100, 200)
    /// and Point(a, 3) is (300, 400).
    /// </summary>
    static Vector2 Point(string[] a, int i) => new Vector2(float.Parse(a[i]), float.Parse(a[i + 1]));

    // Every scene object reachable from the live roots, plus those seen before that still exist.
    static IEnumerable<GameObject> All()
    {
        // The bool test drops destroyed objects; keeping earlier ones matters because
        // FindObjectsOfType skips inactive objects, so a hidden root would otherwise vanish from
        // the list.
        HashSet<GameObject> all = new HashSet<GameObject>(seen.Keys.Where(g => g));
        // Walking down from each root also reaches inactive children of active roots.
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>()) Add(t.root, all);
        return all;
    }

    static void Add(Transform t, HashSet<GameObject> all)
    {
        all.Add(t.gameObject);
        foreach (Transform k in t) Add(k, all);
    }

    static string TextOf(GameObject g) => g.GetComponent<Text>()?.text ?? g.GetComponent<TextMesh>()?.text;

    static void Snapshot() => seen = All().ToDictionary(g => g, g => (g.activeSelf, TextOf(g), g.transform.parent == null));

    // Prints panels and root objects shown or hidden, texts changed, and root objects made or destroyed.
    static void Changes()
    {
        List<string> made = new List<string>();
        foreach (GameObject g in All())
        {
            string text = TextOf(g);
            if (!seen.TryGetValue(g, out var was))
            {
                // Only new roots are listed; the children of a new root are not reported on their
                // own.
                if (g.transform.parent == null) made.Add(g.name);
                continue;
            }
            // Active changes are reported only for roots and objects under a Canvas (inactive
            // parents included), which keeps bubbles and bullets out of the list.
            if (was.active != g.activeSelf && (g.transform.parent == null || g.GetComponentInParent<Canvas>(true)))
                Console.WriteLine((g.activeSelf ? "  shown: " : "  hidden: ") + Path(g));
            if (was.text != text) Console.WriteLine("  text " + Path(g) + ": \"" + was.text + "\" -> \"" + text + "\"");
        }
        List<string> gone = seen.Where(e => !e.Key && e.Value.root).Select(e => e.Key.name).ToList();
        Print("  new: ", made);
        Print("  gone: ", gone);
        // A new snapshot, so the next command lists only its own changes.
        Snapshot();
    }

    static void Print(string head, List<string> names)
    {
        // Repeated names are grouped: Bubble, Bubble, Gun prints as "Bubble x2, Gun".
        if (names.Count > 0) Console.WriteLine(head + string.Join(", ", names.GroupBy(n => n).Select(n => n.Count() > 1 ? n.Key + " x" + n.Count() : n.Key)));
    }

    /// <summary>
    /// Joins names from the root down, for example Canvas/GameOver/Score.
    /// </summary>
    static string Path(GameObject g) => g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;

    // An object's active state, position, texts and the state of its notable components.
    static void Show(string name)
    {
        GameObject g = Engine.Find(name);
        if (!g) { Console.WriteLine("no object named " + name); return; }
        Console.WriteLine(Path(g) + (g.activeInHierarchy ? " active" : " inactive") + " at " + g.transform.position);
        foreach (Component c in g.GetComponents<Component>())
        {
            string state = c switch
            {
                Text t => "\"" + t.text + "\"",
                TextMesh t => "\"" + t.text + "\"",
                Button b => "interactable " + b.interactable,
                Image i => "sprite " + (i.sprite ? i.sprite.name : "none"),
                Animator a => "triggers [" + string.Join(", ", a.triggers) + "]",
                Slider sl => "value " + sl.value + " of " + sl.maxValue,
                Record r => "life " + r.Life + " of " + r.maxLife,
                GunController gun => "angle " + g.transform.eulerAngles.z + ", canControll " + gun.canControll,
                ScoreManager s => "score " + s.GetScoreNumber() + ", coins " + s.GetCoinNumber() + ", bonus stars " + s.stars,
                BulletProper p => "isActive " + p.isActive + ", isDead " + p.isDead,
                BubblesList l => "built " + l.BubbleBuiltNumber + ", targets left " + l.GetTargetNumber(),
                Stars s => "shots " + s.Step,
                GameDataManager d => "coins " + d.gameData.Coins + ", MaxLevel " + d.gameData.MaxLevel,
                ToolButtonController t => t.state.GetType().Name + ", stock " + t.storage,
                _ => null
            };
            // Every component except the Transform is listed, with its state when its type is one
            // of those above.
            if (!(c is Transform)) Console.WriteLine("  " + c.GetType().Name + (state != null ? ": " + state : ""));
        }
        // Direct children are listed only when they carry a Text or TextMesh.
        foreach (Transform k in g.transform)
            if (TextOf(k.gameObject) != null) Console.WriteLine("  " + k.name + ": \"" + TextOf(k.gameObject) + "\"" + (k.gameObject.activeInHierarchy ? "" : " (inactive)"));
    }

    // The game's log, one line at a time; a run of the same line prints once with its count.
    class LogLines : TextWriter
    {
        readonly StringBuilder line = new StringBuilder();
        /// <summary>
        /// The last line printed; a copy that follows it is counted in repeats rather than printed.
        /// </summary>
        string last;
        int repeats;

        public override Encoding Encoding => Encoding.UTF8;

        public override void Write(char c)
        {
            // The trailing carriage return is trimmed, so CRLF and LF lines compare equal; text
            // without a newline stays buffered.
            if (c == '\n') { Line(line.ToString().TrimEnd('\r')); line.Clear(); }
            else line.Append(c);
        }

        void Line(string s)
        {
            if (s == last) { repeats++; return; }
            // Flushing before printing puts the repeat count directly under the line it belongs
            // to.
            Flush();
            Console.WriteLine(s);
            last = s;
        }

        public override void Flush()
        {
            if (repeats > 0) Console.WriteLine("  (the line above " + repeats + " more times)");
            repeats = 0;
            // Clearing last means the same line printed after a flush, for example by the next
            // command, shows again rather than being counted.
            last = null;
        }
    }
}
