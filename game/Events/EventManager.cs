using System;
using System.Collections.Generic;

namespace Signals
{
    // An event bus keyed by EventID: Trigger calls the handlers subscribed to the id, with the data as sender.
    public static class EventManager
    {
        static readonly Dictionary<EventID, EventHandler> handlers = new Dictionary<EventID, EventHandler>();

        public static void Subscribe(EventID id, EventHandler handler)
        {
            handlers.TryGetValue(id, out var current);
            handlers[id] = current + handler;
        }

        public static void UnSubscribe(EventID id, EventHandler handler)
        {
            if (handlers.TryGetValue(id, out var current))
                handlers[id] = current - handler;
        }

        public static void Trigger(EventID id, object data = null)
        {
            if (handlers.TryGetValue(id, out var current))
                current?.Invoke(data, EventArgs.Empty);
        }
    }
}
