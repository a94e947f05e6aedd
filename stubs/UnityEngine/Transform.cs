// A plain stand-in for the Unity engine: Transform, with world values built from the parent chain.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
        private Vector3 localPosition;
        private Quaternion localRotation = Quaternion.identity;
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        /// <summary>
        /// Read-only in this stub; Unity's Transform.rotation can also be set.
        /// </summary>
        public Quaternion rotation => parentTransform == null ? localRotation : Quaternion.Multiply(parentTransform.rotation, localRotation);

        public Vector3 forward => rotation.Rotate(Vector3.forward);

        internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        /// <summary>Keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            // Only the world position is kept here. Unity's parent setter also changes the local
            // rotation and scale, so that the world rotation and scale stay the same.
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        /// <summary>Looks among the children by name; "a/b" walks down.</summary>
        public Transform Find(string name)
        {
            Transform found = this;
            foreach (string part in name.Split('/'))
            {
                found = found?.children.FirstOrDefault(c => c.gameObject.name == part);
            }
            return found;
        }

        /// <summary>Turns in local space by Euler degrees: z, then x, then y.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = Quaternion.Multiply(localRotation, Quaternion.Euler(xAngle, yAngle, zAngle));
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers.x, eulers.y, eulers.z);
        }

        private Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localPosition + localRotation.Rotate(Vector3.Scale(localScale, point));
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        private Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            Vector3 unturned = Quaternion.Inverse(localRotation).Rotate(local - localPosition);
            return new Vector3(unturned.x / localScale.x, unturned.y / localScale.y, unturned.z / localScale.z);
        }
    }
}
