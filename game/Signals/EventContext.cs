using System;
using UnityEngine;

namespace Events
{
    // An event channel asset: listeners subscribe to EventHandler, Raise calls them with the payload.
    [CreateAssetMenu]
    public class EventContext : ScriptableObject
    {
        public event Action<object> EventHandler;

        public void Raise(object payload = null)
        {
            EventHandler?.Invoke(payload);
        }
    }
}
