// The example: it does the engine host's part. It builds the level selection and level scenes in
// code, runs frames, and turns typed commands into clicks, keys and time.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Host
{
    /// <summary>
    /// Index of the next grid cell that Button gives out in the scene being built; Load resets it
    /// to 0, so each scene's buttons start again at (40, 40).
    /// </summary>
    int slot;

    /// <summary>
    /// Opens the level selection (build scene 2), with the preferences saved in the file, if any.
    /// </summary>
    public Host(string preferencesFile)
    {
        PlayerPrefs.Open(preferencesFile);
        // Loads the level selection and runs its first, zero-length frame, so the constructor
        // returns with that scene's scripts woken and started.
        Load(2);
    }

    public static void Main()
    {
        Host host = new Host("preferences.txt");
        string line;
        // Commands are read until input ends; only then does the loop stop and the preferences get
        // saved.
        while ((line = Console.ReadLine()) != null)
        {
            // A failing command, such as "wait x" or "send M x" with a word that is no number, is
            // reported and the session goes on.
            try
            {
                host.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        PlayerPrefs.Save();
    }

    public void Run(string line)
    {
        // At most three words: the third keeps the rest of the line, so "pref name Big Car" gives
        // the key "name" and the value "Big Car".
        string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        // An empty or blank line has no words; its command "" matches no branch and prints
        // nothing.
        string command = words.Length == 0 ? "" : words[0];
        int number;
        if (command == "load" && words.Length == 2)
        {
            // A number picks the build scene; any other word goes to Load as text, which Load
            // treats as no scene of this program.
            Load(int.TryParse(words[1], out number) ? (object)number : words[1]);
        }
        else if (command == "click" && words.Length == 2)
        {
            // Object also finds hidden objects; a press on a hidden one reaches no script, because
            // the frame's raycast skips inactive objects.
            GameObject target = Object(words[1]);
            if (target == null)
            {
                Console.WriteLine("no " + words[1] + " in this scene");
                return;
            }
            // The press lasts a single 0.1 s frame: Player.Frame clears it when the frame ends, so
            // one click gives one OnMouseDown.
            Input.mousePosition = target.transform.position;
            Input.mousePressed = true;
            Frame(0.1f);
        }
        else if (command == "escape")
        {
            // Like a click, the key counts for one frame only, because Player.Frame resets it at
            // the end of the frame.
            Input.keyPressed = KeyCode.Escape;
            Frame(0.1f);
        }
        else if (command == "wait" && words.Length == 2)
        {
            // Seconds become 0.1 s frames, rounded: "wait 1.26" runs 13 frames and "wait 0.04"
            // runs none; the invariant culture makes "1.5" parse with a dot on any system.
            double frames = Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 10);
            for (int i = 0; i < frames; i++)
            {
                // Each frame may load a scene that a script requested, so the rest of the wait
                // runs in that scene.
                Frame(0.1f);
            }
        }
        else if (command == "send" && words.Length >= 2)
        {
            // Takes the first active object carrying the tag, in order of creation; hidden objects
            // are skipped.
            GameObject game = GameObject.FindGameObjectWithTag("GamePlay");
            if (game == null)
            {
                Console.WriteLine("no object tagged GamePlay in this scene");
                return;
            }
            // Every script on that object with a method of this name gets the call; a third word
            // must be an integer, and a method without parameters is called with no value.
            game.SendMessage(words[1], words.Length == 3 ? (object)int.Parse(words[2]) : null);
        }
        else if (command == "pref" && words.Length == 3)
        {
            // Whole numbers are stored as ints and anything else as text: "pref level 5" sets an
            // int, "pref name five" a string.
            if (int.TryParse(words[2], out number))
            {
                PlayerPrefs.SetInt(words[1], number);
            }
            else
            {
                PlayerPrefs.SetString(words[1], words[2]);
            }
            // The preferences are saved at once, not only when input ends.
            PlayerPrefs.Save();
        }
        else if (command == "show")
        {
            Show();
        }
        else if (command != "")
        {
            Console.WriteLine("unknown command: " + line + " (load N, click NAME, escape, wait S, send METHOD N, pref KEY VALUE, show)");
        }
    }

    /// <summary>
    /// An object of the scene by name, hidden or not.
    /// </summary>
    public GameObject Object(string name)
    {
        // Goes through the scene in order of creation and returns the first object with the name,
        // or null where there is none; if two objects share a name, the later one is never found.
        foreach (GameObject found in Player.scene)
        {
            if (found.name == name)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// One frame; a scene that a script asked for is then loaded.
    /// </summary>
    void Frame(float seconds)
    {
        Player.Frame(seconds);
        // LoadScene sets requestedLevel back to null, so a request is loaded once; the new scene's
        // first frame, run by Load, may itself request another.
        if (Application.requestedLevel != null)
        {
            Load(Application.requestedLevel);
        }
    }

    /// <summary>
    /// Scene 2 is the level selection and 3 to 13 the level scene; the scene's first frame, of no
    /// length, follows the load.
    /// </summary>
    void Load(object scene)
    {
        // The reset must come before LoadScene, because its build step calls Button for the new
        // scene's objects.
        slot = 0;
        // Anything but an int, such as a name typed after load, becomes -1.
        int index = scene is int ? (int)scene : -1;
        if (index == 2)
        {
            Player.LoadScene(index, LevelSelection);
        }
        else if (index >= 3 && index <= 13)
        {
            Player.LoadScene(index, Level);
        }
        else
        {
            // The old scene is still dropped and the loaded level is set to the index, so the host
            // is left with an empty scene; no frame follows.
            Player.LoadScene(index, delegate { });
            Console.WriteLine("scene " + scene + " is not part of this program: type load N");
            return;
        }
        Console.WriteLine("scene " + index + " loaded");
        // A zero-second frame: Start and OnGUI run while the scene clock stays at 0.
        Frame(0);
    }

    void LevelSelection()
    {
        new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
        GameObject screen = new GameObject("LevelSelection");
        screen.AddComponent<AudioSource>();
        // All of these fields are set during LoadScene's build step, when new scripts are not yet
        // woken, so Awake finds them filled.
        LevelSelectionSceneScript script = screen.AddComponent<LevelSelectionSceneScript>();
        script.sound_touch = Resources.Load<AudioClip>("Sounds/click");
        script.Modes = new GameObject("Modes");
        // Buttons take cells in order of creation: CareerModeButton 0, FreeMode 1, and level1 to
        // level10 2 to 11, so level1 stands at (200, 40) and level10 at (120, 120).
        script.CareerModeButton = Button("CareerModeButton", script.Modes);
        script.FreeMode = Button("FreeMode", script.Modes);
        GameObject career = new GameObject("CareerMode");
        script.LevelPictures = new GameObject[10];
        script.Locks = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            script.LevelPictures[i] = Button("level" + (i + 1), career);
            // Locks are hidden children with no collider, so they take no cell and never get a
            // press.
            script.Locks[i] = Hidden(Child("lock" + (i + 1), career));
        }
        script.BackToModeSelection = Button("BackToModeSelection", career);
        script.Backbutton = Button("Backbutton", null);
        script.loading = Hidden(new GameObject("loading"));
        script.leveldialog = Hidden(new GameObject("leveldialog"));
        // The object is hidden, so the raycast ignores it until a script activates it.
        script.dialogOkButton = Hidden(Button("dialogOkButton", null));
    }

    void Level()
    {
        GameObject camera = new GameObject("GamePlay");
        camera.AddComponent<Camera>();
        GamePlayScript game = camera.AddComponent<GamePlayScript>();
        camera.AddComponent<SmoothFollow>();
        game.backGroundmusic = new AudioClip { name = "music" };
        game.psnger = Hidden(new GameObject("psnger"));
        game.csh = Hidden(new GameObject("csh"));
        game.clok = Hidden(new GameObject("clok"));
        new GameObject("MapCamera").AddComponent<Camera>();
        // The dialogs' buttons are their children, so a hidden dialog makes its buttons inactive
        // in the hierarchy without hiding each one.
        game.TaskCompleteDialog = Hidden(new GameObject("TaskCompleteDialog"));
        game.re = Button("re", game.TaskCompleteDialog);
        game.me = Button("me", game.TaskCompleteDialog);
        game.ne = Button("ne", game.TaskCompleteDialog);
        game.TimesUpDialog = Hidden(new GameObject("TimesUpDialog"));
        game.timesre = Button("timesre", game.TimesUpDialog);
        game.timesme = Button("timesme", game.TimesUpDialog);
        game.pausedalog = Hidden(new GameObject("pausedalog"));
        game.resume = Button("resume", game.pausedalog);
        game.mainmenu = Button("mainmenu", game.pausedalog);
        game.restart = Button("restart", game.pausedalog);
        // Only these three get the script that raises an event on OnMouseDown; Player.Frame sends
        // OnMouseDown at any time scale, so they answer even at time scale 0.
        foreach (GameObject button in new[] { game.resume, game.mainmenu, game.restart })
        {
            button.AddComponent<Dailogesbutton>();
        }
        game.pause_sprite = Button("pause_sprite", null);
        game.gameplaySound = Button("gameplaySound", null);
        // The sprite comes from Resources and is null where there is no such file; show names it
        // only when it is present.
        game.gameplaySound.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Main Menu/sound1");
        game.loading = Hidden(new GameObject("loading"));
        game.Licence = Hidden(new GameObject("Licence"));
        game.Ok = Button("Ok", game.Licence);
        game.hcamera = new GameObject("hcamera").AddComponent<Camera>();
        // Five objects tagged Cars, each with a MainPivot child; they have no collider and stay at
        // the origin.
        for (int i = 1; i <= 5; i++)
        {
            GameObject car = new GameObject("car" + i);
            car.tag = "Cars";
            Child("MainPivot", car);
        }
    }

    GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        if (parent != null)
        {
            child.transform.SetParent(parent.transform);
        }
        return child;
    }

    /// <summary>
    /// A clickable object: a collider at a place of its own on the screen, in a grid of 80 px cells.
    /// </summary>
    GameObject Button(string name, GameObject parent)
    {
        GameObject button = Child(name, parent);
        button.AddComponent<Collider>();
        // Ten cells a row, starting at (40, 40): slot 13 is column 3, row 1, at (280, 120). Cells
        // are 80 px apart, wider than the raycast's 30 px reach, so a press at one button's place
        // reaches no other button.
        button.transform.position = new Vector3(40 + slot % 10 * 80, 40 + slot / 10 * 80, 0);
        slot++;
        return button;
    }

    static GameObject Hidden(GameObject hidden)
    {
        // Only the object's own flag is set; its children then count as inactive in the hierarchy
        // too.
        hidden.SetActive(false);
        return hidden;
    }

    void Show()
    {
        List<string> shown = new List<string>();
        List<string> sounds = new List<string>();
        foreach (GameObject found in Player.scene)
        {
            SpriteRenderer renderer = found.GetComponent<SpriteRenderer>();
            AudioSource source = found.GetComponent<AudioSource>();
            // Only objects active in the whole hierarchy count as shown, so a button inside a
            // hidden dialog is left out; audio sources are listed for hidden objects too.
            if (found.activeInHierarchy)
            {
                shown.Add(found.name + (renderer != null && renderer.sprite != null ? " (sprite " + renderer.sprite.name + ")" : ""));
            }
            if (source != null)
            {
                sounds.Add(found.name + ": " + (source.clip == null ? "no clip" : source.clip.name));
            }
        }
        List<string> preferences = new List<string>();
        foreach (KeyValuePair<string, object> pair in PlayerPrefs.stored)
        {
            // The invariant culture writes numbers in the same form on any system.
            preferences.Add(pair.Key + "=" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
        }
        Console.WriteLine("scene " + Application.loadedLevel + ", time scale " + Time.timeScale);
        Console.WriteLine("shown: " + string.Join(", ", shown));
        // Lists the labels and buttons that the last frame's OnGUI calls drew.
        Console.WriteLine("labels: " + string.Join(", ", GUI.drawn));
        Console.WriteLine("audio sources: " + string.Join(", ", sounds));
        Console.WriteLine("preferences: " + string.Join(", ", preferences));
    }
}
