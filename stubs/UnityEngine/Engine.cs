// A plain stand-in for the Unity engine: the host part that no script calls. It runs the frame loop,
// sends the messages that Unity finds by name, sends trigger messages between overlapping colliders
// and loads scenes, letting the host lay out each loaded scene's objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Called with the scene's name after a load, to lay out its objects.</summary>
        public static Action<string> layout;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit { get; internal set; }

        internal static IEnumerable<Collider2D> colliders =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled && c.hasArea);

        /// <summary>Drops the old scene's objects and lays out the scene with that build index.</summary>
        public static void Load(int sceneBuildIndex)
        {
            objects.Clear();
            touching.Clear();
            SceneManager.pending = -1;
            SceneManager.active = SceneManager.buildScenes[sceneBuildIndex];
            layout?.Invoke(SceneManager.active);
        }

        /// <summary>One frame of 1/60 s with these keys held.</summary>
        public static void Frame(params KeyCode[] held)
        {
            Input.Hold(held);
            Time.frameCount++;
            foreach (MonoBehaviour behaviour in Live())
            {
                Awake(behaviour);
                if (behaviour.enabled && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            if (Time.timeScale > 0)
            {
                SendAll("FixedUpdate");
            }
            Triggers();
            SendAll("Update");
            SendAll("LateUpdate");
            if (SceneManager.pending >= 0)
            {
                Load(SceneManager.pending);
            }
        }

        internal static void Awake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
        }

        private static List<MonoBehaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        private static void SendAll(string message)
        {
            foreach (MonoBehaviour behaviour in Live())
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, message);
                }
            }
        }

        private static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>
        /// Enter, Stay and Exit for each pair of overlapping colliders of different objects, where one
        /// is a trigger and one of the objects has a Rigidbody2D; both objects' scripts get the other's
        /// collider.
        /// </summary>
        private static void Triggers()
        {
            List<Collider2D> all = colliders.ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
                        && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && Overlap(a, b))
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach (var pair in now)
            {
                SendPair(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            }
            foreach (var pair in touching.Where(p => !now.Contains(p)))
            {
                SendPair(pair, "OnTriggerExit2D");
            }
            touching = now;
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            var (aMin, aMax) = a.box;
            var (bMin, bMax) = b.box;
            return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y;
        }

        private static void SendPair((Collider2D a, Collider2D b) pair, string message)
        {
            SendTo(pair.a.gameObject, message, pair.b);
            SendTo(pair.b.gameObject, message, pair.a);
        }

        private static void SendTo(GameObject target, string message, Collider2D other)
        {
            if (!target.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, other);
            }
        }
    }
}
