// Stand-in for the Unity engine, which these machines lack: only what the game's scripts use.
// Sound, animation, art and rendering parts keep what they are told; colliders report triggers.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, float> floats = new Dictionary<string, float>();
        public List<string> triggers = new List<string>();

        internal override void Fresh()
        {
            floats = new Dictionary<string, float>();
            triggers = new List<string>();
        }

        public void SetFloat(string name, float value) { floats[name] = value; }
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class Sprite : Object
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class MeshRenderer : Component
    {
    }

    public class MeshFilter : Component
    {
    }

    // A trigger collider tells the scripts of its object when another collider's object comes
    // within its reach (OnTriggerEnter) or leaves it (OnTriggerExit).
    public class Collider : Component
    {
        public bool isTrigger;
        public float reach = 1f;
        private HashSet<Collider> inside = new HashSet<Collider>();

        internal override void Fresh() { inside = new HashSet<Collider>(); }

        internal static void CheckTriggers()
        {
            Collider[] colliders = GameObject.Live().SelectMany(g => g.components).OfType<Collider>().ToArray();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
            {
                trigger.inside.RemoveWhere(c => !c);
                foreach (Collider other in colliders.Where(c => c.gameObject != trigger.gameObject))
                {
                    bool near = (other.transform.position - trigger.transform.position).magnitude <= trigger.reach;
                    if (near && trigger.inside.Add(other))
                        trigger.gameObject.Send("OnTriggerEnter", other);
                    else if (!near && trigger.inside.Remove(other))
                        trigger.gameObject.Send("OnTriggerExit", other);
                }
            }
        }
    }
}
