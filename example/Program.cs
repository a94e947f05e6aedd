// The start: loads the first scene in build order and plays typed commands, one a line:
//   N KEY...            run N frames with those keys held, e.g. "30 RightArrow Space"
//   click Type.method   call a script's public method, as a UI button does
// After each command it prints one line of what the scene shows.
using System;
using System.Linq;
using UnityEngine;

Engine.layout = Scenes.Layout;
Engine.Load(0);
Engine.Frame();
Console.WriteLine(Scenes.Report());
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    bool done = words.Length == 2 && words[0] == "click" ? Scenes.Click(words[1]) : Play(words);
    Console.WriteLine(done ? Scenes.Report() : "commands: N KEY... (KeyCode names) | click Type.method");
}

/// <summary>Runs N frames with the named keys held.</summary>
static bool Play(string[] words)
{
    if (words.Length == 0 || !int.TryParse(words[0], out int frames) || !words.Skip(1).All(w => Enum.TryParse(w, out KeyCode _)))
    {
        return false;
    }
    KeyCode[] keys = words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray();
    for (int i = 0; i < frames && !Engine.quit; i++)
    {
        Engine.Frame(keys);
    }
    return true;
}
