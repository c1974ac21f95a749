/*
 * Exposes the shared WsdlClientSettings instance through IAppSettingsAccess and lets listeners
 * subscribe to a Changed event. The event fires only when NewSettings is called. Reading or
 * altering Settings raises nothing by itself.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace WMR100WxStation
{
    class ClientSettingsAccess : WxLoggerClientServerInterface.IAppSettingsAccess
    {
        /// <summary>
        /// Holds the combined delegate list of all subscribers; null means nobody is subscribed.
        /// </summary>
        private EventHandler fOnChanged = null;
        public event EventHandler Changed
        {
            add
            {
                EventHandler onChanged;
                EventHandler current = fOnChanged;
                // Delegate.Combine builds a new list without touching the old one, and
                // CompareExchange stores it only if the field still holds the list just read.
                // Otherwise the loop retries with the newer list, so a concurrent add or remove is
                // not lost.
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
                // Same retry loop as add. Removing a handler that was never added leaves the list
                // unchanged.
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
                return WsdlClientSettings.Default;
            }
        }

        public void NewSettings()
        {
            // Sender is this, with empty EventArgs; with no subscribers nothing happens.
            if (fOnChanged != null)
                fOnChanged(this, new EventArgs());
        }
    }
}
