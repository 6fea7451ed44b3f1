// Stands in for Unity's API: UnityEngine.Object and GameObject, as the game's scripts and the
// example host call them. This is not Unity; it runs the scripts on simulated time (see PlayerLoop).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null and converts to false, as in Unity.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => base.GetHashCode();

        // Takes effect at the end of the frame, or t seconds of scaled time later.
        public static void Destroy(Object obj, float t = 0) => PlayerLoop.destroys.Add(new PlayerLoop.Timed { target = obj, due = Time.now + t });
        public static void DestroyImmediate(Object obj) => PlayerLoop.Unload((GameObject)obj);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => PlayerLoop.Instantiate(original, position, rotation);

        // The objects of type T on active objects: GameObjects themselves or their components.
        public static T[] FindObjectsOfType<T>() where T : Object =>
            PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.Cast<Object>().Prepend(o)).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            PlayerLoop.Refresh(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
                if (!components.Any(required.type.IsInstanceOfType))
                    AddComponent(required.type);
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            // Unity's serializer leaves a serialized string as "" and an array as empty, never null.
            for (Type t = type; c is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null)
                    {
                        if (f.FieldType == typeof(string))
                            f.SetValue(c, "");
                        else if (f.FieldType.IsArray)
                            f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    }
            components.Add(c);
            if (c is Behaviour b)
                PlayerLoop.Refresh(b);
            return c;
        }

        // Over active objects. A name with '/' is a path: "Enemy0/Head" is a Head whose parent is Enemy0.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return PlayerLoop.objects.FirstOrDefault(o => o.activeInHierarchy && Matches(o.transform, path, path.Length - 1));
        }

        static bool Matches(Transform t, string[] path, int i) =>
            t.gameObject.name == path[i] && (i == 0 || !(t.parent is null) && Matches(t.parent, path, i - 1));

        public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
    }
}
