// Stand-in for the Yzf.Statistics client, which no registry serves: between Start and Stop the
// running service appends each action, with all its arguments, as one line to actions.log in the
// cache folder given to Configurator.Config. It sends nothing over the network.
using System;
using System.IO;

namespace Yzf.Statistics
{
    public interface IDeamonService
    {
        void AppendAction(int id, string tag, int duration, int count);

        void AppendActionEx(int id, string tag, int duration, int count, string package);

        void AppendInstallAction(string package, string name, string version, string channel, string source);
    }

    public class Configurator
    {
        internal static string ExeName;
        internal static string Version;
        internal static string CacheDir;
        internal static string Url;

        public static void Config(string exeName, string version, string cacheDir, string url)
        {
            ExeName = exeName;
            Version = version;
            CacheDir = cacheDir;
            Url = url;
        }
    }

    public class Service : IDeamonService
    {
        private static Service _running;

        public static void Start()
        {
            _running = new Service();
        }

        public static void Stop()
        {
            _running = null;
        }

        public static IDeamonService GetRunningInstance()
        {
            return _running;
        }

        public void AppendAction(int id, string tag, int duration, int count)
        {
            Append("action", id, tag, duration, count);
        }

        public void AppendActionEx(int id, string tag, int duration, int count, string package)
        {
            Append("actionex", id, tag, duration, count, package);
        }

        public void AppendInstallAction(string package, string name, string version, string channel, string source)
        {
            Append("install", package, name, version, channel, source);
        }

        private static void Append(params object[] fields)
        {
            string line = String.Join("\t", Configurator.ExeName, Configurator.Version, Configurator.Url,
                String.Join("\t", fields));
            File.AppendAllText(Path.Combine(Configurator.CacheDir, "actions.log"), line + Environment.NewLine);
        }
    }
}
