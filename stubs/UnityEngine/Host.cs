// Stand-in for the Unity engine, which these machines lack: only what the game's scripts use.
// Time, and the host's frame loop that the start program and the tests run.
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        private static double gameTime, loopTime;

        public static float timeScale { get; set; } = 1f;
        public static float time { get { return (float)gameTime; } }
        public static float deltaTime { get; private set; }
        // Unscaled time of the frame loop, not the wall clock.
        public static float realtimeSinceStartup { get { return (float)loopTime; } }
        public static int frameCount { get; private set; }

        internal static void Tick()
        {
            frameCount++;
            deltaTime = Host.FrameStep * timeScale;
            gameTime += deltaTime;
            loopTime += Host.FrameStep;
        }
    }

    public static class Host
    {
        // A power of two, so that frame times add up exactly.
        public const float FrameStep = 1f / 128f;

        // One frame: Start once for new scripts, triggers, Update, then coroutines.
        public static void Frame()
        {
            Time.Tick();
            MonoBehaviour[] scripts = GameObject.Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
            foreach (MonoBehaviour b in scripts.Where(b => !b.started))
            {
                b.started = true;
                if (b)
                    b.Call("Start");
            }
            Collider.CheckTriggers();
            foreach (MonoBehaviour b in scripts)
                if (b && b.gameObject.activeInHierarchy)
                    b.Call("Update");
            Coroutine.Step();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < (int)System.Math.Round(seconds / FrameStep); i++)
                Frame();
        }
    }
}
