// The engine's part: starts the game at scene 0, reads the player's actions from standard input, one a line,
// and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene(0);
        Host.Run(Host.FrameTime);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Act(line.Trim());
            if (Host.Quitting)
            {
                Console.WriteLine("quit");
                return;
            }
        }
    }

    static void Act(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float value = 0f;
        bool number = words.Length == 2 && float.TryParse(words[1], out value);
        if (line == "" || line.StartsWith("#"))
        {
            return;
        }
        if (words.Length == 3 && words[0] == "hold" && (words[1] == "Horizontal" || words[1] == "Vertical")
            && float.TryParse(words[2], out value) && Math.Abs(value) <= 1f && value == Math.Round(value))
        {
            Host.Hold(words[1], value);
        }
        else if (words.Length == 2 && words[0] == "press" && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key))
        {
            Host.Press(key);
        }
        else if (number && words[0] == "slider")
        {
            Main_Menu menu = Object.FindObjectOfType<Main_Menu>();
            if (menu == null)
            {
                Console.WriteLine("no slider");
                return;
            }
            menu.MySlider.value = value;
        }
        else if (words.Length == 2 && words[0] == "click")
        {
            Click(words[1]);
        }
        else if (number && words[0] == "wait" && value >= 0f)
        {
            Host.Run(value);
            Screen();
        }
        else
        {
            Console.WriteLine("unknown action: " + line);
        }
    }

    // As a Unity button does: the named public method of the first active script that has it.
    static void Click(string name)
    {
        foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method != null)
            {
                try
                {
                    method.Invoke(script, null);
                }
                catch (TargetInvocationException e)
                {
                    Console.WriteLine(e.InnerException);
                }
                return;
            }
        }
        Console.WriteLine("no button " + name);
    }

    static void Screen()
    {
        Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex} time {Host.Frames * Host.FrameTime:0.00}");
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
        {
            Quaternion q = t.rotation;
            double turn = Math.Round(Math.IEEERemainder(2 * Math.Atan2(q.z, q.w) * 180 / Math.PI, 360)) + 0.0;
            string text = t.GetComponent<Text>()?.text ?? t.GetComponent<TextMeshProUGUI>()?.text;
            Slider slider = t.GetComponent<Slider>();
            Console.WriteLine($"{t.gameObject.name} {t.position.x:0.00} {t.position.y:0.00} {turn}"
                + (text == null ? "" : $" \"{text}\"") + (slider == null ? "" : $" slider {slider.value}"));
        }
        Console.WriteLine("sounds: " + string.Join(" ", Host.Clips));
        Host.Clips.Clear();
    }
}
