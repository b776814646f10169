using System;
using System.Windows;
using Microsoft.Win32;

namespace Free_Movies_Box.Tool
{
    /// <summary>
    /// Value names are upper-cased on both read and write, so "Theme" and "THEME" address the same
    /// value.
    /// </summary>
    public static class RegistryTools
    {
        static RegistryKey baseRegistryKey = Registry.CurrentUser;
        static string subKey = @"SOFTWARE\Free Movies Box";
        static bool showError = true;

        /// <summary>
        /// Returns false after showing the error when the key cannot be created or the value cannot
        /// be written.
        /// </summary>
        public static bool Write(string KeyName, object Value)
        {
            try
            {
                // Setting
                RegistryKey rk = baseRegistryKey;
                // I have to use CreateSubKey 
                // (create or open it if already exits), 
                // 'cause OpenSubKey open a subKey as read-only
                using (RegistryKey sk1 = rk.CreateSubKey(subKey))
                {
                    // Save the value
                    sk1.SetValue(KeyName.ToUpper(), Value);
                }

                return true;
            }
            catch (Exception e)
            {
                // AAAAAAAAAAARGH, an error!
                ShowErrorMessage(e, "Writing registry " + KeyName.ToUpper());
                return false;
            }
        }

        /// <summary>
        /// Returns null when the subkey or the value is missing, and also after a read error.
        /// </summary>
        public static object Read(string KeyName)
        {
            // Opening the registry key
            RegistryKey rk = baseRegistryKey;
            // Open a subKey as read-only
            RegistryKey sk1 = rk.OpenSubKey(subKey);
            // If the RegistrySubKey doesn't exist -> (null)
            if (sk1 == null)
            {
                return null;
            }
            else
            {
                try
                {
                    // If the RegistryKey exists I get its value
                    // or null is returned.
                    return sk1.GetValue(KeyName.ToUpper());
                }
                catch (Exception e)
                {
                    // AAAAAAAAAAARGH, an error!
                    ShowErrorMessage(e, "Reading registry " + KeyName.ToUpper());
                    return null;
                }
                finally
                {
                    sk1.Close();
                }
            }
        }

        /// <summary>
        /// When showError is false, failures are silent and callers only see the return value.
        /// </summary>
        private static void ShowErrorMessage(Exception e, string Title)
        {
            if (showError == true)
                MessageBox.Show(e.Message,
                                Title
                                , MessageBoxButton.OK,
                                MessageBoxImage.Error);
        }

        /// <summary>
        /// The path always ends with a backslash, so callers can append a file name directly.
        /// </summary>
        public static string GetMyDocs()
        {
            return (Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Free Movies Box\");
        }

        public static string GetMyAppData()
        {
            return (Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Free Movies Box\");
        }

        /// <summary>
        /// The path is quoted so the Run entry still works when the install folder contains spaces.
        /// </summary>
        public static bool AddRunAtStartUp()
        {
            try
            {
                RegistryKey rk = baseRegistryKey;
                RegistryKey rk2 = rk.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
                rk2.SetValue("Free Movies Box", "\"" + Application.ResourceAssembly.Location + "\"");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// CreateSubKey creates the Run key if it is absent. DeleteValue throws when the entry is
        /// not there, which returns false.
        /// </summary>
        public static bool DeleteRunAtStartUp()
        {
            RegistryKey rk = baseRegistryKey;
            RegistryKey rk2 = rk.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");

            if (rk2 == null) return false;
            try
            {
                rk2.DeleteValue("Free Movies Box");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True only when a "Free Movies Box" entry exists under Run, whatever its value.
        /// </summary>
        public static bool RunAtStartUpStatus()
        {
            RegistryKey rk = baseRegistryKey;
            RegistryKey rk2 = rk.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");

            if (rk2 == null) return false;

            try
            {
                var key = rk2.GetValue(@"Free Movies Box");
                if (key == null) return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
