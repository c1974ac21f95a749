/*
 * Hooks SettingsUtilities.AssignAllBeforeSave to the SettingsSaving event in the constructor of
 * each of six partial settings classes. The handler therefore runs on every Save of an instance
 * built through these constructors, including WsdlClientSettings.Default, which
 * SteamGaugeWindow.SaveLayout saves.
 */
namespace WMR100WxStation {
    // Each settings class reassigns its properties before a save (see SettingsUtilities.AssignAllBeforeSave).
    internal sealed partial class WsdlServerSettings {
        public WsdlServerSettings() {
            this.SettingsSaving += SettingsUtilities.AssignAllBeforeSave;
        }
    }

    internal sealed partial class WsdlClientSettings {
        public WsdlClientSettings() {
            this.SettingsSaving += SettingsUtilities.AssignAllBeforeSave;
        }
    }

    internal sealed partial class WsdlGraphicsSettings {
        public WsdlGraphicsSettings() {
            this.SettingsSaving += SettingsUtilities.AssignAllBeforeSave;
        }
    }

    internal sealed partial class FtpGraphicsSettings {
        public FtpGraphicsSettings() {
            this.SettingsSaving += SettingsUtilities.AssignAllBeforeSave;
        }
    }

    internal sealed partial class WsdlSkin {
        public WsdlSkin() {
            this.SettingsSaving += SettingsUtilities.AssignAllBeforeSave;
        }
    }
}

namespace WMR100WxStation.Properties {
    internal sealed partial class Settings {
        /// <summary>
        /// The application's Properties.Settings gets the same handler, though it lives in its own
        /// namespace.
        /// </summary>
        public Settings() {
            this.SettingsSaving += SettingsUtilities.AssignAllBeforeSave;
        }
    }
}
