// Stand-in for the Unity engine: the host's side of it, which Unity does not have. The host
// registers and loads scenes, passes the player's pointer and keys, and runs frames on a
// simulated clock; this class runs the scripts' life cycle, coroutines and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        public static readonly List<string> log = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string activeScene, pendingScene;
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static bool building;

        public static void Register(string sceneName, Action build) { scenes[sceneName] = build; }

        // Makes an object a prefab asset: in no scene, never alive, only copied by Instantiate.
        public static void Asset(GameObject prefab) { prefab.asset = true; }

        // Loads a scene at once, as Unity loads the first one: every object not kept with
        // DontDestroyOnLoad is destroyed, the scene is built, then its active objects wake.
        public static void Load(string sceneName)
        {
            foreach (GameObject root in objects.Where(o => o.transform.parent == null && !o.persistent).ToList()) Destroy(root);
            activeScene = sceneName;
            int first = objects.Count;
            building = true;
            scenes[sceneName]();
            building = false;
            foreach (GameObject gameObject in objects.Skip(first).ToList())
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (gameObject.activeInHierarchy) Wake(behaviour);
                }
            }
        }

        public static void Frame()
        {
            if (pendingScene != null)
            {
                string sceneName = pendingScene;
                pendingScene = null;
                Load(sceneName);
            }
            Time.frameCount++;
            // Time advances exactly 0.02 s per frame, on a simulated clock, not with real time as
            // in Unity.
            Time.time = (float)(Time.frameCount * (double)frameTime);
            Time.deltaTime = frameTime;
            // Only Start and Update are sent each frame; Unity also sends LateUpdate and
            // FixedUpdate, which no script receives here.
            List<MonoBehaviour> behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && Running(behaviour))
                {
                    behaviour.started = true;
                    Invoke(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && Running(behaviour)) Invoke(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.done && coroutine.frame < Time.frameCount && Time.time >= coroutine.resumeAt - 1e-4f) Advance(coroutine);
            }
            DG.Tweening.TweenRunner.Update(frameTime);
            Input.mouseUp = false;
            Input.keyDown = null;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Frame();
        }

        // The pointer moved to a screen position, then one frame.
        public static void Move(Vector3 position)
        {
            Input.mousePosition = position;
            Frame();
        }

        // A mouse release at a screen position, for one frame.
        public static void Click(Vector3 position)
        {
            Input.mouseUp = true;
            Move(position);
        }

        // A key pressed for one frame.
        public static void Key(KeyCode key)
        {
            Input.keyDown = key;
            Frame();
        }

        // Ends everything: objects, coroutines, tweens, saved data and the log.
        public static void Clear()
        {
            foreach (GameObject gameObject in objects.ToList()) Destroy(gameObject);
            coroutines.Clear();
            DG.Tweening.TweenRunner.Clear();
            PlayerPrefs.DeleteAll();
            log.Clear();
            pendingScene = activeScene = null;
            Time.time = Time.frameCount = 0;
        }

        private static bool Running(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (building) return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Invoke(behaviour, "Awake");
            }
            if (!behaviour.live && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.live = true;
                Invoke(behaviour, "OnEnable");
            }
        }

        internal static void Sleep(MonoBehaviour behaviour)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.owner == behaviour).ToList()) Stop(coroutine);
            if (building || !behaviour.live) return;
            behaviour.live = false;
            Invoke(behaviour, "OnDisable");
        }

        // Wakes or puts to sleep an object and those of its children that follow it.
        internal static void Propagate(GameObject gameObject, bool active)
        {
            if (building || gameObject.activeInHierarchy != active) return;
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (active) Wake(behaviour); else Sleep(behaviour);
            }
            foreach (Transform child in gameObject.transform)
            {
                if (child.gameObject.activeSelf) Propagate(child.gameObject, active);
            }
        }

        internal static void Destroy(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform) Destroy(child.gameObject);
            // Destroyed scripts get OnDisable through Sleep but never OnDestroy, which Unity sends
            // when it destroys a script.
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>()) Sleep(behaviour);
            foreach (Component component in gameObject.components) component.destroyed = true;
            gameObject.destroyed = true;
            if (gameObject.transform.parent != null) gameObject.transform.parent.children.Remove(gameObject.transform);
            objects.Remove(gameObject);
        }

        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { activeSelf = original.activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                // The copy is shallow, so reference fields still point where the original's did;
                // Unity's Instantiate remaps references to objects inside the copied hierarchy
                // onto their copies.
                Component clone = (Component)memberwiseClone.Invoke(component, null);
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.live = behaviour.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform) Copy(child.gameObject, copy.transform);
            return copy;
        }

        // Runs a coroutine at once up to its first yield, as Unity does.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void Stop(Coroutine coroutine)
        {
            coroutine.done = true;
            coroutines.Remove(coroutine);
        }

        private static void Advance(Coroutine coroutine)
        {
            bool more;
            try { more = coroutine.routine.MoveNext(); }
            catch { Stop(coroutine); throw; }
            if (!more)
            {
                Stop(coroutine);
                return;
            }
            coroutine.frame = Time.frameCount;
            coroutine.resumeAt = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        // Calls a script's method by name, private ones included, as Unity calls its messages.
        internal static object Invoke(MonoBehaviour behaviour, string methodName)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method == null) continue;
                try { return method.Invoke(behaviour, null); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
            return null;
        }
    }
}
