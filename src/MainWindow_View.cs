/*
 * Code-behind for the main window, bound to the shared view model. Close and Install both go
 * through WndClose, which releases the statistics service before closing. Once the native handle
 * exists, the window registers it with the app's SingleProcess, initializes statistics (closing if
 * that fails) and records a launch event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using ApkUtil.Statis;
using System.Collections.Generic;
using System.Linq;

namespace ApkUtil
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            this.DataContext = MainWindowViewModel.UniqueInstance;
        }

        private void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void CloseButtonClicked(object sender, RoutedEventArgs e)
        {
            WndClose();
        }

        /// <summary>
        /// 窗口刚刚创建的时候
        /// </summary>
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            // SourceInitialized is the earliest point at which WindowInteropHelper returns a real
            // handle.
            IntPtr windowHandle = new WindowInteropHelper(this).Handle;

            App app = (App)Application.Current;
            app.SingleProcess.SetCurrentProcessWindow(windowHandle);

            // 初始化统计服务
            bool bInitStatic = StaticService.Initialize();
            if (!bInitStatic)
            {
                Close();
            }

            // 窗体加载
            StaticService.Action(StatisEventConst.EV_ACTION_LAUNCH_APK_UTIL, 1, 0, "", "");
        }

        private void Install_Click(object sender, RoutedEventArgs e)
        {
            // 安装按钮点击
            StaticService.Action(StatisEventConst.EV_ACTION_APK_UTIL_ONEKEY_INSTALL_BTN_CLICK, 1, 0, "", "");

            // Each selected item is cast to string, so a list holding non-string items would throw
            // InvalidCastException here.
            List<string> selectedAppList = moreAppList.SelectedItems.Cast<String>().ToList();
            MainWindowViewModel.UniqueInstance.Install(selectedAppList);
            // Closing follows Install immediately, so Install must finish its work before
            // returning.
            WndClose();
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        public void WndClose()
        {
            StaticService.Release();
            this.Close();
        }
    }
}
