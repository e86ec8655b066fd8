// The host: turns typed commands into the mouse, Space and touches, runs frames and prints the screen.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel("Menu");
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splitting at most once keeps the command and the rest of the line, so words[^1] is
            // the argument, or the command itself when there is no argument.
            string[] words = line.Trim().Split(' ', 2);
            // The lookup runs for every command, but its result is used only by click.
            GameObject clicked = GameObject.Find(words[^1]);
            // One frame by default; a wait command overwrites it with the parsed number.
            float seconds = 1f / 60f;
            if (words[0] == "click" && clicked != null)
            {
                clicked.SendMessage("OnMouseDown");
            }
            else if (words[0] == "space")
            {
                Input.PressKey(KeyCode.Space);
            }
            else if (words[0] == "touch")
            {
                Input.BeginTouch();
            }
            else if (words[0] != "wait" || !float.TryParse(words[^1], out seconds))
            {
                // Reached for anything else, including a click whose name matches no live object
                // and a wait whose number does not parse.
                Console.WriteLine(words[0] == "click" ? "no object named " + words[^1] : "unknown command: " + line);
                continue;
            }
            // Engine.Run rounds seconds times 60 to whole frames, so a bare command advances one
            // frame and "wait 0.5" advances 30.
            Engine.Run(seconds);
            Show();
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (GameObject obj in Engine.objects)
        {
            Vector3 position = obj.transform.position;
            // The Animator state prints as blank when the object has no Animator.
            Console.WriteLine($"  {obj.name} ({position.x:0.00}, {position.y:0.00}) z {obj.transform.eulerAngles.z:0} {obj.GetComponent<Animator>()?.state}");
        }
        // Only the labels drawn by the last frame's OnGUI, because RunFrame clears the list first.
        GUI.labels.ForEach(label => Console.WriteLine("  label: " + label));
    }
}
