// Stand-in for the Unity engine (not Unity's code): objects, components, behaviours, coroutines
// and the frame loop, with only the members the game's scripts call and Unity's order of events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            PlayerLoop.destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // This also returns components on inactive objects and disabled components, unlike
            // Unity, which by default leaves out objects that are not active.
            return PlayerLoop.objects.Concat<Object>(PlayerLoop.objects.SelectMany(g => g.components)).OfType<T>().ToArray();
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            destroyed = true;
            Release();
        }

        internal virtual void Release() { }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Children are not affected, since there is no activeInHierarchy here: deactivating a
            // parent leaves its children's scripts running, unlike Unity.
            foreach (Behaviour b in components.OfType<Behaviour>().ToArray()) b.Activate(value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.name = name;
            c.gameObject = this;
            // Unity's serializer never leaves an inspector string null.
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, string.Empty);
            components.Add(c);
            Behaviour b = c as Behaviour;
            if (active && b != null) b.Activate(true);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        internal override void Release()
        {
            foreach (GameObject child in PlayerLoop.objects.Where(g => g.transform.parent == transform).ToArray()) child.DestroyNow();
            foreach (Component c in components.ToArray()) c.DestroyNow();
            PlayerLoop.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal override void Release() { gameObject.components.Remove(this); }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        /// <summary>
        /// parent only records the link: moving the parent does not move the child, and position is
        /// world space, unlike Unity.
        /// </summary>
        public Transform parent { get; set; }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude == 0f) return;
            double rad = 180.0 / Math.PI;
            rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * rad), (float)(Math.Atan2(d.x, d.z) * rad), 0f);
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        private bool awoken;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeSelf) Call(value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeSelf; } }

        internal void Activate(bool on)
        {
            if (on && !awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (isEnabled) Call(on ? "OnEnable" : "OnDisable");
            MonoBehaviour m = this as MonoBehaviour;
            if (!on && m != null) m.StopAllCoroutines();
        }

        // Lifecycle and invoked methods are found by name, private ones included, as Unity does.
        internal object Call(string method)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return info == null ? null : info.Invoke(this, null);
        }

        internal override void Release()
        {
            if (awoken)
            {
                if (isActiveAndEnabled) Call("OnDisable");
                Call("OnDestroy");
            }
            base.Release();
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        private readonly List<Coroutine> routines = new List<Coroutine>();
        private readonly List<KeyValuePair<string, double>> invokes = new List<KeyValuePair<string, double>>();

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Call(methodName)); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine) { routines.Remove(routine); }
        public void StopAllCoroutines() { routines.Clear(); }
        public void Invoke(string methodName, float time) { invokes.Add(new KeyValuePair<string, double>(methodName, Time.now + time)); }
        public void CancelInvoke() { invokes.Clear(); }

        private void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                routines.Remove(c);
                return;
            }
            // Only WaitForSeconds delays here; any other yielded value, a nested Coroutine
            // included, resumes on the next frame, whereas Unity waits for a yielded Coroutine to
            // finish.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = Time.now + (wait != null ? wait.seconds : 0f);
            c.frame = PlayerLoop.frameCount;
        }

        internal void RunTimers()
        {
            foreach (Coroutine c in routines.ToArray())
                if (routines.Contains(c) && c.frame < PlayerLoop.frameCount && c.resumeAt <= Time.now) Step(c);
            foreach (KeyValuePair<string, double> i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || i.Value > Time.now) continue;
                invokes.Remove(i);
                Call(i.Key);
            }
        }

        internal override void Release()
        {
            base.Release();
            StopAllCoroutines();
            CancelInvoke();
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        internal static double now;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            now += dt;
        }
    }

    /// <summary>
    /// The engine's frame, the one member Unity has not: Start, Update, due Invokes and coroutines,
    /// then due destroys.
    /// </summary>
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static int frameCount;

        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.Advance(deltaTime);
            MonoBehaviour[] scripts = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour m in scripts)
            {
                if (m.started || m.destroyed || !m.isActiveAndEnabled) continue;
                m.started = true;
                // A Start that returns IEnumerator only builds its iterator here and never runs
                // its body, unlike Unity, which runs it as a coroutine.
                m.Call("Start");
            }
            // No LateUpdate or FixedUpdate is called here, unlike Unity.
            foreach (MonoBehaviour m in scripts)
                if (m.started && !m.destroyed && m.isActiveAndEnabled) m.Call("Update");
            foreach (MonoBehaviour m in scripts)
                if (!m.destroyed) m.RunTimers();
            foreach (KeyValuePair<Object, double> d in destroys.Where(d => d.Value <= Time.now).ToArray())
            {
                destroys.Remove(d);
                d.Key.DestroyNow();
            }
        }
    }
}
