// Stand-in for Prism's event aggregation (Microsoft.Practices.Prism.Events.EventAggregator):
// keeps one instance of each event type, created on first request.
namespace Microsoft.Practices.Prism.Events
{
    using System;
    using System.Collections.Generic;

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (events)
            {
                EventBase existing;
                if (!events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType();
                    events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }
}
