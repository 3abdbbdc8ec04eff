// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour and coroutines). Headless: no renderer. Positions ignore the parents'
// rotation and scale; a child's world position is its parent's plus its local one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized]
        public string name;

        /// <summary>
        /// A null original throws NullReferenceException here, where Unity throws
        /// ArgumentException.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            Engine.DeferAwake++;
            var copy = Clone(source, null, map);
            foreach (var pair in map.Where(pair => pair.Key is Component))
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            Engine.DeferAwake--;
            Engine.Wake(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag };
            copy.activeSelfValue = source.activeSelf;
            copy.transform.SetParent(parent);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components.Where(component => !(component is Transform)))
            {
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
            }
            foreach (var child in source.transform.children)
            {
                Clone(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        /// <summary>
        /// Copies every field but the engine's own; references into the copied hierarchy point at the
        /// copy, lists are copied, and events start without runtime listeners.
        /// </summary>
        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            Func<object, object> remap = value => value is Object unityObject && map.TryGetValue(unityObject, out var copy) ? copy : value;
            for (var type = source.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(Engine.AllFields).Where(field => !field.IsDefined(typeof(NonSerializedAttribute), false)))
                {
                    var value = field.GetValue(source);
                    if (value is IList list && field.FieldType.IsGenericType)
                    {
                        var listCopy = (IList)Activator.CreateInstance(field.FieldType);
                        foreach (var item in list)
                        {
                            listCopy.Add(remap(item));
                        }
                        value = listCopy;
                    }
                    else if (Engine.IsEvent(field.FieldType))
                    {
                        value = Activator.CreateInstance(field.FieldType);
                    }
                    field.SetValue(target, remap(value));
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized]
        internal readonly List<Component> components = new List<Component>();
        [NonSerialized]
        internal SceneManagement.Scene sceneValue;
        [NonSerialized]
        internal bool activeSelfValue = true;
        [NonSerialized]
        internal bool destroyed;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            sceneValue = Engine.SceneForNewObjects;
            sceneValue.data?.roots.Add(this);
            Attach(new Transform());
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public SceneManagement.Scene scene
        {
            get { return sceneValue; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelfValue = value;
            if (value)
            {
                Engine.Wake(this);
            }
            else
            {
                foreach (var behaviour in GetComponentsInChildren<MonoBehaviour>())
                {
                    behaviour.StopAllCoroutines();
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            var component = Attach((Component)Activator.CreateInstance(componentType));
            Engine.Wake(this);
            return component;
        }

        internal Component Attach(Component component)
        {
            component.gameObjectValue = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>
        /// Inactive objects are searched too, so GetComponentInChildren above also finds them.
        /// Unity's default GetComponentsInChildren&lt;T&gt;() leaves out components on inactive
        /// objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized]
        internal GameObject gameObjectValue;
        [NonSerialized]
        internal bool awoken;

        public GameObject gameObject
        {
            get { return gameObjectValue; }
        }

        public Transform transform
        {
            get { return gameObjectValue.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObjectValue.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObjectValue.GetComponentInChildren<T>();
        }
    }

    public class Transform : Component
    {
        [NonSerialized]
        internal readonly List<Transform> children = new List<Transform>();
        [NonSerialized]
        Transform parentValue;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation;

        public Transform parent
        {
            get { return parentValue; }
        }

        public Vector3 position
        {
            get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
            set { localPosition = parentValue == null ? value : value - parentValue.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// localPosition is kept, so the world position follows the new parent. Unity's
        /// SetParent(parent) keeps the world position and changes localPosition instead.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parentValue?.children.Remove(this);
            gameObject.sceneValue.data?.roots.Remove(gameObject);
            parentValue = newParent;
            if (newParent == null)
            {
                gameObject.sceneValue.data?.roots.Add(gameObject);
                return;
            }
            newParent.children.Add(this);
            foreach (var transform in gameObject.GetComponentsInChildren<Transform>())
            {
                transform.gameObject.sceneValue = newParent.gameObject.sceneValue;
            }
        }
    }

    public class Behaviour : Component
    {
        [NonSerialized]
        internal bool started;

        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized]
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this);
            coroutines.Add(coroutine);
            coroutine.stack.Push(routine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine coroutine)
        {
            coroutine.done = true;
            coroutines.Remove(coroutine);
        }

        public void StopAllCoroutines()
        {
            coroutines.ToList().ForEach(StopCoroutine);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// A running coroutine: nested enumerators are kept on an explicit stack, never by recursion.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly MonoBehaviour owner;
        internal object waitingFor;
        internal float resumeTime;
        internal bool done;

        internal Coroutine(MonoBehaviour owner)
        {
            this.owner = owner;
        }

        internal bool IsReady(Engine.Phase phase)
        {
            switch (waitingFor)
            {
                case WaitForFixedUpdate _:
                    return phase == Engine.Phase.Fixed;
                case WaitForEndOfFrame _:
                    return phase == Engine.Phase.EndOfFrame;
                case Coroutine other:
                    return phase == Engine.Phase.Update && other.done;
                default:
                    return phase == Engine.Phase.Update && Time.time >= resumeTime;
            }
        }

        internal void Step()
        {
            while (!done && stack.Count > 0)
            {
                var routine = stack.Peek();
                bool hasNext;
                try
                {
                    hasNext = routine.MoveNext();
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine(exception);
                    break;
                }
                if (!hasNext)
                {
                    stack.Pop();
                    continue;
                }
                if (routine.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingFor = routine.Current;
                resumeTime = waitingFor is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
                return;
            }
            owner.StopCoroutine(this);
        }
    }
}
