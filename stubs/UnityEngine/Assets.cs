// Stand-in for the Unity engine's assets and plain components: audio, textures, materials,
// colliders and particles, plus the serialization attributes.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }



    public class AudioClip : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Color color = Color.white;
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

        public void Play()
        {
            if (clip != null) played.Add(clip);
        }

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
