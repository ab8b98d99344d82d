// Stand-in for Unity: the host's part, not Unity's API. It holds the one running scene and runs
// its frames as the engine would.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>
        /// Runs one frame: Start once on each enabled MonoBehaviour of an active object that has
        /// not started, then Update on each; then lets go the buttons and keys of that frame.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject obj in objects)
            {
                foreach (Component component in obj.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Live(behaviour) && started.Add(behaviour))
                {
                    Method(behaviour, "Start")?.Invoke(behaviour, null);
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Live(behaviour) && started.Contains(behaviour))
                {
                    Method(behaviour, "Update")?.Invoke(behaviour, null);
                }
            }
            Input.Release();
        }

        /// <summary>
        /// Empties the scene, with the keys pressed and the scene loaded.
        /// </summary>
        public static void Clear()
        {
            objects.Clear();
            started.Clear();
            Input.Release();
            SceneManagement.SceneManager.active = default;
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeSelf && objects.Contains(behaviour.gameObject);
        }

        internal static MethodInfo Method(Component component, string name)
        {
            return component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
    }
}
