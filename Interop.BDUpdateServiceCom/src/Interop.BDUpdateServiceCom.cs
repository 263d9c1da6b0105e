/*
 * Wraps a COM update service for .NET: BDUpdateComInterfaceClass is created through COM and
 * exposes option setting, update, install, stop and reset calls, each reporting a status through
 * an out integer. Events flow the other way: subscribing a handler makes the event provider find a
 * connection point on the COM object, advise a new sink helper to it, and keep that helper with
 * its cookie. The COM side then calls ReceiveEvents on the sink, which forwards to the stored
 * delegate. Removing the last handler unadvises and releases the connection point, and the next
 * subscription looks it up again.
 */
namespace Interop.BDUpdateServiceCom
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    /// <summary>
    /// One sink object is created per subscribed handler and passed to the connection point as the
    /// event receiver.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IBDUpdateComInterfaceEvents_SinkHelper : 
        _IBDUpdateComInterfaceEvents
    {
        /// <summary>
        /// Set only after Advise has returned, so an event arriving in that gap finds null here and
        /// gets 0 back.
        /// </summary>
        public _IBDUpdateComInterfaceEvents_ReceiveEventsEventHandler m_ReceiveEventsDelegate;
        /// <summary>
        /// Cookie returned by Advise; remove_ReceiveEvents passes it to Unadvise to detach exactly
        /// this sink.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Returns whatever the handler returns, or 0 when no handler is attached.
        /// </summary>
        public int ReceiveEvents(int iEventName, int iIntEventValue, string wszStringEventValue)
        {
            if (this.m_ReceiveEventsDelegate != null)
            {
                return this.m_ReceiveEventsDelegate(iEventName, iIntEventValue, wszStringEventValue);
            }
            return 0;
        }
        
        internal _IBDUpdateComInterfaceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ReceiveEventsDelegate = null;
        }
    }

    internal sealed partial class _IBDUpdateComInterfaceEvents_EventProvider : 
        _IBDUpdateComInterfaceEvents_Event, IDisposable
    {
        /// <summary>
        /// Taken from the constructor argument and used only by Init to find the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one helper per subscription in the order added; it becomes null after the last
        /// removal until Init runs again.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not yet looked up or already released, which is what makes add_ReceiveEvents
        /// call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the interface ID in riid and starts an empty helper
        /// list; runs on the first subscription and again after the last one has been removed.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP;
            Guid riid = new Guid(new byte[] { 0xa1, 0x7e, 5, 0xe8, 0xa4, 0x41, 0xca, 0x41, 0xb2, 0x83, 0xc0, 0xe0, 1, 60, 7, 0xcd });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        public void add_ReceiveEvents(_IBDUpdateComInterfaceEvents_ReceiveEventsEventHandler handler)
        {
            // Locking on the provider keeps add and remove from interleaving over the helper list
            // and the connection point.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IBDUpdateComInterfaceEvents_SinkHelper item = 
                    new _IBDUpdateComInterfaceEvents_SinkHelper();
                int pdwCookie = 0;
                // The helper is added to the list only after Advise returns, so a failed Advise
                // leaves no helper behind.
                this.m_ConnectionPoint.Advise((object) item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ReceiveEventsDelegate = handler;
                this.m_aEventSinkHelpers.Add((object) item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stops at the first helper whose delegate equals the handler, so a handler added twice
        /// needs two removals; an unknown handler changes nothing.
        /// </summary>
        public void remove_ReceiveEvents(_IBDUpdateComInterfaceEvents_ReceiveEventsEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Counted before RemoveAt, so count == 1 below means the list has just become
                    // empty.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBDUpdateComInterfaceEvents_SinkHelper helper = 
                            (_IBDUpdateComInterfaceEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ReceiveEventsDelegate != null) && 
                            helper.m_ReceiveEventsDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // With no subscribers left, the connection point is released and the
                            // list dropped, so the next add looks both up again.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException when the object does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public _IBDUpdateComInterfaceEvents_EventProvider(object connectionPointContainer)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
        }

        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Members are extern with no managed body; the runtime dispatches each call to the COM object,
    /// and ComSourceInterfaces names the event interface this class raises.
    /// </summary>
    [Guid("94915A56-4D71-4F85-B59C-CC040F5AC6F0"), ComSourceInterfaces("Interop.BDUpdateServiceCom._IBDUpdateComInterfaceEvents\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class BDUpdateComInterfaceClass : IBDUpdateComInterface, BDUpdateComInterface, _IBDUpdateComInterfaceEvents_Event
    {
        /// <summary>
        /// Each method reports its status through retVal; the DispIds match those on
        /// IBDUpdateComInterface.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOptionInt([In] int iOptionName, [In] int iOptionValue, out int retVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void SetOptionBSTR([In] int iOptionName, [In, MarshalAs(UnmanagedType.BStr)] string wszOptionValue, out int retVal);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PerformUpdate(out int retVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void PerformInstall(out int retVal);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopUpdate(out int retVal);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResetAllSettings(out int retVal);
    }

    /// <summary>
    /// As a dual interface it can be called through its vtable or through IDispatch using these
    /// DispIds.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("4ABDD67C-44E3-42E0-816D-D7F0E54761DF"), ComImport]
    public interface IBDUpdateComInterface
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void SetOptionInt([In] int iOptionName, [In] int iOptionValue, out int retVal);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetOptionBSTR([In] int iOptionName, [In, MarshalAs(UnmanagedType.BStr)] string wszOptionValue, out int retVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void PerformUpdate(out int retVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void PerformInstall(out int retVal);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopUpdate(out int retVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void ResetAllSettings(out int retVal);
    }

    [TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("E8057EA1-41A4-41CA-B283-C0E0013C07CD"), ComImport]
    public interface _IBDUpdateComInterfaceEvents
    {
        /// <summary>
        /// PreserveSig keeps the int as the method's direct return value instead of turning it into
        /// an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        int ReceiveEvents([In] int iEventName, [In] int iIntEventValue, [In, MarshalAs(UnmanagedType.BStr)] string wszStringEventValue);
    }

    /// <summary>
    /// Kept off COM; its signature mirrors ReceiveEvents so the sink forwards all three arguments
    /// unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate int _IBDUpdateComInterfaceEvents_ReceiveEventsEventHandler([In] int iEventName, [In] int iIntEventValue, [In, MarshalAs(UnmanagedType.BStr)] string wszStringEventValue);
}
