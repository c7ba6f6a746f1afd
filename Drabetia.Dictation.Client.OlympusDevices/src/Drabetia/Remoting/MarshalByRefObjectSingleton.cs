using System;

namespace Drabetia.Remoting
{
    /// <summary>
    /// An object reached by reference from other application domains that lives as long as the
    /// domain holding it: its remoting lease never expires.
    /// </summary>
    public abstract class MarshalByRefObjectSingleton : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Ends remote access to this object; calls through proxies held elsewhere fail from then on.
        /// </summary>
        protected void Disconnect()
        {
            System.Runtime.Remoting.RemotingServices.Disconnect(this);
        }
    }
}
