// Stand-in for Nuance SpeechAnywhere's session: the client's logon to the speech service. There
// is no speech service here: opening records the logon, and no errors arrive from the service.
namespace Nuance.SpeechAnywhere
{
    using System;

    public enum DocumentMode
    {
        Correctionist
    }

    /// <summary>An error the service reports; true when it was handled.</summary>
    public delegate bool ErrorOccurredHandler(string id, string message);

    public class Session
    {
        public static Session SharedSession { get; } = new Session();

        public event ErrorOccurredHandler ErrorOccurred;

        public string ServiceURL { get; set; }

        public bool IsOpen { get; private set; }

        public string UserId { get; private set; }

        public void Open(string userId, string organizationToken, string partnerGuid, string applicationName, DocumentMode documentMode)
        {
            if (string.IsNullOrEmpty(organizationToken)) throw new ArgumentException("An organization token is needed.", "organizationToken");
            UserId = userId;
            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
            UserId = null;
        }
    }
}

namespace Nuance.SpeechAnywhere.Internal
{
    using System.Collections.Generic;

    /// <summary>Stand-in for the session's internal settings.</summary>
    public class SessionInternal
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public static SessionInternal Instance { get; } = new SessionInternal();

        public bool ForwardErrors { get; set; }

        public void SetProperty(string name, string value)
        {
            properties[name] = value;
        }
    }
}
