// The start: does Unity's part, builds the scene and plays it on typed input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Build sets these again each time the scene is built, including when a reload runs it again,
    /// so the status line in Main always reads the objects now in the scene.
    /// </summary>
    static GameObject player, camera;
    static PlayerHealth health;
    static Text score, highScore;
    static Light light;

    static AudioClip Clip(string name) => new AudioClip { name = name };

    public static void Main()
    {
        // The bullet and enemy templates are made before the scene is cleared. The GameObject
        // constructor adds each object to Engine.scene, and clearing it means they never get
        // Awake, Start or Update. Instantiate can still copy their components.
        var bullet = new GameObject("Bullet");
        bullet.AddComponent<SphereCollider>().radius = 0.1f;
        bullet.AddComponent<BulletController>().speed = 20;
        var enemy = new GameObject("Enemy") { tag = "Enemy" };
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>().clip = Clip("EnemyHurt");
        enemy.AddComponent<SphereCollider>();
        // The enemy gets a solid sphere of the default radius 0.5 plus this trigger of radius 1.
        // Engine.Collide sends OnCollisionEnter once per new touch between solid spheres, but
        // OnTriggerStay on every frame while a trigger overlaps.
        var trigger = enemy.AddComponent<SphereCollider>();
        trigger.radius = 1;
        trigger.isTrigger = true;
        enemy.AddComponent<EnemyController>().deadSound = Clip("EnemyDeath");
        Engine.scene.Clear();
        // Build is registered as scene index 0, so SceneManager.LoadScene(0) makes Engine.Frame
        // clear the scene and run Build again at the end of that frame. The first build is called
        // directly.
        SceneManager.scenes.Add(() => Build(bullet, enemy));
        Build(bullet, enemy);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A word that is not a number becomes NaN, so a line like x is rejected and the usage
            // prompt is printed, as is any line without exactly six numbers.
            var n = Array.ConvertAll(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), word => float.TryParse(word, out float value) ? value : float.NaN);
            if (n.Length != 6 || n.Any(float.IsNaN))
            {
                Console.WriteLine("Type: horizontal vertical mouseX mouseY fire seconds");
                continue;
            }
            Input.horizontal = n[0];
            Input.vertical = n[1];
            Input.mousePosition = new Vector3(n[2], n[3], 0);
            Input.fire = n[4] == 1;
            // Fixed steps of 0.02 s give 50 frames per second of input: 1 runs 50 frames and 4.9
            // runs 245. Zero or negative seconds run no frames but still print the status line.
            for (int frame = 0; frame < MathF.Round(n[5] * 50); frame++)
                Engine.Frame(0.02f);
            Console.WriteLine($"{Time.time:F2}s | player {player.transform.position} | camera {camera.transform.position} | {health.text.text} bar {health.healthBar.value} | {score.text} | {highScore.text} | {light.color} | enemies {Engine.scene.Count(o => o.CompareTag("Enemy"))} | bullets {Engine.scene.Count(o => o.name == "Bullet(Clone)")}");
        }
    }

    static void Build(GameObject bullet, GameObject enemy)
    {
        player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<SphereCollider>();
        health = player.AddComponent<PlayerHealth>();
        health.hurtSound = Clip("PlayerHurt");
        health.deadSound = Clip("PlayerDeath");
        health.healthBar = new GameObject("Health Bar").AddComponent<Slider>();
        health.text = new GameObject("Health Text").AddComponent<Text>();
        health.text.text = "100 / 100";
        var mover = player.AddComponent<CharacterMover>();
        mover.shootSpeed = 4;
        mover.ShootSound = Clip("Gunshot");
        mover.bullet = bullet;
        // The gun end is a child one unit along local z, so through Transform.position its world
        // position follows the player's position and yaw.
        mover.gunEnd = new GameObject("Gun End").transform;
        mover.gunEnd.parent = player.transform;
        mover.gunEnd.localPosition = Vector3.forward;
        var spawner = new GameObject("Spawner");
        spawner.transform.position = new Vector3(0, 0, 12);
        spawner.AddComponent<Spawner>().Object = enemy;
        camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 15, 0);
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraFollow>();
        follow.target = player;
        follow.speed = 5;
        follow.offset = new Vector3(0, -15, 0);
        light = new GameObject("Light").AddComponent<Light>();
        light.gameObject.AddComponent<LightFlash>().colours = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
        score = new GameObject("Score").AddComponent<Text>();
        score.gameObject.AddComponent<Score>();
        highScore = new GameObject("High Score").AddComponent<Text>();
        highScore.gameObject.AddComponent<HighScore>();
    }
}
