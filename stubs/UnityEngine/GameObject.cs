// Stand-in for the Unity engine's GameObject: a tagged object in the scene with a transform and
// components. No engine runs on these machines (see README.md).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.scene.Add(this);
        }

        public bool activeSelf => active;

        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>This object and all below it.</summary>
        internal IEnumerable<GameObject> family => transform.children.SelectMany(child => child.gameObject.family).Prepend(this);

        public void SetActive(bool value)
        {
            active = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (Engine.scene.Contains(this))
            {
                Engine.Send(component, "Awake");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>Calls the named method, private or not, on each component that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToList())
            {
                Engine.Send(component, methodName, value);
            }
        }
    }
}
