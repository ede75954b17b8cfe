/*
 * Builds the scene by hand and then drives it. Settings are loaded first. Then come a sound object
 * and three firework templates. Each command-line argument gets a rocket that shares the template
 * array, has its target set and plays a shoot sound. Only after all rockets exist does the
 * fixed-step loop run, so every script with a Start gets it in the same first step.
 */
using System.Globalization;
using UnityEngine;

// Plays Unity's part: builds the scene's objects, shoots a rocket at each target "x,y" and runs the frames
public static class Program
{
    public static void Main(string[] args)
    {
        GlobalVar.Instance.LoadGamePrefs();

        GameObject soundObject = new GameObject("SoundController");
        // The AudioSource sits on the same object as the SoundController, which is where the
        // Component.audio property looks for one.
        soundObject.AddComponent<AudioSource>();
        SoundController soundController = soundObject.AddComponent<SoundController>();
        soundController.shootSounds = new AudioClip[] { new AudioClip("ShootWhistle"), new AudioClip("ShootHiss") };
        soundController.explodeSounds = new AudioClip[] { new AudioClip("ExplodeBoom"), new AudioClip("ExplodeCrackle") };

        string[] shapes = { "Peony", "Willow", "Ring" };
        GameObject[] fireworks = new GameObject[shapes.Length];
        for (int i = 0; i < shapes.Length; i++)
        {
            fireworks[i] = new GameObject(shapes[i]);
            // These objects only serve as originals to copy: they carry no MonoBehaviour, so the
            // player loop calls nothing on them.
            fireworks[i].AddComponent<ParticleAnimator>();
            ParticleEmitter emitter = fireworks[i].AddComponent<ParticleEmitter>();
            emitter.maxSize = 0.5f;
            emitter.maxEnergy = 2f;
            emitter.maxEmission = 200f;
        }

        foreach (string target in args)
        {
            // "2.5,4" gives (2.5, 4, 0), and InvariantCulture keeps the dot as the decimal point
            // on any machine. An argument without a comma leaves one entry, so coordinates[1]
            // throws IndexOutOfRangeException. A third value is ignored, and z is always 0.
            string[] coordinates = target.Split(',');
            ShootFireworks rocket = new GameObject("Rocket").AddComponent<ShootFireworks>();
            // Every rocket gets the same array of templates.
            rocket.fireworks = fireworks;
            rocket.SetTarget(new Vector3(float.Parse(coordinates[0], CultureInfo.InvariantCulture),
                                         float.Parse(coordinates[1], CultureInfo.InvariantCulture), 0));
            soundController.PlayShootSound();
        }

        // 7 s of game time: a rocket flies for about 1.3 s, a burst lasts at most 4.5 s
        for (int step = 0; step < 350; step++)
            PlayerLoop.RunFixedStep();
    }
}
