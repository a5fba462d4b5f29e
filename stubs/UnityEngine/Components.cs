// Stand-in for Unity's built-in components that the project drives: Rigidbody, Collider, Joint,
// Animator, AudioSource with AudioClip, Camera and UI Text. They hold their state; there is no
// physics engine, animation, sound output or renderer behind them.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float drag;
        public float angularDrag = 0.05f;
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Joint : Component
    {
        public Vector3 anchor;
        public Vector3 connectedAnchor;
    }

    public class Animator : Behaviour { }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float) lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        private float _startTime;
        private bool _playing;

        public AudioClip clip;
        public bool loop;

        // A clip that does not loop ends after its length.
        public bool isPlaying => _playing && clip != null && (loop || Time.time < _startTime + clip.length);

        public void Play()
        {
            _startTime = Time.time;
            _playing = true;
        }

        public void Stop() => _playing = false;
    }

    public class Camera : Behaviour
    {
        public static Camera main { get; private set; }

        private void Awake() => main = this;
    }

    namespace UI
    {
        public class Text : Behaviour
        {
            public string text = string.Empty;
        }
    }
}
