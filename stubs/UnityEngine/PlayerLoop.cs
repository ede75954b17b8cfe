// Stands in for the Unity engine: the game time and the loop that runs the scene's fixed steps.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime
        {
            // Here this is always 0.02 s. Unity gives the fixed step only inside FixedUpdate, and
            // the length of the current frame elsewhere.
            get { return 0.02f; }
        }
    }

    public static class PlayerLoop
    {
        internal static readonly List<GameObject> liveObjects = new List<GameObject>();
        internal static readonly Dictionary<GameObject, float> destroyTimes = new Dictionary<GameObject, float>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // One fixed step: Start for new behaviours, FixedUpdate for all, then time advances and due objects go
        public static void RunFixedStep()
        {
            List<MonoBehaviour> behaviours = liveObjects.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (started.Add(behaviour))
                    Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
                Call(behaviour, "FixedUpdate");

            Time.time += Time.deltaTime;
            foreach (KeyValuePair<GameObject, float> destroyTime in destroyTimes.ToList())
            {
                if (destroyTime.Value <= Time.time)
                {
                    liveObjects.Remove(destroyTime.Key);
                    destroyTimes.Remove(destroyTime.Key);
                }
            }
        }

        private static void Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(behaviour, null);
        }
    }
}
