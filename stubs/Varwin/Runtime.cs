// Stand-in for the Varwin runtime: object wrappers and descriptors, the Action attributes, the
// motion behaviour, scene logic with its object collection and variables, event and collision
// binding, and scene loading. The player's physics is not rebuilt: the host reports collisions
// to CollisionDispatcher.CollisionStart.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using UnityEngine;
using Varwin.Public;

namespace Varwin
{
    public class Wrapper
    {
        private readonly GameObject _gameObject;

        public Wrapper(GameObject gameObject) => _gameObject = gameObject;

        public VarwinObjectDescriptor VarwinObjectDescriptor { get; protected set; }

        public VarwinObject VarwinObject_0 { get; protected set; }

        public GameObject GetGameObject() => _gameObject;

        public void Activate() => _gameObject.SetActive(true);

        public void Deactivate() => _gameObject.SetActive(false);

        public T GetBehaviour<T>() => _gameObject.GetComponent<T>();
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ActionAttribute : Attribute
    {
        public ActionAttribute(string name) => Name = name;

        public string Name { get; }

        public string Description { get; set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ActionGroupAttribute : Attribute
    {
        public ActionGroupAttribute(string name) => Name = name;

        public string Name { get; }
    }

    public class WrappersCollection
    {
        private readonly Dictionary<int, Wrapper> _wrappers = new Dictionary<int, Wrapper>();

        public void Add(int id, Wrapper wrapper) => _wrappers[id] = wrapper;

        public dynamic Get(int id) => _wrappers[id];
    }

    public abstract class SceneLogic : MonoBehaviour
    {
        public readonly WrappersCollection Collection = new WrappersCollection();

        // The player creates the variables that the generated logic declares.
        private void Awake()
        {
            foreach (var field in GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (field.FieldType == typeof(LogicVariable))
                    field.SetValue(this, new LogicVariable(this));
        }

        private IEnumerator Start()
        {
            yield return PrepareScene();
            Events();
            Setup();
        }

        protected abstract IEnumerator PrepareScene();

        protected abstract void Events();

        protected abstract void Setup();

        protected abstract void OnPlatformModeChangedToVr();

        protected abstract void OnPlatformModeChangedToDesktop();

        public delegate IEnumerator ValueChangedHandler(object oldValue, object newValue);

        public class LogicVariable
        {
            private readonly SceneLogic _logic;
            private object _value;

            public LogicVariable(SceneLogic logic) => _logic = logic;

            public event ValueChangedHandler ValueChanged;

            public dynamic Value
            {
                get => _value;
                set
                {
                    var oldValue = _value;
                    _value = value;
                    if (!Equals(oldValue, _value) && ValueChanged != null)
                        foreach (ValueChangedHandler handler in ValueChanged.GetInvocationList())
                            _logic.StartCoroutine(handler(oldValue, _value));
                }
            }
        }
    }

    public static class LogicUtils
    {
        // Binds the wrapper's event to the logic's coroutine method of that name: each time the event
        // is raised, the method runs as a coroutine of the logic with the event's arguments.
        public static void AddEventHandler(SceneLogic logic, Wrapper wrapper, string eventName, string methodName)
        {
            var eventInfo = wrapper.GetType().GetEvent(eventName);
            var method = logic.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var parameters = eventInfo.EventHandlerType.GetMethod("Invoke").GetParameters()
                .Select(parameter => Expression.Parameter(parameter.ParameterType, parameter.Name)).ToArray();
            var body = Expression.Call(Expression.Constant(logic), typeof(MonoBehaviour).GetMethod(nameof(MonoBehaviour.StartCoroutine)),
                Expression.Call(Expression.Constant(logic), method, parameters));
            eventInfo.AddEventHandler(wrapper, Expression.Lambda(eventInfo.EventHandlerType, body, parameters).Compile());
        }
    }

    public static class Scene
    {
        public static readonly List<string> Loads = new List<string>();

        // The player loads the scene; this stand-in records the request for its host.
        public static void Load(string sceneId) => Loads.Add(sceneId);
    }
}

namespace Varwin.Public
{
    public class VarwinObjectDescriptor : MonoBehaviour { }

    public class VarwinObject : MonoBehaviour
    {
        public bool IsObjectEnabled { get; set; } = true;

        public bool IsObjectActive
        {
            get => gameObject.activeSelf;
            set => gameObject.SetActive(value);
        }

        public bool GrabEnabled { get; set; } = true;

        public bool UseEnabled { get; set; } = true;

        public bool TouchEnabled { get; set; } = true;
    }

    public static class CollisionDispatcher
    {
        private static readonly List<(Wrapper First, Wrapper Second, CollisionHandler Handler)> StartHandlers =
            new List<(Wrapper, Wrapper, CollisionHandler)>();

        public static void AddCollisionStartHandler(Wrapper first, Wrapper second, CollisionHandler handler) =>
            StartHandlers.Add((first, second, handler));

        // The host's physics reports that two objects began to touch.
        public static void CollisionStart(Wrapper a, Wrapper b)
        {
            foreach (var (first, second, handler) in StartHandlers.ToList())
                if ((first == a && second == b) || (first == b && second == a))
                    ((MonoBehaviour) handler.Target).StartCoroutine(handler(first, second));
        }

        public delegate IEnumerator CollisionHandler(object first, object second);
    }
}

namespace Varwin.Core.Behaviours.ConstructorLib
{
    public class MotionBehaviour : MonoBehaviour
    {
        public void SetPosition(Vector3 position) => transform.position = position;
    }
}
