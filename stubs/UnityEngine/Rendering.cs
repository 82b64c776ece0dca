// Stand-in for Unity's Sprite, SpriteRenderer, ParticleSystem, Camera, Input and Touch, written for
// this project. Nothing is drawn: sprites are named blank placeholders, and the host feeds the
// touches and reads what would be shown.
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        /// <summary>Nothing is drawn, so a burst has nothing to play.</summary>
        public void Play()
        {
        }
    }

    /// <summary>A plain orthographic view of a portrait phone screen, origin at the bottom left.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1080;
        public int pixelHeight = 1920;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        float UnitsPerPixel => 2 * orthographicSize / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - pixelWidth / 2f) * UnitsPerPixel, c.y + (position.y - pixelHeight / 2f) * UnitsPerPixel, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(pixelWidth / 2f + (position.x - c.x) / UnitsPerPixel, pixelHeight / 2f + (position.y - c.y) / UnitsPerPixel, position.z - c.z);
        }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];

        /// <summary>Host side: the fingers now on the screen, in pixels.</summary>
        public static void SetTouches(params Vector2[] positions) => touches = positions.Select(p => new Touch { position = p }).ToArray();
    }
}
