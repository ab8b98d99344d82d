// Stand-in for Unity: the objects and components of the running scene, written from the game's
// calls alone. Unity itself can't run here.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Clones the object with copies of its components, active, in the scene, at position.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, where a clone keeps the original's active state, every clone here
            // starts active, and the rotation argument is ignored.
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            clone.components.Clear();
            foreach (Component component in original.components)
            {
                Component copy = component.CopyTo(clone);
                if (copy is Transform transform)
                {
                    clone.transform = transform;
                }
                clone.components.Add(copy);
            }
            clone.transform.position = position;
            return clone;
        }

        public static void Destroy(Object obj)
        {
            // Unlike Unity, which destroys at the end of the frame and also destroys components,
            // this removes a GameObject from the scene at once and does nothing for a component.
            Engine.objects.Remove(obj as GameObject);
        }

        /// <summary>
        /// Loading a scene removes nothing here, so every object already outlives a load.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// A Transform added in place of the object's own, such as a RectTransform, replaces it.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform added)
            {
                components.Remove(transform);
                transform = added;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(component => component is T);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(obj => obj.activeSelf && obj.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(obj => obj.activeSelf && obj.tag == tag);
        }

        /// <summary>
        /// Calls the named method, private or public, on each MonoBehaviour of the object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component is MonoBehaviour ? Engine.Method(component, methodName) : null;
                // Unlike Unity, which logs an error when no component has the method, a message
                // nobody receives is dropped silently.
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(Vector3 translation)
        {
            position += translation;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }
}
