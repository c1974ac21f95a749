/*
 * Exposes the shared WsdlServerSettings instance through IAppSettingsAccess and offers a Changed
 * event with lock-free subscription. Callers that alter Settings must call NewSettings themselves,
 * since nothing else raises the event.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace WMR100WxStation
{
    class ServerSettingsAccess : WxLoggerClientServerInterface.IAppSettingsAccess
    {
        /// <summary>
        /// Multicast delegate of all handlers; null when there are no handlers.
        /// </summary>
        private EventHandler fOnChanged = null;
        public event EventHandler Changed
        {
            add
            {
                EventHandler onChanged;
                EventHandler current = fOnChanged;
                // Delegate.Combine yields a fresh list; CompareExchange installs it only if the
                // field was not replaced meanwhile, else the loop reads the new value and tries
                // again.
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
                // Mirrors add. Delegate.Remove drops the last matching handler and returns the
                // list unchanged when the handler is absent.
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
                return WsdlServerSettings.Default;
            }
        }

        public void NewSettings()
        {
            // Calls all handlers with this as sender; with none registered the call is skipped.
            if (fOnChanged != null)
                fOnChanged(this, new EventArgs());
        }
    }
}
