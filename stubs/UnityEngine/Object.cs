// Stand-in for the Unity engine's object model (not a rebuilt engine): game objects, components,
// behaviours and transforms, with the life-cycle calls the game's scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies a prefab and its components into the scene, then wakes the copy.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, woken = false };
            copy.SetActiveQuiet(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(clone, f.GetValue(c));
                    }
                }
                if (c is Behaviour b)
                {
                    ((Behaviour)clone).enabled = b.enabled;
                }
                copy.Attach(clone);
            }
            copy.Wake();
            return copy;
        }

        /// <summary>Removes a game object from the scene; a null argument does nothing.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go && !go.destroyed)
            {
                Engine.StopCoroutines(co => co.owner.gameObject == (object)go);
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                Engine.objects.Remove(go);
            }
        }

        /// <summary>The scripts of a type in the scene; inactive ones only when asked for.</summary>
        public static Object[] FindObjectsOfType(Type type, bool includeInactive = false)
        {
            var found = new List<Object>();
            foreach (GameObject go in Engine.objects)
            {
                foreach (Component c in go.components)
                {
                    if (type.IsInstanceOfType(c) && (includeInactive || go.activeSelf))
                    {
                        found.Add(c);
                    }
                }
            }
            return found.ToArray();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject go)
            {
                go.persistent = true;
            }
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool woken, persistent;
        bool active = true;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            woken = !Engine.building;
            transform = new RectTransform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        /// <summary>A prefab is kept outside the scene and is never woken; Instantiate copies it in.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name) { woken = false };
            Engine.objects.Remove(go);
            return go;
        }

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            if (value == active)
            {
                return;
            }
            active = value;
            if (!Engine.objects.Contains(this))
            {
                return;
            }
            if (!value)
            {
                Engine.StopCoroutines(co => co.owner.gameObject == (object)this);
            }
            else if (!woken)
            {
                Wake();
            }
            else
            {
                foreach (Component c in components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.enabled && active)
                    {
                        Engine.Call(mb, "OnEnable");
                    }
                }
            }
        }

        internal void SetActiveQuiet(bool value) => active = value;

        /// <summary>Awake then OnEnable for each script, the first time the object is active in the scene.</summary>
        internal void Wake()
        {
            if (woken || !active || Engine.building || !Engine.objects.Contains(this))
            {
                return;
            }
            woken = true;
            foreach (Component c in components.ToArray())
            {
                Awake(c);
            }
        }

        void Awake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken && active && !destroyed)
            {
                mb.awoken = true;
                Engine.Call(mb, "Awake");
                if (mb.enabled && active)
                {
                    Engine.Call(mb, "OnEnable");
                }
            }
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            if (woken)
            {
                Awake(c);
            }
            return c;
        }

        /// <summary>Finds an active object of the scene by name.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.name == name && go.activeSelf)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = null;
            for (Type t = GetType(); t != null && method == null; t = t.BaseType)
            {
                method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            return Engine.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName) => Engine.StopCoroutines(co => co.owner == (object)this && co.name == methodName);

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.stopped = true;
            }
        }

        public void StopAllCoroutines() => Engine.StopCoroutines(co => co.owner == (object)this);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = new Quaternion { eulerAngles = value };
        }
    }

    public class RectTransform : Transform
    {
    }
}
