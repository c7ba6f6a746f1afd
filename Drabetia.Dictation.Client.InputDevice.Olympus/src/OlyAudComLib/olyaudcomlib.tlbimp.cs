/*
 * Declares, for COM interop, part of the OlyAudComLib type library. IOADevice exposes a read-only
 * name, handle and device type. IOARmDevice2 adds an interface query and a settable microphone
 * sensitivity, and two delegates carry device and button notifications. Types are matched by the
 * identity in their Guid and TypeIdentifier attributes, and the runtime supplies every member
 * body.
 */
namespace OlyAudComLib
{
    #pragma warning disable 1591

    // Generated from: IOADevice
    // UUID: {81E1E1E3-CA98-4069-BA9E-A439D4C96148}
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("InteropAssemblyGenerator", "10.0.21.12")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("81E1E1E3-CA98-4069-BA9E-A439D4C96148")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(1)]
    public interface IOADevice
    {

        /// <summary>
        /// InterfaceType 1 is InterfaceIsIUnknown, so calls go through the native vtable in
        /// declaration order. Reordering, removing or inserting members here shifts the slots the
        /// native object is called through.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610678274)]
        string DeviceName
        {
            // The BStr return marshalling turns the native string into a managed string;
            // InternalCall means the runtime's COM binding provides the body.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Handle is an unsigned 32-bit value, the same type that
        /// IOADeviceEvent_OnDeviceNotifyEventHandler takes as hDevice.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610678277)]
        uint Handle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The getter returns an oaDeviceType enum value from the same library.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610678278)]
        global::OlyAudComLib.oaDeviceType DeviceType
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }


    // Generated from: IOADeviceEvent_OnDeviceNotifyEventHandler
    // UUID: {76393AC7-7726-4D8A-AFBF-A1FDC1511FF1}
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("InteropAssemblyGenerator", "10.0.21.12")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "OlyAudComLib.IOADeviceEvent_OnDeviceNotifyEventHandler")]
    public delegate void IOADeviceEvent_OnDeviceNotifyEventHandler([global::System.Runtime.InteropServices.In()] global::OlyAudComLib.oaDeviceEvent deviceEvent, [global::System.Runtime.InteropServices.In()] uint hDevice);


    // Generated from: IOARmDevice2
    // UUID: {1E9D8CAD-60CB-45B3-8E7A-53A1374E2258}
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("InteropAssemblyGenerator", "10.0.21.12")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("1E9D8CAD-60CB-45B3-8E7A-53A1374E2258")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(1)]
    public interface IOARmDevice2 : global::OlyAudComLib.IOARmDevice
    {

        /// <summary>
        /// riid is passed by reference and names the interface wanted. ppObject comes back as a raw
        /// interface pointer, not a wrapped object, so the caller must turn it into an object and
        /// release it under COM reference rules.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void QueryRmFunctionInterface([global::System.Runtime.InteropServices.In()] ref global::System.Guid riid, [global::System.Runtime.InteropServices.Out()] out global::System.IntPtr ppObject);

        /// <summary>
        /// Unlike the members of IOADevice, this property can be written as well as read.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610678275)]
        global::OlyAudComLib.oaMicrophoneSensitivity MicrophoneSensitivity
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The In attribute marks the new oaMicrophoneSensitivity value as passed only into the
            // native object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    }


    // Generated from: IOAButtonEvent_OnButtonNotifyEventHandler
    // UUID: {76393AC7-7726-4D8A-AFBF-A1FDC1511FF1}
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("InteropAssemblyGenerator", "10.0.21.12")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "OlyAudComLib.IOAButtonEvent_OnButtonNotifyEventHandler")]
    public delegate void IOAButtonEvent_OnButtonNotifyEventHandler([global::System.Runtime.InteropServices.In()] global::OlyAudComLib.oaButtonID buttonID, [global::System.Runtime.InteropServices.In()] global::OlyAudComLib.oaFunctionID functionID, [global::System.Runtime.InteropServices.In()] global::OlyAudComLib.oaButtonEvent buttonEvent);

    #pragma warning restore 1591
}
