/*
 * Locates the program's install folder and per-user data folder, and reads and writes INI values.
 * GetInstallPath reads an InstallPath value under the current user's registry hive through
 * RegOpenCurrentUser and RegOpenSubKey, and falls back to this executable's folder.
 * GetLanbetecAppDataPath derives a folder from the APPDATA variable. The INI helpers wrap the two
 * kernel32 profile-string calls and only touch files that already exist.
 */
namespace ApkUtil.Statis
{
    using System;
    using System.IO;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.Security.AccessControl;
    using Microsoft.Win32;

    public class CommonUtil
    {
        #region 访问ini文件

        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// The returned number is the count of characters copied into retVal, not counting the
        /// terminating null.
        /// </summary>
        [DllImport("kernel32")]//返回取得字符串缓冲区的长度
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        #endregion

        #region GetInstallPath

        /// <summary>
        /// 获得安装目录
        /// </summary>
        /// <returns></returns>
        public static string GetInstallPath()
        {
            // A registry value takes precedence over the executable's base directory, and a
            // missing key or value falls through to that base directory. Null is returned only
            // when the chosen folder does not exist on disk.
            string localInstallPath = null;
            RegistryKey rkCurrentUser = RegOpenCurrentUser();
            if (rkCurrentUser != null)
            {
                using (rkCurrentUser)
                {
                    using (RegistryKey key = RegOpenSubKey(rkCurrentUser, @"SOFTWARE\LANBETEC\LanbetecAssistant\Settings"))
                    {
                        if (key != null)
                        {
                            object oValue = key.GetValue("InstallPath");
                            if (oValue != null)
                            {
                                localInstallPath = oValue.ToString();
                            }
                        }
                    }
                }
            }

            if (localInstallPath == null)
            {
                localInstallPath = AppDomain.CurrentDomain.BaseDirectory;
            }
            if (!Directory.Exists(localInstallPath))
            {
                return null;
            }
            return localInstallPath;
        }

        /// <summary>
        /// Never creates the folder. It returns the path under APPDATA either way and reports
        /// through exists whether the folder is already there. An unset or empty APPDATA throws
        /// InvalidOperationException.
        /// </summary>
        public static string GetLanbetecAppDataPath(out bool exists)
        {
            string result = null;
            string localAppDataDir = Environment.GetEnvironmentVariable("APPDATA");
            if (!String.IsNullOrEmpty(localAppDataDir))
            {
                result = Path.Combine(localAppDataDir, @"LanbetecAssistant");
                if (Directory.Exists(result))
                {
                    exists = true;
                    return result;
                }
                else
                {
                    exists = false;
                    return result;
                }
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        private static RegistryKey RegOpenCurrentUser()
        {
            // Tries the 64-bit view of HKEY_CURRENT_USER first and falls back to the 32-bit view
            // only if that returns null. The caller owns the key and disposes it.
            RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
            if (key == null)
            {
                key = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
            }
            return key;
        }

        private static RegistryKey RegOpenSubKey(RegistryKey root, string path)
        {
            // Opens the key with read-write subtree checking and full-control rights. A missing
            // subkey yields null, which GetInstallPath checks before reading.
            return root.OpenSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl);
        }

        #endregion
        #region IniFile

        public static void IniWriteValue(string Section, string Key, string Value, string filepath)
        {
            // Does nothing when the file is absent, so this never creates an INI file.
            if (File.Exists(filepath))
            {
                WritePrivateProfileString(Section, Key, Value, filepath);
            }
        }

        //读Ini文件
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            if (File.Exists(filepath))
            {
                // The buffer holds 255 characters including the terminator, so longer values come
                // back cut to 254. A missing key and an empty value both copy zero characters, and
                // both give null.
                StringBuilder temp = new StringBuilder(255);
                int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
                if (i != 0)
                {
                    return temp.ToString();
                }
                return null;
            }
            return null;
        }

        #endregion IniFile
    }
}
