// Stand-in for Unity's player loop, scene roots, deferred destroy, Instantiate, coroutines, Time,
// Random and Debug, written for this project so the game's scripts run without Unity. The host
// program drives it with Engine.Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float wait)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int awakeDeferred;

        /// <summary>Clears every object, scene, touch, saved key and ad state, for a fresh launch.</summary>
        public static void Reset()
        {
            roots.Clear();
            kept.Clear();
            toDestroy.Clear();
            coroutines.Clear();
            awakeDeferred = 0;
            Physics2D.touching.Clear();
            SceneManager.Reset();
            Input.SetTouches();
            PlayerPrefs.FilePath = null;
            Advertisements.Advertisement.Reset();
        }

        /// <summary>One frame: Start, FixedUpdate, physics, Update, coroutines, destroys, scene load.</summary>
        public static void Frame()
        {
            foreach (var b in Behaviours().Where(b => b.awoken && !b.started && Live(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in Behaviours().Where(b => b.started && Live(b))) Call(b, "FixedUpdate");
            Physics2D.Step(Time.deltaTime);
            foreach (var b in Behaviours().Where(b => b.started && Live(b))) Call(b, "Update");
            RunCoroutines();
            foreach (var g in toDestroy.ToList()) Remove(g);
            toDestroy.Clear();
            SceneManager.LoadPending();
        }

        static bool Live(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        /// <summary>Every object active in the scene, parents before children.</summary>
        public static IEnumerable<GameObject> ActiveObjects() => roots.ToList().SelectMany(Tree).Where(g => g.activeInHierarchy);

        static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        static List<MonoBehaviour> Behaviours() => ActiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Send(GameObject g, string method, object arg)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Call(b, method, arg);
        }

        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                method = methods[key] = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        /// <summary>Awake for each behaviour under g that is now active in the scene, once.</summary>
        internal static void Awake(GameObject g)
        {
            if (awakeDeferred > 0 || !g.activeInHierarchy) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var child in g.transform.children.ToList()) Awake(child.gameObject);
        }

        /// <summary>The game only destroys whole objects; they go at the end of the frame.</summary>
        internal static void Destroy(Object obj)
        {
            // A component passed here fails this cast with InvalidCastException, whereas Unity's
            // Destroy removes just that component.
            var g = (GameObject)obj;
            if (!toDestroy.Contains(g)) toDestroy.Add(g);
        }

        internal static void Keep(GameObject g) => kept.Add(g);

        static void Remove(GameObject g)
        {
            if (g.destroyed) return;
            foreach (var part in Tree(g))
            {
                // No OnDestroy message is sent here, unlike in Unity; the object and its parts are
                // only flagged and unlinked.
                part.destroyed = true;
                part.components.ForEach(c => c.destroyed = true);
            }
            if (g.transform.parent is null) roots.Remove(g); else g.transform.parent.children.Remove(g.transform);
            kept.Remove(g);
        }

        /// <summary>Builds a scene: the objects it creates wake together once all are wired.</summary>
        internal static void Load(Action build)
        {
            foreach (var g in roots.Where(g => !kept.Contains(g)).ToList()) Remove(g);
            awakeDeferred++;
            build();
            awakeDeferred--;
            foreach (var g in roots.ToList()) Awake(g);
        }

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = (original as GameObject) ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            awakeDeferred++;
            var copy = Copy(source, null, map);
            awakeDeferred--;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (var type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Every instance field is copied, private ones included, unless it is
                        // marked NonSerialized. Unity's Instantiate copies only serialized fields,
                        // so there a private field without SerializeField starts at its default.
                        if (field.IsDefined(typeof(NonSerializedAttribute))) continue;
                        var value = field.GetValue(pair.Key);
                        if (value is Object inside && map.TryGetValue(inside, out var copied)) value = copied;
                        field.SetValue(pair.Value, value);
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Awake(copy);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name, whereas Unity appends "(Clone)" to it.
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            if (parent != null) copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in source.transform.children.ToList()) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            coroutines.Add((owner, routine, 0f));
            Advance(coroutines.Count - 1);
        }

        static void RunCoroutines()
        {
            for (int i = coroutines.Count - 1; i >= 0; i--)
            {
                var (owner, routine, wait) = coroutines[i];
                if (owner.destroyed || !owner.gameObject.activeInHierarchy)
                {
                    coroutines.RemoveAt(i);
                }
                else if ((wait -= Time.deltaTime) > 0)
                {
                    coroutines[i] = (owner, routine, wait);
                }
                else
                {
                    Advance(i);
                }
            }
        }

        static void Advance(int i)
        {
            var (owner, routine, _) = coroutines[i];
            if (routine.MoveNext())
            {
                // Only WaitForSeconds delays a routine. Any other yield, including a nested
                // IEnumerator, resumes it the next frame, whereas Unity first runs a yielded
                // nested routine to its end.
                coroutines[i] = (owner, routine, routine.Current is WaitForSeconds w ? w.seconds : 0f);
            }
            else
            {
                coroutines.RemoveAt(i);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at a sixtieth of a second, whereas Unity's deltaTime is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) => generator = new System.Random(seed);
        /// <summary>
        /// NextDouble stays below 1, so maxInclusive itself is never returned, although Unity's
        /// float Range can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }
}
