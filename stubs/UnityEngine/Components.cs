// Stand-in for the Unity engine: camera, sprites, 2D physics, audio and UI text, with no renderer.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize, aspect;

        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(); }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipX;

        // In the main camera's view: 2 x orthographicSize high, that times aspect wide.
        public bool isVisible
        {
            get
            {
                Camera camera = Camera.main;
                Vector3 position = transform.position, centre = camera.transform.position;
                return Math.Abs(position.x - centre.x) <= camera.orthographicSize * camera.aspect
                    && Math.Abs(position.y - centre.y) <= camera.orthographicSize;
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2 force;

        public void AddForce(Vector2 force)
        {
            this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);
        }
    }

    // A plain circle, its radius scaled by the object's localScale.x.
    public class Collider2D : Component
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class AudioClip : Object
    {
    }

    // A device stand-in: it reports what it plays.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f, pitch = 1f;

        public void PlayDelayed(float delay)
        {
            Console.WriteLine("audio: " + clip.name + " plays in " + delay + " s at volume " + volume + (loop ? ", looping" : ""));
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}

namespace UnityEngine.Audio
{
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
