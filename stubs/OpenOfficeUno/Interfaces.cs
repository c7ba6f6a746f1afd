// Stand-in for the OpenOffice.org UNO API types (unoidl.com.sun.star.*) the OpenOffice add-in
// calls, declared as the CLI-UNO binding declares them; the office behind them is in Office.cs.
namespace unoidl.com.sun.star.uno
{
    public interface XInterface
    {
    }

    public interface XComponentContext : XInterface
    {
        lang.XMultiServiceFactory getServiceManager();
    }
}

namespace unoidl.com.sun.star.lang
{
    using unoidl.com.sun.star.uno;

    public interface XMultiServiceFactory : XInterface
    {
        XInterface createInstance(string aServiceSpecifier);
    }

    /// <summary>
    /// Empty in this stub, whereas UNO's XComponent declares dispose, addEventListener and
    /// removeEventListener.
    /// </summary>
    public interface XComponent : XInterface
    {
    }

    public interface XEventListener : XInterface
    {
        void disposing(EventObject Source);
    }

    public class EventObject
    {
        public XInterface Source;

        public EventObject(XInterface source)
        {
            Source = source;
        }
    }
}

namespace unoidl.com.sun.star.beans
{
    /// <summary>
    /// Only Name and Value here; the UNO struct also carries Handle and State.
    /// </summary>
    public class PropertyValue
    {
        public string Name;
        public object Value;
    }
}

namespace unoidl.com.sun.star.container
{
    using unoidl.com.sun.star.uno;

    // The add-in names this module in a using directive only; its base interface stands here so
    // that the module exists.
    public interface XElementAccess : XInterface
    {
        bool hasElements();
    }
}

namespace unoidl.com.sun.star.frame
{
    using unoidl.com.sun.star.beans;
    using unoidl.com.sun.star.lang;
    using unoidl.com.sun.star.uno;

    public interface XComponentLoader : XInterface
    {
        XComponent loadComponentFromURL(string URL, string TargetFrameName, int SearchFlags, PropertyValue[] Arguments);
    }

    /// <summary>
    /// UNO's XStorable also declares isReadonly and storeToURL, absent here.
    /// </summary>
    public interface XStorable : XInterface
    {
        bool hasLocation();

        string getLocation();

        void store();

        void storeAsURL(string URL, PropertyValue[] Arguments);
    }
}

namespace unoidl.com.sun.star.util
{
    using unoidl.com.sun.star.uno;

    public interface XModifiable : XInterface
    {
        bool isModified();
    }

    public interface XCloseable : XInterface
    {
        void close(bool DeliverOwnership);
    }
}

namespace unoidl.com.sun.star.document
{
    using unoidl.com.sun.star.uno;

    public interface XEventListener : lang.XEventListener
    {
        void notifyEvent(EventObject Event);
    }

    public interface XEventBroadcaster : XInterface
    {
        void addEventListener(XEventListener Listener);

        void removeEventListener(XEventListener Listener);
    }

    public class EventObject : lang.EventObject
    {
        public string EventName;

        public EventObject(XInterface source, string eventName) : base(source)
        {
            EventName = eventName;
        }
    }
}

namespace unoidl.com.sun.star.text
{
    using unoidl.com.sun.star.uno;

    public interface XTextDocument : XInterface
    {
    }
}
