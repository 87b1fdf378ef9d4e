// Stand-in for UnityCommon.Singletons.SingletonBehaviour: a MonoBehaviour reachable through its static Instance.
using UnityEngine;

namespace UnityCommon.Singletons
{
    public abstract class SingletonBehaviour<T> : MonoBehaviour where T : SingletonBehaviour<T>
    {
        private static T instance;

        // Set by Awake; looked up in the scene when asked earlier or when a subclass hides Awake.
        public static T Instance
        {
            get
            {
                if (instance == null)
                    instance = FindObjectOfType<T>();
                return instance;
            }
        }

        protected virtual void Awake()
        {
            if (instance == null)
                instance = (T)this;
        }

        protected virtual void OnDestroy()
        {
            if (instance == this)
                instance = null;
        }
    }
}
