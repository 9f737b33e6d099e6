using System;
using System.Collections.Generic;

namespace beldaTo
{
    /// <summary>
    /// The SPEL event server of the application: clients of the programming interface subscribe
    /// to controller events (emergency stop, safeguard, shutdown, ...) and receive them through
    /// SpelEventSent. Events a client has not enabled are not sent.
    /// </summary>
    internal class ecSpelCom
    {
        public enum SpelEvent
        {
            SafeguardOpen = 2,
            SafeguardClose = 3,
            EstopOn = 7,
            EstopOff = 8,
            Shutdown = 17
        }

        public class SpelEventArgs : EventArgs
        {
            public int EventNumber;
            public string Message;
        }

        public ecCore AppMain;
        public event EventHandler<SpelEventArgs> SpelEventSent;
        private List<int> m_enabledEvents;
        private int m_operationMode;

        public ecSpelCom(ecCore appMain)
        {
            this.AppMain = appMain;
            this.m_enabledEvents = new List<int>();
            this.m_operationMode = 0;
        }

        public int OperationMode
        {
            get { return this.m_operationMode; }
        }

        public void EnableEvent(SpelEvent spelEvent, bool enable)
        {
            this.m_enabledEvents.Remove((int)spelEvent);
            if (enable)
            {
                this.m_enabledEvents.Add((int)spelEvent);
            }
        }

        public bool IsEventEnabled(SpelEvent spelEvent)
        {
            return this.m_enabledEvents.Contains((int)spelEvent);
        }

        /// <summary>Sends an event to the clients that enabled it.</summary>
        public void SendEvent(int eventNumber, string message)
        {
            if (this.m_enabledEvents.Contains(eventNumber) && this.SpelEventSent != null)
            {
                SpelEventArgs e = new SpelEventArgs();
                e.EventNumber = eventNumber;
                e.Message = message;
                this.SpelEventSent(this, e);
            }
        }

        /// <summary>Records the operation mode the clients see (e.g. 1 for program mode).</summary>
        public void SetOperationMode(int mode)
        {
            this.m_operationMode = mode;
        }
    }
}
