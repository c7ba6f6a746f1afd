// Stand-in for Prism's event aggregation (Microsoft.Practices.Prism.Events.CompositePresentationEvent):
// subscribers are called on the publisher's thread, in the order they subscribed.
namespace Microsoft.Practices.Prism.Events
{
    using System;
    using System.Collections.Generic;

    public class CompositePresentationEvent<TPayload> : EventBase
    {
        /// <summary>
        /// Subscribers are held by strong references here, so they stay alive until unsubscribed,
        /// unlike Prism's default subscription, which holds them weakly.
        /// </summary>
        private readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            if (action == null) throw new ArgumentNullException("action");
            lock (subscribers)
            {
                subscribers.Add(action);
            }
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (subscribers)
            {
                subscribers.Remove(subscriber);
            }
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] current;
            lock (subscribers)
            {
                current = subscribers.ToArray();
            }
            foreach (var action in current)
            {
                action(payload);
            }
        }
    }
}
