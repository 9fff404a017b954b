// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform. Destroy takes effect at the end of the frame and DestroyImmediate at once; a destroyed
// object compares equal to null; Instantiate copies a GameObject with its components and children.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        private string _name = "";

        public virtual string name
        {
            get => _name;
            set => _name = value;
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Frames.Defer(obj);
            }
        }

        /// <summary>
        /// allowDestroyingAssets is ignored, and any object goes at once; Unity refuses to destroy
        /// assets unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
        {
            if (obj != null)
            {
                obj.DestroyNow();
            }
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (original is GameObject go)
            {
                return Clone(go, parent).map[go] as T;
            }
            // Anything that is neither a GameObject nor a Component throws InvalidCastException
            // here, whereas Unity also copies other objects, such as materials.
            Component c = (Component)(Object)original;
            return Clone(c.gameObject, parent).map[c] as T;
        }

        private static GameObject.CloneResult Clone(GameObject original, Transform parent)
        {
            GameObject.CloneResult result = new GameObject.CloneResult();
            GameObject copy = original.CloneInto(result, parent);
            copy.name = original.name + "(Clone)";
            result.Remap();
            copy.AwakeAll();
            return result;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object obj) => obj != null;

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        private bool activeSelf = true;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            Frames.Register(this);
        }

        public Transform transform => (Transform)components[0];

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Becoming active in the hierarchy sends only Awake, and only to scripts not yet awoken.
        /// Unity also sends OnEnable and OnDisable, which are not sent here.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy)
            {
                AwakeAll();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour mb)
            {
                mb.SendAwake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                {
                    return t;
                }
            }
            return default(T);
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            Collect(list, includeInactive);
            return list.ToArray();
        }

        private void Collect<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                {
                    list.Add(t);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(list, includeInactive);
            }
        }

        internal void AwakeAll()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    mb.SendAwake();
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.AwakeAll();
            }
        }

        internal override void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            Transform t = transform;
            // As in the engine, a script's OnDestroy still sees its transform and its children.
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    c.DestroyNow();
                }
            }
            foreach (Transform child in t.children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            foreach (Component c in components.ToArray())
            {
                c.DestroyNow();
            }
            t.SetParentRaw(null);
            destroyed = true;
        }

        internal sealed class CloneResult
        {
            public readonly Dictionary<Object, Object> map = new Dictionary<Object, Object>();

            public void Remap()
            {
                foreach (Object copy in map.Values)
                {
                    if (copy is not Component || copy is Transform)
                    {
                        continue;
                    }
                    for (Type type = copy.GetType(); type != typeof(Component); type = type.BaseType)
                    {
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if (field.GetValue(copy) is Object target && map.TryGetValue(target, out Object mapped))
                            {
                                field.SetValue(copy, mapped);
                            }
                        }
                    }
                }
            }
        }

        internal GameObject CloneInto(CloneResult result, Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            result.map[this] = copy;
            result.map[transform] = copy.transform;
            copy.transform.SetParentRaw(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component c in components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component componentCopy = c.CloneFor(copy);
                copy.components.Add(componentCopy);
                result.map[c] = componentCopy;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.CloneInto(result, copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        /// <summary>
        /// A component's name is its GameObject's name, for reading and for writing.
        /// </summary>
        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        internal virtual Component CloneFor(GameObject owner)
        {
            // MemberwiseClone copies every field, private and non-serialized ones too, and leaves
            // arrays and lists shared with the original, while Unity's Instantiate deep-copies
            // only serialized fields. Remap then redirects any field of these copies that points
            // into the cloned hierarchy.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        internal override void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;

        public bool isActiveAndEnabled => !destroyed && enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;

        internal bool started;

        internal void SendAwake()
        {
            if (!awoken)
            {
                awoken = true;
                Frames.Register(this);
                Send("Awake");
            }
        }

        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            // An exception from the message reaches the caller wrapped in
            // TargetInvocationException, whereas Unity logs it and goes on.
            method?.Invoke(this, null);
        }

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
            copy.awoken = false;
            copy.started = false;
            return copy;
        }

        internal override void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            base.DestroyNow();
            if (awoken)
            {
                Send("OnDestroy");
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;

        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => _parent;
            set
            {
                // The world position and rotation stay as they were, as in the engine.
                Vector3 p = position;
                Quaternion r = rotation;
                SetParentRaw(value);
                position = p;
                rotation = r;
            }
        }

        private Transform _parent;

        internal void SetParentRaw(Transform value)
        {
            _parent?.children.Remove(this);
            _parent = value;
            value?.children.Add(this);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 position
        {
            // No scale is kept, so the parent's rotation and position alone map the local offset;
            // in Unity the parent's scale also multiplies it.
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        /// <summary>
        /// Rotates by the given Euler angles around the transform's own axes.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }

        internal override Component CloneFor(GameObject owner) => owner.transform;
    }

    public class RectTransform : Transform
    {
    }
}
