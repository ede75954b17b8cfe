using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and GlobalVar are shared by all tests
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FireworksTests
{
    private static readonly SoundController soundController;
    private static readonly GameObject[] fireworks = new GameObject[3];

    // The scene as the game builds it: a SoundController and the firework prefabs
    static FireworksTests()
    {
        GameObject soundObject = new GameObject("SoundController");
        soundObject.AddComponent<AudioSource>();
        soundController = soundObject.AddComponent<SoundController>();
        soundController.shootSounds = new AudioClip[] { new AudioClip("Shoot0"), new AudioClip("Shoot1") };
        soundController.explodeSounds = new AudioClip[] { new AudioClip("Explode0"), new AudioClip("Explode1") };
        for (int i = 0; i < fireworks.Length; i++)
        {
            fireworks[i] = new GameObject("Shape" + i);
            fireworks[i].AddComponent<ParticleAnimator>();
            // maxSize 2 is the base the size test multiplies. It also expects the templates to
            // stay at 2, so any change must land on the copy only.
            fireworks[i].AddComponent<ParticleEmitter>().maxSize = 2f;
        }
    }

    /// <summary>
    /// Everything printed while the action runs lands in the returned string instead of the
    /// console: Instantiate, Destroy, sounds and print.
    /// </summary>
    private static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        action();
        Console.SetOut(console);
        return output.ToString();
    }

    private static GameObject FindBurst()
    {
        // Finds a live copy of any template by the "(Clone)" suffix Instantiate adds, in template
        // order. It gives null once the copy's destroy time has passed and the loop removed it.
        return fireworks.Select(firework => GameObject.Find(firework.name + "(Clone)")).FirstOrDefault(burst => burst != null);
    }

    // Shoots a rocket from (0, 0, 0) and runs frames until its burst is gone, then 1 s more
    private static (string output, ShootFireworks rocket, GameObject burst, float life) Shoot(Vector3 target)
    {
        ShootFireworks rocket = new GameObject("Rocket").AddComponent<ShootFireworks>();
        rocket.fireworks = fireworks;
        GameObject burst = null;
        float burstTime = 0;
        string output = Output(() =>
        {
            rocket.SetTarget(target);
            // At most 200 steps (4 s) for the burst to appear; burstTime then holds the game time
            // it was first seen.
            for (int step = 0; step < 200 && burst == null; step++)
            {
                PlayerLoop.RunFixedStep();
                burst = FindBurst();
            }
            burstTime = Time.time;
            // Up to 300 steps (6 s) while the burst lives. The Time.time difference is its life to
            // within one 0.02 s step, hence the ±0.03 range in the size test.
            for (int step = 0; step < 300 && FindBurst() != null; step++)
                PlayerLoop.RunFixedStep();
            burstTime = Time.time - burstTime;
            // One more second of steps lets the shot finish before Assert.Null checks that no
            // clone is left alive.
            for (int step = 0; step < 50; step++)
                PlayerLoop.RunFixedStep();
        });
        Assert.Null(FindBurst());
        return (output, rocket, burst, burstTime);
    }

    private static Vector3 Position(GameObject gameObject)
    {
        return ((Transform)gameObject.GetComponent(typeof(Transform))).position;
    }

    [Fact]
    public void SharedStateHoldsSixteenSchemesOfFiveColours()
    {
        // Getting the same object twice shows Instance is shared; a burst's colorAnimation must be
        // one of these 16 schemes of 5 colours.
        Assert.Same(GlobalVar.Instance, GlobalVar.Instance);
        Assert.Equal(16, GlobalVar.Instance.partColors.Length);
        Assert.All(GlobalVar.Instance.partColors, scheme => Assert.Equal(5, scheme.Length));
    }

    [Fact]
    public void SettingsDefaultWhenUnsavedAndComeBackWhenSaved()
    {
        GlobalVar settings = GlobalVar.Instance;
        File.Delete("PlayerPrefs.txt");
        // With the file deleted every key is missing. Setting size 2 first means reading back 1
        // proves LoadGamePrefs overwrote it.
        settings.settingsSize = 2;
        settings.LoadGamePrefs();
        Assert.Equal((1, 1, "BirdsNest"), (settings.settingsSize, settings.settingsSoundOnOff, settings.settingsBgName));
        // GetInt reads PlayerPrefs.txt directly, so this shows the default was also written out.
        Assert.Equal(1, PlayerPrefs.GetInt("SavedSize"));

        (settings.settingsSize, settings.settingsSoundOnOff, settings.settingsBgName) = (0, 0, "Lake");
        settings.SaveGamePrefs();
        (settings.settingsSize, settings.settingsSoundOnOff, settings.settingsBgName) = (1, 1, "BirdsNest");
        // Fields are reset to the defaults before loading, so 0, 0 and "Lake" can only come from
        // the file.
        settings.LoadGamePrefs();
        Assert.Equal((0, 0, "Lake"), (settings.settingsSize, settings.settingsSoundOnOff, settings.settingsBgName));
        // Leaves GlobalVar at its defaults for later tests.
        File.Delete("PlayerPrefs.txt");
        settings.LoadGamePrefs();
    }

    /// <summary>
    /// Each row is a size setting, the factor expected on the template's maxSize and the expected
    /// burst life. For example, size 2 expects maxSize 2 × 1.5 = 3 and a life near 4.5 s.
    /// </summary>
    [Theory]
    [InlineData(1, 1f, 3.5f)]
    [InlineData(0, 0.75f, 2.5f)]
    [InlineData(2, 1.5f, 4.5f)]
    public void RocketFliesToTargetAndBurstsBySize(int size, float glowRate, float glowDelay)
    {
        GlobalVar.Instance.settingsSize = size;
        Vector3 target = new Vector3(2, 5, 0);
        var shot = Shoot(target);
        // Reset before the assertions, so a failure below still leaves size 1 for other tests.
        GlobalVar.Instance.settingsSize = 1;

        Assert.Equal(0, Position(shot.burst).z);
        Assert.True(Vector3.Distance(target, Position(shot.burst)) < 0.05f);
        Assert.Contains(((ParticleAnimator)shot.burst.GetComponent(typeof(ParticleAnimator))).colorAnimation, GlobalVar.Instance.partColors);
        Assert.Equal(2f * glowRate, ((ParticleEmitter)shot.burst.GetComponent(typeof(ParticleEmitter))).maxSize);
        Assert.All(fireworks, firework => Assert.Equal(2f, ((ParticleEmitter)firework.GetComponent(typeof(ParticleEmitter))).maxSize));
        Assert.InRange(shot.life, glowDelay - 0.03f, glowDelay + 0.03f);
        // Finds the copied template from the clone's name. It then expects that template's explode
        // message and clip shape % 2, so shape 2 plays Explode0.
        int shape = Array.FindIndex(fireworks, firework => firework.name + "(Clone)" == shot.burst.name);
        Assert.Contains("Explode fireworks:" + fireworks[shape].name + "\n", shot.output);
        Assert.Contains("Play sound Explode" + shape % 2, shot.output);
    }

    [Fact]
    public void RocketPastItsTargetOffThePlaneBurstsOnceOnThePlane()
    {
        // steps of 0.33 never come within 0.05 of the target
        var shot = Shoot(new Vector3(0, 20, 5));

        // The burst lies just past y 20 and sits on the z = 0 plane, while the rocket has gone on
        // to z 5 to 5.5. Assert.Single shows one explosion, not one per later step.
        Assert.InRange(Position(shot.burst).y, 20f, 20.5f);
        Assert.Equal(0, Position(shot.burst).z);
        Assert.InRange(shot.rocket.transform.position.z, 5f, 5.5f);
        Assert.Single(shot.output.Split('\n'), line => line.StartsWith("Explode fireworks:"));
    }

    [Fact]
    public void SoundsPlayTheirClipsUnlessSoundIsOff()
    {
        // Either shoot clip may play. With two explode clips, 5 is expected to give Explode1, as
        // shape % 2 does in the size test.
        Assert.Matches("^Play sound Shoot[01] at volume 1\\s*$", Output(soundController.PlayShootSound));
        Assert.Matches("^Play sound Explode1 at volume 1\\s*$", Output(() => soundController.PlayExplodeSound(5)));

        // With 0, neither call may print anything, and the flag is set back to 1 afterwards.
        GlobalVar.Instance.settingsSoundOnOff = 0;
        Assert.Empty(Output(soundController.PlayShootSound));
        Assert.Empty(Output(() => soundController.PlayExplodeSound(0)));
        GlobalVar.Instance.settingsSoundOnOff = 1;
    }
}
