// The start: does the engine's part of loading a scene (it builds the level scene of
// shared/JOBS.md and registers the scenes), opens level 1 and runs it from typed commands, one a
// line, printing what the screen shows after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// What the scene wires to a button or a slider.
public class Handler : MonoBehaviour
{
    /// <summary>
    /// Run invokes this directly for click and slide commands, outside any frame.
    /// </summary>
    public Action call;
}

public static class Program
{
    /// <summary>
    /// Each name is used as the mineral prefab's name and Unity tag, as the suffix of a
    /// notification object, and as the stem of the Collection fields and of the "&lt;name&gt;
    /// Active" objects that Show lists as collected.
    /// </summary>
    public static readonly string[] Minerals = { "Iron", "Nickel", "Cobalt", "Gold", "Platinum", "Iridium", "Palladium", "Osmium", "Ruthenium", "Manganese" };

    // The mixer asset, the same in every scene.
    public static readonly AudioMixer mixer = new AudioMixer();

    /// <summary>
    /// A path with a parent part matches only objects under an object named Canvas. So
    /// "Canvas/Credits" finds the credits panel but not the Credits buttons under Game Won and Game
    /// Lost. Show prints each entry by its last part.
    /// </summary>
    static readonly string[] Shown = new[] { "Canvas/Pause Menu", "Canvas/Settings Menu", "Canvas/Level Complete", "Canvas/Game Won",
        "Canvas/Game Lost", "Canvas/Credits", "Canvas/Dead Menu", "Ready", "Set", "Go", "Mineral Profile" }
        .Concat(Minerals.Select(m => "Notification " + m)).ToArray();

    public static void Main()
    {
        Console.WriteLine(Open());
        string line;
        // Reads until the end of input, when ReadLine gives null, and prints exactly one line for
        // each command.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    // Registers the scenes in build order and opens level 1: one frame loads it, one starts it.
    public static string Open()
    {
        // A scene's place in this array is its build index: LoadScene(1) opens "Level 1" and Build
        // gets 1, and a load by name looks the name up here.
        SceneManager.scenes = new[] { "Menu", "Level 1", "Level 2", "Level 3", "Level 4", "Level 5" };
        SceneManager.build = Build;
        SceneManager.LoadScene(1);
        Frames(2);
        return Show();
    }

    // Runs one command; a line it can't read, or a button or slider that isn't shown, changes nothing.
    public static string Run(string line)
    {
        // Runs of spaces are dropped, so "press   Space" still reads as two words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Everything after the command word, rejoined with single spaces, so "click Next Level"
        // names the "Next Level" button.
        string name = string.Join(" ", words.Skip(1));
        KeyCode key;
        int frames;
        float value;
        // A wait is counted in frames of 0.02 s each: "wait 1" runs 50 frames, and the count does
        // not depend on the time scale.
        if (words.Length == 2 && words[0] == "wait" && Seconds(words[1], out frames))
        {
            Frames(frames);
        }
        else if (words.Length == 3 && words[0] == "hold" && Key(words[1], out key) && Seconds(words[2], out frames))
        {
            // The key stays held through every frame of the hold and is released only after the
            // last one.
            Input.Hold(key);
            Frames(frames);
            Input.Release(key);
        }
        else if (words.Length == 2 && words[0] == "press" && Key(words[1], out key))
        {
            // A press holds the key through exactly one frame.
            Input.Hold(key);
            Frames(1);
            Input.Release(key);
        }
        else if (words.Length > 1 && words[0] == "click")
        {
            // Only active objects are searched, and the first match in creation order wins.
            // Several "Quit Menu" and "Credits" buttons exist, and most of their panels start
            // hidden. Objects with a Slider are excluded, so a slider cannot be clicked.
            Handler button = Object.FindObjectsOfType<Handler>().FirstOrDefault(h => h.gameObject.name == name && h.GetComponent<Slider>() == null);
            if (button == null)
            {
                return "no button " + name + " is shown";
            }

            // The handler runs outside any frame. The frame after it lets Update, coroutines and
            // any scene load the handler asked for take effect before the screen is read.
            button.call();
            Frames(1);
        }
        else if (words.Length == 3 && words[0] == "slide" && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            // A slider name must be a single word, so it is matched against words[1] rather than
            // the rejoined name.
            Handler slider = Object.FindObjectsOfType<Handler>().FirstOrDefault(h => h.gameObject.name == words[1] && h.GetComponent<Slider>() != null);
            if (slider == null)
            {
                return "no slider " + words[1] + " is shown";
            }

            // The handler is a parameterless Action, so the new value can reach it only through
            // the Slider component, which must therefore be set before the call.
            slider.GetComponent<Slider>().value = value;
            slider.call();
            Frames(1);
        }
        else
        {
            return "cannot read: " + line;
        }

        return Show();
    }

    static bool Key(string word, out KeyCode key)
    {
        // Enum.TryParse also accepts numbers such as "5" and comma lists. Requiring the word to be
        // one of the declared names keeps only exact, case-sensitive key names.
        return Enum.TryParse(word, out key) && Enum.GetNames(typeof(KeyCode)).Contains(word);
    }

    static bool Seconds(string word, out int frames)
    {
        bool read = double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) && seconds >= 0;
        // Rounds the seconds to whole frames of 0.02 s, with halves going to the even count: 0.01
        // gives exactly 0.5 and so no frames at all. Negative or unreadable times are refused, and
        // the line cannot be read.
        frames = read ? (int)Math.Round(seconds / 0.02) : 0;
        return read;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    // One line of what the screen shows, and the sounds played since the last line.
    static string Show()
    {
        GameObject text = GameObject.Find("Canvas/Text");
        GameObject bar = GameObject.Find("Canvas/Health Bar");
        GameObject ship = GameObject.Find("Player");
        // Counts the repeats of each sound, in the order each was first played: Shot, Shot,
        // Explosion gives "Shot x2, Explosion". A stopped sound is listed as its name plus "
        // stopped".
        string sounds = string.Join(", ", Engine.sounds.GroupBy(s => s).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key));
        // Clearing the list here makes each printed line report only the sounds played since the
        // previous line.
        Engine.sounds.Clear();
        // Objects that are missing, as in the Menu scene, print "-". A bar with no sprite prints
        // nothing after "health". The ship's x is printed with two decimals and a dot as the
        // separator.
        return string.Join(" | ", SceneManager.GetActiveScene().name,
            text == null ? "-" : text.GetComponent<TextMeshProUGUI>().text,
            "health " + (bar == null ? "-" : bar.GetComponent<Image>().sprite?.name),
            "ship x " + (ship == null ? "-" : ship.transform.position.x.ToString("0.00", CultureInfo.InvariantCulture)),
            "asteroids " + Object.FindObjectsOfType<Asteroid>().Length + ", minerals " + Object.FindObjectsOfType<Mineral>().Length
                + ", bullets " + Object.FindObjectsOfType<Bullet>().Length,
            "shown: " + string.Join(", ", Shown.Where(n => GameObject.Find(n) != null).Select(n => n.Split('/').Last())),
            "collected: " + string.Join(", ", Minerals.Where(m => GameObject.Find(m + " Active") != null)),
            "sounds: " + sounds);
    }

    // Builds a level scene as the engine loads it; the Menu scene holds none of the project's scripts.
    static void Build(int index)
    {
        // The Menu scene stays empty, so after a load of index 0 every lookup in Show finds
        // nothing.
        if (index == 0)
        {
            return;
        }

        // Prefabs, outside the scene
        GameObject bullet = Body("Bullet", "Bullet");
        bullet.AddComponent<Bullet>();
        // The GameObject constructor puts every new object into the scene, so each prefab must be
        // taken out before the next frame. Otherwise it would get Awake, Update and touches like a
        // live object.
        Engine.Prefab(bullet);
        GameObject[] asteroids = new GameObject[3];
        for (int i = 0; i < asteroids.Length; i++)
        {
            GameObject asteroid = asteroids[i] = Body("Asteroid " + (i + 1), "Asteroid");
            Asteroid script = asteroid.AddComponent<Asteroid>();
            // Instantiate redirects fields that point at the prefab, its components or its
            // children to the copy. So each spawned asteroid's target, animator and explosion
            // sound belong to that copy.
            script.target = asteroid;
            script.animator = asteroid.AddComponent<Animator>();
            Set(script, "explode", Sound("Explosion", asteroid));
            Engine.Prefab(asteroid);
        }

        GameObject[] minerals = new GameObject[Minerals.Length];
        for (int i = 0; i < minerals.Length; i++)
        {
            minerals[i] = Body(Minerals[i], Minerals[i]);
            minerals[i].AddComponent<Mineral>();
            // Each mineral carries its own name as its Unity tag and "Mineral" as an extra tag, so
            // it answers to both.
            minerals[i].AddComponent<Tag>().tags = new[] { "Mineral" };
            Engine.Prefab(minerals[i]);
        }

        // Camera.main is the first Camera among live objects, so this camera frames the visibility
        // checks.
        GameObject camera = Make("Main Camera", null, true);
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        Countdown countdown = camera.AddComponent<Countdown>();
        // The spawners get the prefab arrays, not scene objects.
        camera.AddComponent<DeployAsteroids>().myObjects = asteroids;
        camera.AddComponent<DeployMineral>().myObjects = minerals;
        // This one music source is shared: Countdown and HealthBar both get it.
        AudioSource music = Sound("Music", camera);
        Set(countdown, "music", music);
        Set(countdown, "levelDone", Sound("Level Done", camera));
        Set(countdown, "gameWon", Sound("Victory", camera));
        Set(countdown, "gameLost", Sound("Defeat", camera));
        Set(countdown, "creditsMusic", Sound("Credits Music", camera));

        GameObject background = Make("Background", null, true);
        background.AddComponent<MeshRenderer>().material = new Material();
        background.AddComponent<Scroll>();

        GameObject player = Make("Player", null, true);
        player.transform.position = new Vector3(0, -4, 0);
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.rb = player.AddComponent<Rigidbody2D>();
        movement.animator = player.AddComponent<Animator>();
        Set(movement, "collected", Sound("Collected", player));
        player.AddComponent<Health>();
        Set(player.AddComponent<Collecting>(), "newSound", Sound("New Mineral", player));
        Shooting shooting = player.AddComponent<Shooting>();
        // The fire points are children of the player. Because SetParent keeps the world position,
        // the positions set here are world positions: with the player at (0, -4), the points sit
        // 0.4 to each side and 0.6 above it, and they follow it when it moves.
        shooting.RightFirePoint = Make("Right Fire Point", player, true).transform;
        shooting.RightFirePoint.position = new Vector3(0.4f, -3.4f, 0);
        shooting.LeftFirePoint = Make("Left Fire Point", player, true).transform;
        shooting.LeftFirePoint.position = new Vector3(-0.4f, -3.4f, 0);
        shooting.bulletPrefab = bullet;
        shooting._numberOfProjectiles = 8;
        shooting.projectileSpeed = 10;
        Set(shooting, "shoot", Sound("Shot", player));

        GameObject canvas = Make("Canvas", null, true);
        GameObject notifications = Make("Notifications", canvas, true);
        foreach (string mineral in Minerals)
        {
            Make("Notification " + mineral, notifications, true);
        }

        // The menus start hidden. Hidden objects get no messages and are found by neither Find nor
        // FindObjectsOfType until something activates them.
        GameObject pause = Make("Pause Menu", canvas, false);
        GameObject settings = Make("Settings Menu", canvas, false);
        GameObject complete = Make("Level Complete", canvas, false);
        GameObject won = Make("Game Won", canvas, false);
        GameObject lost = Make("Game Lost", canvas, false);
        GameObject credits = Make("Credits", canvas, false);
        GameObject dead = Make("Dead Menu", canvas, false);

        GameObject bar = Make("Health Bar", canvas, true);
        bar.AddComponent<Image>();
        HealthBar health = bar.AddComponent<HealthBar>();
        // Show prints the name of the bar's current sprite, so these names are what the health
        // column reads.
        health.fullBar = new Sprite { name = "Full" };
        health.threeBar = new Sprite { name = "Three" };
        health.halfBar = new Sprite { name = "Half" };
        health.oneBar = new Sprite { name = "One" };
        health.emptyBar = new Sprite { name = "Empty" };
        health.deadMenuUI = dead;
        // The bar drives the player's Animator, not one of its own.
        health.animator = movement.animator;
        Set(health, "deadMenu", Sound("Game Over", bar));
        Set(health, "playerExplode", Sound("Player Explode", bar));
        Set(health, "music", music);

        GameObject text = Make("Text", canvas, true);
        text.AddComponent<ScoreManager>().scoreText = text.AddComponent<TextMeshProUGUI>();

        PauseMenu pauseMenu = canvas.AddComponent<PauseMenu>();
        pauseMenu.pauseMenuUI = pause;
        pauseMenu.settingsMenuUI = settings;
        Control("Resume", pause, pauseMenu.Resume);
        Control("Settings", pause, pauseMenu.Settings);
        Control("Quit Menu", pause, pauseMenu.QuitMenu);
        AudioSettings audio = settings.AddComponent<AudioSettings>();
        Set(audio, "myMixer", mixer);
        // Run finds each slider by its Handler, named Master, Music or Sound. The same object's
        // Slider component is also stored in the settings script.
        Set(audio, "masterSlider", Control("Master", settings, audio.SetMasterVolume).AddComponent<Slider>());
        Set(audio, "musicSlider", Control("Music", settings, audio.SetMusicVolume).AddComponent<Slider>());
        Set(audio, "soundSlider", Control("Sound", settings, audio.SetSoundVolume).AddComponent<Slider>());

        countdown.winMenuUI = complete;
        countdown.winGameMenu = won;
        countdown.loseGameMenu = lost;
        countdown.creditsMenu = credits;
        // The Credits and Quit Menu buttons repeat under several panels, and Run clicks the first
        // active one.
        Control("Next Level", complete, countdown.NextLevel);
        Control("Credits", won, countdown.Credits);
        Control("Credits", lost, countdown.Credits);
        Control("Quit Menu", credits, pauseMenu.QuitMenu);
        Control("Quit Menu", dead, pauseMenu.QuitMenu);

        ReadySetGo readySetGo = canvas.AddComponent<ReadySetGo>();
        readySetGo.ready = Make("Ready", canvas, false);
        readySetGo.set = Make("Set", canvas, false);
        readySetGo.go = Make("Go", canvas, false);

        GameObject panel = Make("Collection", canvas, true);
        Collection collection = panel.AddComponent<Collection>();
        foreach (string mineral in Minerals)
        {
            // The field names are built from the mineral: Iron gives ironActiveUI and
            // ironUnctiveUI. The Active object starts hidden and the Inactive one shown, and Show
            // lists a mineral as collected once its Active object is visible.
            Set(collection, mineral.ToLower() + "ActiveUI", Make(mineral + " Active", panel, false));
            Set(collection, mineral.ToLower() + "UnctiveUI", Make(mineral + " Inactive", panel, true));
        }

        ButtonStatus status = panel.AddComponent<ButtonStatus>();
        status.mineralProfile = Make("Mineral Profile", panel, true);
        Control("Profile", panel, status.Click);
    }

    static GameObject Make(string name, GameObject parent, bool active)
    {
        GameObject made = new GameObject(name);
        // A null parent leaves the object at the root.
        made.transform.SetParent(parent?.transform);
        made.SetActive(active);
        return made;
    }

    static GameObject Body(string name, string tag)
    {
        // A body needs only its Rigidbody2D for the engine to move it and report its touches.
        GameObject body = new GameObject(name) { tag = tag };
        body.AddComponent<Rigidbody2D>();
        return body;
    }

    static AudioSource Sound(string name, GameObject parent)
    {
        // AudioSource.Play records the object's name, so this name is what Show prints.
        return Make(name, parent, true).AddComponent<AudioSource>();
    }

    // A button or slider that calls what the scene wires to it.
    static GameObject Control(string name, GameObject parent, Action call)
    {
        GameObject control = Make(name, parent, true);
        control.AddComponent<Handler>().call = call;
        return control;
    }

    // Sets a field by name, private ones too, as the engine's scene loading does.
    static void Set(object target, string field, object value)
    {
        // GetField sees fields declared on the object's own type and non-private inherited ones,
        // but not private fields of a base class. A name it cannot find gives null, and the call
        // throws here, stopping the build of the level.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
