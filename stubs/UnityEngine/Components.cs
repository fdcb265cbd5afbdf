// Stand-in for the Unity engine's Component, MonoBehaviour, Transform and AudioSource. No engine
// runs on these machines (see README.md).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the routine to its first yield at once; the frames resume it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine started = new Engine.Routine(this, routine, null, 0, 0);
            Engine.routines.Add(started);
            started.Resume();
        }

        /// <summary>Calls the named method after time, then every repeatRate, in scaled seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.routines.Add(new Engine.Routine(this, null, methodName, time, repeatRate));
        }
    }

    /// <summary>
    /// Holds the world place and rotation; a child keeps its own and does not follow its parent.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform root => parent == null ? this : parent.root;

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
