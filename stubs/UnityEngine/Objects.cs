// Stand-in of the Unity 4 engine API (UnityEngine): objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's core object model: objects, game objects with component lists, transforms
    /// with parent and child links, and behaviours that register with a shared Engine list.
    /// Destroying an object takes effect at once, whereas Unity waits until the end of the current
    /// frame.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public enum PrimitiveType { Plane }
    public enum Space { World, Self }

    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value ?? ""; } }

        public static void Destroy(Object obj)
        {
            if (obj != null) obj.Kill();
        }

        internal virtual void Kill() { destroyed = true; }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
            if (go == null) return;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.keep = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be passed here; Unity also accepts a component and returns the
            // clone's matching component.
            GameObject go = ((GameObject)original).Clone(null);
            go.name = original.name + "(Clone)";
            go.transform.position = position;
            go.transform.rotation = rotation;
            Engine.Activated(go);
            return go;
        }

        internal Object CloneRaw() { return (Object)MemberwiseClone(); }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true, keep;
        readonly Transform t;

        public GameObject(string name)
        {
            this.name = name;
            t = new Transform();
            t.gameObject = this;
            components.Add(t);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return t; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy { get { return selfActive && (t.parent == null || t.parent.gameObject.activeInHierarchy); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            selfActive = value;
            Engine.Activated(this);
        }

        internal Component Find(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        // An engine part (renderer, collider, audio source...) is the object's blank part, made on first use.
        public T GetComponent<T>() where T : Component
        {
            Component c = Find(typeof(T));
            // A missing engine part is added here, whereas Unity's GetComponent returns null when
            // the component is absent.
            if (c == null && !typeof(MonoBehaviour).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
                c = AddComponent(typeof(T) == typeof(Renderer) ? typeof(MeshRenderer) : typeof(T));
            return (T)c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                Engine.behaviours.Add(mb);
                if (!Engine.building && activeInHierarchy) Engine.Awake(mb);
            }
        }

        internal override void Kill()
        {
            if (destroyed) return;
            // Children, components and the object are all marked destroyed right away, so the
            // object compares equal to null within the same frame. In Unity it stays usable until
            // the frame ends.
            foreach (Transform child in t) child.gameObject.Kill();
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            t.parent = null;
            Engine.objects.Remove(this);
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject go = new GameObject(name);
            go.selfActive = selfActive;
            go.t.parent = parent;
            go.t.localPosition = t.localPosition;
            go.t.localRotation = t.localRotation;
            go.t.localScale = t.localScale;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component copy = (Component)c.CloneRaw();
                copy.Copied();
                go.Attach(copy);
            }
            foreach (Transform child in t) child.gameObject.Clone(go.t);
            return go;
        }

        public static GameObject Find(string name) { return Engine.Find(name); }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>().mesh = Mesh.Plane();
            go.AddComponent<MeshRenderer>();
            go.AddComponent<Collider>();
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public ParticleSystem particleSystem { get { return gameObject.GetComponent<ParticleSystem>(); } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal override void Kill()
        {
            destroyed = true;
            if (gameObject != null) gameObject.components.Remove(this);
        }

        internal virtual void Copied() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<IEnumerator> routines = new List<IEnumerator>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (Engine.Step(this, routine)) routines.Add(routine);
            return new Coroutine();
        }

        internal override void Copied() { awoken = started = false; routines = new List<IEnumerator>(); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentT;
        readonly List<Transform> children = new List<Transform>();
        Vector3 localPos, localScl = new Vector3(1, 1, 1);
        Quaternion localRot = Quaternion.identity;

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

        // Setting the parent keeps the world position and rotation, as in Unity.
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 pos = position;
                Quaternion rot = rotation;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                position = pos;
                rotation = rot;
            }
        }

        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
            set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : parentT.rotation.Inverse() * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPos + localRot * p.Scale(localScl);
            return parentT == null ? v : parentT.TransformPoint(v);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = localRot.Inverse() * ((parentT == null ? p : parentT.InverseTransformPoint(p)) - localPos);
            return new Vector3(localScl.x != 0 ? v.x / localScl.x : 0, localScl.y != 0 ? v.y / localScl.y : 0, localScl.z != 0 ? v.z / localScl.z : 0);
        }

        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z, Space.Self); }
        public void Rotate(float x, float y, float z) { Rotate(x, y, z, Space.Self); }
        public void Rotate(float x, float y, float z, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRot = localRot * Quaternion.Euler(x, y, z);
            else rotation = Quaternion.Euler(x, y, z) * rotation;
        }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

        public Transform FindChild(string name)
        {
            foreach (Transform c in children) if (c.name == name) return c;
            return null;
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
