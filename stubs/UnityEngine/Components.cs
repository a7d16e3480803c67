// Stand-in for the Unity engine's built-in components: camera, renderers, 2D physics, audio, particles
// and UI. Art and sound are blank placeholders: a sprite is a name and a size, a clip a name. What
// would sound is printed as "audio: NAME".
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>Maps an 800 x 480 screen onto the orthographic view; z is the distance from the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = 2 * orthographicSize, width = height * 800 / 480;
            return transform.position + new Vector3((position.x / 800 - 0.5f) * width, (position.y / 480 - 0.5f) * height, position.z);
        }
    }

    public class Sprite : Object
    {
        public Vector2 size;
        public Sprite(string name, float width, float height) { this.name = name; size = new Vector2(width, height); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Bounds bounds => new Bounds(transform.position, sprite == null ? Vector3.zero : sprite.size);
    }

    public class Canvas : Behaviour { }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public Vector2 position => transform.position;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }

        /// <summary>A body falling onto a solid collider from above rests on its top.</summary>
        internal void RestOn(Rigidbody2D body, BoxCollider2D ground)
        {
            float top = ground.transform.position.y + ground.size.y / 2;
            Vector3 at = transform.position;
            if (body.velocity.y > 0 || at.y < top) return;
            body.velocity.y = 0;
            transform.position = new Vector3(at.x, top + size.y / 2, at.z);
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() => Sound(clip);
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Sound(clip);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Sound(clip);

        /// <summary>Nothing sounds while the listener is paused or silent.</summary>
        static void Sound(AudioClip clip)
        {
            if (!AudioListener.pause && AudioListener.volume > 0) Host.Print("audio: " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0);
    }

    public class Image : Behaviour { }
}
