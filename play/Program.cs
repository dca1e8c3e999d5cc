using System;
using System.Linq;
using UnityEngine;

// The start program: loads the scene named on the command line (Game by default) and runs a frame for
// each line of standard input; a line's words are the keys held, and "*N" at its end repeats it N times.
// A fixed seed makes a run repeat.
UnityEngine.Random.InitState(1);
Scenes.Register();
Engine.Load(args.Length > 0 ? args[0] : "Game");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
    int times = 1;
    if (words.Count > 0 && words[^1].StartsWith("*"))
    {
        times = int.Parse(words[^1].Substring(1));
        words.RemoveAt(words.Count - 1);
    }
    for (int i = 0; i < times && !Engine.quit; i++) Scenes.Play(words);
}
foreach (var g in Engine.Live.Where(g => g.transform.parent == null)) Console.WriteLine($"{g} at {g.transform.position}");
