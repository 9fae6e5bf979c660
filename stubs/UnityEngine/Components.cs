// Stand-in for the Unity engine (not Unity's code): animation, effects, meshes, sprites, texts and
// sound, with no rendering and no sound device; only the members the game calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    /// <summary>Holds its parameters; a trigger enters the state of that name at once.</summary>
    public class Animator : Component
    {
        public float speed = 1;
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();
        private readonly List<(string state, StateMachineBehaviour behaviour)> _behaviours = new List<(string, StateMachineBehaviour)>();

        /// <summary>Puts a behaviour on a state, as the animator controller asset would.</summary>
        public void AddBehaviour(string state, StateMachineBehaviour behaviour)
        {
            _behaviours.Add((state, behaviour));
        }

        public void SetBool(string name, bool value) { _parameters[name] = value; }
        public bool GetBool(string name) { return _parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetFloat(string name, float value) { _parameters[name] = value; }
        public float GetFloat(string name) { return _parameters.TryGetValue(name, out object v) ? (float)v : 0; }
        public void SetInteger(string name, int value) { _parameters[name] = value; }
        public int GetInteger(string name) { return _parameters.TryGetValue(name, out object v) ? (int)v : 0; }

        public void SetTrigger(string name)
        {
            foreach (var (state, behaviour) in _behaviours.ToArray())
            {
                if (state == name) behaviour.OnStateEnter(this, new AnimatorStateInfo(), 0);
            }
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Mesh : Object
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
        public Mesh sharedMesh;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>No sound device: it records what it was asked to play.</summary>
    public class AudioSource : Component
    {
        public readonly List<AudioClip> PlayedClips = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            PlayedClips.Add(clip);
        }
    }

    public abstract class PropertyAttribute : System.Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }
}
