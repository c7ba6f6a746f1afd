using System;
using Microsoft.Practices.Prism.Events;

namespace Drabetia.Client.Bookmarks.Controllers
{
    /// <summary>
    /// Extension method helper classes specific for Prism 4.0 CompositePresentationEvent wrapper classes
    /// </summary>
    public static class CompositePresentationEventExtensionMethods
    {
        /// <summary>
        /// A generic wrapper method that calls either CompositePresentationEvent&lt;T&gt;.Subscribe() or 
        /// CompositePresentationEvent&lt;T&gt;.Unsubscribe() methods.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="eventMethod"></param>
        /// <param name="action"></param>
        /// <param name="isSubscribing"></param>
        public static void SubscribeOrUnsubscribe<T>(
            this CompositePresentationEvent<T> eventMethod, Action<T> action, bool isSubscribing)
        {
            // One flag-driven call lets wiring and unwiring share the same action delegate.
            // Unsubscribe removes only the subscription made with that same delegate.
            if (isSubscribing)
            {
                eventMethod.Subscribe(action);
            }
            else
            {
                eventMethod.Unsubscribe(action);
            }
        }

    }
}
