/*
 * Declares the managed view of a COM component that turns an integer error code into a message
 * string, plus the event plumbing for its empty dispatch event interface. Callers create
 * `ActSupportMsg`, which the `CoClass` attribute maps to `ActSupportMsgClass`, and call
 * `GetErrorMessage`. The event provider wraps a connection-point container, looks up one
 * connection point, keeps a list of sink helpers, and unadvises them and releases the point when
 * disposed.
 */
#pragma warning disable CS1591

namespace ActSupportMsgLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The event interface declares no members, so sinks built from it receive no callbacks.
    /// </summary>
    [ComImport()]
    [Guid("226E9B0B-E9FB-46EB-9FDD-0B20C887F45C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IActSupportMsgEvents
    {
    }

    [ComEventInterface(typeof(_IActSupportMsgEvents), typeof(_IActSupportMsgEvents_EventProvider))]
    public interface _IActSupportMsgEvents_Event
    {
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IActSupportMsgEvents_SinkHelper : _IActSupportMsgEvents
    {
        /// <summary>
        /// Holds the cookie that identifies this sink's subscription on the connection point; it is
        /// zero until set.
        /// </summary>
        public int m_dwCookie;

        internal _IActSupportMsgEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    internal sealed class _IActSupportMsgEvents_EventProvider : _IActSupportMsgEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Sets both the connection point and the sink list, which `Finalize` relies on.
        /// </summary>
        private void Init()
        {
            System.Guid iid = new System.Guid(new byte[] {
                    ((byte)(11)),
                    ((byte)(155)),
                    ((byte)(110)),
                    ((byte)(34)),
                    ((byte)(251)),
                    ((byte)(233)),
                    ((byte)(235)),
                    ((byte)(70)),
                    ((byte)(159)),
                    ((byte)(221)),
                    ((byte)(11)),
                    ((byte)(32)),
                    ((byte)(200)),
                    ((byte)(135)),
                    ((byte)(244)),
                    ((byte)(92))});
            // The found connection point is what `Finalize` tests for null to decide whether any
            // cleanup is needed.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _IActSupportMsgEvents_EventProvider(object container)
        {
            // Only stores the container; if the object does not support
            // `IConnectionPointContainer`, the cast throws `InvalidCastException` here.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        public void Dispose()
        {
            // Runs the same cleanup as finalization, then suppresses the finalizer so it is not
            // repeated.
            Finalize();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink and releases the connection point; does nothing before Init has run.
        /// </summary>
        public void Finalize()
        {
            // The lock keeps a dispose and a finalizer pass from walking the sink list at the same
            // time.
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IActSupportMsgEvents_SinkHelper sink in this.m_aEventSinkHelpers)
                    {
                        // Each cookie must be one returned when that sink was advised.
                        this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
        }
    }

    /// <summary>
    /// Shares its GUID with `IActSupportMsg`, so both names refer to the same COM interface.
    /// </summary>
    [ComImport()]
    [Guid("13D4BA2D-26B4-4194-A965-9B14842DABC8")]
    [CoClass(typeof(ActSupportMsgClass))]
    public interface ActSupportMsg : IActSupportMsg, _IActSupportMsgEvents_Event
    {
    }

    [ComImport()]
    [Guid("15C5A7A2-53A5-445C-B294-F383F951AC92")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("ActSupportMsgLib._IActSupportMsgEvents\0\0")]
    public class ActSupportMsgClass : IActSupportMsg, ActSupportMsg, _IActSupportMsgEvents_Event
    {

        /// <summary>
        /// The runtime forwards the call to the COM object; the message comes back as a BSTR in the
        /// out parameter, and the return value is the call's status code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern int GetErrorMessage([In()] int lErrorCode, [Out()] [MarshalAs(UnmanagedType.BStr)] out string lpszErrorMessage);
    }

    [ComImport()]
    [Guid("13D4BA2D-26B4-4194-A965-9B14842DABC8")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IActSupportMsg
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        int GetErrorMessage([In()] int lErrorCode, [Out()] [MarshalAs(UnmanagedType.BStr)] out string lpszErrorMessage);
    }
}

#pragma warning restore CS1591
