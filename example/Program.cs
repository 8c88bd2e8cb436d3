// Does the editor's part: makes the scene, plays its frames and passes the input in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Build returns the manager then the ball; every input line, until end of input, plays one frame
// and then prints the ball and each spawned target.
GameObject ball = Program.Build()[1];
for (string line; (line = Console.ReadLine()) != null;)
{
    Program.Play(line);
    Console.WriteLine("ball " + ball.GetComponent<Rigidbody>().velocity + string.Concat(Scene.objects.Skip(2)
        .Select(t => $", target {t.transform.position} {t.GetComponent<Rigidbody>().velocity}")));
}

public partial class Program
{
    // The objects in play: manager, ball, then targets.
    public static List<GameObject> Build()
    {
        // The prefab never enters Scene.objects, so it gets no Start or Update; only its copies
        // made by Object.Instantiate run.
        GameObject prefab = Body(0), ball = Body(1); // PhysicsType Force, Torque
        ball.tag = StringRepo.ImmortalTag;
        ball.AddComponent<SmallGameController>();
        GameManager manager = new GameObject().AddComponent<GameManager>();
        Set(manager, "targetPrefab", prefab, "xSpawnPointRange", new Vector2(2, 5), "mirrorXRange", true,
            "ySpawnPointRange", new Vector2(1, 3), "mirrorYRange", true, "spawnTime", 1f);
        return Scene.objects = new() { manager.gameObject, ball };
    }

    static GameObject Body(int physicsType)
    {
        GameObject body = new();
        body.AddComponent<Rigidbody>();
        Set(body.AddComponent<PhysicsTest>(), "physicsType", physicsType, "useOnCollision", true);
        return body;
    }

    // As Unity's scene loading sets private serialized fields, enums by number.
    public static void Set(object component, params object[] fieldsAndValues)
    {
        // Names and values alternate; a name matching no non-public instance field visible on the
        // type makes GetField return null, so SetValue throws.
        for (int i = 0; i < fieldsAndValues.Length; i += 2)
            component.GetType().GetField((string)fieldsAndValues[i], BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(component, fieldsAndValues[i + 1]);
    }

    public static void Play(string line)
    {
        string[] words = line.Split(' ');
        GameObject ball = Scene.objects[1], target = Scene.objects.ElementAtOrDefault(2);
        if (words[0] == "click")
        {
            // Input.pressed is cleared at the end of Scene.Frame, so components see this press in
            // one Update only.
            Input.pressed.Add("Fire1");
            Input.mousePosition = new(float.Parse(words[1]), float.Parse(words[2]), 0);
        }
        else if (line == "S") Input.pressed.Add(KeyCode.S);
        else if (line == "hit" && target)
        {
            // No collision detection runs, so a hit is delivered by hand to both sides, each
            // seeing the other as Collision.gameObject.
            ball.SendMessage("OnCollisionEnter", new Collision { gameObject = target });
            target.SendMessage("OnCollisionEnter", new Collision { gameObject = ball });
        }
        // Every line, recognised or not (an empty one included), plays exactly one 0.25 s frame.
        Scene.Frame(0.25f);
    }
}
