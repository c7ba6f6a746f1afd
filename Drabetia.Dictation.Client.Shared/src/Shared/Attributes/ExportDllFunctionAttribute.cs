namespace DrabeTia.Client.Shared.Attributes
{
    using System;
    using System.Collections.Generic;

    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// marks a method that is to be exported under the given name with the given calling convention
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ExportDllFunctionAttribute : Attribute
    {
        #region private

        /// <summary>
        /// a list of calling conventions and attributes associated with the calling convention
        /// </summary>
        private static Dictionary<CallingConvention, string> dic;

        #endregion

        #region ctors

        /// <summary>
        /// static constructor
        /// </summary>
        static ExportDllFunctionAttribute()
        {
            // Maps each calling convention to the full name of its modifier type. Winapi is stored
            // as stdcall.
            dic = new Dictionary<CallingConvention, string>();
            dic[System.Runtime.InteropServices.CallingConvention.Cdecl] = typeof(CallConvCdecl).FullName;
            dic[System.Runtime.InteropServices.CallingConvention.FastCall] = typeof(CallConvFastcall).FullName;
            dic[System.Runtime.InteropServices.CallingConvention.StdCall] = typeof(CallConvStdcall).FullName;
            dic[System.Runtime.InteropServices.CallingConvention.ThisCall] = typeof(CallConvThiscall).FullName;
            dic[System.Runtime.InteropServices.CallingConvention.Winapi] = typeof(CallConvStdcall).FullName;
        }

        /// <summary>
        /// initializes a new instance of the DllExportFunction class
        /// </summary>
        /// <param name="exportName">the name</param>
        public ExportDllFunctionAttribute(string exportName) :
            this(exportName, System.Runtime.InteropServices.CallingConvention.StdCall) { }

        /// <summary>
        /// initializes a new instance of the DllExportFunction class
        /// </summary>
        /// <param name="exportName">the name</param>
        /// <param name="callingConvention">the calling convention</param>
        public ExportDllFunctionAttribute(string exportName, CallingConvention callingConvention)
        {
            this.ExportName = exportName;
            // Throws KeyNotFoundException for any convention not added in the static constructor.
            this.CallingConvention = dic[callingConvention];
        }

        #endregion
        #region properties

        /// <summary>
        /// gets or sets the export name
        /// </summary>
        public string ExportName { get; set; }

        /// <summary>
        /// gets or sets the calling convention
        /// </summary>
        /// <remarks>
        /// this holds the full name of the calling convention modifier type.
        /// </remarks>
        public string CallingConvention { get; set; }

        #endregion
    }
}
