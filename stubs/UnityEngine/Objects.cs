// Stand-in for the game engine's objects and components: plain in-memory classes, no scene, no
// rendering and no physics. The driver (example/ or a test) creates objects and calls their
// methods by name, as the engine would.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of the named things: objects and materials.
    /// </summary>
    public class Object
    {
        public string name { get; set; }
    }

    public class Material : Object
    {
    }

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

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The first component of type T, or null when the object has none.
        /// </summary>
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls methodName, public or not, on each component that has it, with value as its one
        /// argument when the method takes one; components without it are passed over.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// Nothing is drawn: material and sharedMaterial both hold the material that was last set.
    /// </summary>
    public class Renderer : Component
    {
        public Material material;

        public Material sharedMaterial
        {
            get { return material; }
            set { material = value; }
        }
    }

    /// <summary>
    /// The stand-in's audio device is the console: Play prints the sound's object name and
    /// counts the call in playCount.
    /// </summary>
    public class AudioSource : Component
    {
        public int playCount;

        public void Play()
        {
            playCount++;
            System.Console.WriteLine("sound: " + gameObject.name);
        }
    }
}
