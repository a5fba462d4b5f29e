// Stand-in for the Unity engine's object model and player loop: GameObject, Component, Transform,
// Behaviour, MonoBehaviour, coroutines and simulated time. Frames is this stand-in's frame driver:
// each Step advances Time by a fixed deltaTime, starts new components, calls FixedUpdate and Update
// by name, as Unity does, then resumes coroutines. No run waits on the clock.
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
    }

    public class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            _components.Add(transform);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Unlike Unity, no OnEnable or OnDisable is sent: deactivating does nothing to components,
        /// and activating only runs Awake on components not yet awoken.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy)
                foreach (var component in GetComponentsInChildren<Component>())
                    component.Awaken();
        }

        public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.RequiredType) == null)
                    AddComponent(required.RequiredType);

            var component = (Component) Activator.CreateInstance(type);
            component.gameObject = this;
            _components.Add(component);
            if (activeInHierarchy)
                component.Awaken();
            return component;
        }

        public Component GetComponent(Type type) => _components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy)
                return new T[0];
            return _components.OfType<T>()
                .Concat(transform.Children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive)))
                .ToArray();
        }
    }

    public class Component : Object
    {
        private bool _awoken;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal bool isActiveAndEnabled => gameObject.activeInHierarchy && (!(this is Behaviour behaviour) || behaviour.enabled);

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>() => GetComponent<T>() ?? (transform.parent == null ? default : transform.parent.GetComponentInParent<T>());

        internal void Awaken()
        {
            if (_awoken)
                return;
            _awoken = true;
            Frames.Components.Add(this);
            Call("Awake");
        }

        private static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();

        // Unity sends its messages (Awake, Start, Update, FixedUpdate) to private methods by name.
        internal object Call(string message)
        {
            if (!Messages.TryGetValue((GetType(), message), out var method))
            {
                for (var type = GetType(); method == null && type != null; type = type.BaseType)
                    method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                Messages[(GetType(), message)] = method;
            }

            return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Transform : Component
    {
        private Transform _parent;

        internal readonly List<Transform> Children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => _parent;
            set
            {
                _parent?.Children.Remove(this);
                _parent = value;
                _parent?.Children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.localScale, localPosition);
            set
            {
                if (parent == null)
                    localPosition = value;
                else
                {
                    var local = Quaternion.Inverse(parent.rotation) * (value - parent.position);
                    localPosition = new Vector3(local.x / parent.localScale.x, local.y / parent.localScale.y, local.z / parent.localScale.z);
                }
            }
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so changing it sends no OnEnable or OnDisable, unlike Unity's
        /// enabled property; here it only decides whether Frames updates the component.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            Frames.Coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var coroutine in Frames.Coroutines.Where(coroutine => coroutine.Routine == routine))
                coroutine.Stop();
        }
    }

    public sealed class Coroutine
    {
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private float _wakeTime;

        internal readonly IEnumerator Routine;

        internal Coroutine(IEnumerator routine)
        {
            Routine = routine;
            _stack.Push(routine);
        }

        internal bool Done => _stack.Count == 0;

        internal void Stop() => _stack.Clear();

        // Runs the routine up to its next yield: null or any other value waits a frame, a wait
        // instruction its seconds, a nested routine runs in place. An error ends the routine and is
        // logged, as Unity does.
        internal void Step()
        {
            try
            {
                while (_stack.Count > 0 && Time.time >= _wakeTime)
                {
                    var top = _stack.Peek();
                    if (!top.MoveNext())
                    {
                        _stack.Pop();
                        continue;
                    }

                    if (top.Current is IEnumerator nested)
                    {
                        _stack.Push(nested);
                        continue;
                    }

                    if (top.Current is YieldInstruction wait)
                        _wakeTime = Time.time + wait.Seconds;
                    return;
                }
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine(exception);
                Stop();
            }
        }
    }

    public abstract class YieldInstruction
    {
        internal readonly float Seconds;

        protected YieldInstruction(float seconds) => Seconds = seconds;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds) : base(seconds) { }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        /// <summary>
        /// This stub waits on the same simulated Time.time as WaitForSeconds, unlike Unity, where
        /// it counts unscaled real time.
        /// </summary>
        public WaitForSecondsRealtime(float time) : base(time) { }
    }

    public static class Time
    {
        /// <summary>
        /// This stub fixes a frame at 1/64 s, unlike Unity, where deltaTime is the measured
        /// duration of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 64;

        public static float time { get; private set; }

        internal static void Advance() => time += deltaTime;
    }

    public static class Frames
    {
        internal static readonly List<Component> Components = new List<Component>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly HashSet<Component> Started = new HashSet<Component>();

        public static void Step()
        {
            Time.Advance();
            var components = Components.Where(component => component.isActiveAndEnabled).ToList();
            foreach (var component in components.Where(Started.Add).ToList())
                if (component.Call("Start") is IEnumerator routine)
                    ((MonoBehaviour) component).StartCoroutine(routine);
            // FixedUpdate runs exactly once per Step, before Update. Unity instead runs it at its
            // own fixed timestep, zero or more times per frame.
            foreach (var component in components)
                component.Call("FixedUpdate");
            foreach (var component in components)
                component.Call("Update");
            foreach (var coroutine in Coroutines.ToList())
                coroutine.Step();
            Coroutines.RemoveAll(coroutine => coroutine.Done);
        }

        public static void Run(float seconds)
        {
            for (var end = Time.time + seconds; Time.time < end;)
                Step();
        }

        // Unloads the scene: nothing built before is updated or resumed any more.
        public static void Reset()
        {
            Components.Clear();
            Coroutines.Clear();
            Started.Clear();
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type RequiredType;

        public RequireComponent(Type requiredComponent) => RequiredType = requiredComponent;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
