// A plain stand-in for the Unity engine: the built-in components the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal string state;

        public void SetBool(string name, bool value) => parameters[name] = value;
        /// <summary>False for an unknown name.</summary>
        public bool GetBool(string name) => parameters.TryGetValue(name, out object value) && value is true;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void Play(string stateName) => state = stateName;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>The clip's length in seconds, as the host sets it.</summary>
        public float clipLength = 1;
        private float level = 1;
        private int playedFrame = -1;

        /// <summary>Clamped to 0..1.</summary>
        public float volume
        {
            get => level;
            set => level = Math.Clamp(value, 0f, 1f);
        }

        /// <summary>From Play until Stop or until the clip's length has played.</summary>
        public bool isPlaying => playedFrame >= 0 && (Time.frameCount - playedFrame) * Time.frameLength < clipLength;

        public void Play() => playedFrame = Time.frameCount;
        public void Stop() => playedFrame = -1;
    }

    public class Material
    {
        private readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Vector2 GetTextureScale(string name) => scales.TryGetValue(name, out Vector2 scale) ? scale : new Vector2(1, 1);
        public void SetTextureScale(string name, Vector2 value) => scales[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 offset) ? offset : new Vector2(0, 0);
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
    }

    public class Renderer : Behaviour
    {
        public Material material { get; } = new Material();
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class Rigidbody2D : Component
    {
    }

    public class Collision2D
    {
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal abstract Vector2 extent { get; }

        /// <summary>The box it covers, following its object's position and scale.</summary>
        internal (Vector2 min, Vector2 max) box
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector2 centre = transform.position + Vector3.Scale(scale, offset);
                Vector2 half = new Vector2(Math.Abs(scale.x * extent.x) / 2, Math.Abs(scale.y * extent.y) / 2);
                return (centre - half, centre + half);
            }
        }

        /// <summary>A collider scaled to no width or height covers nothing.</summary>
        internal bool hasArea
        {
            get
            {
                var (min, max) = box;
                return min.x < max.x && min.y < max.y;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 extent => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 extent => new Vector2(2 * radius, 2 * radius);
    }

    public static class Physics2D
    {
        /// <summary>Whether a solid collider on a layer in the mask lies on the ray within the distance.</summary>
        public static bool Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            foreach (Collider2D collider in Engine.colliders)
            {
                var (min, max) = collider.box;
                float near = 0, far = distance;
                if (!collider.isTrigger && (layerMask & 1 << collider.gameObject.layer) != 0
                    && Slab(origin.x, direction.x, min.x, max.x, ref near, ref far)
                    && Slab(origin.y, direction.y, min.y, max.y, ref near, ref far))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Narrows near..far to where the ray lies between min and max on one axis.</summary>
        private static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (direction == 0)
            {
                return origin >= min && origin <= max;
            }
            float a = (min - origin) / direction, b = (max - origin) / direction;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
            return near <= far;
        }
    }

    public static class LayerMask
    {
        /// <summary>The project's layers: "Default" 0 and "ground" 8; -1 for any other name.</summary>
        public static int NameToLayer(string layerName) => layerName == "Default" ? 0 : layerName == "ground" ? 8 : -1;
    }
}
