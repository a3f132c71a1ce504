namespace LIBADX {
    using System;
    using System.Runtime.InteropServices;

    internal sealed partial class _DBMCSADXEvents_EventProvider
    {
        event _DBMCSADXEvents_OnServerErrorEventHandler _DBMCSADXEvents_Event.OnServerError
        {
            add { add_OnServerError(value); }
            remove { remove_OnServerError(value); }
        }

        event _DBMCSADXEvents_OnDeviceStateChangedEventHandler _DBMCSADXEvents_Event.OnDeviceStateChanged
        {
            add { add_OnDeviceStateChanged(value); }
            remove { remove_OnDeviceStateChanged(value); }
        }

        event _DBMCSADXEvents_OnDeviceSettingsChangedEventHandler _DBMCSADXEvents_Event.OnDeviceSettingsChanged
        {
            add { add_OnDeviceSettingsChanged(value); }
            remove { remove_OnDeviceSettingsChanged(value); }
        }

        event _DBMCSADXEvents_OnScanStateEventHandler _DBMCSADXEvents_Event.OnScanState
        {
            add { add_OnScanState(value); }
            remove { remove_OnScanState(value); }
        }

#pragma warning disable 465
        /// <summary>
        /// Unadvises each sink still in the list and releases the connection point, as the last
        /// remove does. Like a finalizer, it lets no exception out.
        /// </summary>
        public void Finalize()
#pragma warning restore 465
        {
		    lock (this) {
			    try {
				    if (m_ConnectionPoint != null)
				    {
					    foreach (_DBMCSADXEvents_SinkHelper aSink in m_aEventSinkHelpers)
						    m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
					    Marshal.ReleaseComObject(m_ConnectionPoint);
				    }
			    } catch (Exception) {
			    } finally {
				    m_ConnectionPoint = null;
				    m_aEventSinkHelpers = null;
			    }
		    }
        }
    }

    internal sealed partial class _DLibadXEvents_EventProvider
    {
#pragma warning disable 465
        /// <summary>
        /// Releases the connection point; lets no exception out. No sink is ever advised here,
        /// as the interface declares no event to add a handler to.
        /// </summary>
        public void Finalize()
#pragma warning restore 465
        {
		    lock (this) {
			    try {
				    if (m_ConnectionPoint != null)
					    Marshal.ReleaseComObject(m_ConnectionPoint);
			    } catch (Exception) {
			    } finally {
				    m_ConnectionPoint = null;
				    m_aEventSinkHelpers = null;
			    }
		    }
        }
    }

    public partial class BMCSADXClass
    {
        public virtual extern event _DBMCSADXEvents_OnServerErrorEventHandler OnServerError;
        public virtual extern event _DBMCSADXEvents_OnDeviceStateChangedEventHandler OnDeviceStateChanged;
        public virtual extern event _DBMCSADXEvents_OnDeviceSettingsChangedEventHandler OnDeviceSettingsChanged;
        public virtual extern event _DBMCSADXEvents_OnScanStateEventHandler OnScanState;
    }
}
