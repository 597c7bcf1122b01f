/*
 * Sets up and drives a usage-statistics service. Initialize first configures the HTTP layer from
 * an embedded XML resource. It then prepares a cache folder under the roaming APPDATA folder and
 * reads the main program's file version. Only after that does it configure and start the service.
 * Action and Install report only when Service.GetRunningInstance returns an instance, and Release
 * stops the service.
 */
namespace ApkUtil.Statis
{
    using System;
    using IO = System.IO;
    using System.Xml;
    using System.Windows.Threading;
    using System.Diagnostics;
    using Yzf.Http;
    using LanbetecStat = Yzf.Statistics;
    using ApkUtil;

    public class StaticService
    {

        /// <summary>
        /// 桌面程序统计的缓存文件夹
        /// </summary>
        private static readonly string _apkutilCachePath = "ApkUtilStatic";

        /// <summary>
        /// 主程序的名称
        /// </summary>
        private static readonly string _mainExeName = "LanbetecAssistant.exe";


        public static Boolean Initialize()
        {
            // The debug flag from SysProfile only decides which statistics endpoint is configured.
            string url = "http://stat.example:10012/StatisticsSvr/service/assistant";
            if (SysProfile.IsDebugWebServer())
            {
                url = "http://203.0.113.10:10012/StatisticsSvr/service/assistant";
            }
            XmlDocument configurations = new XmlDocument();
            Type type = typeof(StaticService);
            // The resource name must match the embedded file's manifest name exactly. If it does
            // not, Initialize returns false before creating any folder or starting anything.
            IO.Stream stream = type.Assembly.GetManifestResourceStream("ApkUtil.statis.http_Config.xml");
            if (stream == null)
            {
                return false;
            }
            using (stream)
            {
                configurations.Load(stream);
            }
            Configurator.Config(configurations);


            bool exists;
            // When APPDATA is unset this throws InvalidOperationException out of Initialize, after
            // the HTTP configuration has already been applied.
            string appdataLanbetecDir = CommonUtil.GetLanbetecAppDataPath(out exists);
            if (!exists)
            {
                IO.Directory.CreateDirectory(appdataLanbetecDir);
            }
            string cacheDir = IO.Path.Combine(appdataLanbetecDir, _apkutilCachePath);
            if (!IO.Directory.Exists(cacheDir))
            {
                IO.Directory.CreateDirectory(cacheDir);
            }
            // GetInstallPath returns null for a missing install folder; this exe's folder, where
            // Install also looks for the main program, is used then.
            string installDir = CommonUtil.GetInstallPath() ?? AppDomain.CurrentDomain.BaseDirectory;
            string appexe = IO.Path.Combine(installDir, _mainExeName);
            // The main program's file version is what gets reported, not this helper's; it stays
            // null when the main program is missing.
            string version = null;
            if (IO.File.Exists(appexe))
            {
                FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(appexe);
                version = fileVersion.FileVersion;
            }

            // Configuration comes before Start, and the cache folder passed in already exists at
            // this point.
            LanbetecStat.Configurator.Config(_mainExeName, version, cacheDir, url);
            LanbetecStat.Service.Start();

            return true;
        }

        public static void Release()
        {
            LanbetecStat.Service.Stop();
        }

        /// <summary>
        /// The parameters arrive as id, count, duration but are passed on as id, tag, duration,
        /// count. A null or empty package selects the plain call. Nothing is reported when no
        /// running instance is returned.
        /// </summary>
        public static void Action(int id, int count, int duration, string tag, string package)
        {
            LanbetecStat.IDeamonService ser = LanbetecStat.Service.GetRunningInstance();
            if (ser != null)
            {
                if (String.IsNullOrEmpty(package))
                {
                    ser.AppendAction(id, tag, duration, count);
                }
                else
                {
                    ser.AppendActionEx(id, tag, duration, count, package);
                }
            }
        }

        public static void Install(string package, string name, string version, string channel, string source, string appWebId)
        {
            // Forwards package, name, version, channel and source. Like Action, it reports nothing
            // when there is no running instance.
            LanbetecStat.IDeamonService ser = LanbetecStat.Service.GetRunningInstance();
            if (ser != null)
            {
                ser.AppendInstallAction(package, name, version, channel, source);
            }

        }
    }
}
