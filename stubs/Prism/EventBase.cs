// Stand-in for Prism's event aggregation (Microsoft.Practices.Prism.Events.EventBase): the base
// of every event the aggregator hands out.
namespace Microsoft.Practices.Prism.Events
{
    public abstract class EventBase
    {
    }
}
