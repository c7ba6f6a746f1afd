// Stand-in for the wsiEvents COM component: the integration events object the typist client
// shares with other programs. The client registers it (RegisterToROT) for those programs to find,
// sends them its events (OnWsEvent, raised to them as wsEvent) and answers their requests
// (wsGetData, raised by their GetData). The running object table is kept in this process.
namespace wsiEvents
{
    using System.Runtime.InteropServices;

    /// <summary>The data of a request: a text in and out.</summary>
    public class clsObject
    {
        public string strInfo { get; set; }
    }

    [ProgId("wsiEvents.clsEvents")]
    public class clsEvents
    {
        public delegate void wsGetDataEventHandler(int evId, ref clsObject Info);

        public delegate void wsEventEventHandler(int evId, string Info);

        /// <summary>The events object registered in the running object table, or null.</summary>
        public static clsEvents Running { get; private set; }

        /// <summary>A program asks the client for data or to act.</summary>
        public event wsGetDataEventHandler wsGetData;

        /// <summary>The client tells the programs of an event.</summary>
        public event wsEventEventHandler wsEvent;

        /// <summary>The caption of the typist client's window.</summary>
        public string WindowCaptionT { get; set; }

        /// <summary>The caption of the author client's window.</summary>
        public string WindowCaptionA { get; set; } = string.Empty;

        public void RegisterToROT()
        {
            Running = this;
        }

        public void RemoveFromROT()
        {
            if (Running == this) Running = null;
        }

        /// <summary>Forgets the client of a type (8: the typist client).</summary>
        public void ResetClientType(int clientType)
        {
            if (clientType == 8) WindowCaptionT = string.Empty;
        }

        /// <summary>A program's request to the client: raises wsGetData; the answer comes back in info.</summary>
        public void GetData(int evId, ref clsObject info)
        {
            wsGetData?.Invoke(evId, ref info);
        }

        public void OnWsEvent(int evId, string info)
        {
            wsEvent?.Invoke(evId, info);
        }
    }
}
