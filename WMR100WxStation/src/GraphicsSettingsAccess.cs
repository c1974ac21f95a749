/*
 * Exposes the shared WsdlGraphicsSettings instance through IAppSettingsAccess, with a Changed
 * event that subscribers join or leave without locks. Only NewSettings raises the event, so
 * altering Settings alone raises nothing.
 */
using System;
using System.Collections.Generic;

using System.Configuration;

namespace WMR100WxStation
{
    class GraphicsSettingsAccess : WxLoggerClientServerInterface.IAppSettingsAccess
    {
        /// <summary>
        /// Subscriber list as one multicast delegate, or null when empty.
        /// </summary>
        private EventHandler fOnChanged = null;
        public event EventHandler Changed
        {
            add
            {
                EventHandler onChanged;
                EventHandler current = fOnChanged;
                // Retries until CompareExchange confirms no other thread replaced the list between
                // the read and the write, so simultaneous subscriptions all survive.
                do
                {
                    onChanged = current;
                    EventHandler newOnChanged = (EventHandler)Delegate.Combine(onChanged, value);
                    current = System.Threading.Interlocked.CompareExchange(ref fOnChanged, newOnChanged, onChanged);
                }
                while (current != onChanged);
            }
            remove
            {
                EventHandler onChanged;
                EventHandler current = fOnChanged;
                // Same pattern for removal; removing a handler not present changes nothing.
                do
                {
                    onChanged = current;
                    EventHandler newOnChanged = (EventHandler)Delegate.Remove(onChanged, value);
                    current = System.Threading.Interlocked.CompareExchange(ref fOnChanged, newOnChanged, onChanged);
                }
                while (current != onChanged);
            }
        }

        public System.Configuration.ApplicationSettingsBase Settings
        {
            get
            {
                return WsdlGraphicsSettings.Default;
            }
        }

        public void NewSettings()
        {
            // Raised with this as sender and empty arguments; skipped entirely when nobody
            // subscribed.
            if (fOnChanged != null)
                fOnChanged(this, new EventArgs());
        }
    }
}
