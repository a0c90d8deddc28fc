// A plain stand-in for the Unity engine, which cannot run here: objects, components, scripts and
// transforms, with only the members that the game's scripts and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);

        public static void Destroy(Object obj)
        {
            // Only GameObjects are queued in this stub, so destroying a component such as a script
            // does nothing, while Unity removes that component.
            if (obj is GameObject gameObject) StandIn.destroying.Add(gameObject);
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            StandIn.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var clone = Copy(original, null, map);
            clone.name = original.name + "(Clone)";
            clone.transform.localPosition = original.transform.position;
            // Scripts get their public and [SerializeField] fields; references into the original's
            // hierarchy point at the clone's counterparts.
            foreach (var pair in map.Where(p => p.Key is MonoBehaviour))
                for (var type = pair.Key.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                        {
                            var value = field.GetValue(pair.Key);
                            field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var own) ? own : value);
                        }
            return clone;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            clone.SetActive(original.activeSelf);
            if (original.transform is RectTransform) clone.AddComponent<RectTransform>();
            clone.transform.SetParent(parent, false);
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localScale = original.transform.localScale;
            map[original] = clone;
            map[original.transform] = clone.transform;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var copy = component is MonoBehaviour
                    ? (Component)Activator.CreateInstance(component.GetType())
                    : (Component)component.MemberwiseClone();
                if (copy is MonoBehaviour script) script.enabled = ((Behaviour)component).enabled;
                map[component] = clone.Attach(copy);
            }
            foreach (var child in original.transform.children) Copy(child.gameObject, clone.transform, map);
            return clone;
        }
    }
#pragma warning restore CS0660, CS0661

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly int born = StandIn.frameCount;

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            StandIn.objects.Add(this);
        }

        public string name { get; set; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes in this stub; Unity also sends OnEnable or OnDisable to the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>()
        {
            if (destroyed) throw new MissingReferenceException("The GameObject '" + name + "' has been destroyed but you are still trying to access it.");
            return components.OfType<T>().FirstOrDefault();
        }

        // Adding a RectTransform replaces the object's Transform, as it does for a UI object in Unity.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            if (component is Transform transform)
            {
                components.Remove(this.transform);
                this.transform = transform;
            }
            return Attach(component);
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => StandIn.invokes.Add((this, methodName, StandIn.now + time));

        // Calls a message such as Update or OnTriggerEnter2D when the script has it; an exception
        // is printed and the frame goes on, as in Unity.
        internal void Send(string message, params object[] args)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + GetType().Name + "." + message + ")");
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        /// <summary>
        /// This stub keeps no rotation, so these are fixed world axes; in Unity up and right turn
        /// with the transform's rotation.
        /// </summary>
        public Vector3 up => new Vector3(0, 1, 0);
        public Vector3 right => new Vector3(1, 0, 0);

        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(localScale, parent.lossyScale);

        // The parent's position plus the local position scaled by the parent's scale.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 offset = value - parent.position, scale = parent.lossyScale;
                localPosition = new Vector3(Divide(offset.x, scale.x), Divide(offset.y, scale.y), Divide(offset.z, scale.z));
            }
        }

        static float Divide(float a, float b) => b == 0 ? 0 : a / b;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            var world = position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            // Only the position is kept in this stub; Unity with worldPositionStays also adjusts
            // the local rotation and scale to keep them the same in world space.
            if (worldPositionStays) position = world;
        }
    }

    public class RectTransform : Transform { }
}
