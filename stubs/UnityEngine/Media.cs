// Stand-in for Unity's animation, sound and look (Animator, AudioSource, AudioClip, Material,
// Texture, SkinnedMeshRenderer). Nothing is drawn or heard: they hold what the scripts set, and a
// clip plays for its length in game time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly SortedDictionary<string, object> m_Parameters = new SortedDictionary<string, object>();

        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public bool GetBool(string name) { return m_Parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetFloat(string name, float value) { m_Parameters[name] = value; }
        public float GetFloat(string name) { return m_Parameters.TryGetValue(name, out object v) && v is float f ? f : 0.0f; }
        /// <summary>There is no state machine to consume a trigger: it stays set until Rebind.</summary>
        public void SetTrigger(string name) { m_Parameters[name] = "trigger"; }
        /// <summary>Puts every parameter back to its default.</summary>
        public void Rebind() { m_Parameters.Clear(); }

        public override string ToString() { return string.Join(" ", m_Parameters.Select(p => p.Key + "=" + p.Value)); }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
        public float length { get; }
    }

    public class AudioSource : Behaviour
    {
        float m_EndTime;
        bool m_Looping;
        AudioClip m_Playing;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get { return m_Looping || Time.time < m_EndTime; } }

        public void Play()
        {
            m_Playing = clip;
            m_Looping = loop;
            m_EndTime = Time.time + clip.length;
        }

        public void Stop() { m_Looping = false; m_EndTime = 0.0f; }

        public void PlayOneShot(AudioClip clip)
        {
            m_Playing = clip;
            if (Time.time + clip.length > m_EndTime) m_EndTime = Time.time + clip.length;
        }

        public override string ToString() { return isPlaying ? "playing " + m_Playing.name : ""; }
    }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Material : Object
    {
        readonly SortedDictionary<string, Texture> m_Textures = new SortedDictionary<string, Texture>();

        public Material(string name) { this.name = name; }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
        public Texture GetTexture(string name) { return m_Textures.TryGetValue(name, out Texture t) ? t : null; }

        public override string ToString()
        {
            return name + "(" + string.Join(" ", m_Textures.Select(t => t.Key + "=" + (t.Value == null ? "none" : t.Value.name))) + ")";
        }
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material material { get; set; }
        public override string ToString() { return "material " + material; }
    }
}
