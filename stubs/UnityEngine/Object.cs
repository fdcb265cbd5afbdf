// Stand-in for the Unity engine's UnityEngine.Object: a name, Destroy at the frame's end, and
// Instantiate, which copies a prefab with its children and their components. No engine runs on
// these machines (see README.md).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(GameObject obj)
        {
            Engine.doomed.Add(obj);
        }

        /// <summary>
        /// The copy's root goes to the given place and rotation; its children keep theirs relative
        /// to it. Awake runs on every copied component once the whole copy is built.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            List<Component> copied = new List<Component>();
            Quaternion turn = rotation * Quaternion.Inverse(original.transform.rotation);
            GameObject copy = Copy(original, null, original.transform.position, position, turn, copied);
            copy.name = original.name + "(Clone)";
            foreach (Component component in copied)
            {
                Engine.Send(component, "Awake");
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Vector3 origin, Vector3 position, Quaternion turn, List<Component> copied)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.position = position + turn * (original.transform.position - origin);
            copy.transform.rotation = turn * original.transform.rotation;
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copied.Add(clone);
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform, origin, position, turn, copied);
            }
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }
}
