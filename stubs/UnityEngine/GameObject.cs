// Stand-in for the Unity engine, not Unity itself: the objects, components and messages the
// game's scripts use, written from what they call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Unity runs a new script's Awake inside AddComponent on an active object; this stub waits
        /// for the next frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        // Active objects of the loaded scene only, as Unity finds them.
        public static GameObject[] FindGameObjectsWithTag(string value)
        {
            return PlayerLoop.objects.Where(o => o.activeInHierarchy && o.tag == value).ToArray();
        }

        // Calls the named method, private ones too, on every script of this object.
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is skipped silently here, while Unity by default logs
            // an error for a message with no receiver.
            foreach (var component in components.ToList())
            {
                PlayerLoop.Call(component, methodName, value);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
        readonly List<Transform> children = new List<Transform>();

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// SetParent(null) throws here, while Unity detaches the transform; the old parent also
        /// keeps this child in its list.
        /// </summary>
        public void SetParent(Transform value)
        {
            parent = value;
            value.children.Add(this);
        }

        public void Rotate(Vector3 eulers)
        {
            var angles = rotation.eulerAngles;
            rotation.eulerAngles = new Vector3(angles.x + eulers.x, angles.y + eulers.y, angles.z + eulers.z);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Step(routine);
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.After(time, () => PlayerLoop.Call(this, methodName));
        }
    }

    public class Animator : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return $"({x}, {y}, {z})";
        }
    }

    // Keeps the rotation as Euler angles: the scripts only copy it and turn it.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }
}
