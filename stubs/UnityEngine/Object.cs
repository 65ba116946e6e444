// Stand-in for Unity's object model (Object, Component, Behaviour, MonoBehaviour): no engine, only
// what the scripts call. A destroyed object compares equal to null, as in Unity.
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                EngineHost.DestroyObject(go);
            else if (obj is Component c && c)
                EngineHost.RemoveComponent(c);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject go) go.kept = true;
            else if (target is Component c) c.gameObject.kept = true;
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Gives the bare name in this stub, unlike Unity, whose Object.ToString adds the type in
        /// brackets after it.
        /// </summary>
        public override string ToString() { return name; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public bool CompareTag(string tag) { return gameObject.tag == tag; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        /// <summary>What the component holds, for the host's show; empty when there is nothing to see.</summary>
        public override string ToString() { return ""; }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        internal bool awoken, enabledSent, started;

        public bool enabled
        {
            get { return m_Enabled; }
            set { if (m_Enabled == value) return; m_Enabled = value; EngineHost.UpdateState(this); }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            if (c.Resume()) EngineHost.coroutines.Add(c);
            return c;
        }
    }

    /// <summary>A running coroutine: resumes on a later step, once its wait has passed.</summary>
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator m_Routine;
        internal int yieldedAt;
        internal double resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; m_Routine = routine; }

        internal bool Resume()
        {
            if (!m_Routine.MoveNext()) return false;
            yieldedAt = EngineHost.stepCount;
            resumeAt = Time.time + (m_Routine.Current is WaitForSeconds w ? w.seconds : 0.0f);
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
