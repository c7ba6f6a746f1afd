/*
 * Declares a COM dispatch event interface and the managed event interface mapped onto it, so .NET
 * code can subscribe to its Notify and PositionChanged callbacks.
 */
namespace MelteMex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("A9982BFD-59C5-4F00-B96D-15AFA0192AF3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IWSVoxEvents
    {
        /// <summary>
        /// The DispId values route COM calls to these methods and must stay as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Notify(int NotifyNo);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void PositionChanged(int PeakValue);
    }

    [ComEventInterface(typeof(_IWSVoxEvents), typeof(_IWSVoxEvents))]
    public interface _IWSVoxEvents_Event
    {
        event _IWSVoxEvents_NotifyEventHandler Notify;
        event _IWSVoxEvents_PositionChangedEventHandler PositionChanged;
    }

    public delegate void _IWSVoxEvents_NotifyEventHandler(int NotifyNo);

    public delegate void _IWSVoxEvents_PositionChangedEventHandler(int PeakValue);
}
