// Stands in for the Unity engine: the components that the scripts use.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return (Transform)gameObject.GetComponent(typeof(Transform)); }
        }

        public AudioSource audio
        {
            get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); }
        }

        internal void CopyTo(GameObject owner)
        {
            // The copy is shallow, so a clone shares arrays with its original; Unity's Instantiate
            // copies serialized arrays.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            owner.components.Add(copy);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(Vector3 translation)
        {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }
    }

    // Start and FixedUpdate are called by name by the PlayerLoop
    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    // Stands in for the sound device: it names the clip that would be heard
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("Play sound " + clip.name + " at volume " + volumeScale);
        }
    }

    // Particles hold their settings; nothing is drawn
    public class ParticleAnimator : Component
    {
        public Color[] colorAnimation;
    }

    public class ParticleEmitter : Component
    {
        public float maxSize;
        public float maxEnergy;
        public float maxEmission;
    }
}
