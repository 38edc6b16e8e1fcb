// Stand-in for the game engine: the value types, the ray into the screen and the cameras that the scripts use.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;

        public static Color red
        {
            get { return new Color { r = 1 }; }
        }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public class Collider : Component
    {
    }

    public static class Physics
    {
        /// <summary>
        /// The ray goes straight into the screen from its origin: it hits the active object with a
        /// collider that stands within 30 px of that point.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            foreach (GameObject candidate in Player.scene)
            {
                Collider collider = candidate.GetComponent<Collider>();
                Vector3 at = candidate.transform.position;
                // Unity tests the collider's shape along the ray and reports the nearest hit; here
                // the hit is the first object in scene order within 30 px.
                if (collider != null && candidate.activeInHierarchy && Math.Abs(at.x - ray.origin.x) <= 30 && Math.Abs(at.y - ray.origin.y) <= 30)
                {
                    hitInfo.collider = collider;
                    hitInfo.point = at;
                    return true;
                }
            }
            return false;
        }
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get
            {
                GameObject found = GameObject.FindGameObjectWithTag("MainCamera");
                return found == null ? null : found.GetComponent<Camera>();
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // The ray starts at the screen point itself; Unity projects it through the camera.
            return new Ray { origin = position };
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public enum ScreenOrientation
    {
        Portrait,
        LandscapeLeft
    }

    public enum AudioRolloffMode
    {
        Logarithmic,
        Linear
    }
}
