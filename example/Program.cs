// The host: loads the scenes, takes typed commands for the buttons and the steering keys, runs frames and prints the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    static readonly string[] Buttons = { "startGame", "help", "goBack", "quitGame" };

    public static void Main()
    {
        Scenes.Register();
        Engine.Load("MainMenu");
        Engine.Step();
        Console.WriteLine(Screen());
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Run(line.Trim());
            Console.WriteLine(Screen());
        }
    }

    public static void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames;
        int axis = Array.IndexOf(new[] { "left", "wait", "right" }, words.FirstOrDefault()) - 1;
        if (words.Length == 2 && axis >= -1 && int.TryParse(words[1], out frames))
        {
            // Holds the Horizontal axis for that many frames, then lets go.
            Input.axes["Horizontal"] = axis;
            for (int i = 0; i < frames; i++)
            {
                Engine.Step();
            }
            Input.axes["Horizontal"] = 0;
        }
        else if (words.Length == 1 && Buttons.Contains(command))
        {
            // A click calls the handler on the scene's behaviour that has it.
            MonoBehaviour target = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(command) != null);
            if (target == null)
            {
                Console.WriteLine("No " + command + " button in " + Engine.sceneName);
                return;
            }
            target.GetType().GetMethod(command).Invoke(target, null);
            Engine.Step();
        }
        else
        {
            Console.WriteLine("Not a command: " + command);
        }
    }

    public static string Screen()
    {
        string screen = Engine.sceneName + " t=" + Time.time.ToString("0.00");
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            screen += " | " + text.text;
        }
        GameObject body = GameObject.Find("Body");
        SpawnEnemies spawner = GameObject.Find("RandomSpawner")?.GetComponent<SpawnEnemies>();
        if (body != null && spawner.enemies != null)
        {
            Vector3 position = body.transform.position;
            Vector2 velocity = body.GetComponent<Rigidbody2D>().velocity;
            screen += string.Format(" | player ({0:0.00}, {1:0.00}) velocity ({2:0.00}, {3:0.00}) lives {4}", position.x, position.y, velocity.x, velocity.y, body.GetComponent<PlayerScript>().lives);
            screen += string.Format(" | enemies {0} stars {1} potions {2} lives {3} snowballs {4}", spawner.enemies.Count, spawner.coins.Count, spawner.potions.Count, spawner.lives.Count, spawner.snowBalls.Count);
        }
        return screen;
    }
}
