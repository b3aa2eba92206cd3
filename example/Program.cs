/*
 * Drives the game from standard input: each line becomes a frame count and a set of held keys,
 * Engine runs those frames, and Print writes a text snapshot of the visible objects. A line with
 * an unknown word runs no frames but still prints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Console host: loads Title, runs the frames that each line of standard input asks for with its
/// keys held, and prints what the screen shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // This must come first, because Engine.Load throws for a name with no builder.
        Scenes.Register();
        Engine.Load("Title");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            List<KeyCode> keys = new List<KeyCode>();
            int frames = 1;
            bool counted = false;
            bool known = true;
            foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the first digit-only word counts. A later number, such as the 5 in "10 5",
                // or one too large for int, is reported as an unknown key.
                if (!counted && int.TryParse(word, NumberStyles.None, CultureInfo.InvariantCulture, out frames))
                {
                    counted = true;
                }
                else if (Enum.IsDefined(typeof(KeyCode), word))
                {
                    keys.Add(Enum.Parse<KeyCode>(word));
                }
                else
                {
                    Console.WriteLine("unknown key: " + word);
                    known = false;
                }
            }
            if (!counted)
            {
                // A failed TryParse leaves frames at 0, so a line of keys only, or an empty line,
                // needs this reset to run one frame.
                frames = 1;
            }
            if (known)
            {
                // Hold clears heldBefore, so each line's keys count as pressed on its first frame
                // even if the previous line held them too.
                Engine.Hold(keys.ToArray());
                Engine.Step(frames);
            }
            Print();
        }
    }

    /// <summary>
    /// The scene name, then each active object that shows something, in the order they were made.
    /// </summary>
    private static void Print()
    {
        Console.WriteLine("== " + Engine.Scene);
        foreach (GameObject obj in Engine.Objects)
        {
            // An object prints several lines when it has more than one of the components below.
            if (!obj.activeInHierarchy)
            {
                continue;
            }
            Text text = obj.GetComponent<Text>();
            if (text != null)
            {
                Console.WriteLine(obj.name + " \"" + text.text + "\"");
            }
            Slider slider = obj.GetComponent<Slider>();
            if (slider != null)
            {
                Console.WriteLine(obj.name + " " + slider.value.ToString(CultureInfo.InvariantCulture));
            }
            Image image = obj.GetComponent<Image>();
            if (image != null)
            {
                Console.WriteLine(obj.name + " alpha " + Number(image.color.a));
            }
            SpriteRenderer sprite = obj.GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.enabled)
            {
                Vector3 position = obj.transform.position;
                Color color = sprite.color;
                string tint = color.r == 1 && color.g == 1 && color.b == 1 ? "" : " color(" + Number(color.r) + ", " + Number(color.g) + ", " + Number(color.b) + ")";
                Console.WriteLine(obj.name + " (" + Number(position.x) + ", " + Number(position.y) + ")" + tint);
            }
        }
    }

    private static string Number(float value)
    {
        // Invariant culture keeps a dot as the separator: -6.4f prints "-6.40".
        return value.ToString("0.00", CultureInfo.InvariantCulture);
    }
}
