// The example host: it does Unity's part for the scripts in src/. It builds the two scenes in code, as
// the scene files would hold them (blank clips and panels stand for the missing art), drives frames
// from typed commands and prints what a player would see or hear.
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each command goes through Run, which changes the scene and then calls Print; Print compares the
/// visible state with what it wrote last and prints only the differences, plus each one-shot sound.
/// </summary>
public static class Game
{
    /// <summary>
    /// Both scenes' VolumeSliders get this one mixer, so a volume set in the menu still holds in
    /// the level; Start empties its values.
    /// </summary>
    static readonly AudioMixer mixer = new AudioMixer();
    /// <summary>
    /// What Print wrote last, by label; Start empties it so the first Print after a start writes
    /// every entry.
    /// </summary>
    static Dictionary<string, string> seen = new Dictionary<string, string>();

    public static void Main()
    {
        Start();
        string line;
        // Ends when a script calls Application.Quit, which clears isPlaying, or when ReadLine
        // gives null at the end of input.
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            // A failing command prints its exception message and skips Print, so any change it
            // made shows with the next command.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }
    }

    /// <summary>Starts the program: time runs and the main menu is loaded.</summary>
    public static void Start()
    {
        // Time scale and play state are static and outlive a run left paused or quit, so they are
        // set back here.
        Time.timeScale = 1;
        Application.isPlaying = true;
        mixer.values.Clear();
        seen.Clear();
        SceneManager.build = index => { if (index == 0) MainMenuScene(); else Level(); };
        SceneManager.LoadScene(0);
        // LoadScene only records the index; this builds the menu and sends Awake now, so its
        // objects exist before any frame runs.
        PlayerLoop.LoadPending();
        Print();
    }

    /// <summary>Runs one command: keys, frames, touch, leave or click.</summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith('#')) return;
        switch (words[0])
        {
            // A bare "keys" runs a frame with nothing held, releasing every key so the next press
            // counts as a new GetKeyDown.
            case "keys": PlayerLoop.Frame(Keys(words.Skip(1))); break;
            case "frames":
                // "frames 5 D" runs five frames holding D, which counts as pressed only in the
                // first; the loop stops early once a script quits.
                for (int i = 0; i < int.Parse(words[1]) && Application.isPlaying; i++) PlayerLoop.Frame(Keys(words.Skip(2)));
                break;
            // The pair stays a contact, sent OnTriggerStay both ways in each unpaused frame, until
            // a matching leave.
            case "touch": PlayerLoop.Touch(Find(words[1]), Find(words[2])); break;
            case "leave": PlayerLoop.Leave(Find(words[1]), Find(words[2])); break;
            case "click":
                // The number is read with the invariant culture, so "click Menu ChangeMusicVolume
                // 0.5" passes 0.5 on any machine; each script on the object that has the method
                // gets the call.
                Find(words[1]).SendMessage(words[2], words.Length > 3 ? float.Parse(words[3], CultureInfo.InvariantCulture) : null);
                // A scene change asked for by the click is built now, before Print, not at the end
                // of the next frame.
                PlayerLoop.LoadPending();
                break;
            default: throw new ArgumentException("unknown command: " + words[0]);
        }
        Print();
    }

    /// <summary>
    /// Names match KeyCode members in any case, so "w" and "W" give the same key; an unknown name
    /// throws.
    /// </summary>
    static KeyCode[] Keys(IEnumerable<string> names) => names.Select(name => Enum.Parse<KeyCode>(name, true)).ToArray();

    public static GameObject Find(string name) =>
        GameObject.all.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);

    /// <summary>
    /// At most two decimals with trailing zeros dropped: 1 gives "1", 0.5 gives "0.5" and -24.0824
    /// gives "-24.08".
    /// </summary>
    static string F(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>Prints the sounds played and every shown, moved, playing, animated or written thing that changed.</summary>
    static void Print()
    {
        var now = new Dictionary<string, string> { ["scene"] = SceneManager.current.ToString(), ["timeScale"] = F(Time.timeScale) };
        foreach (var g in GameObject.all)
        {
            now[g.name] = g.activeSelf ? "shown" : "hidden";
            now[g.name + " at"] = $"{g.transform.position} facing {F(g.transform.eulerAngles.y)}";
            foreach (var (name, value) in g.GetComponent<Animator>()?.bools ?? new Dictionary<string, bool>()) now[$"{g.name} {name}"] = value.ToString();
            if (g.GetComponent<Text>() is Text text) now[g.name + " says"] = text.text;
            if (g.GetComponent<AudioSource>() is AudioSource source)
            {
                now[g.name + " is"] = source.isPlaying ? "playing at volume " + F(source.volume) : "stopped";
                // One-shot sounds are printed as they come, not compared, and cleared so each
                // prints once.
                foreach (var clip in source.oneShots) Console.WriteLine($"sound {clip.name} from {g.name}");
                source.oneShots.Clear();
            }
        }
        foreach (var (name, value) in mixer.values) now[name] = F(value);
        foreach (var (key, value) in now)
            if (!seen.TryGetValue(key, out var old) || old != value) Console.WriteLine($"{key} {value}");
        seen = now;
    }

    /// <summary>Adds a component and sets its fields, private [SerializeField] ones too, as Unity's inspector would.</summary>
    static T Add<T>(GameObject g, object fields = null) where T : Component, new()
    {
        var component = g.AddComponent<T>();
        // Each property names a field of T, public or private: new { rotateSpeed = 90f } sets
        // rotateSpeed to 90; a name with no such field leaves GetField null and the call throws.
        foreach (var p in fields?.GetType().GetProperties() ?? [])
            typeof(T).GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, p.GetValue(fields));
        return component;
    }

    static GameObject Make(string name, bool shown = true, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        g.SetActive(shown);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>An object with a collider, tagged with its name.</summary>
    static GameObject Trigger(string name)
    {
        var g = new GameObject(name) { tag = name };
        Add<Collider>(g);
        return g;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static AudioSource Source(string name, bool playing = false)
    {
        var source = Add<AudioSource>(new GameObject(name));
        if (playing) source.Play();
        return source;
    }

    static void MainMenuScene()
    {
        var menu = new GameObject("Menu");
        Add<MainMenu>(menu, new { mainM = Make("MainPanel"), optionsM = Make("OptionsPanel", false), volumeM = Make("VolumePanel", false), creditsM = Make("CreditsPanel", false) });
        Add<VolumeSliders>(menu, new { audioMixer = mixer });
    }

    static void Level()
    {
        var manager = new GameObject("GameManager");
        var sfx = Add<SFXController>(manager, new
        {
            footstepFiles = new[] { Clip("footstep1"), Clip("footstep2"), Clip("footstep3"), Clip("footstep4") },
            pickUp = Clip("pickUp"), pickUpSpectral = Clip("pickUpSpectral"), PushPullEnd = Clip("PushPullEnd"), PushPullStart = Clip("PushPullStart"),
            AmbientNormal = Source("AmbientNormal", true), AmbientSpectral = Source("AmbientSpectral"), footstepAS = Source("footstepAS"),
            pickUpAS = Source("pickUpAS"), pushPullAS = Source("pushPullAS"), spectralPickUpAS = Source("spectralPickUpAS")
        });
        // The same items fill both PlayerControllers, so Kaori and the phantom point at the same
        // keys, doors and fragments.
        var items = new
        {
            keyObject1 = Add<RotationKey>(Trigger("Key1"), new { rotateSpeed = 90f }).gameObject,
            keyObject2 = Add<RotationKey>(Trigger("Key2"), new { rotateSpeed = 90f }).gameObject,
            keyObject3 = Add<RotationKey>(Trigger("key3"), new { rotateSpeed = 90f }).gameObject,
            door1 = Trigger("Door"), door2 = Trigger("Door2"), door3 = Trigger("Door3"),
            Fragment1 = Add<Rotation>(Trigger("SoulFragment_1"), new { rotateSpeed = 90f }).gameObject,
            Fragment2 = Add<Rotation>(Trigger("SoulFragment_2"), new { rotateSpeed = 90f }).gameObject,
            Fragment3 = Add<Rotation>(Trigger("SoulFragment_3"), new { rotateSpeed = 90f }).gameObject,
            sfxController = sfx
        };
        Add<DoorOpen>(Trigger("GateTrigger"), new { door = Make("Gate") });
        foreach (var name in "Tutorial1 Amulet1 Amulet2 Power1 Fantasma1 LevelToGo1 LevelToGo2 LevelToGo3 LevelToGo4".Split(' ')) Trigger(name);

        var box = Make("Box", true, 0, 0.5f, 2);
        // Layer 8 is the bit in PickUp's mask 1 << 8 below, so a raycast with that mask can find
        // the box.
        box.layer = 8;
        // All flags but FreezePositionY: the box is held on X, Z and rotation, with only Y free
        // until its constraints change.
        Add<Rigidbody>(box, new { constraints = ~RigidbodyConstraints.FreezePositionY });
        Add<Collider>(box);
        // As children of the box, Hor and Ver reach its components through GetComponentInParent.
        Trigger("Hor").transform.parent = box.transform;
        Trigger("Ver").transform.parent = box.transform;
        // Frozen on every axis, the anchor is the joint's resting target: Physics.Step drags it by
        // a step with every component zeroed.
        var anchor = Add<Rigidbody>(Make("Anchor"), new { constraints = RigidbodyConstraints.FreezeAll });
        var popUp = Add<Text>(Make("PopUp", false));

        var kaori = new GameObject("Kaori") { tag = "Player" };
        Add<Rigidbody>(kaori, new { constraints = RigidbodyConstraints.FreezeRotation });
        Add<FixedJoint>(kaori, new { connectedBody = anchor });
        Add<Collider>(kaori);
        var pick = Add<PickUp>(kaori, new { defaultt = anchor, Boxx = (LayerMask)(1 << 8), sfxController = sfx });
        Add<MovV2>(kaori, new { moveSpeed = 5f, playerAnim = Add<Animator>(kaori), pick, sfxController = sfx });
        Add<LockRot>(kaori, new { pick });
        var kaoriController = Add<PlayerController>(kaori, items);
        Add<InteraccionesTutorial>(kaori, new { popUp, dimck = Add<TpDimension>(kaori, new { pick, sfxController = sfx, fadeTime = 1f }) });
        Add<MusicController>(kaori, new { fadeTime = 1f, level1 = Source("level1", true), level2 = Source("level2"), level3 = Source("level3"), level4 = Source("level4") });

        // The phantom starts at x -100, the offset TpDimension moves Kaori by.
        var phantom = Make("Phantom", true, -100);
        phantom.tag = "Player";
        Add<PlayerMovement>(phantom, new { controller = Add<CharacterController>(phantom), playerAnim = Add<Animator>(phantom) });
        var players = new { kaoriCheck = kaoriController, phantomCheck = Add<PlayerController>(phantom, items) };

        Add<PlayerFollow>(Make("Camera", true, 0, 10, -10), new { playerTransform = kaori.transform });

        Add<LlaveCheck>(manager, players);
        Add<FragmentCheck>(manager, players);
        Add<ListaPos>(manager, new { pick, CajasR = new[] { Make("PinkBox1", true, 4, 0.5f, 4), Make("PinkBox2", true, -4, 0.5f, 4) } });
        Add<HUD>(manager, new { kaoriController, phantomController = players.phantomCheck, Fragment1 = Make("Fragment1Icon"), Fragment2 = Make("Fragment2Icon"), Fragment3 = Make("Fragment3Icon"), key = Make("KeyIcon") });
        Add<PauseMenu>(manager, new
        {
            pauseMenu = Make("PauseOverlay", false), pauseM = Make("PausePanel"),
            optionsM = Make("PauseOptions", false), volumeM = Make("PauseVolume", false), creditsM = Make("PauseCredits", false)
        });
        Add<VolumeSliders>(manager, new { audioMixer = mixer });
    }
}
