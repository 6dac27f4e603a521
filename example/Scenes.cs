// The host's part: builds each scene as Unity would load it from the scene file (objects,
// components, serialized fields, prefabs) and registers it by build index.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The order fixes the shop line-up and the view command's spacing. Each name is also the tag
    /// of that character's object and the name of the component class added to it.
    /// </summary>
    public static readonly string[] characters = { "Spike", "VanGuard", "YBot", "XBot", "XFace" };

    /// <summary>
    /// Build indices must match the numbers passed to SceneManager.LoadScene: 0 is the menu, 1 the
    /// shop and 2 the run. Index 3 can be started by passing 3 on the command line.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes[0] = Start;
        SceneManager.scenes[1] = Characters;
        SceneManager.scenes[2] = Game;
        SceneManager.scenes[3] = TouchTest;
    }

    static void Start()
    {
        var canvas = new GameObject("Canvas");
        // One CustomButton on the canvas serves every button of the scene; each Button's onClick
        // is a delegate bound to that instance.
        var buttons = canvas.AddComponent<CustomButton>();
        Button("Play", canvas, buttons.PlayButton);
        Button("Characters", canvas, buttons.CharactersButton);
        Options(canvas);
        // The anonymous object's property names must equal the script's field names, since
        // AddComponent looks each one up with GetField and sets it. An unknown name leaves
        // GetField null, and the SetValue call fails.
        Speaker("MenuMusic").AddComponent<SSMusicController>(new { danceAudio = new List<AudioClip> { new AudioClip("Dance1", 20), new AudioClip("Dance2", 20) } });
        Speaker("ClickSound").AddComponent<ButtonScript>(new { buttonClickSound = new AudioClip("Click", 0.2f) });
        // Light and Floor are the objects the slide command can find by name to reach a
        // ChangeColor.
        new GameObject("Light").AddComponent<Light>().gameObject.AddComponent<ChangeColor>();
        new GameObject("Floor").AddComponent<MeshRenderer>(new { sharedMaterial = Paint("Floor", 0.5f, 0.5f, 0.5f) }).gameObject.AddComponent<ChangeColor>();
    }

    static void Characters()
    {
        var canvas = new GameObject("Canvas");
        var buttons = canvas.AddComponent<CustomButton>();
        var playerName = Text("Name", canvas, "");
        var lockImage = new GameObject("Lock", canvas);
        var playerCost = new GameObject("Cost", canvas);
        var costText = Text("CostText", playerCost, "");
        var buyButton = Button("Buy", canvas, buttons.BuyButton);
        var selectButton = Button("Select", canvas, buttons.SelectButton);
        Button("Back", canvas, buttons.BackButton);
        // The Shop box is 2 wide at x 0 and so is a character's, so they overlap only while their
        // centres are less than 2 apart in x. At build time that is Spike alone.
        new GameObject("Shop").AddComponent<Collider>(new { size = new Vector3(2, 4, 2) })
            .gameObject.AddComponent<LockScript>(new { lockImage, selectButton, buyButton, playerCost, costText, playerName });
        // This places Spike at x 0, VanGuard at 10, YBot at 20, XBot at 30 and XFace at 40.
        for (int i = 0; i < characters.Length; i++) Character(characters[i], 10 * i);
        Speaker("ClickSound").AddComponent<ButtonScriptCS>(new { buttonClickSound = new AudioClip("Click", 0.2f) });
    }

    static void Game()
    {
        var canvas = new GameObject("Canvas");
        var score = Text("Score", canvas, "Score: 0");
        var coins = Text("Coins", canvas, ": 0");
        var gameOver = new GameObject("GameOver", canvas);
        var finalScore = Text("FinalScore", gameOver, "");
        var highLogo = new GameObject("HighScore", gameOver);
        new GameObject("LeftButton", canvas).AddComponent<LeftButton>();
        new GameObject("RightButton", canvas).AddComponent<RightButton>();
        // Options returns its own object, so Exit is created under Options. The canvas gets its
        // OptionUIScript while the arguments are evaluated.
        Button("Exit", Options(canvas), canvas.AddComponent<OptionUIScript>().ExitButton);

        // Prefabs are outside the scene, so these boxes take part in triggers only once
        // instantiated. A clone carries the prefab's tag, Coin or SolidWall.
        var wall = Solid("Wall", "Untagged", 6, 11, 1, Paint("Wall", 1, 1, 1));
        var coin = Solid("Coin", "Coin", 1, 1, 1, Paint("Gold", 1, 0.8f, 0));
        var obstacle = Solid("Obstacle", "SolidWall", 1.5f, 2, 1.5f, Paint("Rock", 0.3f, 0.3f, 0.3f));
        var wallEffects = GameObject.Prefab("WallEffect");
        wallEffects.AddComponent<ParticleSystemRenderer>(new { sharedMaterial = Paint("Spark", 1, 1, 1) });
        wallEffects.AddComponent<DestroyerScript>();
        var matPack = new List<Material> { Paint("Red", 1, 0, 0), Paint("Green", 0, 1, 0), Paint("Blue", 0, 0, 1), Paint("Yellow", 1, 1, 0), Paint("Purple", 0.5f, 0, 1) };
        // One Material object is shared by the first segment and both prefabs. Clones copy the
        // field by reference, so every segment shares it until a renderer reads its material
        // property.
        var trackMaterial = Paint("Track", 0.5f, 0.5f, 0.5f);
        var fiveWalls = GameObject.Prefab("FiveWalls");
        fiveWalls.AddComponent<MeshRenderer>(new { sharedMaterial = trackMaterial });
        fiveWalls.AddComponent<FiveWallScript>(new { wallPrefab = wall, matPack, coin, obs = obstacle, min = 1, max = 3 });
        var obstacleTrack = GameObject.Prefab("ObstacleTrack");
        obstacleTrack.AddComponent<MeshRenderer>(new { sharedMaterial = trackMaterial });
        obstacleTrack.AddComponent<TrackColorChanger>(new { colorPack = new List<Color> { new Color(0, 0.6f, 1) } });
        // A child of a prefab is itself made a prefab, so this spawner stays out of the scene and
        // is copied with ObstacleTrack by Instantiate.
        new GameObject("Spawner", obstacleTrack).AddComponent<TrackObstacle>(new { smallObstacle = new List<GameObject> { obstacle }, min = 1, max = 3 });

        var track = new GameObject("Track");
        var segments = new List<GameObject> { new GameObject("Segment", track) };
        segments[0].AddComponent<MeshRenderer>(new { sharedMaterial = trackMaterial });
        foreach (var prefab in new[] { fiveWalls, obstacleTrack, fiveWalls }) {
            // z is 60 times the count before adding, so the clones land at 60, 120 and 180 after
            // the plain segment at 0. While the scene builds, Instantiate's wake does nothing; the
            // clones get Awake through Track once loading ends. Setting the parent keeps the world
            // position.
            var segment = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, 60 * segments.Count), Quaternion.identity);
            segment.transform.parent = track.transform;
            segments.Add(segment);
        }
        // trackPackage holds all four segments in order, starting with the plain one at z 0.
        track.AddComponent<TrackManager>(new {
            trackPackage = segments, moveSpeed = 10f, moveSpeedInc = 0.05f, trackPrefabPack = new List<GameObject> { fiveWalls, obstacleTrack },
            scoreText = score, currentScoreText = finalScore, highLogo
        });
        // This makes two walls at x -15.5 and 15.5, tagged Border, 100000 long in z and centred on
        // z 0.
        foreach (int side in new[] { -1, 1 }) {
            new GameObject("Border") { tag = "Border" }.AddComponent<Collider>(new { size = new Vector3(1, 10, 100000) }).transform.position = new Vector3(15.5f * side, 1, 0);
        }

        var dissolve = Paint("Dissolve", 1, 0.5f, 0);
        var runners = new Dictionary<string, GameObject>();
        for (int i = 0; i < characters.Length; i++) {
            // The assignment stores the runner in the dictionary and in the local at once.
            var runner = runners[characters[i]] = Character(characters[i], 0);
            // Every runner starts inactive, so none gets messages or collides until it is
            // activated. Its Awake then runs with all the components below already added.
            runner.SetActive(false);
            runner.AddComponent<Animator>();
            var body = new GameObject("Body", runner);
            body.AddComponent<MeshRenderer>(new { sharedMaterial = Paint("Skin", 0.9f, 0.7f, 0.6f) });
            runner.AddComponent<Player>(new {
                wallEffects, turnSpeed = 15f, turnSpeedInc = 0.1f, animationSpeedInc = 0.002f, dissolve, body, gameOver,
                currentScore = score, gCurrentScore = finalScore, coins
            });
        }
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 8, -12);
        // CameraFollower receives each runner under its own field name, and the camera starts 8
        // above and 12 behind the origin.
        camera.AddComponent<CameraFollower>(new {
            spike = runners["Spike"], ybot = runners["YBot"], xbot = runners["XBot"], vanguard = runners["VanGuard"], xface = runners["XFace"],
            smoothSpeed = 0.125f, offset = new Vector3(0, 7, -12)
        });
        Speaker("GameMusic").AddComponent<GSMusicController>(new { gameAudio = new List<AudioClip> { new AudioClip("Run1", 30), new AudioClip("Run2", 30) } });
        Speaker("DeathAudio").AddComponent<DeathAudio>(new { deathSound = new AudioClip("Death", 1) });
        new GameObject("AdController").AddComponent<AdController>();
    }

    static void TouchTest()
    {
        var cube = new GameObject("Cube");
        cube.AddComponent<MeshRenderer>(new { sharedMaterial = Paint("Cube", 1, 1, 1) });
        cube.AddComponent<Testing>();
    }

    // The shop lines the characters up 10 apart, the first in its trigger; the run starts at x 0.
    static GameObject Character(string name, float x)
    {
        var character = new GameObject(name) { tag = name };
        character.transform.position = new Vector3(x, 1, 0);
        // Type.GetType must find a Component class by this bare name; otherwise AddComponent gets
        // null and throws.
        character.AddComponent(Type.GetType(name));
        character.AddComponent<Collider>(new { size = new Vector3(2, 3, 2) });
        return character;
    }

    /// <summary>
    /// The toggle command finds MusicToggle and SoundToggle by these names. Each carries the Toggle
    /// state and its own script, and MusicSoundButtonScript is given both objects.
    /// </summary>
    static GameObject Options(GameObject canvas)
    {
        var options = new GameObject("Options", canvas);
        var music = new GameObject("MusicToggle", options);
        music.AddComponent<Toggle>();
        music.AddComponent<MusicToggle>();
        var sound = new GameObject("SoundToggle", options);
        sound.AddComponent<Toggle>();
        sound.AddComponent<SoundToggle>();
        options.AddComponent<MusicSoundButtonScript>(new { MusicToggle = music, SoundToggle = sound });
        return options;
    }

    /// <summary>
    /// x, y and z set the box collider's size, not the scale, so show prints no scale for these.
    /// </summary>
    static GameObject Solid(string name, string tag, float x, float y, float z, Material material)
    {
        var prefab = GameObject.Prefab(name);
        prefab.tag = tag;
        prefab.AddComponent<MeshRenderer>(new { sharedMaterial = material });
        prefab.AddComponent<Collider>(new { size = new Vector3(x, y, z) });
        return prefab;
    }

    /// <summary>
    /// Each call makes a new Material, so objects painted by separate calls never share colour
    /// changes.
    /// </summary>
    static Material Paint(string name, float r, float g, float b) => new Material { name = name, color = new Color(r, g, b) };

    /// <summary>
    /// The anonymous onClick sets the Button's delegate field. The created object is returned so it
    /// can be parented or passed on.
    /// </summary>
    static GameObject Button(string name, GameObject parent, Action onClick) => new GameObject(name, parent).AddComponent<Button>(new { onClick }).gameObject;

    /// <summary>
    /// This returns the text component itself, which is what the scripts are given.
    /// </summary>
    static TextMeshProUGUI Text(string name, GameObject parent, string text) => new GameObject(name, parent).AddComponent<TextMeshProUGUI>(new { text });

    static GameObject Speaker(string name) => new GameObject(name).AddComponent<AudioSource>().gameObject;
}
