namespace DrabeTia.Client.Shared
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Finds the class of a COM object. Where the COM lookup is not available (Mono has no COM
    /// activation), the class is looked up among the loaded types by its [Guid] or [ProgId], as
    /// the stand-ins of the outside COM libraries carry them; releasing leaves such a stand-in be.
    /// </summary>
    public static class ComTypes
    {
        public static Type GetTypeFromCLSID(Guid clsid)
        {
            Type type = null;
            try
            {
                type = Marshal.GetTypeFromCLSID(clsid);
            }
            catch (Exception e) when (e is PlatformNotSupportedException || e is NotImplementedException)
            {
            }
            return type ?? FindLoaded(t => t.IsDefined(typeof(GuidAttribute), false) && t.GUID == clsid);
        }

        public static Type GetTypeFromProgID(string progId)
        {
            Type type = null;
            try
            {
                type = Type.GetTypeFromProgID(progId);
            }
            catch (Exception e) when (e is PlatformNotSupportedException || e is NotImplementedException)
            {
            }
            return type ?? FindLoaded(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false)
                .Cast<ProgIdAttribute>().Any(p => string.Equals(p.Value, progId, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Releases a COM object as Marshal.ReleaseComObject does; a stand-in (a plain managed
        /// object) has nothing to release.
        /// </summary>
        public static int ReleaseComObject(object o)
        {
            return Marshal.IsComObject(o) ? Marshal.ReleaseComObject(o) : 0;
        }

        private static Type FindLoaded(Func<Type, bool> match)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                Type found = types.FirstOrDefault(t => t.IsClass && !t.IsAbstract && match(t));
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
