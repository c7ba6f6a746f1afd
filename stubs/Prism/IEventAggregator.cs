// Stand-in for Prism's event aggregation (Microsoft.Practices.Prism.Events.IEventAggregator):
// hands out one event object per event type.
namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }
}
