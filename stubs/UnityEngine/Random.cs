// Stands in for the Unity engine: random numbers.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        // from min up to max
        public static float Range(float min, float max)
        {
            // Never returns max, unlike Unity.
            return min + (float)generator.NextDouble() * (max - min);
        }

        // max left out
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }
}
