// Stand-in for the Unity engine: object ids, transforms, turns read back, a clock the host advances.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public static Vector3 forward => new Vector3 { z = 1f };
        public static Vector3 right => new Vector3 { x = 1f };
    }

    public static class Time
    {
        /// <summary>
        /// These are writable here, unlike Unity, where the engine sets these clocks.
        /// </summary>
        public static float time, unscaledDeltaTime;
        public static float deltaTime => unscaledDeltaTime * timeScale;
        public static float timeScale = 1f;
    }

    public class Object
    {
        private static int lastId;
        private readonly int id = ++lastId;

        public int GetInstanceID()
        {
            return this.id;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => this.gameObject.transform;
    }

    public class GameObject : Object
    {
        public Transform transform;

        public GameObject(string name, Transform parent = null)
        {
            this.transform = new Transform { name = name, gameObject = this };
            parent?.children.Add(this.transform);
        }
    }

    public class Transform : Component
    {
        public string name;
        public List<Transform> children = new List<Transform>();
        // The angles of all RotateAroundLocal calls, summed per local axis.
        public Vector3 turned;

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string name in path.Split('/'))
            {
                found = found?.children.Find(child => child.name == name);
            }
            return found;
        }

        /// <summary>
        /// This only adds angle times axis into turned and rotates nothing, unlike Unity, where the
        /// call turns the transform.
        /// </summary>
        public void RotateAroundLocal(Vector3 axis, float angle)
        {
            this.turned.x += axis.x * angle;
            this.turned.y += axis.y * angle;
            this.turned.z += axis.z * angle;
        }
    }
}
