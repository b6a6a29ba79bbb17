// Stand-ins for Unity's built-in components that the scripts drive: legacy Animation, Animator
// (the scene gives state tags and which bool leads to which state, as the controller asset would),
// NavMeshAgent (straight-line moves), audio, renderers, materials, TextMesh and Gizmos. Nothing is
// drawn or heard; what was played is recorded for the host (Host.sounds, Host.gizmoLines).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationState
    {
        public string name;
        public float speed = 1;
    }

    public sealed class Animation : Behaviour
    {
        [NonSerialized] Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        [NonSerialized] string m_Playing;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!m_States.TryGetValue(name, out s)) m_States[name] = s = new AnimationState { name = name };
                return s;
            }
        }
        public bool Play(string animation) { m_Playing = animation; return true; }
        public void CrossFade(string animation) { m_Playing = animation; }
        public void CrossFade(string animation, float fadeLength) { m_Playing = animation; }
        public void Stop() { m_Playing = null; }
        public void Stop(string name) { if (m_Playing == name) m_Playing = null; }
        public bool isPlaying { get { return m_Playing != null; } }
        public bool IsPlaying(string name) { return m_Playing == name; }
    }

    public struct AnimatorStateInfo
    {
        internal string name, tag;
        public bool IsName(string n) { return name == n; }
        public bool IsTag(string t) { return tag == t; }
    }

    public sealed class Animator : Behaviour
    {
        /// <summary>Scene data, as the controller asset: the tag of each state.</summary>
        public Dictionary<string, string> stateTags = new Dictionary<string, string>();
        /// <summary>Scene data: the state that a bool enters when it is set true.</summary>
        public Dictionary<string, string> boolStates = new Dictionary<string, string>();
        public string state = "Idle";

        public void Play(string stateName) { state = stateName; }
        public void SetBool(string name, bool value)
        {
            string target;
            if (value && boolStates.TryGetValue(name, out target)) state = target;
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            string tag;
            stateTags.TryGetValue(state, out tag);
            return new AnimatorStateInfo { name = state, tag = tag ?? "" };
        }
    }

    /// <summary>Walks straight toward its destination at speed until within stoppingDistance.</summary>
    public sealed class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        [NonSerialized] bool m_HasPath;
        [NonSerialized] Vector3 m_Destination;

        public bool SetDestination(Vector3 target) { m_Destination = target; m_HasPath = true; return true; }

        internal void Step()
        {
            if (!m_HasPath || !isActiveAndEnabled) return;
            Vector3 to = m_Destination - transform.position;
            to.y = 0;
            if (to.magnitude <= stoppingDistance) return;
            transform.position = Vector3.MoveTowards(transform.position, transform.position + to, Mathf.Min(speed * Time.deltaTime, to.magnitude - stoppingDistance));
            transform.rotation = Quaternion.LookRotation(to);
        }
    }

    public sealed class AudioClip : Object
    {
        public AudioClip(string name = "") { this.name = name; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Plays nothing; each played clip is recorded in Host.sounds as "object:clip".</summary>
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        [NonSerialized] bool m_Playing;

        public bool isPlaying { get { return m_Playing; } }
        public void Play() { m_Playing = true; Record(clip); }
        public void Stop() { m_Playing = false; }
        public void PlayOneShot(AudioClip clip) { Record(clip); }
        void Record(AudioClip c) { Host.sounds.Add(name + ":" + (c == null ? "" : c.name)); }
    }

    public sealed class Material : Object
    {
        public Material(string name = "") { this.name = name; }
    }

    public sealed class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) { Host.gizmoLines.Add(new KeyValuePair<Vector3, Vector3>(from, to)); }
    }
}
