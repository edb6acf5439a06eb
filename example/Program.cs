using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The host's part: sets up the levels from the scripts and plays frames from standard input.
// Each line is "[N] token…": for N frames (1 if no number) each key, button or scroll=X is held.
public static class Program
{
    public static void Main()
    {
        SetUp();
        int frames = 0;
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            var held = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            int count = 1;
            if (held.Count > 0 && int.TryParse(held[0], out int n))
            {
                count = n;
                held.RemoveAt(0);
            }
            string scroll = held.FirstOrDefault(t => t.StartsWith("scroll="));
            float wheel = scroll == null ? 0 : float.Parse(scroll.Substring(7), CultureInfo.InvariantCulture);
            for (int i = 0; i < count && !Application.quitting; i++, frames++)
            {
                Engine.Frame(held, wheel);
            }

            Console.WriteLine("frame " + frames);
            GUI.labels.ForEach(label => Console.WriteLine("  " + label.Replace("\n", " ")));
            AudioSource.played.ForEach(clip => Console.WriteLine("  sound: " + clip));
            AudioSource.played.Clear();
            Engine.objects.ForEach(o => Console.WriteLine($"  {o.name} at {o.transform.position} up {o.transform.up}"));
        }
    }

    // Registers the levels and loads the play level
    public static void SetUp()
    {
        Engine.levels["Play"] = Play;
        Engine.levels["GameOver"] = () => new GameObject("GameOver").AddComponent<GameOver>();
        Engine.LoadLevel("Play");
    }

    private static void Play()
    {
        GameObject sphere = new GameObject("Sphere");
        sphere.AddComponent<Rigidbody>();
        sphere.AddComponent<CollisionDetection>().crateSmash = new AudioClip { name = "crateSmash" };
        sphere.AddComponent<AudioSource>();
        sphere.AddComponent<Decay>();
        GameObject box = new GameObject("Box");
        box.AddComponent<Decay>();
        // Prefabs stay out of the scene
        Engine.objects.Remove(sphere);
        Engine.objects.Remove(box);

        GameObject cannon = new GameObject("Cannon");
        cannon.transform.position = new Vector3(0, 1, 0);
        // Its up axis points up and towards +z
        cannon.transform.rotation = Quaternion.Euler(45, 0, 0);
        cannon.AddComponent<Cannon>();
        CannonballSpawner spawner = cannon.AddComponent<CannonballSpawner>();
        spawner.Parent = cannon.transform;
        spawner.Sphere = sphere.GetComponent<Rigidbody>();
        spawner.cannonShot = new AudioClip { name = "cannonShot" };
        cannon.AddComponent<AudioSource>();

        new GameObject("BoxSpawner").AddComponent<BoxSpawner>().Cube = box;
        new GameObject("Score").AddComponent<Score>();
        // The level's own target, in the path of a shot at the starting power
        new GameObject("Box").AddComponent<Decay>().transform.position = new Vector3(0, 10, 15);
    }
}
