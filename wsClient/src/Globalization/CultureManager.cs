using System.Globalization;
using System.Threading;

namespace DrabeTia.Client.Globalization
{
    /// <summary>
    /// Holds the culture the program's screens are shown in, and tells listeners when it changes
    /// so they can translate their captions.
    /// </summary>
    public static class CultureManager
    {
        public delegate void CultureChangedHandler(CultureInfo newCulture);

        /// <summary>Raised after the UI culture has changed.</summary>
        public static event CultureChangedHandler ApplicationUICultureChanged;

        /// <summary>
        /// The UI culture of the program: setting it sets the calling (UI) thread's UI culture and
        /// that of threads started later.
        /// </summary>
        public static CultureInfo ApplicationUICulture
        {
            get { return Thread.CurrentThread.CurrentUICulture; }
            set
            {
                if (value == null || value.Equals(Thread.CurrentThread.CurrentUICulture)) return;
                Thread.CurrentThread.CurrentUICulture = value;
                CultureInfo.DefaultThreadCurrentUICulture = value;
                var handler = ApplicationUICultureChanged;
                if (handler != null) handler(value);
            }
        }
    }
}
