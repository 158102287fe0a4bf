// The engine's part for the game in src/: builds the Game scene from the game's classes and wires it as
// the engine's scene would, runs frames, and sends the messages of the engine's physics and camera.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class GameScene
{
    public static Menu menu;
    public static GameData gameData;
    public static LoseCanvas loseCanvas;
    public static LiveBar liveBar;
    public static Settings settings;
    public static CharacterController[] characters;
    public static WorldShifter worldShifter;
    public static PlatformChecker platformChecker;
    public static Home home;
    public static TopCollider topCollider;
    private static HashSet<GameObject> _unseen = new HashSet<GameObject>();

    /// <summary>
    /// Loads the Game scene, then picks the character through Menu, which loads it again.
    /// </summary>
    public static void Start(int character)
    {
        // Build is put under "Game" before the load, so the load that follows can call it.
        SceneManager.builders["Game"] = Build;
        SceneManager.LoadScene("Game");
        // menu is assigned only in Build, so this call depends on the load above having run it.
        // The call stores the character in DataSaver.SelectedCharacter before loading "Game"
        // again.
        menu.Action_SelectCharacter(character);
    }

    /// <summary>
    /// Frames of 0.02s; the camera sends OnBecameInvisible to what passes its left edge at x -12.
    /// </summary>
    public static void Run(float seconds)
    {
        // The frame count is the duration divided by 0.02 and rounded. For example, Run(1.1f)
        // gives 55 frames and Run(0.1f) gives 5.
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
        {
            Engine.Frame(0.02f);
            // After each frame, every active Transform is checked against the camera's left edge.
            foreach (Transform t in Object.FindObjectsOfType<Transform>())
            {
                // An object back at x -12 or to the right of it leaves _unseen, so it can get
                // OnBecameInvisible again on its next pass. Add returns false for an object
                // already in the set, so while an object stays left of the edge it gets the
                // message only once.
                if (t.position.x >= -12f)
                    _unseen.Remove(t.gameObject);
                else if (_unseen.Add(t.gameObject))
                    t.gameObject.SendMessage("OnBecameInvisible");
            }
        }
    }

    /// <summary>
    /// Two triggers meet: both get OnTriggerEnter2D, where both are active with enabled colliders.
    /// </summary>
    public static void Touch(Component a, Component b)
    {
        // Both sides are checked once, before any message is sent, so b still gets its message
        // even if a's handler turns b off. Each side receives the other object's first Collider2D.
        if (_Touchable(a) && _Touchable(b))
        {
            a.gameObject.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
            b.gameObject.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
        }
    }

    /// <summary>
    /// Two bodies collide: both get OnCollisionEnter2D.
    /// </summary>
    public static void Hit(Component a, Component b)
    {
        if (_Touchable(a) && _Touchable(b))
        {
            // The Collision2D carries only the other GameObject. For example, Hit(cc, topCollider)
            // is the character landing on the first platform.
            a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
            b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
        }
    }

    private static bool _Touchable(Component c)
    {
        // A null or destroyed component gives false before anything is dereferenced. Otherwise the
        // object must have a Collider2D, as every object made by _Make does.
        return c && c.gameObject.activeInHierarchy && c.GetComponent<Collider2D>().enabled;
    }

    /// <summary>
    /// Every object gets a box collider, so that any two can touch.
    /// </summary>
    private static GameObject _Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        // The BoxCollider2D is the collider that _Touchable checks and that Touch passes along.
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    private static T _Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
    {
        // With active false, the new script does not get Awake or OnEnable until its object is
        // activated.
        return _Make(name, parent, active).AddComponent<T>();
    }

    private static void Build()
    {
        settings = _Add<Settings>("Settings");
        menu = _Add<Menu>("Menu");
        // The stats are listed by character index, the same order as characters below. For
        // example, index 3 has HP 120, chakra volume 200 and chakra speed 10.
        menu._characters = new[]
        {
            new Character { HP = 100, ChakraVolume = 100, ChakraSpeed = 15 },
            new Character { HP = 80, ChakraVolume = 150, ChakraSpeed = 20 },
            new Character { HP = 90, ChakraVolume = 120, ChakraSpeed = 15 },
            new Character { HP = 120, ChakraVolume = 200, ChakraSpeed = 10 }
        };
        // There are five audio objects, one for each enemy kind from 4 to 8. Each is tagged with
        // its own name, for example "Enemy6AttackSound".
        for (int n = 4; n <= 8; n++)
            _Add<AudioSource>("Enemy" + n + "AttackSound").tag = "Enemy" + n + "AttackSound";

        Transform hud = _Make("Canvas").transform;
        gameData = _Add<GameData>("GameData");
        gameData.menu = menu;
        gameData.imageLives = _Add<Image>("Lives", hud);
        gameData.imageChakra = _Add<Image>("Chakra", hud);
        // The LiveBar sits on the Lives image. Every character gets this same liveBar, so
        // API_Attacked enlarges it whichever character is playing.
        liveBar = gameData.imageLives.gameObject.AddComponent<LiveBar>();
        gameData.textLives = _Add<Text>("TextLives", hud);
        gameData.textChakra = _Add<Text>("TextChakra", hud);
        gameData.textMoney = _Add<Text>("TextMoney", hud);
        gameData.textScored = _Add<Text>("TextScored", hud);
        gameData.textKilled = _Add<Text>("TextKilled", hud);
        // Both canvases start off, so the texts under canvasLoose stay inactive in the hierarchy
        // until that canvas is shown.
        gameData.canvasLoose = _Make("LoseCanvas", null, false);
        gameData.canvasRating = _Make("RatingCanvas", null, false);
        gameData.textScored2 = _Add<Text>("TextScored2", gameData.canvasLoose.transform);
        gameData.textRecord = _Add<Text>("TextRecord", gameData.canvasLoose.transform);
        loseCanvas = gameData.canvasLoose.AddComponent<LoseCanvas>();
        loseCanvas.menu = menu;
        // TwiseCanvas is active itself but appears only once its parent lose canvas is activated.
        // The coins and no-internet canvases start off.
        loseCanvas.twiseCanvas = _Make("TwiseCanvas", gameData.canvasLoose.transform);
        loseCanvas.loseCanvas = _Make("CoinsCanvas", gameData.canvasLoose.transform, false);
        loseCanvas.noInternetCanvas = _Make("NoInternetCanvas", gameData.canvasLoose.transform, false);
        loseCanvas.textMoney = _Add<Text>("TextMoney", loseCanvas.loseCanvas.transform);

        worldShifter = _Add<WorldShifter>("World");
        gameData.worldShifter = worldShifter.gameObject;
        // WorldShifter.Update moves x by speed times deltaTime, so each 0.02s frame shifts the
        // world 0.08 to the left.
        worldShifter.speed = 4f;
        worldShifter.platformsWidth = 48f;
        worldShifter.platforms = new Platform[3];
        // The platforms are children of World, at x 0, 12 and 24 and y -2, so they move with it.
        // Only the middle one is bottom-only.
        for (int i = 0; i < 3; i++)
        {
            worldShifter.platforms[i] = _Add<Platform>("Platform" + i, worldShifter.transform);
            worldShifter.platforms[i].transform.position = new Vector3(12f * i, -2f);
            worldShifter.platforms[i].isBottomOnly = i == 1;
        }
        // TopCollider hangs under the first platform, so it moves and is recycled with that
        // platform.
        topCollider = _Add<TopCollider>("TopCollider", worldShifter.platforms[0].transform);
        home = _Add<Home>("Home", worldShifter.transform);
        home.ft = _Add<FloorTrigger>("FloorTrigger", home.transform);
        // Floor is made at the root, so it does not move with the world.
        home.ft.floor = _Make("Floor");

        // The prefab stays inactive, so its scripts never run and FindObjectsOfType skips it. The
        // active copies come from Enemy.API_SakuraSurikenAttacked, which places them at (1, 0.5).
        GameObject suriken = _Make("SakuraSuriken", null, false);
        suriken.transform.position = new Vector3(1f, 0.5f);
        suriken.AddComponent<SakuraSuriken>()._rigidbody2d = suriken.AddComponent<Rigidbody2D>();
        platformChecker = _Add<PlatformChecker>("PlatformChecker");
        platformChecker.transform.position = new Vector3(12f, 0f);
        // Range(4, 5) yields 4, 5, 6, 7 and 8, so there is one prefab per enemy kind.
        platformChecker.enemiesGo = Enumerable.Range(4, 5).Select(n => _EnemyPrefab(n, suriken)).ToArray();

        // The order matches Menu's indices and DataSaver.SelectedCharacter, which Program uses to
        // index characters.
        characters = new[] { "Naruto", "Sakura", "Sasuke", "Kakashi" }.Select(_Character).ToArray();
        gameData.cc = characters;
        characters[0].skills[0].AddComponent<Resengan>().blockSuriken = characters[0].skills[0].AddComponent<AudioSource>();
        characters[1].skills[0].AddComponent<SpawnSakuraSuriken>().menu = menu;
        _Add<SakuraShotPanel>("SakuraShotPanel", characters[1].skills[0].transform);
        // Because Sasuke's first skill has a Katon, Action_Skill and _FinishSkill call its switch
        // methods instead of toggling the object.
        Katon katon = characters[2].skills[0].AddComponent<Katon>();
        katon.blockSuriken = katon.gameObject.AddComponent<AudioSource>();
        katon.animatorController = katon.gameObject.AddComponent<Animator>();
        characters[3].skills[1].tag = "BlackHole";
        characters[3].skills[1].AddComponent<BlackHoleTrigger>();
        // These are Naruto's skill 3, Sasuke's skill 2, and Kakashi's skills 1 and 3. They are
        // exactly the four skills that _SetExecution raises a flag for.
        foreach (GameObject skill in new[] { characters[0].skills[2], characters[2].skills[1], characters[3].skills[0], characters[3].skills[2] })
        {
            FoxDetector detector = skill.AddComponent<FoxDetector>();
            detector.naruto = characters[0];
            detector.sasuke = characters[2];
            detector.kakashi = characters[3];
        }
    }

    /// <summary>
    /// A character with three skill objects, off until their skill runs; a skill with no script is blank.
    /// </summary>
    private static CharacterController _Character(string name)
    {
        CharacterController cc = _Add<CharacterController>(name);
        cc.rigidbody2d = cc.gameObject.AddComponent<Rigidbody2D>();
        cc.animator = cc.gameObject.AddComponent<Animator>();
        cc.liveBar = liveBar;
        // The costs and durations are indexed by skill number minus one. For example, skill 3
        // costs 50 chakra and runs for 5 seconds.
        cc.skillCosts = new[] { 20f, 30f, 50f };
        cc.skillTimes = new[] { 3f, 3f, 5f };
        // The skill objects are named "NarutoSkill1" through "NarutoSkill3", and so on for each
        // character, and are children of the character.
        cc.skills = Enumerable.Range(1, 3).Select(n => _Make(name + "Skill" + n, cc.transform, false)).ToArray();
        return cc;
    }

    /// <summary>
    /// An enemy prefab: its trigger object, named TriggerForFox, with black hole particles under it.
    /// </summary>
    private static GameObject _EnemyPrefab(int number, GameObject suriken)
    {
        // The prefab is inactive, so Enemy.Awake, which registers with PlatformChecker, runs only
        // for active copies.
        Enemy enemy = _Add<Enemy>("TriggerForFox", null, false);
        enemy.number = number;
        // The values scale with the kind. For example, number 6 gives damage 30, score 60 and
        // money 6.
        enemy.damage = 5f * number;
        enemy.scored = 10 * number;
        enemy.money = number;
        enemy.sakuraSuriken = suriken;
        TriggerForFox forFox = enemy.gameObject.AddComponent<TriggerForFox>();
        // Instantiate remaps references to an object's own parts, so in a copy, enemy and target
        // point at the copy itself.
        forFox.enemy = enemy;
        forFox.target = enemy.transform;
        enemy.gameObject.AddComponent<AttackedTrigger>().enemy = enemy;
        // The particles start off and are shown only when API_BlackHoleAttacked detaches them.
        enemy.objectToBlackHole = _Add<ObjectToBlackHole>("ObjectToBlackHole", enemy.transform, false);
        enemy.objectToBlackHole.colors = new[] { new Color32(255, 0, 0, 255), new Color32(255, 255, 0, 255) };
        enemy.objectToBlackHole.currentParticleSystem = _Add<ParticleSystem>("Particles", enemy.objectToBlackHole.transform, false);
        enemy.objectToBlackHole.currentParticleSystem.SetParticles(new ParticleSystem.Particle[3], 3);
        enemy.objectToBlackHole.currentParticleSystemGO = enemy.objectToBlackHole.currentParticleSystem.gameObject;
        return enemy.gameObject;
    }
}
