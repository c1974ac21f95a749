/*
 * Exposes the shared FtpGraphicsSettings instance through IAppSettingsAccess and lets listeners
 * subscribe to Changed. The event fires only when NewSettings is called, so a caller that alters
 * Settings must call it afterwards for subscribers to notice.
 */
using System;
using System.Collections.Generic;

using System.Configuration;

namespace WMR100WxStation
{
    class FtpGraphicsSettingsAccess : WxLoggerClientServerInterface.IAppSettingsAccess
    {
        /// <summary>
        /// Combined delegate list of the subscribers; null while there are none.
        /// </summary>
        private EventHandler fOnChanged = null;
        public event EventHandler Changed
        {
            add
            {
                EventHandler onChanged;
                EventHandler current = fOnChanged;
                // Builds a new combined list and publishes it with CompareExchange. If another
                // thread changed the field in between, the loop repeats with that newer list, so
                // no subscription is dropped.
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
                // Lock-free like add; Delegate.Remove of an absent handler returns the list as it
                // was.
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
                return FtpGraphicsSettings.Default;
            }
        }

        public void NewSettings()
        {
            // Notifies every subscriber with this as sender; a null list means no call is made.
            if (fOnChanged != null)
                fOnChanged(this, new EventArgs());
        }
    }
}
