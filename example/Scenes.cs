// The scenes that Unity's scene files would hold, laid out from the scripts as they stand.
using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using TMPro;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Layer index of everything walkable; the ground masks below are 1 &lt;&lt; Ground.
    /// </summary>
    private const int Ground = 8;

    /// <summary>
    /// Build throws KeyNotFoundException for a scene name missing from this map.
    /// </summary>
    private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        ["TitleScreen"] = TitleScreen,
        ["ControlsScreen"] = () => new GameObject("Back").AddComponent<BackButtonManager>(),
        ["CreditsScreen"] = () => new GameObject("Back").AddComponent<BackButtonManager>(),
        ["IntroScreen"] = () => new GameObject("Transition").AddComponent<TransitionManager>(),
        ["NeutralEndScreen"] = () => new GameObject("Transition").AddComponent<TransitionManager>().isEnding = true,
        ["GoodEndScreen"] = () => new GameObject("Transition").AddComponent<TransitionManager>().isEnding = true,
        ["MainGame"] = MainGame,
    };

    public static void Build(string name)
    {
        scenes[name]();
    }

    private static void TitleScreen()
    {
        new GameObject("MenuManager").AddComponent<MenuManager>();
        // Buttons are stacked one unit apart from y 1 down to -2, and the cursor starts level with
        // Start, which is how Host.Screen names the selection.
        var buttons = new[] { "Start", "Controls", "Credits", "Quit" }.Select((n, i) => At(new GameObject(n), 0f, 1f - i)).ToArray();
        At(new GameObject("Cursor"), 0f, 1f).AddComponent<CursorController>().buttons = buttons;
    }

    private static void MainGame()
    {
        // Each tuple is centre x, centre y, width, height. The main floor spans x -12 to 26 with
        // its top at -5, and a ledge spans -12 to -6 with its top at -3. After a gap from 26 to 32
        // come a floor reaching to 40 and a raised block from 40 to 48 topped at -1.2.
        foreach (var (x, y, w, h) in new[] { (7f, -5.5f, 38f, 1f), (-9f, -4f, 6f, 2f), (36f, -5.5f, 8f, 1f), (44f, -3.6f, 8f, 4.8f) })
        {
            Box(At(new GameObject("Ground"), x, y, layer: Ground), w, h);
        }
        foreach (var (x, y) in new[] { (3f, -4.5f), (5f, -1.5f), (42f, -0.7f) })
        {
            Box(At(new GameObject("Nut"), x, y, "Nut"), 1f, 1f, true).gameObject.AddComponent<NutController>();
        }
        // The horizontal platform works the gap between the floors; the vertical one sits beside
        // the raised block.
        Platform(29f, -5.25f, true);
        Platform(39f, -3.25f, false);

        var mushroom = At(new GameObject("Mushroom"), 12f, -4.5f);
        Box(mushroom, 1f, 1f, true);
        mushroom.AddComponent<SpriteRenderer>().size = new Vector2(1f, 1f);
        mushroom.AddComponent<MushroomController>().spring = 10f;

        // The 1-unit solid box stands the squirrel on the ledge top at -3. The 1.2-unit trigger
        // reaches 0.1 past it so that contact with the player registers: solids are pushed apart
        // until they only touch, and Overlaps does not count touching.
        var squirrel = At(new GameObject("Squirrel"), -9f, -2.5f, "Enemy");
        var squirrelController = squirrel.AddComponent<SquirrelController>();
        squirrelController.rb = squirrel.AddComponent<Rigidbody2D>();
        Box(squirrel, 1f, 1f);
        Box(squirrel, 1.2f, 1.2f, true);
        squirrelController.speed = 1f;
        squirrelController.groundLayers = 1 << Ground;
        // Sits just past the front edge at foot level, so it leaves the ledge slightly before the
        // body does.
        squirrelController.groundCheck = Child(squirrel, "groundCheck", 0.6f, -0.5f);
        squirrelController.isFacingRight = true;

        // As a prefab, the deathplane is outside the scene. Searches, physics and frame messages
        // skip it, and its Awake is not called until a copy is instantiated.
        var deathplane = At(Engine.Prefab("Deathplane"), 0f, 0f, "Enemy");
        Box(deathplane, 30f, 1f, true);
        deathplane.AddComponent<DeathplaneController>();
        var checkpoint = At(new GameObject("Checkpoint"), 24f, -4.5f);
        Box(checkpoint, 1f, 1f, true);
        checkpoint.AddComponent<CheckpointController>().dp = deathplane;

        var player = At(Engine.Prefab("Player"), 0f, 0f, "Player");
        player.AddComponent<Rigidbody2D>();
        Box(player, 1f, 1f);
        var playerController = player.AddComponent<PlayerController>();
        playerController.speed = 5f;
        playerController.jump = 8f;
        playerController.groundLayer = 1 << Ground;
        playerController.anim = player.AddComponent<Animator>();
        playerController.feet = Child(player, "feet", 0f, -0.5f);
        var spawner = new GameObject("PlayerSpawner").AddComponent<PlayerSpawner>();
        spawner.player = player;
        spawner.cam = new GameObject("Camera").AddComponent<CinemachineVirtualCameraBase>();

        var audio = At(new GameObject("AudioManager"), 0f, 0f, "AudioManager");
        var audioManager = audio.AddComponent<AudioManager>();
        audioManager.bgm = Source(audio, "bgm");
        audioManager.hit = Source(audio, "hit");
        audioManager.jump = Source(audio, "jump");
        audioManager.bounce = Source(audio, "bounce");
        audioManager.pickup = Source(audio, "pickup");
        audioManager.bgm.Play();

        // The copy made below for the goal keeps the same nutCount text, since Instantiate copies
        // only the object and its children, and the text has no parent.
        var ui = At(Engine.Prefab("UIManager"), 0f, 0f, "UIManager");
        ui.AddComponent<UIManager>().nutCount = Text("0 / 0", 1f);
        var goal = Box(At(new GameObject("Goal"), 46f, -0.2f), 1f, 2f, true).gameObject.AddComponent<GoalController>();
        goal.nuts = GameObject.Instantiate(ui, Vector2.zero, Quaternion.identity).GetComponent<UIManager>();
        goal.timer = Text("0:00.00", 1f);
        goal.timer.gameObject.AddComponent<TimeController>();
        goal.fade = new GameObject("Fade").AddComponent<SpriteRenderer>();
        goal.fade.color = new Color(0f, 0f, 0f, 0f);

        var pause = new GameObject("Pause");
        pause.AddComponent<SpriteRenderer>();
        var pauseController = pause.AddComponent<PauseController>();
        pauseController.sprite = new Sprite { name = "pause" };
        // Alpha 0 keeps the pause text out of Host.Screen until it is made visible.
        pauseController.text = Text("Paused", 0f);
    }

    private static void Platform(float x, float y, bool isHorizontal)
    {
        var platform = At(new GameObject("Platform"), x, y, layer: Ground);
        // Kinematic bodies skip gravity and push-out in Physics2D.Move, so the platform moves only
        // as its controller drives it.
        platform.AddComponent<Rigidbody2D>().isKinematic = true;
        Box(platform, 2f, 0.5f);
        // The trigger runs from 0.25 below centre to 0.45 above it, 0.2 higher than the solid top,
        // so a rider standing on the platform stays inside it.
        Box(platform, 2f, 0.7f, true).offset = new Vector2(0f, 0.1f);
        var controller = platform.AddComponent<PlatformController>();
        controller.speed = 0.02f;
        controller.bounds = 2f;
        controller.isHorizontal = isHorizontal;
    }

    private static GameObject At(GameObject o, float x, float y, string tag = "Untagged", int layer = 0)
    {
        o.transform.position = new Vector3(x, y);
        o.tag = tag;
        o.layer = layer;
        return o;
    }

    private static BoxCollider2D Box(GameObject o, float width, float height, bool isTrigger = false)
    {
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
        return box;
    }

    /// <summary>
    /// The child is placed before parenting, and the parent setter keeps world position, so the
    /// local offset comes out as (x, y).
    /// </summary>
    private static Transform Child(GameObject parent, string name, float x, float y)
    {
        var child = new GameObject(name);
        child.transform.position = parent.transform.position + new Vector3(x, y);
        child.transform.parent = parent.transform;
        return child.transform;
    }

    private static AudioSource Source(GameObject o, string clip)
    {
        var source = o.AddComponent<AudioSource>();
        // The clip name is what AudioSource.PlayOneShot prints, as in "sound: hit".
        source.clip = new AudioClip { name = clip };
        return source;
    }

    private static TextMeshProUGUI Text(string text, float alpha)
    {
        var t = new GameObject(text).AddComponent<TextMeshProUGUI>();
        t.text = text;
        t.color = new Color(1f, 1f, 1f, alpha);
        return t;
    }
}
