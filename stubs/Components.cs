// Stand-in for the Unity engine's components and assets that the scripts use: AudioSource,
// Rigidbody, Collider, SphereCollider, Collision, Physics.Raycast, Camera, Light, MeshRenderer,
// Material, Texture, TextMesh, GUITexture, GUIText and GUISkin. Plain holders: nothing is drawn,
// nothing sounds, and no physics moves a body; contacts and trigger exits come from the host.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float level = 1f;
        public bool playOnAwake;
        public bool isPlaying;

        /// <summary>Held in 0..1, as Unity documents.</summary>
        public float volume { get { return level; } set { level = Math.Clamp(value, 0f, 1f); } }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public enum ForceMode { VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;

        /// <summary>VelocityChange adds straight to the velocity.</summary>
        public void AddForce(float x, float y, float z, ForceMode mode) { velocity = velocity + new Vector3(x, y, z); }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public readonly GameObject gameObject;
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
    }

    public static class Physics
    {
        /// <summary>The nearest SphereCollider that the ray meets within the distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (SphereCollider sphere in Engine.Objects.Select(o => o.GetComponent<SphereCollider>()).Where(s => s != null))
            {
                Vector3 toCentre = sphere.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float gap = sphere.radius * sphere.radius - (Vector3.Dot(toCentre, toCentre) - along * along);
                if (gap < 0f)
                    continue;
                float t = along - (float) Math.Sqrt(gap);
                if (t < 0f || t > distance)
                    continue;
                distance = t;
                found = true;
                hitInfo = new RaycastHit { transform = sphere.transform, rigidbody = sphere.rigidbody };
            }
            return found;
        }
    }

    public class Camera : Behaviour
    {
        static readonly float tanHalfView = (float) Math.Tan(Math.PI / 6); // vertical field of view 60

        /// <summary>The live, enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return Engine.Objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        /// <summary>From the camera through a point in pixels from the bottom left of the screen.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float half = Screen.height / 2f;
            Vector3 local = new Vector3((position.x - Screen.width / 2f) / half * tanHalfView, (position.y - half) / half * tanHalfView, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float half = Screen.height / 2f;
            return new Vector3(local.x / local.z / tanHalfView * half + Screen.width / 2f, local.y / local.z / tanHalfView * half + half, local.z);
        }
    }

    public class Light : Behaviour { }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class MeshRenderer : Component
    {
        public Material[] materials = { new Material() };
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class GUIText : Behaviour { }

    public class GUISkin : Object
    {
        public GUISkin(string name) { this.name = name; }
    }
}
