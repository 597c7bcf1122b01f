/*
 * Reads on/off switches from sysprofile.ini in the install directory to choose the debug or gamma
 * server environment. Both public checks build the same path and hand off to GetBoolKey. A missing
 * install path, file or key all yield false.
 */
using System.IO;
using System.Text;

namespace ApkUtil.Statis
{
    /// <summary>
    /// 系统配置信息
    /// </summary>
    public class SysProfile
    {
        /// <summary>
        /// 是否是测试环境
        /// </summary>
        /// <returns></returns>
        public static bool IsDebugWebServer()
        {
            string installPath = CommonUtil.GetInstallPath();
            if (!string.IsNullOrEmpty(installPath))
            {
                string sysPath = Path.Combine(installPath, "sysprofile.ini");
                return GetBoolKey("options", "debug_server_env", sysPath);
            }
            return false;
        }

        /// <summary>
        /// 是否是准生产环境
        /// </summary>
        /// <returns></returns>
        public static bool IsGammaWebServer()
        {
            string installPath = CommonUtil.GetInstallPath();
            if (!string.IsNullOrEmpty(installPath))
            {
                string sysPath = Path.Combine(installPath, "sysprofile.ini");
                return GetBoolKey("options", "gamma_server_env", sysPath);
            }
            return false;
        }

        /// <summary>
        /// 从配置文件获取二进制类型的配置开关
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static bool GetBoolKey(string section, string key, string sysPath)
        {
            if (File.Exists(sysPath))
            {
                StringBuilder sb = new StringBuilder(256);
                // The empty default makes an absent key produce "", which reads as off. The buffer
                // holds up to 256 characters.
                CommonUtil.GetPrivateProfileString(section, key, "", sb, 256, sysPath);
                string value = sb.ToString();
                // Only the exact text "1" counts as on, so "true", "01" or " 1" all give false.
                return (value == "1");
            }
            return false;
        }
    }
}
