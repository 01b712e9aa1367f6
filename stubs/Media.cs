// Stand-in for the Unity engine's assets and players (Texture, Material, Sprite, AudioClip,
// Renderer, TrailRenderer, AudioSource, Animation, Animator): plain. Art is blank, only named. A
// sound that starts is reported to the host, marked when its source is muted; an Animation clip plays
// for one second of game time and moves nothing; an Animator keeps the triggers it is given.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
        public Material material
        {
            get { return materials.Length > 0 ? materials[0] : null; }
            set { materials = new[] { value }; }
        }
    }

    public class TrailRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Report(clip);
        }
        public void PlayOneShot(AudioClip oneShot) { Report(oneShot); }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
        void Report(AudioClip played) { if (played != null) Engine.Output("sound: " + played.name + (mute ? " (muted)" : "")); }
    }

    public class Animation : Behaviour
    {
        double end;
        /// <summary>The clip last played, for the host.</summary>
        public string clipName { get; private set; }
        public bool Play(string animation)
        {
            clipName = animation;
            end = Engine.now + 1;
            return true;
        }
        public void Stop() { end = 0; }
        public bool isPlaying { get { return Engine.now < end - 1e-6; } }
    }

    public class Animator : Behaviour
    {
        /// <summary>The triggers set so far, for the host.</summary>
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
    }
}
