// Stands in for Unity's rendering, audio, camera and 2D physics components: not Unity, only what the
// game's scripts call. Sounds and vibration print a line, so a run shows what a player would hear.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>A blank placeholder for art: it carries only its name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine($"[sound] {gameObject.name} plays");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine($"[sound] {gameObject.name} stops");
        }
    }

    public class Camera : Component
    {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    /// <summary>A circle collider around its object's position.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    /// <summary>No gravity and no collisions: the frame moves the body by its velocity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>The collider of the active object whose circle holds the point, if any.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c =>
            {
                float dx = origin.x - c.transform.position.x, dy = origin.y - c.transform.position.y;
                return dx * dx + dy * dy <= c.radius * c.radius;
            })
        };
    }
}
