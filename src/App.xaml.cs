/*
 * Allows one running instance through a SingleProcess object keyed by a fixed string. The APK path
 * is taken from exactly one command-line argument. A failed instance check or a different argument
 * count requests shutdown. The SingleProcess object is exposed to the main window and disposed on
 * exit.
 */
using System.Windows;
using Lorriro.AppMiscs;

namespace ApkUtil
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        private const string INSTANCE_KEY = "LanbetecApkUtil";
        private static SingleProcess _singleProcess = null;

        public SingleProcess SingleProcess
        {
            get { return _singleProcess; }
        }

        public string ApkFile { get; set; }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // 单实例检测
            // 这里不再采用Startup的方法，因为该方法在检测到本程序已经运行的时候，会
            // 启动另外一个进程，如果使用Close方法关闭进程，由于进程尚未成功启动所以
            // Close方法无法起作用。因此放弃使用重载Startup方法来检查程序是否已经运行
            // 而采用一般的方法
            _singleProcess = new SingleProcess();
            if (!_singleProcess.Initialize(INSTANCE_KEY))
            {
                // Shutdown only requests exit, so the argument check below still runs.
                Shutdown();
            }

            // 获取程序的命令行参数
            if (e.Args != null && e.Args.Length == 1)
            {
                ApkFile = e.Args[0];
            }
            else
            {
                Shutdown();
            }
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            _singleProcess.Dispose();
        }
    }
}
