/*
 * Finds the most recently written user.config left under the older WxLogger.exe settings folders
 * and copies it over the current user's settings file, then reloads and saves the settings.
 * FindSettings does the search and remembers the newest file. CopySettings runs the search itself
 * if it has not been done yet, makes sure the current settings file exists, then copies the old
 * file over it. Both steps share the cached result in mOldSettings.
 */
namespace WMR100WxStation

{
  using System;
  using System.IO;
  using System.Windows.Forms;
  using System.Configuration;
  using global::WMR100WxStation.Properties;

  internal class UpgradeV2p5Settings

  {
    /// <summary>
    /// Set by FindSettings so that CopySettings runs the search at most once, even when the search
    /// found nothing.
    /// </summary>
    private bool mSearched = false;

    private FileInfo mOldSettings = null;

    public bool FindSettings()
    {
      mSearched = true;

      DirectoryInfo dirinfo = new DirectoryInfo(SettingsParentDir);
      if (!dirinfo.Exists)
        // There is no parent dir
      {
        return false;
      }

      // The pattern matches every directory name that starts with this prefix, in any of the
      // possible folders.
      DirectoryInfo[] dirs = dirinfo.GetDirectories("WxLogger.exe_Url_*", SearchOption.TopDirectoryOnly);
      //
      // Here's the list of possible folders
      // WxLogger.exe_Url_rvcngl5fqfh3jlwky4qgp1id4zw1qsm4
      // WxLogger.exe_Url_tvy2nr4bf5k24mp4grrygyw1encxbgmf
      // WxLogger.exe_Url_tvy2nr4bf5k24mp4grrygyw1gerodylg

      if (dirs == null)
      {
        return false;
      }

      for (int i = 0; i < dirs.Length; i++)
      {
        FileInfo[] files = dirs[i].GetFiles("user.config", SearchOption.AllDirectories);
        if (files != null)
        {
          int j;

          // Keeps the newest file by last write time over all folders and subfolders; on equal
          // times the first file found stays.
          for (j = 0; j < files.Length; j++)
          {
            if (mOldSettings == null)
              // Got first match
            {
              mOldSettings = files[j];
            }
            else
              // Compare new directory with current directory for most recent settings
            {
              if (files[j].LastWriteTimeUtc > mOldSettings.LastWriteTimeUtc)
                // New directory has the most recent settings
              {
                mOldSettings = files[j];
              }
            }
          }
        }
      }

      return mOldSettings != null;
    }

    public bool CopySettings()
    {
      if (!mSearched)
      {
        FindSettings();
      }

      if (mOldSettings == null)
      {
        return false;
      }

      string currentSettingsPath = this.CurrentSettingsPath;
      FileInfo current = new FileInfo(currentSettingsPath);
      // Reset and Save write a default settings file, so the copy below has a target in place.
      if (!current.Exists)
      {
        // Create the current default settings user.config file
        Settings.Default.Reset();
        Settings.Default.Upgraded = true;  // makes sure first instance attempts to upgrade
        Settings.Default.Save();
      }

      // A new FileInfo is made because the earlier object keeps its stale Exists value.
      current = new FileInfo(currentSettingsPath);
      if (!current.Exists)
      {
        // This should not happen
        return false;
      }

      bool success = true;
      try
      {
        File.Copy(mOldSettings.FullName, currentSettingsPath, true);
        Settings.Default.Reload();                            // This will bang-in the new settings
      }
      catch
      {
        success = false;
      }

      // Saving after Reload writes the copied values back with Upgraded set, and this also runs
      // when the copy failed.
      Settings.Default.Upgraded = true;  // makes sure first instance attempts to upgrade
      Settings.Default.Save();

      return success;
    }



    private string CurrentSettingsPath
    {
      get
      {
        System.Configuration.Configuration config =
          ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
        return config.FilePath;
      }
    }

    private string SettingsParentDir
    {
      get
      {
        string localPath = Application.LocalUserAppDataPath;
        // Each cut drops the last path part and the first character, e.g. "C:\A\Co\App\V" becomes
        // ":\A\Co\App" and then "\A\Co", which is later prefixed with "C:".
        localPath = localPath.Substring(1, localPath.LastIndexOf('\\') - 1);
        localPath = localPath.Substring(1, localPath.LastIndexOf('\\') - 1);

        OpenFileDialog ofd = new OpenFileDialog();
        string syspath = System.Environment.GetFolderPath(Environment.SpecialFolder.System);
        // Takes the system folder's drive, e.g. "C:" from a path beginning "C:\".
        string driveletter = syspath.Substring(0, syspath.IndexOf(Path.VolumeSeparatorChar) + 1);

        localPath = driveletter + localPath;

        return localPath;
      }
    }
  }
}
