// Stand-in for Unity's built-in components and assets the scripts use: Light, Camera,
// Rigidbody and colliders (Host moves bodies and reports triggers), AudioSource (state only: no
// sound device), and the blank assets AudioClip, Material, Sprite; Canvas.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Light : Component
    {
        public float intensity = 1;
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;

        // A perspective projection onto a Screen.width x Screen.height view; z is the depth.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = transform.InverseTransformPoint(position);
            float pixels = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3(Screen.width / 2f + p.x / p.z * pixels, Screen.height / 2f + p.y / p.z * pixels, p.z);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 <= size.x + other.size.x
                && Math.Abs(a.y - b.y) * 2 <= size.y + other.size.y
                && Math.Abs(a.z - b.z) * 2 <= size.z + other.size.z;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0;
    }

    public class Canvas : Component
    {
        public static void ForceUpdateCanvases() { }
    }
}
