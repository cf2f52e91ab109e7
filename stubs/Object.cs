// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members the game's scripts and the host call.
// A destroyed object compares equal to null and is false as a bool, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool Gone { get { return destroyed; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object) a == null || a.Gone, bNull = (object) b == null || b.Gone;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && Gone; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static implicit operator bool(Object o) { return o != null; }

        public override string ToString() { return name; }

        /// <summary>
        /// Copies the object (or the object of a component) and its components field by field,
        /// names it "NAME(Clone)" and places it; it is awoken at once and started before its next
        /// update.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component) original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (Component c in source.components)
            {
                Component clone = (Component) c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Spawn(copy);
            return original is Component ? copy.GetComponent(original.GetType()) : copy;
        }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform) components[0]; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component { return (T) GetComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

        /// <summary>A script added to an object of the running scene is awoken at once.</summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component) Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        /// <summary>Calls the method of that name, public or not, on each script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(mb, methodName, value);
            if (!received)
                MonoBehaviour.print("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name); }

        public static GameObject FindWithTag(string tag) { return Engine.Objects.FirstOrDefault(o => o.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Gone { get { return destroyed || gameObject.Gone; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) { Engine.Later(this, time, 0f, () => Engine.Call(this, methodName, null)); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Later(this, time, repeatRate, () => Engine.Call(this, methodName, null));
        }

        /// <summary>Runs the first step at once; a yielded WaitForSeconds resumes after that time.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }

        public static void print(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        /// <summary>Turns the object by the given degrees around its own axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    /// <summary>The phone's on-screen keyboard; a script holds one but never opens it.</summary>
    public class iPhoneKeyboard { }
}
