// The start: plays Unity's part. Builds the scenes, loads "menu", then takes one command a line:
// press KEY, release KEY, wait SECONDS, click BUTTON, quit.
using System;
using UnityEngine;

Scenes.Register();
Application.LoadLevel("menu");
Engine.Step();
Console.WriteLine(Scenes.Status());
string line;
while (!Engine.HasQuit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length != 2)
        continue;
    if (words[0] == "press" && Enum.TryParse(words[1], out KeyCode key))
        Engine.Press(key);
    else if (words[0] == "release" && Enum.TryParse(words[1], out key))
        Engine.Release(key);
    else if (words[0] == "wait" && float.TryParse(words[1], out float seconds))
    {
        Engine.Run(seconds);
        Console.WriteLine(Scenes.Status());
    }
    else if (words[0] == "click")
        Console.WriteLine(Scenes.Click(words[1]));
    else
        Console.WriteLine("unknown command: " + line);
}
