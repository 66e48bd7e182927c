// Stand-in for the Unity engine's sound and rendering components. Nothing is heard or drawn: an
// AudioSource prints what it plays (unless muted) and keeps its clip, loop, mute and volume;
// Renderer, Material, ParticleSystem and Camera keep the state the scripts set.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public float volume = 1;

        public void Play()
        {
            if (!mute && clip != null) Engine.Print("sound: " + clip.name + (loop ? " (loop)" : string.Empty));
        }

        public void Stop() { }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (!mute && oneShot != null) Engine.Print("sound: " + oneShot.name);
        }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        [SerializeField] bool enabledField = true;
        public Material material;
        public bool enabled { get { return enabledField; } set { enabledField = value; } }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour { }
}
