// Stand-in for the Unity engine's built-in components and assets (the engine is not rebuilt):
// only the members that the game and the example call. ToString tells a component's state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Material : Object { }

    public class Camera : Component
    {
        public static Camera main => (Camera)GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent(typeof(Camera));
    }

    public class Light : Component
    {
        public float intensity = 1;
        public override string ToString() => $"Light enabled {enabled} intensity {intensity:F2}";
    }

    public class Renderer : Component
    {
        public Material material;
        public override string ToString() => $"Renderer material {material?.name}";
    }

    public class GUIText : Component
    {
        public string text = "";
        public int fontSize = 16;
        public override string ToString() => $"GUIText \"{text}\" size {fontSize}";
    }

    public class GUITexture : Component
    {
        public Texture texture;
        public Rect pixelInset;
        public override string ToString() => $"GUITexture enabled {enabled} texture {texture?.name} inset {pixelInset}";
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public override string ToString() => $"ParticleSystem playing {isPlaying}";
    }

    public class AudioClip : Object
    {
        public float length = 0.5f;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        float end = -1;

        public bool isPlaying => Time.time < end;
        /// <summary>
        /// Plays nothing: isPlaying is just true for clip.length seconds of game time, and clips
        /// last 0.5 s unless set.
        /// </summary>
        public void Play() => end = Time.time + clip.length;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            // The object stays in the scene, where Unity removes it once the clip ends.
            var shot = new GameObject("One shot audio");
            shot.transform.position = position;
            var source = shot.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
        }

        public override string ToString() => $"AudioSource {clip?.name} playing {isPlaying}";
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AnimationState
    {
        public float speed = 1, length = 1;
    }

    public class Animation : Component
    {
        readonly Dictionary<string, AnimationState> states = new();
        string clip;
        float start;

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
        public void Play(string name) { clip = name; start = Time.time; }
        /// <summary>
        /// There is no blend here: fadeLength is ignored and the clip starts at once, unlike Unity.
        /// </summary>
        public void CrossFade(string name, float fadeLength) => Play(name);
        public bool IsPlaying(string name) => clip == name && (Time.time - start) * this[name].speed < this[name].length;
        public override string ToString() => $"Animation {clip}";
    }

    // A box around the object's position; a trigger only reports, a solid one is ground.
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal virtual Vector3 min => transform.position - size * 0.5f;
        internal virtual Vector3 max => transform.position + size * 0.5f;

        internal bool Overlaps(Collider o) =>
            min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;
    }

    // Stands on its position and reaches height up: solid boxes stop its fall, triggers it enters
    // get OnTriggerEnter.
    public class CharacterController : Collider
    {
        public float height = 2, radius = 0.5f;
        public bool isGrounded;
        List<Collider> inside = new();

        internal override Vector3 min => transform.position - new Vector3(radius, 0, radius);
        internal override Vector3 max => transform.position + new Vector3(radius, height, radius);

        /// <summary>
        /// There is no sweep: the character can pass through solid boxes sideways and is only set
        /// on top of those it overlaps, where Unity stops the move at collisions.
        /// </summary>
        public void Move(Vector3 motion)
        {
            transform.position += motion;
            isGrounded = false;
            var touched = Engine.Active().SelectMany(g => g.components).OfType<Collider>().Where(c => c != this && c.enabled && Overlaps(c)).ToList();
            foreach (var ground in touched.Where(c => !c.isTrigger))
            {
                var p = transform.position;
                p.y = ground.max.y;
                transform.position = p;
                isGrounded = true;
            }
            var entered = touched.Where(c => c.isTrigger && !inside.Contains(c)).ToList();
            inside = touched.Where(c => c.isTrigger).ToList();
            foreach (var trigger in entered)
                gameObject.SendMessage("OnTriggerEnter", trigger);
        }

        public override string ToString() => $"CharacterController height {height} grounded {isGrounded}";
    }
}
