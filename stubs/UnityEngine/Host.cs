// Stand-in for the part of the Unity engine that runs the scripts (not a Unity class): one frame calls Awake (once),
// Start (once, before the first Update) and Update on every live MonoBehaviour whose object is active in the
// hierarchy; DestroyAll clears the scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>
        /// A snapshot of the objects in the scene.
        /// </summary>
        public static IEnumerable<GameObject> LiveObjects { get { return GameObject.live.ToArray(); } }

        /// <summary>
        /// Behaviours added during the frame wait for the next one. Every Awake due runs before every Start, and every
        /// Start before every Update, as in Unity.
        /// </summary>
        public static void RunFrame()
        {
            List<MonoBehaviour> behaviours = GameObject.live.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
                if (Runs(behaviour) && awoken.Add(behaviour))
                    Call(behaviour, "Awake");
            foreach (MonoBehaviour behaviour in behaviours)
                if (Runs(behaviour) && awoken.Contains(behaviour) && started.Add(behaviour))
                    Call(behaviour, "Start");
            foreach (MonoBehaviour behaviour in behaviours)
                if (Runs(behaviour) && started.Contains(behaviour))
                    Call(behaviour, "Update");
        }

        /// <summary>
        /// Destroys every live object (a scene change).
        /// </summary>
        public static void DestroyAll()
        {
            foreach (GameObject liveObject in GameObject.live.ToArray())
                Object.Destroy(liveObject);
            awoken.Clear();
            started.Clear();
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour != null && behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Calls the parameterless method of that name, of any visibility, declared on the script's class or a base.
        /// </summary>
        static void Call(MonoBehaviour behaviour, string methodName)
        {
            for (System.Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
