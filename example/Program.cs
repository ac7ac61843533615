// The start: loads the title scene, as Unity loads a game's first scene, then plays the player's
// part from standard input, one command a line, and prints what changed on screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Each command advances the game in frames of one thirtieth of a second, so "wait 1" runs
        /// about 30 frames.
        /// </summary>
        public const float FrameLength = 1f / 30f;

        public static void Main() => Run(Console.In, Console.Out);

        /// <summary>
        /// Stops at the end of input, at a line reading "quit", or when a script asks the engine to
        /// quit. Blank lines are skipped silently, and every other line is echoed after "&gt; "
        /// before it runs.
        /// </summary>
        public static void Run(TextReader input, TextWriter output)
        {
            var screen = new Screen();
            // The quit flag is static, so clearing it here keeps an earlier Run in the same
            // process from ending this one at once.
            EngineLoop.QuitRequested = false;
            // The title scene goes through the same command path, so its first frame's changes
            // print before any input is read.
            Execute("load " + Scenes.Title, screen, output);
            string line;
            while (!EngineLoop.QuitRequested && (line = input.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length == 0) continue;
                output.WriteLine("> " + line.Trim());
                Execute(line, screen, output);
            }
        }

        /// <summary>Carries out one command and prints what changed on screen, or why it could not.</summary>
        public static void Execute(string line, Screen screen, TextWriter output)
        {
            // Splitting drops empty entries, so "click  A  B" with extra spaces still gives three
            // words.
            string error = Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), screen, output);
            if (error != null) output.WriteLine(error);
        }

        static string Command(string[] words, Screen screen, TextWriter output)
        {
            // The when clauses check the word count, so a command with too few or too many words
            // falls to default and prints the usage.
            switch (words[0])
            {
                case "load" when words.Length == 2:
                    Scenes.Load(words[1]);
                    // The snapshot is taken after the scene is built but before its first frame,
                    // so the scene's new objects and their Awake reports are not printed. Only
                    // what Start and the first Update change is printed.
                    screen.Take();
                    // This one frame is when Start runs on every new script.
                    EngineLoop.Frame(FrameLength);
                    break;
                case "key" when words.Length == 2:
                    // No ignoreCase flag is passed, so the key name must match KeyCode's spelling
                    // exactly.
                    if (!Enum.TryParse(words[1], out KeyCode key)) return "no key named " + words[1];
                    EngineLoop.PressKey(key, FrameLength);
                    break;
                case "wait" when words.Length == 2:
                    // Parsing in the invariant culture reads "0.5" the same way on any machine.
                    if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) return "not a number of seconds: " + words[1];
                    EngineLoop.Run(seconds, FrameLength);
                    break;
                case "click" when words.Length == 3:
                    var target = EngineLoop.Find(words[1]);
                    if (target == null) return "no object named " + words[1];
                    if (!EngineLoop.Click(target, words[2])) return words[1] + " has no method " + words[2];
                    break;
                case "touch" when words.Length == 3:
                    var touched = EngineLoop.Find(words[1]);
                    if (touched == null) return "no object named " + words[1];
                    if (!EngineLoop.Touch(touched, words[2])) return words[1] + " is hidden: nothing touched";
                    break;
                default:
                    return "unknown command: " + string.Join(" ", words) + " (load SCENE, click OBJECT METHOD, key Escape, touch OBJECT TAG, wait SECONDS, quit)";
            }
            // Only a command that gets this far prints the screen. An error returns earlier and
            // keeps the last snapshot.
            screen.Print(output);
            return null;
        }
    }

    /// <summary>What the player sees: which objects are shown, where they stand and what the labels say.</summary>
    public sealed class Screen
    {
        /// <summary>
        /// These hold the state at the last Take, which Print compares against so that only
        /// differences are reported.
        /// </summary>
        Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
        Dictionary<UILabel, string> labels = new Dictionary<UILabel, string>();
        Dictionary<GameObject, Vector3> positions = new Dictionary<GameObject, Vector3>();

        /// <summary>Remembers the screen as it is now, and forgets what was reported until now.</summary>
        public void Take()
        {
            shown = EngineLoop.Objects.ToDictionary(o => o, o => o.activeSelf);
            labels = Labels().ToDictionary(l => l, l => l.text);
            positions = EngineLoop.Objects.ToDictionary(o => o, o => o.transform.position);
            EngineLoop.TakeReports();
        }

        /// <summary>
        /// This also yields labels on hidden objects.
        /// </summary>
        static IEnumerable<UILabel> Labels() => EngineLoop.Objects.Select(o => o.GetComponent<UILabel>()).Where(l => l != null);

        // Folds lines that differ only in consecutive array indexes: "shown X[0]", "shown X[1]" make "shown X[0..1]".
        static IEnumerable<string> Runs(List<string> lines)
        {
            // For example, "hidden A[0]", "hidden A[1]", "hidden A[2]", "shown B" make "hidden
            // A[0..2]" and "shown B": j runs from 0 to 2, and then i jumps to 3.
            for (int i = 0; i < lines.Count;)
            {
                int j = i;
                while (j + 1 < lines.Count && Follows(lines[j], lines[j + 1])) j++;
                yield return j == i ? lines[i] : Stem(lines[i]) + "[" + Index(lines[i]) + ".." + Index(lines[j]) + "]";
                i = j + 1;
            }
        }

        /// <summary>
        /// Index(a) must be at least 0, so lines with no trailing [n] never fold.
        /// </summary>
        static bool Follows(string a, string b) => Index(a) >= 0 && Stem(a) == Stem(b) && Index(b) == Index(a) + 1;

        static string Stem(string line) => line.EndsWith("]") ? line.Substring(0, line.LastIndexOf('[')) : line;

        /// <summary>
        /// "shown X[12]" gives 12; the result is -1 if there is no trailing bracket or the text
        /// inside is not a number.
        /// </summary>
        static int Index(string line) =>
            line.EndsWith("]") && int.TryParse(line.Substring(line.LastIndexOf('[') + 1).TrimEnd(']'), out var i) ? i : -1;

        /// <summary>
        /// Keeps at most two decimals and drops trailing zeros, so 3f prints "3" and 2.4f prints
        /// "2.4".
        /// </summary>
        static string Number(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

        /// <summary>Prints what was played, shown, hidden or written since the last time, then remembers the screen.</summary>
        public void Print(TextWriter output)
        {
            foreach (var report in EngineLoop.TakeReports()) output.WriteLine(report);
            // An object created since the snapshot counts as changed only if it is hidden. Objects
            // stay in creation order, so consecutive array placeholders end up adjacent and fold.
            var changed = EngineLoop.Objects.Where(o => shown.TryGetValue(o, out var was) ? was != o.activeSelf : !o.activeSelf)
                .Select(o => (o.activeSelf ? "shown " : "hidden ") + o.name).ToList();
            foreach (var line in Runs(changed)) output.WriteLine(line);
            // Only objects in the snapshot can report a move. The comparison is exact, and only x
            // and y are printed.
            foreach (var o in EngineLoop.Objects)
                if (positions.TryGetValue(o, out var was) && !was.Equals(o.transform.position))
                    output.WriteLine($"moved {o.name} ({Number(o.transform.position.x)}, {Number(o.transform.position.y)})");
            foreach (var label in Labels())
                if (!labels.TryGetValue(label, out var was) || was != label.text)
                    output.WriteLine(label.name + " = " + label.text.Replace("\n", "\\n"));
            // Re-snapshots so the next Print starts from here.
            Take();
        }
    }
}
