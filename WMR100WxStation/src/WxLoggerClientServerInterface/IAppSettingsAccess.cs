using System;
using System.Configuration;

namespace WxLoggerClientServerInterface
{
    /// <summary>
    /// A settings object handed to the client/server link, with notice of new settings.
    /// </summary>
    public interface IAppSettingsAccess
    {
        event EventHandler Changed;
        ApplicationSettingsBase Settings { get; }
        void NewSettings();
    }
}
