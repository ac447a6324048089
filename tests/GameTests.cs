/*
 * Plays scenarios through Game.Run, with the same commands the host reads, then checks state
 * fetched with Game.Find or the lines the host printed. The constructor calls Game.Start before
 * each test, resetting the static time scale, play state, mixer and printed state and reloading
 * the main menu; because all of it is static, the assembly attribute turns off parallel tests.
 * Most tests call EnterLevel first and then hold keys for counted frames of 0.02 s each.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example host as a player would, then checks the rules that play rests on.</summary>
public class GameTests
{
    public GameTests() => Game.Start();

    /// <summary>Runs the commands and returns what the host printed.</summary>
    static string Run(params string[] commands)
    {
        var output = new StringWriter();
        // The writer is replaced on every call, so text printed by earlier commands is not in the
        // result.
        Console.SetOut(output);
        foreach (var command in commands) Game.Run(command);
        return output.ToString();
    }

    /// <summary>
    /// PlayGame's click loads the level at once; the empty frame then runs its scripts' Start and
    /// leaves no key held, so a later press is new.
    /// </summary>
    static void EnterLevel() => Run("click Menu PlayGame", "keys");
    static T Get<T>(string name) where T : class => Game.Find(name).GetComponent<T>();
    static bool Shown(string name) => Game.Find(name).activeSelf;
    static string At(string name) => Game.Find(name).transform.position.ToString();
    static float Yaw(string name) => Game.Find(name).transform.eulerAngles.y;

    /// <summary>Clicks each button in turn and checks that only its own panel is shown.</summary>
    static void Panels(string menu, string[] buttons, string[] panels)
    {
        // Ending on button 0 leaves the first panel shown; each click must show panel i alone, so
        // i = 2 expects hidden, hidden, shown, hidden.
        foreach (var i in new[] { 1, 2, 3, 0 })
        {
            Run($"click {menu} {buttons[i]}");
            Assert.Equal(panels.Select((_, j) => j == i), panels.Select(Shown));
        }
    }

    static void Facings(string who)
    {
        // Each keys command is one frame; the yaw must match to three decimals, W being 0, D 90,
        // and two keys halfway between, as W with D gives 45.
        foreach (var (keys, facing) in new[] { ("W", 0), ("D", 90), ("S", 180), ("A", 270), ("W D", 45), ("W A", 315), ("S A", 225), ("S D", 135) })
        {
            Run("keys " + keys);
            Assert.Equal(facing, Yaw(who), 3);
        }
    }

    [Fact]
    public void MainMenuShowsOnePanelAtATimePlaysAndQuits()
    {
        Panels("Menu", new[] { "GoToMainMenu", "GoToOptionsMenu", "GoToVolumeMenu", "GoToCreditsMenu" }, new[] { "MainPanel", "OptionsPanel", "VolumePanel", "CreditsPanel" });
        Run("click Menu PlayGame");
        Assert.Equal(1, SceneManager.current);
        Game.Start();
        Run("click Menu QuitGame");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void EachSliderSetsItsMixerParameterInDecibels()
    {
        // The trailing newline makes the whole number match: 1 gives 0, 0.5 gives -24.08, and both
        // 0 and 0.1 give -80.
        foreach (var (value, decibels) in new[] { ("1", "0"), ("0", "-80"), ("0.5", "-24.08"), ("0.1", "-80") })
            foreach (var slider in new[] { "Music", "Ambient", "PickUp", "PushPull", "SoulPickUp", "Stepfoots" })
                Assert.Contains($"{slider}Vol {decibels}\n", Run($"click Menu Change{slider}Volume {value}"));
        EnterLevel();
        // The menu loop last set -80, so the level's own sliders, on the same mixer, print -24.08
        // as a change.
        Assert.Contains("StepfootsVol -24.08\n", Run("click GameManager ChangeStepfootsVolume 0.5"));
    }

    [Fact]
    public void PauseStopsTimeSwapsPanelsAndGoesBackToTheMainMenu()
    {
        EnterLevel();
        float keyYaw = Yaw("Key1");
        // Paused, deltaTime is zero and FixedUpdate and the physics step are skipped, so five
        // frames with D held move neither character nor the spinning key.
        Run("keys Escape", "frames 5 D");
        Assert.True(Shown("PauseOverlay"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("(0.00, 0.00, 0.00)", At("Kaori"));
        Assert.Equal("(-100.00, 0.00, 0.00)", At("Phantom"));
        Assert.Equal(keyYaw, Yaw("Key1"));
        Run("keys P");
        Assert.False(Shown("PauseOverlay"));
        Assert.Equal(1, Time.timeScale);
        Run("keys", "keys P");
        Panels("GameManager", new[] { "GoToPauseMenu", "GoToOptionsMenu", "GoToVolumeMenu", "GoToCreditsMenu" }, new[] { "PausePanel", "PauseOptions", "PauseVolume", "PauseCredits" });
        Run("click GameManager BackToMain");
        Assert.Equal(0, SceneManager.current);
        Run("click Menu PlayGame", "frames 5 D");
        // Time runs again after leaving from a pause: five 0.02 s frames at speed 5 move Kaori
        // 0.5.
        Assert.Equal("(0.50, 0.00, 0.00)", At("Kaori"));
    }

    [Fact]
    public void KaoriWalksUnnormalisedTurnsStepsAndTogglesPushing()
    {
        EnterLevel();
        var steps = Run("frames 60 W").Split("sound footstep").Length - 1;
        Assert.Equal(2, steps);
        Facings("Kaori");
        Run("keys UpArrow RightArrow");
        // Two keys give a velocity of 5 on each axis rather than 5 in all; its length is about
        // 7.07.
        Assert.Equal("(5.00, 0.00, 5.00)", Get<Rigidbody>("Kaori").velocity.ToString());
        var animator = Get<Animator>("Kaori");
        Assert.True(animator.GetBool("isWalking"));
        Run("keys E");
        Assert.False(animator.GetBool("isWalking"));
        Assert.True(animator.GetBool("isPushing"));
        Run("keys", "keys E");
        Assert.False(animator.GetBool("isPushing"));
    }

    [Fact]
    public void ThePhantomWalksNormalisedTurnsAndPushesWhileEIsHeld()
    {
        EnterLevel();
        Run("keys W D");
        // A normalised diagonal moves the phantom the same distance on X and Z, here 0.08 from its
        // start at x -100.
        Assert.Equal("(-99.92, 0.00, 0.08)", At("Phantom"));
        Facings("Phantom");
        var animator = Get<Animator>("Phantom");
        Assert.True(animator.GetBool("isWalking"));
        Run("keys E", "keys E");
        Assert.False(animator.GetBool("isWalking"));
        Assert.True(animator.GetBool("isPushing"));
        Run("keys");
        Assert.False(animator.GetBool("isPushing"));
    }

    [Fact]
    public void KaoriPushesAndPullsABoxAlongOneAxis()
    {
        EnterLevel();
        // Touching Hor puts Kaori in the box's trigger; E then joins the box and plays the start
        // sound.
        Assert.Contains("sound PushPullStart", Run("touch Kaori Hor", "keys E"));
        Assert.Same(Get<Rigidbody>("Box"), Get<FixedJoint>("Kaori").connectedBody);
        Run("frames 10 D W");
        // Ten frames of 0.02 s at speed 5 move Kaori 1 along X while Z stays at 0, and the box is
        // dragged by the same step.
        Assert.Equal("(1.00, 0.00, 0.00)", At("Kaori"));
        Assert.Equal("(1.00, 0.50, 2.00)", At("Box"));
        Assert.Equal(200, Yaw("Kaori"), 3);
        Assert.Contains("sound PushPullEnd", Run("keys E"));
        Assert.Same(Get<Rigidbody>("Anchor"), Get<FixedJoint>("Kaori").connectedBody);
        // Released, Kaori is free in position but not in rotation, and the box is held on X and Z
        // again, so pushing D leaves it at x 1.
        Assert.Equal(~RigidbodyConstraints.FreezePosition, Get<Rigidbody>("Kaori").constraints);
        Assert.Equal(~RigidbodyConstraints.FreezePositionY, Get<Rigidbody>("Box").constraints);
        Run("frames 10 D");
        Assert.Equal("(1.00, 0.50, 2.00)", At("Box"));
    }

    [Fact]
    public void TheAmuletCrossesToTheSpectralDimensionAndBack()
    {
        EnterLevel();
        var normal = Get<AudioSource>("AmbientNormal");
        var spectral = Get<AudioSource>("AmbientSpectral");
        Run("keys Q");
        Assert.Equal(1, Get<TpDimension>("Kaori").DimCheck);
        Assert.Equal("(-100.00, 0.00, 0.00)", At("Kaori"));
        Assert.Equal("(-96.00, 0.50, 4.00)", At("PinkBox1"));
        Run("keys Escape", "frames 5");
        // While paused the ambient volume stays at 0.98 and the spectral loop has not started.
        Assert.Equal(0.98f, normal.volume, 3);
        Assert.False(spectral.isPlaying);
        Run("keys Escape", "frames 110");
        Assert.True(spectral.isPlaying);
        Assert.Equal(1, spectral.volume);
        Assert.False(normal.isPlaying);
        // Two presses back to back flip twice and end in the spectral dimension, with only its
        // ambient loop playing once the fades have run.
        Run("keys Q", "keys", "keys Q", "frames 220");
        Assert.True(spectral.isPlaying);
        Assert.False(normal.isPlaying);
        Run("keys", "keys Q", "frames 110");
        Assert.Equal(0, Get<TpDimension>("Kaori").DimCheck);
        Assert.Equal("(0.00, 0.00, 0.00)", At("Kaori"));
        Assert.Equal("(4.00, 0.50, 4.00)", At("PinkBox1"));
        Assert.True(normal.isPlaying);
        Assert.Equal(1, normal.volume);
        Run("touch Kaori Hor", "keys E", "keys Q");
        Assert.Equal(0, Get<TpDimension>("Kaori").DimCheck);
        Assert.Equal("(0.00, 0.00, 0.00)", At("Kaori"));
        Assert.Equal("(4.00, 0.50, 4.00)", At("PinkBox1"));
    }

    [Fact]
    public void KeysOpenDoorsOnceAndSpin()
    {
        EnterLevel();
        float yaw = Yaw("Key2");
        Run("frames 10");
        // Ten frames at 90 degrees a second turn the key 10 × 0.02 × 90 = 18 degrees.
        Assert.Equal(yaw + 18, Yaw("Key2"), 3);
        // Without a key the no-key message is printed and both gate and door stay shown.
        Assert.Contains("No tienes la llave", Run("touch Kaori GateTrigger", "touch Kaori Door"));
        Assert.True(Shown("Gate"));
        Assert.True(Shown("Door"));
        var kaori = Get<PlayerController>("Kaori");
        // Leaving first stops the stay messages; then Key1 opens the gate and, on the next touch,
        // the door.
        Run("leave Kaori GateTrigger", "leave Kaori Door", "touch Kaori Key1", "touch Kaori GateTrigger");
        Assert.False(Shown("Gate"));
        Run("touch Kaori Door");
        Assert.False(Shown("Door"));
        foreach (var (key, door) in new[] { ("Key2", "Door2"), ("key3", "Door3") })
        {
            Assert.Contains("sound pickUp from pickUpAS", Run($"touch Kaori {key}"));
            Assert.True(kaori.hasKey);
            Assert.False(Shown(key));
            Run($"touch Kaori {door}");
            Assert.False(kaori.hasKey);
            Assert.False(Shown(door));
        }
    }

    [Fact]
    public void FragmentsAreTakenAndThePhantomsAreCopiedToKaori()
    {
        EnterLevel();
        float yaw = Yaw("SoulFragment_1");
        Assert.Contains("sound pickUpSpectral from spectralPickUpAS", Run("keys", "touch Kaori SoulFragment_1"));
        Assert.NotEqual(yaw, Yaw("SoulFragment_1"));
        Assert.True(Get<PlayerController>("Kaori").hasFragment1);
        Assert.False(Shown("SoulFragment_1"));
        Run("touch Phantom SoulFragment_2", "keys");
        Assert.False(Shown("SoulFragment_2"));
        Assert.True(Get<PlayerController>("Kaori").hasFragment2);
        Assert.False(Get<PlayerController>("Kaori").hasFragment3);
    }

    [Fact]
    public void KaorisKeyIsCopiedOntoThePhantom()
    {
        EnterLevel();
        var phantom = Get<PlayerController>("Phantom");
        Run("touch Kaori Key1", "keys");
        Assert.True(phantom.hasKey);
        Run("touch Kaori Door", "keys");
        Assert.False(phantom.hasKey);
    }

    [Fact]
    public void TheHudShowsFragmentsAndFollowsTheKey()
    {
        EnterLevel();
        Assert.DoesNotContain(new[] { "Fragment1Icon", "Fragment2Icon", "Fragment3Icon", "KeyIcon" }, Shown);
        Run("touch Phantom SoulFragment_1", "touch Kaori SoulFragment_2", "touch Kaori Key1", "keys");
        Assert.True(Shown("Fragment1Icon"));
        Assert.True(Shown("Fragment2Icon"));
        Assert.False(Shown("Fragment3Icon"));
        Assert.True(Shown("KeyIcon"));
        Run("touch Kaori Door", "keys");
        Assert.False(Shown("KeyIcon"));
    }

    [Fact]
    public void HintsShowInTheirTriggerAndDimension()
    {
        EnterLevel();
        var hints = new HashSet<string>();
        foreach (var trigger in new[] { "Tutorial1", "Amulet1", "Amulet2", "Power1" })
        {
            // Each hint trigger shows the popup after a frame and leaving hides it; the four texts
            // must all differ.
            Run($"touch Kaori {trigger}", "keys");
            Assert.True(Shown("PopUp"));
            hints.Add(Get<Text>("PopUp").text);
            Run($"leave Kaori {trigger}");
            Assert.False(Shown("PopUp"));
        }
        Assert.Equal(4, hints.Count);
        Run("keys Q", "touch Kaori Fantasma1", "keys");
        Assert.Equal("I can't move that box while I'm in this dimension", Get<Text>("PopUp").text);
        Assert.True(Shown("PopUp"));
    }

    [Fact]
    public void EachLevelPlaysItsOwnTrack()
    {
        EnterLevel();
        int before = 1;
        foreach (var level in new[] { 2, 3, 4, 3, 2, 1 })
        {
            // Right after the trigger the old track still plays; 110 frames later only the new one
            // plays, at full volume, with the old one at 0.
            Run($"touch Kaori LevelToGo{level}", $"leave Kaori LevelToGo{level}", "keys");
            Assert.True(Get<AudioSource>($"level{before}").isPlaying);
            Run("frames 110");
            for (int i = 1; i <= 4; i++) Assert.Equal(i == level, Get<AudioSource>($"level{i}").isPlaying);
            Assert.Equal(1, Get<AudioSource>($"level{level}").volume);
            Assert.Equal(0, Get<AudioSource>($"level{before}").volume);
            before = level;
        }
        Run("touch Kaori LevelToGo2", "touch Kaori LevelToGo1", "frames 220");
        for (int i = 1; i <= 4; i++) Assert.Equal(i == 1, Get<AudioSource>($"level{i}").isPlaying);
        Assert.Equal(1, Get<AudioSource>("level1").volume);
    }

    [Fact]
    public void TheCameraClosesHalfTheGapEachFrame()
    {
        EnterLevel();
        Run("keys D");
        // One frame with D moves Kaori 0.1 and the camera half of that; twenty frames without keys
        // then bring it to 0.10 at two decimals.
        Assert.Equal("(0.05, 10.00, -10.00)", At("Camera"));
        Run("frames 20");
        Assert.Equal("(0.10, 10.00, -10.00)", At("Camera"));
    }

    [Fact]
    public void PushPullJoinsOnlyABoxAheadFromInsideItsTriggers()
    {
        EnterLevel();
        var joint = Get<FixedJoint>("Kaori");
        Run("keys E");
        Assert.Same(Get<Rigidbody>("Anchor"), joint.connectedBody);
        // Facing S, away from the box at z 2, E inside Hor does not join it.
        Run("keys S", "touch Kaori Hor", "keys E");
        Assert.Same(Get<Rigidbody>("Anchor"), joint.connectedBody);
        Run("leave Kaori Hor", "keys W", "touch Kaori Ver", "keys E");
        // From Ver, facing the box, the join holds Kaori on X and frees the box only on Z.
        Assert.Equal(RigidbodyConstraints.FreezePositionX, Get<Rigidbody>("Kaori").constraints & RigidbodyConstraints.FreezePosition);
        Assert.Equal(~RigidbodyConstraints.FreezePositionZ, Get<Rigidbody>("Box").constraints);
        Run("leave Kaori Ver", "keys", "keys E");
        Assert.Same(Get<Rigidbody>("Anchor"), joint.connectedBody);
    }

    [Fact]
    public void HintsStayHiddenInTheOtherDimension()
    {
        EnterLevel();
        Run("touch Kaori Fantasma1", "keys");
        Assert.False(Shown("PopUp"));
        Run("leave Kaori Fantasma1", "keys Q", "touch Kaori Tutorial1", "keys");
        Assert.False(Shown("PopUp"));
    }
}
