/*
 * Wraps per-user registry access for the application. Write and Read store and fetch values under
 * one subkey of HKEY_CURRENT_USER and uppercase every value name on both sides, so the two calls
 * agree. The startup helpers add, remove or test a value in the current user's Run key, which
 * launches the executable at logon. Errors in Write and Read surface through ShowErrorMessage as a
 * message box while showError is true. The other methods report failure by returning false.
 */
using System;
using System.Windows;
using Microsoft.Win32;

namespace Free_Movies_Box.Tool
{
    public static class RegistryTools
    {
        static RegistryKey baseRegistryKey = Registry.CurrentUser;
        static string subKey = @"SOFTWARE\Free Movies Box";
        static bool showError = true;

        public static bool Write(string KeyName, object Value)
        {
            try
            {
                // I have to use CreateSubKey 
                // (create or open it if already exits), 
                // 'cause OpenSubKey open a subKey as read-only
                using (RegistryKey appKey = baseRegistryKey.CreateSubKey(subKey))
                {
                    // Save the value
                    appKey.SetValue(KeyName.ToUpper(), Value);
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
        /// Returns null in three cases: the subkey does not exist because nothing was written yet,
        /// the value is absent, or reading throws. Once opened, the key is closed in finally on
        /// every path.
        /// </summary>
        public static object Read(string KeyName)
        {
            // Open a subKey as read-only
            RegistryKey appKey = baseRegistryKey.OpenSubKey(subKey);
            // If the RegistrySubKey doesn't exist -> (null)
            if (appKey == null)
            {
                return null;
            }
            else
            {
                try
                {
                    // If the RegistryKey exists I get its value
                    // or null is returned.
                    return appKey.GetValue(KeyName.ToUpper());
                }
                catch (Exception e)
                {
                    // AAAAAAAAAAARGH, an error!
                    ShowErrorMessage(e, "Reading registry " + KeyName.ToUpper());
                    return null;
                }
                finally
                {
                    appKey.Close();
                }
            }
        }

        /// <summary>
        /// showError is never changed in this class, so every call here shows the box.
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
        /// Both paths end with a backslash, so a file name can be appended directly; the folder is
        /// only named here, not created.
        /// </summary>
        public static string GetMyDocs()
        {
            return (Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Free Movies Box\");
        }

        public static string GetMyAppData()
        {
            return (Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Free Movies Box\");
        }

        public static bool AddRunAtStartUp()
        {
            try
            {
                RegistryKey runKey = baseRegistryKey.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
                // The executable path is wrapped in quotes so that a path with spaces is read as
                // one command at logon.
                runKey.SetValue("Free Movies Box", "\"" + Application.ResourceAssembly.Location + "\"");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false if the value is not there, because DeleteValue throws in that case.
        /// </summary>
        public static bool DeleteRunAtStartUp()
        {
            RegistryKey runKey = baseRegistryKey.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");

            if (runKey == null) return false;
            try
            {
                runKey.DeleteValue("Free Movies Box");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reports only whether the value exists, not whether it still points at this executable.
        /// </summary>
        public static bool RunAtStartUpStatus()
        {
            RegistryKey runKey = baseRegistryKey.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");

            if (runKey == null) return false;

            try
            {
                var key = runKey.GetValue(@"Free Movies Box");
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
