// A small replacement for the CharacterController2D asset: moves its object by a delta, stopping
// short at the faces of solid colliders of other objects, x then y, using its own BoxCollider2D.
using System;
using UnityEngine;

namespace Prime31
{
    public class CharacterController2D : MonoBehaviour
    {
        private const float skin = 0.0001f;

        /// <summary>True when the last move was stopped by something below.</summary>
        public bool isGrounded;

        /// <summary>The distance last moved divided by Time.deltaTime; kept while deltaTime is 0.</summary>
        public Vector3 velocity;

        public void move(Vector3 deltaMovement)
        {
            Vector3 start = transform.position;
            float x = Sweep(deltaMovement.x, true);
            transform.position += new Vector3(x, 0, 0);
            float y = Sweep(deltaMovement.y, false);
            transform.position += new Vector3(0, y, deltaMovement.z);
            isGrounded = deltaMovement.y < 0 && y > deltaMovement.y;
            if (Time.deltaTime > 0)
            {
                velocity = (transform.position - start) * (1 / Time.deltaTime);
            }
        }

        /// <summary>How far the box can go along one axis before a solid face stops it.</summary>
        private float Sweep(float distance, bool alongX)
        {
            var (min, max) = GetComponent<BoxCollider2D>().box;
            foreach (Collider2D other in Engine.colliders)
            {
                if (other.isTrigger || other.gameObject == gameObject)
                {
                    continue;
                }
                var (otherMin, otherMax) = other.box;
                if (alongX && !Apart(min.y, max.y, otherMin.y, otherMax.y))
                {
                    distance = Clip(distance, min.x, max.x, otherMin.x, otherMax.x);
                }
                else if (!alongX && !Apart(min.x, max.x, otherMin.x, otherMax.x))
                {
                    distance = Clip(distance, min.y, max.y, otherMin.y, otherMax.y);
                }
            }
            return distance;
        }

        private static bool Apart(float low, float high, float otherLow, float otherHigh) => otherLow >= high - skin || otherHigh <= low + skin;

        private static float Clip(float distance, float low, float high, float otherLow, float otherHigh)
        {
            if (distance > 0 && otherLow >= high - skin)
            {
                return Math.Min(distance, Math.Max(0, otherLow - high));
            }
            if (distance < 0 && otherHigh <= low + skin)
            {
                return Math.Max(distance, Math.Min(0, otherHigh - low));
            }
            return distance;
        }
    }
}
