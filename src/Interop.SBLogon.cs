/*
 * Bridges a COM connection-point event to a .NET event. The provider treats a COM object as a
 * connection-point container. Each handler added to Logon gets its own sink object, which is
 * advised on the connection point and kept in a list with its cookie. When the COM source calls
 * Logon on a sink, the sink invokes its stored delegate. Removing a handler unadvises and drops
 * the first sink holding an equal delegate, and Dispose removes them all.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;

namespace SBLogon {
    sealed partial class IPswServerEvents_EventProvider : IPswServerEvents_Event, IDisposable
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        System.Collections.ArrayList m_aEventSinkHelpers;
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs lazily on the first add, looking up the connection point by the interface ID held
        /// in g.
        /// </summary>
        void Init()
        {
            System.Guid g = new System.Guid(new byte[] {0x84, 0xC5, 0x50, 0x64, 0x06, 0x18, 0x2F, 0x4C, 0xA1, 0xBE, 0x1A, 0x18, 0x25, 0x54, 0x03, 0x26});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IPswServerEvents_EventProvider(Object RCWObj)
        {
            // The cast throws InvalidCastException if the object lacks the container interface.
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) RCWObj;
        }

        public void Dispose()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        public event Action<string> Logon
        {
            add
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                IPswServerEvents_SinkHelper helper = new IPswServerEvents_SinkHelper { m_LogonDelegate = value };
                // Advise fills the sink's cookie, which Unadvise needs later.
                m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                m_aEventSinkHelpers.Add(helper);
            }
            remove
            {
                // Before any add the list is null, so removal does nothing.
                foreach (IPswServerEvents_SinkHelper helper in m_aEventSinkHelpers ?? new ArrayList())
                {
                    if (helper.m_LogonDelegate == value)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        m_aEventSinkHelpers.Remove(helper);
                        // Only one sink is removed, even if the same delegate was added twice.
                        return;
                    }
                }
            }
        }

        void Cleanup()
        {
            // Each pass removes index 0 through the remove accessor, shrinking the list until
            // empty.
            while (m_aEventSinkHelpers?.Count > 0)
            {
                Logon -= ((IPswServerEvents_SinkHelper) m_aEventSinkHelpers[0]).m_LogonDelegate;
            }
        }
    }

    public interface IPswServerEvents
    {
        void Logon(string UserName);
    }

    public interface IPswServerEvents_Event
    {
        event Action<string> Logon;
    }

    sealed class IPswServerEvents_SinkHelper : IPswServerEvents
    {
        public Action<string> m_LogonDelegate;
        public int m_dwCookie;

        public void Logon(string UserName)
        {
            m_LogonDelegate(UserName);
        }
    }

}
