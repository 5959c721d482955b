// Stand-in for the Unity engine's assets and plain components: audio, textures, materials,
// renderers, colliders, particles and animation, plus the serialization attributes.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public class AudioClip : Object
    {
        public float length;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size;
    }
}

namespace UnityEngine
{
    /// <summary>A sound player; there is no device, so each clip it plays is recorded.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public readonly System.Collections.Generic.List<AudioClip> played = new System.Collections.Generic.List<AudioClip>();

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            if (clip != null) played.Add(clip);
        }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { played.Add(clip); }
    }
}

namespace UnityEngine
{
    /// <summary>A particle effect; nothing is drawn, but its playback clock runs while it plays,
    /// from the moment its object turns on.</summary>
    public class ParticleSystem : MonoBehaviour
    {
        public float startLifetime = 1f;
        public float duration = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public float time;
        bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            time = 0f;
            playing = true;
        }

        public void Play(bool withChildren)
        {
            Play();
            if (!withChildren) return;
            foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>(true))
                if (child != this) child.Play();
        }

        public void Stop() { playing = false; }

        void OnEnable()
        {
            if (playOnAwake) Play();
        }

        void Update()
        {
            if (!playing) return;
            time += Time.deltaTime;
            if (time < duration) return;
            if (loop) time -= duration;
            else
            {
                time = duration;
                playing = false;
            }
        }
    }
}
