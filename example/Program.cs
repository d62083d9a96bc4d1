// Does the editor's part: loads the scene, then plays a frame for each line of input.
using System;
using UnityEngine;

Scene.Load();
// Ends at end of input, when ReadLine gives null.
for (string line; (line = Console.ReadLine()) != null;)
{
    Scene.Play(line);
    var body = Scene.player.GetComponent<Rigidbody2D>();
    // Only Vector3 overrides ToString, so the cast prints velocity as (x, y, 0) with up to two
    // decimals.
    Console.WriteLine($"{Scene.player.transform.position} velocity {(Vector3)body.velocity} rotation {body.rotation}"
        + $" Moving {Scene.player.GetComponent<Animator>().bools["Moving"]} camera {Scene.camera.transform.position}");
}

public static class Scene
{
    public static GameObject player, camera;

    public static void Load()
    {
        // This lets Load run again, as each test does, without old objects still moving and
        // updating in Frame.
        GameObject.scene.Clear();
        player = new GameObject("Player");
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody2D>();
        var controller = player.AddComponent<PlayerController>();
        controller.speed = 5;
        // Its constructor also puts this template in the scene, as the first PowerPole there.
        controller.buildings = new[] { new GameObject("PowerPole") };
        camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<CameraScript>().player = player.transform;
    }

    // "h v", with E after them while E is held.
    public static void Play(string line)
    {
        var words = line.Split(' ');
        Input.axes["Horizontal"] = float.Parse(words[0]);
        Input.axes["Vertical"] = float.Parse(words[1]);
        // Cleared every line, so E counts as held only on lines that carry it; any third word
        // means E, and fewer than two words throws at indexing.
        Input.keys.Clear();
        if (words.Length > 2)
            Input.keys.Add(KeyCode.E);
        GameObject.Frame();
    }
}
