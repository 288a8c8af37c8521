// Stand-in for the Unity engine's player loop, and the driver that the host part (the example and
// the tests) runs it with: Engine.Step and Engine.Reset. Not Unity's code; see ../README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long frame;
            public double time;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, double time)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<string> buildOrder = new List<string>();
        internal static bool inFrame;
        static bool instantiating;
        static long frame;
        internal static double time;
        static string pendingScene;
        internal static Scene activeScene = new Scene(null, -1);

        /// <summary>Forgets every object (one still held reads as destroyed), coroutine, pending destroy and load, and the static state.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            destroys.Clear();
            buildOrder.Clear();
            inFrame = instantiating = false;
            frame = 0;
            time = 0;
            pendingScene = null;
            activeScene = new Scene(null, -1);
            Time.timeScale = 1;
            Input.Clear();
            PlayerPrefs.Clear();
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            EventSystem.current = null;
        }

        /// <summary>Runs that many frames: Awake/Start, FixedUpdate, Update, coroutines, LateUpdate, end of frame.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                inFrame = true;
                AwakeUnder(null);
                foreach (var b in behaviours.ToArray())
                {
                    if (b.awoken && !b.started && Live(b))
                    {
                        b.started = true;
                        if (Call(b, "Start") is IEnumerator body) StartCoroutine(b, body);
                    }
                }
                // Here FixedUpdate runs once per frame whenever the time scale is above zero.
                // Unity instead runs it zero or more times per frame on a fixed timestep.
                if (Time.timeScale > 0) Broadcast("FixedUpdate");
                Broadcast("Update");
                RunRoutines();
                Broadcast("LateUpdate");
                EndFrame();
            }
        }

        static void EndFrame()
        {
            time += Time.deltaTime;
            foreach (var d in destroys.ToArray())
            {
                if (d.time <= time + 1e-6)
                {
                    destroys.Remove(d);
                    DestroyNow(d.target);
                }
            }
            if (pendingScene != null) OpenScene();
            Input.ClearEdges();
            frame++;
            inFrame = false;
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static bool Under(GameObject go, GameObject root) =>
            root is null || ReferenceEquals(go, root) || (go.transform.parent is not null && Under(go.transform.parent.gameObject, root));

        static void Broadcast(string message)
        {
            foreach (var b in behaviours.ToArray())
                if (b.started && Live(b)) Call(b, message);
        }

        internal static void Register(Component c)
        {
            if (c is not MonoBehaviour b) return;
            behaviours.Add(b);
            // Outside a frame, Awake waits for the next Step. In Unity, AddComponent calls Awake
            // at once.
            if (inFrame && !instantiating) AwakeUnder(b.gameObject);
        }

        /// <summary>Awake for every waiting behaviour on an active object at or under root (all when null), in the order added.</summary>
        internal static void AwakeUnder(GameObject root)
        {
            foreach (var b in behaviours.ToArray())
            {
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy && Under(b.gameObject, root))
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
        }

        static MethodInfo Find(Type type, string name, int arguments)
        {
            if (methods.TryGetValue((type, name, arguments), out var found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == arguments) { found = m; break; }
                }
            }
            return methods[(type, name, arguments)] = found;
        }

        static object Call(MonoBehaviour b, string name, params object[] arguments)
        {
            var method = Find(b.GetType(), name, arguments.Length);
            if (method == null) return null;
            try
            {
                return method.Invoke(b, arguments);
            }
            catch (TargetInvocationException e)
            {
                // As the engine does, an exception in a script is logged and the frame goes on.
                Console.Error.WriteLine($"{b.GetType().Name}.{name}: {e.InnerException}");
                return null;
            }
        }

        internal static void Send(GameObject go, string name, object value)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && Live(b)) Call(b, name, value);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy) return null;
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
            return new Coroutine();
        }

        static void Advance(Routine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"{routine.owner.GetType().Name} coroutine: {e}");
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = inFrame ? frame + 1 : frame;
            // Only WaitForSeconds is honoured. Any other yielded value, a Coroutine included,
            // resumes the next frame, unlike Unity, which waits for a yielded Coroutine to finish.
            routine.time = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToArray())
            {
                if (routines.Contains(r) && r.frame <= frame && r.time <= time + 1e-6) Advance(r);
            }
        }

        internal static void StopCoroutine(IEnumerator body) => routines.RemoveAll(r => r.body == body);

        internal static void StopCoroutines(Component owner) => routines.RemoveAll(r => r.owner == owner);

        internal static void StopCoroutinesUnder(GameObject root) =>
            routines.RemoveAll(r => r.owner.destroyed || Under(r.owner.gameObject, root));

        internal static GameObject Instantiate(GameObject original, Vector3 position, Transform parent)
        {
            instantiating = true;
            GameObject copy = Copy(original);
            instantiating = false;
            copy.transform.position = position;
            copy.transform.parent = parent;
            if (inFrame) AwakeUnder(copy);
            return copy;
        }

        static GameObject Copy(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.localScale = original.transform.localScale;
            copy.transform.position = original.transform.position;
            foreach (var c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                var clone = c.Copy();
                // MemberwiseClone copies fields as they are, so references into the original's
                // hierarchy still point there. Unity instead redirects such references to the
                // copy.
                if (clone is MonoBehaviour b) b.awoken = b.started = false;
                copy.Attach(clone);
            }
            foreach (var child in original.transform.children.ToArray())
                Copy(child.gameObject).transform.parent = copy.transform;
            return copy;
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target is not null) destroys.Add((target, time + delay));
        }

        static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                go.transform.parent = null;
                // Destroyed scripts are sent no OnDisable or OnDestroy, unlike Unity.
                foreach (var c in go.components) c.destroyed = true;
                go.destroyed = true;
                objects.Remove(go);
                StopCoroutinesUnder(go);
            }
            else if (target is Component c && c is not Transform)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                StopCoroutines(c);
            }
            if (target is MonoBehaviour || target is GameObject) behaviours.RemoveAll(b => b.destroyed);
        }

        internal static void LoadScene(string name)
        {
            pendingScene = name;
            // Outside a frame the scene opens at once. In Unity, LoadScene completes in the next
            // frame.
            if (!inFrame) OpenScene();
        }

        internal static string SceneName(int buildIndex) => buildOrder[buildIndex];

        static void OpenScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            // Build indices follow the order in which scenes are first loaded. Unity instead takes
            // them from the build settings.
            if (!buildOrder.Contains(name)) buildOrder.Add(name);
            activeScene = new Scene(name, buildOrder.IndexOf(name));
        }
    }
}
