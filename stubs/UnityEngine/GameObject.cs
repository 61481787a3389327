// Stand-in for the Unity engine: GameObject and Transform (the object tree), and the copy that
// Object.Instantiate makes of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_all = new List<GameObject>();

        internal readonly List<Component> m_components = new List<Component>();
        private bool m_activeSelf = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        private GameObject(string name, bool withTransform)
        {
            this.name = name;
            // Every object here starts with a RectTransform as its first component, which the
            // transform property casts back; in Unity a new GameObject gets a plain Transform
            // unless a RectTransform is asked for.
            if (withTransform) Attach(new RectTransform());
            s_all.Add(this);
        }

        public Transform transform { get { return (Transform)m_components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject.m_activeSelf) return false;
                return !m_destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            if (was != activeInHierarchy) ActiveChanged(value);
        }

        internal void ActiveChanged(bool active)
        {
            foreach (Component c in m_components.ToArray())
            {
                if (active) Wake(c);
                if (c is Behaviour b && b.enabled) Messages.Send(b, active ? "OnEnable" : "OnDisable");
                if (!active && c is MonoBehaviour mb) mb.StopAllCoroutines();
            }
            foreach (Transform child in transform.m_children.ToArray())
                if (child.gameObject.m_activeSelf) child.gameObject.ActiveChanged(active);
        }

        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.m_awoken)
            {
                mb.m_awoken = true;
                Messages.Send(mb, "Awake");
            }
        }

        private void Attach(Component c)
        {
            c.m_gameObject = this;
            m_components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy)
            {
                Wake(c);
                if (c is Behaviour b) Messages.Send(b, "OnEnable");
            }
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            // OnDestroy is sent to every removed component here, even on objects that were never
            // active and never awoke; Unity sends OnDestroy only to objects that have been active.
            Messages.Send(c, "OnDestroy");
            m_components.Remove(c);
            c.m_destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
                if (c is T t) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }

        static void Collect<T>(GameObject g, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            foreach (Component c in g.m_components)
                if (c is T t) list.Add(t);
            foreach (Transform child in g.transform.m_children)
                Collect(child.gameObject, list, includeInactive);
        }

        internal void DestroyTree()
        {
            if (m_destroyed) return;
            if (activeInHierarchy) ActiveChanged(false);
            foreach (Transform child in transform.m_children.ToArray())
                child.gameObject.DestroyTree();
            foreach (Component c in m_components.ToArray())
                if (!(c is Transform)) RemoveComponent(c);
            transform.SetParent(null);
            transform.m_destroyed = true;
            m_destroyed = true;
            s_all.Remove(this);
        }

        // Copies the tree under source with its components; fields that pointed into the source tree
        // point at the copies, as the engine's Instantiate does.
        internal static GameObject CloneTree(GameObject source)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyNode(source, map);
            foreach (Object copy in new List<Object>(map.Values))
                if (copy is Component c && !(c is Transform)) RemapFields(c, map);
            if (root.activeInHierarchy) root.ActiveChanged(true);
            return root;
        }

        static GameObject CopyNode(GameObject source, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name here, whereas Unity's Instantiate appends "(Clone)"
            // to the name of the root object it returns.
            GameObject g = new GameObject(source.name, false);
            g.m_activeSelf = source.m_activeSelf;
            map[source] = g;
            foreach (Component c in source.m_components)
            {
                Component copy = (Component)c.CloneObject();
                copy.m_destroyed = false;
                if (copy is MonoBehaviour mb) mb.ResetRuntimeState();
                g.Attach(copy);
                map[c] = copy;
            }
            Transform t = g.transform;
            t.m_parent = null;
            t.m_children = new List<Transform>();
            foreach (Transform child in source.transform.m_children)
            {
                GameObject childCopy = CopyNode(child.gameObject, map);
                childCopy.transform.m_parent = t;
                t.m_children.Add(childCopy.transform);
            }
            return g;
        }

        static void RemapFields(Component c, Dictionary<Object, Object> map)
        {
            for (Type type = c.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value == null || f.IsInitOnly) continue;
                    if (value is Object o)
                    {
                        if (map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                    }
                    else if (value is Events.UnityEventBase)
                    {
                        // Each UnityEvent field becomes a new, empty event here, so the copy loses
                        // every listener; Unity's Instantiate keeps the persistent listeners set
                        // up in the editor and drops only those added at run time.
                        f.SetValue(c, Activator.CreateInstance(value.GetType()));
                    }
                    else if (value is Array array)
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object mapped)) copy.SetValue(mapped, i);
                        f.SetValue(c, copy);
                    }
                    else if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        IList copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object e in list)
                            copy.Add(e is Object eo && map.TryGetValue(eo, out Object mapped) ? mapped : e);
                        f.SetValue(c, copy);
                    }
                }
            }
        }
    }

    public class Transform : Component
    {
        internal Transform m_parent;
        internal List<Transform> m_children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent { get { return m_parent; } set { SetParent(value); } }
        public int childCount { get { return m_children.Count; } }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (m_parent != null) m_parent.m_children.Remove(this);
            m_parent = p;
            if (p != null) p.m_children.Add(this);
            if (worldPositionStays) position = world;
            if (was != gameObject.activeInHierarchy) gameObject.ActiveChanged(!was);
        }

        public Transform GetChild(int index) { return m_children[index]; }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.m_children)
                    if (child.gameObject.name == part) { next = child; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public void SetSiblingIndex(int index)
        {
            if (m_parent == null) return;
            m_parent.m_children.Remove(this);
            m_parent.m_children.Insert(Math.Max(0, Math.Min(index, m_parent.m_children.Count)), this);
        }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        // Positions and scales compose down the tree; rotations are kept as angles and not composed.
        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
            set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        Vector3 lossyScale
        {
            get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); }
        }

        Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 local = p - position;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// The rect is built from pivot and sizeDelta alone, since this stub has no anchors; Unity
        /// widens it by the anchors' span in the parent, so the two agree only when the anchors
        /// meet at one point. With the defaults the rect is (-50, -50, 100, 100).
        /// </summary>
        public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
    }
}
