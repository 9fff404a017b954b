// Stand-in for the engine's player loop, which the example and the tests drive: each Step sends
// Start (before a script's first Update), FixedUpdate, Update, LateUpdate and OnGUI (twice, as the
// layout and repaint events) to the live scripts, then destroys what Destroy deferred.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Frames
    {
        private static readonly List<GameObject> gameObjects = new List<GameObject>();

        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        private static readonly List<Object> deferred = new List<Object>();

        internal static void Register(GameObject go) => gameObjects.Add(go);

        internal static void Register(MonoBehaviour mb) => behaviours.Add(mb);

        internal static void Defer(Object obj) => deferred.Add(obj);

        internal static IEnumerable<GameObject> Live()
        {
            gameObjects.RemoveAll(go => go.destroyed);
            return gameObjects;
        }

        public static void Step()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            behaviours.RemoveAll(mb => mb.destroyed);
            MonoBehaviour[] live = behaviours.ToArray();
            foreach (MonoBehaviour mb in live)
            {
                if (!mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    mb.Send("Start");
                }
            }
            Send(live, "FixedUpdate");
            Send(live, "Update");
            Send(live, "LateUpdate");
            for (int pass = 0; pass < 2; pass++)
            {
                GUI.labels.Clear();
                Send(live, "OnGUI");
            }
            EndFrame();
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        /// <summary>
        /// Destroys every live object at once and rewinds the clock, as loading an empty scene does.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in gameObjects.ToArray())
            {
                go.DestroyNow();
            }
            gameObjects.Clear();
            behaviours.Clear();
            deferred.Clear();
            GUI.labels.Clear();
            Time.frameCount = 0;
            Time.time = 0f;
        }

        private static void Send(MonoBehaviour[] live, string message)
        {
            foreach (MonoBehaviour mb in live)
            {
                if (mb.started && mb.isActiveAndEnabled)
                {
                    mb.Send(message);
                }
            }
        }

        private static void EndFrame()
        {
            while (deferred.Count > 0)
            {
                Object[] batch = deferred.ToArray();
                deferred.Clear();
                foreach (Object obj in batch)
                {
                    obj.DestroyNow();
                }
            }
        }
    }
}
