/*
 * Declares the managed view of two COM controls and connects the measurement-server control's
 * events to .NET delegates. Creating BMCSADXClass, or BMCSADX through its CoClass attribute,
 * yields the COM object, and calls to its dispatch methods are forwarded by the runtime. Adding or
 * removing a handler on _DBMCSADXEvents_Event goes to _DBMCSADXEvents_EventProvider. On first use
 * the provider finds the server's connection point for _DBMCSADXEvents and then advises one
 * _DBMCSADXEvents_SinkHelper per handler. The server calls each sink by dispatch ID, and the sink
 * forwards the call to the single delegate it holds. Removing the last handler unadvises and
 * releases the connection point, so the next subscription starts over.
 */
namespace LIBADX {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    /// <summary>
    /// Summary description for _DBMCSADXEvents_SinkHelper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _DBMCSADXEvents_SinkHelper : _DBMCSADXEvents
    {
        /// <summary>
        /// Each add_ method of the provider creates a fresh sink and assigns exactly one of these
        /// four fields, so a sink serves one subscription and the other three stay null.
        /// </summary>
        public _DBMCSADXEvents_OnServerErrorEventHandler	    m_OnServerErrorDelegate = null;
        public _DBMCSADXEvents_OnDeviceStateChangedEventHandler	    m_OnDeviceStateChangedDelegate = null;
        public _DBMCSADXEvents_OnDeviceSettingsChangedEventHandler	    m_OnDeviceSettingsChangedDelegate = null;
        public _DBMCSADXEvents_OnScanStateEventHandler	    m_OnScanStateDelegate = null;
	    /// <summary>
	    /// Connection cookie that IConnectionPoint.Advise writes when the sink is registered. The
	    /// matching remove_ method hands it back to Unadvise, so it must not change afterwards.
	    /// </summary>
	    public int m_dwCookie = 0;

        /// <summary>
        /// Internal so that sinks are created only inside this assembly. The provider makes one for
        /// each added handler.
        /// </summary>
        internal _DBMCSADXEvents_SinkHelper()
        {
        }

        /// <summary>
        /// The server calls every advised sink for every event. Each forwarding method therefore
        /// checks its delegate and does nothing in sinks that were created for a different event.
        /// </summary>
        public void OnServerError(int error,int serverID) 
        {
            if (m_OnServerErrorDelegate != null)
                m_OnServerErrorDelegate(error,serverID);

        }
        public void OnDeviceStateChanged() 
        {
            if (m_OnDeviceStateChangedDelegate != null)
                m_OnDeviceStateChangedDelegate();

        }
        public void OnDeviceSettingsChanged() 
        {
            if (m_OnDeviceSettingsChangedDelegate != null)
                m_OnDeviceSettingsChangedDelegate();

        }
        /// <summary>
        /// The state arrives as the raw value the server sent, since NvxScanState names no members.
        /// </summary>
        public void OnScanState(NvxScanState state,int value) 
        {
            if (m_OnScanStateDelegate != null)
                m_OnScanStateDelegate(state,value);

        }
    }

    /// <summary>
    /// Summary description for _DBMCSADXEvents_EventProvider.
    /// </summary>
    internal sealed partial class _DBMCSADXEvents_EventProvider : _DBMCSADXEvents_Event, IDisposable
    {
	    /// <summary>
	    /// Set once by the constructor. Init asks it for the connection point.
	    /// </summary>
	    private IConnectionPointContainer                   m_ConnectionPointContainer = null;
	    /// <summary>
	    /// Sinks currently advised, in the order they were added. It is null until the first add_
	    /// call and becomes null again after the last handler is removed.
	    /// </summary>
	    private ArrayList                                   m_aEventSinkHelpers = null;
        /// <summary>
        /// Null means there is no live connection. The add_ methods use this to decide whether Init
        /// must run first.
        /// </summary>
        private IConnectionPoint                            m_ConnectionPoint = null;

	    private void Init()
	    {
            // This is the same GUID as on the _DBMCSADXEvents interface, so the connection point
            // found delivers calls matching that interface's dispatch IDs. If the container has no
            // such point, FindConnectionPoint throws and the sink list is not created.
            Guid tmpEventGuid = new Guid("{3BAE3AB5-424D-11D2-9610-006097B81D3E}");
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventGuid, out m_ConnectionPoint);
		    m_aEventSinkHelpers = new ArrayList();
	    }
        public void add_OnServerError(_DBMCSADXEvents_OnServerErrorEventHandler Delegate) 
        { 
		    // Locking on the provider serializes all add and remove calls. Init then runs only
		    // once, and the list and the connection point always change together.
		    lock (this) {
			    if (m_ConnectionPoint == null)
				    Init();
			    _DBMCSADXEvents_SinkHelper aSink = new _DBMCSADXEvents_SinkHelper();
			    // Every handler gets its own Advise. For example, two OnServerError handlers plus
			    // one OnScanState handler make three connections and three sinks. If Advise
			    // throws, the sink is never stored in the list.
			    m_ConnectionPoint.Advise(aSink, out aSink.m_dwCookie);
			    aSink.m_OnServerErrorDelegate = Delegate;
			    m_aEventSinkHelpers.Add(aSink);
		    }
        }
        public void remove_OnServerError(_DBMCSADXEvents_OnServerErrorEventHandler Delegate) 
        {
		    lock (this) {
			    if (m_aEventSinkHelpers != null)
			    {
				    int Count = m_aEventSinkHelpers.Count;
				    // Count is read once before the loop. The loop breaks right after RemoveAt, so
				    // the shrunk list is never indexed with the stale count.
				    for (int index = 0; index < Count; index++)
				    {
					    _DBMCSADXEvents_SinkHelper aSink = (_DBMCSADXEvents_SinkHelper)m_aEventSinkHelpers[index];
					    // Only the first sink whose delegate equals the given one is removed, so a
					    // handler added twice needs two removes. A delegate that matches nothing,
					    // or a remove before any add, changes nothing.
					    if (aSink.m_OnServerErrorDelegate != null && aSink.m_OnServerErrorDelegate.Equals(Delegate))
					    {
						    m_aEventSinkHelpers.RemoveAt(index);
						    m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
						    // Count is the size before removal, so 1 means the list is now empty.
						    // In that case the connection point is released, both fields go null,
						    // and the next add_ call runs Init again. Example: with sinks A and B,
						    // removing A sees Count 2 and keeps the connection; removing B then
						    // takes this branch.
						    if (Count == 1)
						    {
							    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							    m_ConnectionPoint = null;
							    m_aEventSinkHelpers = null;
						    }
						    break;
					    }
				    }
			    }
		    }
        }
		
        /// <summary>
        /// Same steps as add_OnServerError, but the delegate goes into the sink's device-state
        /// field.
        /// </summary>
        public void add_OnDeviceStateChanged(_DBMCSADXEvents_OnDeviceStateChangedEventHandler Delegate) 
        { 
		    lock (this) {
			    if (m_ConnectionPoint == null)
				    Init();
			    _DBMCSADXEvents_SinkHelper aSink = new _DBMCSADXEvents_SinkHelper();
			    m_ConnectionPoint.Advise(aSink, out aSink.m_dwCookie);
			    aSink.m_OnDeviceStateChangedDelegate = Delegate;
			    m_aEventSinkHelpers.Add(aSink);
		    }
        }
        /// <summary>
        /// Same search and release rule as remove_OnServerError, matching only sinks that hold a
        /// device-state delegate.
        /// </summary>
        public void remove_OnDeviceStateChanged(_DBMCSADXEvents_OnDeviceStateChangedEventHandler Delegate) 
        {
		    lock (this) {
			    if (m_aEventSinkHelpers != null)
			    {
				    int Count = m_aEventSinkHelpers.Count;
				    for (int index = 0; index < Count; index++)
				    {
					    _DBMCSADXEvents_SinkHelper aSink = (_DBMCSADXEvents_SinkHelper)m_aEventSinkHelpers[index];
					    if (aSink.m_OnDeviceStateChangedDelegate != null && aSink.m_OnDeviceStateChangedDelegate.Equals(Delegate))
					    {
						    m_aEventSinkHelpers.RemoveAt(index);
						    m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
						    if (Count == 1)
						    {
							    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							    m_ConnectionPoint = null;
							    m_aEventSinkHelpers = null;
						    }
						    break;
					    }
				    }
			    }
		    }
        }
		
        public void add_OnDeviceSettingsChanged(_DBMCSADXEvents_OnDeviceSettingsChangedEventHandler Delegate) 
        { 
		    lock (this) {
			    if (m_ConnectionPoint == null)
				    Init();
			    _DBMCSADXEvents_SinkHelper aSink = new _DBMCSADXEvents_SinkHelper();
			    m_ConnectionPoint.Advise(aSink, out aSink.m_dwCookie);
			    aSink.m_OnDeviceSettingsChangedDelegate = Delegate;
			    m_aEventSinkHelpers.Add(aSink);
		    }
        }
        public void remove_OnDeviceSettingsChanged(_DBMCSADXEvents_OnDeviceSettingsChangedEventHandler Delegate) 
        {
		    lock (this) {
			    if (m_aEventSinkHelpers != null)
			    {
				    int Count = m_aEventSinkHelpers.Count;
				    for (int index = 0; index < Count; index++)
				    {
					    _DBMCSADXEvents_SinkHelper aSink = (_DBMCSADXEvents_SinkHelper)m_aEventSinkHelpers[index];
					    if (aSink.m_OnDeviceSettingsChangedDelegate != null && aSink.m_OnDeviceSettingsChangedDelegate.Equals(Delegate))
					    {
						    m_aEventSinkHelpers.RemoveAt(index);
						    m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
						    if (Count == 1)
						    {
							    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							    m_ConnectionPoint = null;
							    m_aEventSinkHelpers = null;
						    }
						    break;
					    }
				    }
			    }
		    }
        }
		
        /// <summary>
        /// Same steps as add_OnServerError, but the delegate goes into the sink's scan-state field.
        /// </summary>
        public void add_OnScanState(_DBMCSADXEvents_OnScanStateEventHandler Delegate) 
        { 
		    lock (this) {
			    if (m_ConnectionPoint == null)
				    Init();
			    _DBMCSADXEvents_SinkHelper aSink = new _DBMCSADXEvents_SinkHelper();
			    m_ConnectionPoint.Advise(aSink, out aSink.m_dwCookie);
			    aSink.m_OnScanStateDelegate = Delegate;
			    m_aEventSinkHelpers.Add(aSink);
		    }
        }
        /// <summary>
        /// Same search and release rule as remove_OnServerError, matching only sinks that hold a
        /// scan-state delegate.
        /// </summary>
        public void remove_OnScanState(_DBMCSADXEvents_OnScanStateEventHandler Delegate) 
        {
		    lock (this) {
			    if (m_aEventSinkHelpers != null)
			    {
				    int Count = m_aEventSinkHelpers.Count;
				    for (int index = 0; index < Count; index++)
				    {
					    _DBMCSADXEvents_SinkHelper aSink = (_DBMCSADXEvents_SinkHelper)m_aEventSinkHelpers[index];
					    if (aSink.m_OnScanStateDelegate != null && aSink.m_OnScanStateDelegate.Equals(Delegate))
					    {
						    m_aEventSinkHelpers.RemoveAt(index);
						    m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
						    if (Count == 1)
						    {
							    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							    m_ConnectionPoint = null;
							    m_aEventSinkHelpers = null;
						    }
						    break;
					    }
				    }
			    }
		    }
        }

	
	    // Constructor
        public _DBMCSADXEvents_EventProvider(Object objIn)
	    {
            // If objIn does not expose IConnectionPointContainer, the cast throws
            // InvalidCastException here. A null objIn passes the cast and leaves the container
            // null, so the first add_ call then fails inside Init.
            m_ConnectionPointContainer = (IConnectionPointContainer)objIn;
	    }

        public void Dispose() 
        {
		    // Runs the finalizer's cleanup directly, then SuppressFinalize stops the garbage
		    // collector from running it a second time.
		    Finalize(); 
		    System.GC.SuppressFinalize(this);
	    }
    }

    /// <summary>
    /// Summary description for _DLibadXEvents_SinkHelper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _DLibadXEvents_SinkHelper : _DLibadXEvents
    {
	    /// <summary>
	    /// Plays the same cookie role as in _DBMCSADXEvents_SinkHelper. _DLibadXEvents declares no
	    /// methods, so this sink has nothing to forward.
	    /// </summary>
	    public int m_dwCookie = 0;

        internal _DLibadXEvents_SinkHelper()
        {
        }
    }

    /// <summary>
    /// Summary description for _DLibadXEvents_EventProvider.
    /// </summary>
    internal sealed partial class _DLibadXEvents_EventProvider : _DLibadXEvents_Event, IDisposable
    {
	    private IConnectionPointContainer                   m_ConnectionPointContainer = null;
	    private ArrayList                                   m_aEventSinkHelpers = null;
        private IConnectionPoint                            m_ConnectionPoint = null;

	    private void Init()
	    {
            // This is the GUID on the _DLibadXEvents interface. The lookup follows the same order
            // and failure behavior as the other provider's Init.
            Guid tmpEventGuid = new Guid("{8BC827F0-C018-4459-ADEE-E01D9E3EAD22}");
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventGuid, out m_ConnectionPoint);
		    m_aEventSinkHelpers = new ArrayList();
	    }
	
	    // Constructor
        public _DLibadXEvents_EventProvider(Object objIn)
	    {
            // Same cast rule as the other provider's constructor: a wrong type throws here, and
            // null is kept as is.
            m_ConnectionPointContainer = (IConnectionPointContainer)objIn;
	    }

        public void Dispose() 
        {
		    Finalize(); 
		    System.GC.SuppressFinalize(this);
	    }
    }

	/// <summary>
	/// Summary description for BMCSADXClass.
	/// </summary>
	[ComImport]
    [Guid("3BAE3AB6-424D-11D2-9610-006097B81D3E")]
    [ComSourceInterfaces(typeof(_DBMCSADXEvents))]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class BMCSADXClass
    : _DBMCSADX, BMCSADX, _DBMCSADXEvents_Event
    {
        /// <summary>
        /// Extern with InternalCall means there is no managed body. The runtime forwards each call
        /// to the COM object's member with the given DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern int CountServers(int serverType);

        /// <summary>
        /// Both strings are marshalled as BSTRs. The result comes back as an IUnknown pointer
        /// wrapped as object and must be cast to the interface needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object AccessServer(
            int serverType,
            int serverID,
            [MarshalAs(UnmanagedType.BStr)] string userName,
            [MarshalAs(UnmanagedType.BStr)] string password);

        /// <summary>
        /// Returned as an IUnknown wrapped in object, the same way as AccessServer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateFileObject();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();
    }
    
	/// <summary>
	/// Summary description for INvxFile.
	/// </summary>
    [ComImport]
    [Guid("B11D9B41-3E5B-11D2-960B-006097B81D3E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INvxFile
    {
        /// <summary>
        /// INvxFile is IUnknown-based, so the declaration order fixes the vtable slot each call
        /// uses. Reordering or inserting a member sends every later call to the wrong slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Open( 
            [In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create( 
            [In, MarshalAs(UnmanagedType.BStr)] string fileName,
            [In] int sigCount,
            [In] int sampCount);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SignalCount();
        /// <summary>
        /// The index is passed through unchanged; the COM object decides which values are valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INvxSignal Signal(
            [In] int index);
    }

	/// <summary>
	/// The measurement server's outgoing dispatch interface, which the sink helper implements.
	/// </summary>
    [ComImport]
    [Guid("3BAE3AB5-424D-11D2-9610-006097B81D3E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DBMCSADXEvents
    {
        /// <summary>
        /// These DispIds are what the server uses to reach the sink and must match its event
        /// numbering. The method names play no part in dispatch.
        /// </summary>
        [DispId(1)]
        void OnServerError(int error, int serverID);
        [DispId(2)]
        void OnDeviceStateChanged();
        [DispId(3)]
        void OnDeviceSettingsChanged();
        [DispId(4)]
        void OnScanState(NvxScanState state, int value);
    }

    /// <summary>
    /// The signatures mirror the _DBMCSADXEvents methods, so each sink method can pass its
    /// arguments straight through.
    /// </summary>
    public delegate void _DBMCSADXEvents_OnServerErrorEventHandler(int error, int serverID);
    public delegate void _DBMCSADXEvents_OnDeviceStateChangedEventHandler();
    public delegate void _DBMCSADXEvents_OnDeviceSettingsChangedEventHandler();
    public delegate void _DBMCSADXEvents_OnScanStateEventHandler(NvxScanState state, int value);

	/// <summary>
	/// The scan state that OnScanState reports. The server gives its values; none is named here.
	/// </summary>
    public enum NvxScanState
    {
    }

	/// <summary>
	/// The server's events. The attribute names the provider that adds and removes their handlers.
	/// </summary>
    [ComEventInterface(typeof(_DBMCSADXEvents), typeof(_DBMCSADXEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DBMCSADXEvents_Event
    {
        /// <summary>
        /// Through the ComEventInterface attribute, += and -= on these events go to the provider's
        /// add_ and remove_ methods of the same name.
        /// </summary>
        event _DBMCSADXEvents_OnServerErrorEventHandler OnServerError;
        event _DBMCSADXEvents_OnDeviceStateChangedEventHandler OnDeviceStateChanged;
        event _DBMCSADXEvents_OnDeviceSettingsChangedEventHandler OnDeviceSettingsChanged;
        event _DBMCSADXEvents_OnScanStateEventHandler OnScanState;
    }

	/// <summary>
	/// The driver control's outgoing dispatch interface. It declares no event.
	/// </summary>
    [ComImport]
    [Guid("8BC827F0-C018-4459-ADEE-E01D9E3EAD22")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DLibadXEvents
    {
    }

    /// <summary>
    /// Pairs _DLibadXEvents with its provider the same way _DBMCSADXEvents_Event does, but declares
    /// no event to subscribe to.
    /// </summary>
    [ComEventInterface(typeof(_DLibadXEvents), typeof(_DLibadXEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DLibadXEvents_Event
    {
    }

	/// <summary>
	/// The measurement-server control's dispatch interface.
	/// </summary>
    [ComImport]
    [Guid("3BAE3AB4-424D-11D2-9610-006097B81D3E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DBMCSADX
    {
        /// <summary>
        /// Uses the same DispIds as BMCSADXClass, whose methods implement this interface, so both
        /// sets of declarations must stay in step.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        int CountServers(int serverType);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object AccessServer(
            int serverType,
            int serverID,
            [MarshalAs(UnmanagedType.BStr)] string userName,
            [MarshalAs(UnmanagedType.BStr)] string password);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateFileObject();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();
    }

	/// <summary>
	/// The coclass interface of the measurement-server control: its dispatch interface and its events.
	/// </summary>
    [ComImport]
    [Guid("3BAE3AB4-424D-11D2-9610-006097B81D3E")]
    [CoClass(typeof(BMCSADXClass))]
    public interface BMCSADX : _DBMCSADX, _DBMCSADXEvents_Event
    {
    }

	/// <summary>
	/// A signal of an INvxFile. Nothing calls its members, so none is declared.
	/// </summary>
    [ComImport]
    [Guid("B11D9B42-3E5B-11D2-960B-006097B81D3E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INvxSignal
    {
    }
}
