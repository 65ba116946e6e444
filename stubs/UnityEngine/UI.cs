// Stand-in for Unity's UI (Text, Slider, Button) and events (UnityEvent, UnityAction): nothing is
// drawn; the host taps buttons and drags sliders.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        /// <summary>
        /// Only listeners added by AddListener are kept and there is no RemoveListener, while
        /// Unity's UnityEvent also has RemoveListener and calls persistent listeners set in the
        /// editor.
        /// </summary>
        readonly List<UnityAction> m_Calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { m_Calls.Add(call); }
        public void Invoke() { foreach (UnityAction call in m_Calls.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in m_Calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
        public override string ToString() { return "text \"" + text + "\""; }
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Slider : MonoBehaviour
    {
        float m_Value;

        public float minValue { get; set; }
        public float maxValue { get; set; } = 1.0f;
        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        /// <summary>Clamped to the range; listeners hear of every change.</summary>
        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Math.Clamp(value, minValue, maxValue);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }

        public override string ToString() { return "value " + m_Value.ToString("0.##"); }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Holds the values of its exposed parameters; nothing is mixed.</summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> m_Exposed = new Dictionary<string, float>();

        /// <summary>
        /// Unity makes mixers only from assets, but this stub is built directly and starts each
        /// exposed parameter at 0.
        /// </summary>
        public AudioMixer(string name, params string[] exposedParameters)
        {
            this.name = name;
            foreach (string p in exposedParameters) m_Exposed[p] = 0.0f;
        }

        public bool SetFloat(string name, float value)
        {
            if (!m_Exposed.ContainsKey(name)) return false;
            m_Exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) { return m_Exposed.TryGetValue(name, out value); }
    }
}
