// A plain stand-in for the Unity engine (not Unity itself): the object model that the game's scripts use,
// objects, components, behaviours and transforms, with only the members that they, play/ and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        internal virtual bool Gone => destroyed;

        // As in Unity, a destroyed object equals null and is false.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.Gone ? b is null || b.Gone : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.Gone;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        // Copies the whole tree; references inside it point at the copies, engine state starts fresh.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map);
            foreach (var c in map.Values.OfType<Component>())
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(c, Remap(field.GetValue(c), map));
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Trace($"{copy} made at {position}");
            return copy;
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var n = new GameObject(g.name) { tag = g.tag, layer = g.layer };
            n.SetActive(g.activeSelf);
            n.transform.SetParent(parent, false);
            n.transform.localPosition = g.transform.localPosition;
            n.transform.angle = g.transform.angle;
            n.transform.localScale = g.transform.localScale;
            map[g] = n;
            map[g.transform] = n.transform;
            foreach (var c in g.components.Where(c => c != g.transform))
            {
                var k = c.Copy();
                k.gameObject = n;
                n.components.Add(k);
                map[c] = k;
            }
            foreach (var child in g.transform.children) Copy(child.gameObject, n.transform, map);
            return n;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (!(value is Object[] array)) return value;
            var copy = (Object[])array.Clone();
            for (int i = 0; i < copy.Length; i++) copy[i] = (Object)Remap(copy[i], map);
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0) => Engine.doomed.Add((obj, Engine.time + t));
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here, and the Find methods give null or an empty array
        /// for a tag no object has; Unity throws for tags that are not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject root => transform.parent is null ? this : transform.parent.gameObject.root;
        public override string ToString() => transform.parent is null ? name : $"{transform.parent.gameObject}/{name}";

        /// <summary>
        /// Only the flag changes and a trace line is written; Unity also calls OnEnable or
        /// OnDisable on the object's behaviours when it is shown or hidden.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            Engine.Trace($"{this} {(value ? "shown" : "hidden")}");
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Active.Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Gone => gameObject.destroyed;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
        /// <summary>
        /// Copies every field, private and unserialized ones included, and shares lists and other
        /// reference objects with the original; Unity's Instantiate copies only serialized fields
        /// and gives the copy its own lists.
        /// </summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awake, started;

        // Turning a behaviour on again calls its OnEnable, as Unity does.
        public bool enabled
        {
            get => on;
            set
            {
                // Turning a behaviour off calls nothing here, unlike Unity, which calls its
                // OnDisable.
                if (value == on) return;
                on = value;
                if (value && awake && gameObject.activeInHierarchy) Engine.Send(this, "OnEnable");
            }
        }

        internal override Component Copy()
        {
            var b = (Behaviour)base.Copy();
            b.awake = b.started = false;
            return b;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
        public void StopAllCoroutines() => Engine.Stop(this);
        public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));
        public static void print(object message) => Debug.Log(message);

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Send(this, methodName);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        internal float angle;
        Vector3 scale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale
        {
            get => scale;
            set
            {
                if (value != scale) Engine.Trace($"{gameObject} scale {value}");
                scale = value;
            }
        }

        float worldAngle => angle + (parent is null ? 0 : parent.worldAngle);

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.Apply(localPosition);
            set => localPosition = parent is null ? value : parent.Unapply(value);
        }

        public Quaternion rotation
        {
            get => new Quaternion { angle = worldAngle };
            set => angle += value.angle - worldAngle;
        }

        // Setting it turns the object about z so that its x axis points along the vector.
        public Vector3 right
        {
            get => Turn(new Vector3(1, 0, 0), worldAngle);
            set => angle += (float)(Math.Atan2(value.y, value.x) * 180 / Math.PI) - worldAngle;
        }

        public void Translate(Vector3 translation) => position += Turn(translation, worldAngle);

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        // A point of this transform's space in the world, and back.
        Vector3 Apply(Vector3 p)
        {
            var q = localPosition + Turn(new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z), angle);
            return parent is null ? q : parent.Apply(q);
        }

        Vector3 Unapply(Vector3 w)
        {
            var q = Turn((parent is null ? w : parent.Unapply(w)) - localPosition, -angle);
            return new Vector3(q.x / scale.x, q.y / scale.y, q.z / scale.z);
        }

        static Vector3 Turn(Vector3 v, float degrees)
        {
            double a = degrees * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            return new Vector3((float)(v.x * cos - v.y * sin), (float)(v.x * sin + v.y * cos), v.z);
        }
    }
}
