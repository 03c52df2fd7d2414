using System.Collections;
using System.Runtime.InteropServices;
using System;

namespace SBLogon {
    sealed partial class IPswServerEvents_EventProvider : IPswServerEvents_Event, IDisposable
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        System.Collections.ArrayList m_aEventSinkHelpers;
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid g = new System.Guid(new byte[] {0x84, 0xC5, 0x50, 0x64, 0x06, 0x18, 0x2F, 0x4C, 0xA1, 0xBE, 0x1A, 0x18, 0x25, 0x54, 0x03, 0x26});
            // A failing HRESULT surfaces as an exception here, leaving the listener list unset.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Only stores the container, throwing InvalidCastException if RCWObj lacks
        /// IConnectionPointContainer; the connection point and listener list stay null until Init
        /// runs.
        /// </summary>
        public IPswServerEvents_EventProvider(Object RCWObj)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) RCWObj;
        }

        public void Dispose()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }
    }

}
