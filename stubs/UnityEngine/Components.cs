// A plain stand-in for the Unity engine (not Unity itself): the animator, sprite renderer, audio source,
// gizmos and inspector attributes that the game's scripts use. Nothing is drawn or heard: what would be
// seen or heard is written to the trace.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Engine.Trace($"{gameObject} {name}");
        }

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value) Engine.Trace($"{gameObject} {name} {value}");
            bools[name] = value;
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        internal override Component Copy()
        {
            var a = (Animator)base.Copy();
            a.bools = new Dictionary<string, bool>();
            a.triggers = new List<string>();
            return a;
        }
    }

    public class SpriteRenderer : Component
    {
        bool flip;
        public int sortingOrder;

        public bool flipX
        {
            get => flip;
            set
            {
                if (value != flip) Engine.Trace($"{gameObject} flipX {value}");
                flip = value;
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Trace($"{gameObject} sound played");
        }
    }

    // Editor drawing: never shown here.
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
}
