/*
 * Loads one APK on a background task when the view model is created, publishes its name, version,
 * size and icon to bound properties, and lists the other .apk files in the same folder.
 * LoadApkFile stores the parsed path in _apkFile, and BuildCommand and BuildBuffer later read it,
 * so Install only has the right paths after a successful load. Install passes the loaded APK plus
 * the user's chosen sibling files to an assistant executable in the program folder. If that
 * process is already running, the request goes through a named pipe; otherwise the executable is
 * started with a command line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ApkUtil.Aapt;
using ApkUtil.Statis;
using Lorriro.AppMiscs;

namespace ApkUtil
{
    class MainWindowViewModel : INotifyPropertyChanged
    {

        /// <summary>
        /// Backing field for UniqueInstance; it stays null until first access.
        /// </summary>
        static MainWindowViewModel _instance;

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        string _apkFile;
        string _currentApkDisplayName;
        ObservableCollection<string> _appList;
        string _displayName;
        string _versionName;
        string _sizeDisplay;
        byte[] _iconData;
        bool _hasMoreThanOneApp = false;
        bool _isFineApp = true;

        /// <summary>
        /// Parsing runs on a thread-pool task, so the bound properties stay empty until LoadApkFile
        /// fills them in later.
        /// </summary>
        public MainWindowViewModel()
        {
            _appList = new ObservableCollection<string>();
            App app = (App)Application.Current;
            Task.Factory.StartNew(() =>
            {
                LoadApkFile(app.ApkFile);
            });
        }

        public ObservableCollection<string> AppList
        {
            get
            {
                return _appList;
            }
        }

        public string DisplayName
        {
            set
            {
                if (value != _displayName)
                {
                    _displayName = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }

            get
            {
                return _displayName;
            }
        }

        public string VersionName
        {
            set
            {
                if (value != _versionName)
                {
                    _versionName = value;
                    this.RaisePropertyChanged("VersionName");
                }
            }
            get
            {
                return _versionName;
            }
        }

        public string SizeDisplay
        {
            set
            {
                if (value != _sizeDisplay)
                {
                    _sizeDisplay = value;
                    this.RaisePropertyChanged("SizeDisplay");
                }
            }
            get
            {
                return _sizeDisplay;
            }
        }

        /// <summary>
        /// There is no setter, so LoadApkFile raises the change for this property by name. Each
        /// read decodes _iconData into a new BitmapImage, and a null value falls back to the
        /// bundled default icon.
        /// </summary>
        public ImageSource IconImage
        {
            get
            {
                if (_iconData == null)
                {
                    return new BitmapImage(new Uri(@"pack://application:,,,/images/app_icon2.png", UriKind.Absolute));
                }

                BitmapImage b = new BitmapImage();
                b.BeginInit();
                b.StreamSource = new MemoryStream(_iconData);
                b.EndInit();

                return b;
            }

        }

        public bool HasMoreThanOneApp
        {
            set
            {
                if (value != _hasMoreThanOneApp)
                {
                    _hasMoreThanOneApp = value;
                    this.RaisePropertyChanged("HasMoreThanOneApp");
                }
            }
            get
            {
                return _hasMoreThanOneApp;
            }
        }

        public bool IsFineApp
        {
            set
            {
                if (value != _isFineApp)
                {
                    _isFineApp = value;
                    this.RaisePropertyChanged("IsFineApp");
                }
            }
            get
            {
                return _isFineApp;
            }
        }

        /// <summary>
        /// Created lazily on first access and reused afterwards; that first access also starts
        /// loading the APK.
        /// </summary>
        public static MainWindowViewModel UniqueInstance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MainWindowViewModel();
                }
                return _instance;
            }
        }

        /// <summary>
        /// selectedApps holds bare file names from AppList, all in the loaded APK's folder. Returns
        /// early, reporting nothing, if the executable is missing next to this program.
        /// </summary>
        public void Install(List<string> selectedApps)
        {
            string selfdir = AppDomain.CurrentDomain.BaseDirectory;
            string fileToOpen = Path.Combine(selfdir, "LanbetecAssistant.exe");

            if (!File.Exists(fileToOpen))
            {
                //打开文件错误提示
                MessageBox.Show("应用程序文件丢失，需要重新安装。", "错误", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The +1 counts the loaded APK itself along with the selected siblings.
            int totalPackageCount = selectedApps.Count + 1;

            // When the assistant is already running, the request is written to its pipe instead of
            // starting a second copy.
            if (SingleProcess.CheckProcessRunning("LanbetecAssistant"))
            {
                NamedPipeClientStream ncs = new NamedPipeClientStream(".", "LanbetecAssistant_IPCPipe", PipeDirection.Out, PipeOptions.WriteThrough);
                try
                {
                    string buffer = BuildBuffer(selectedApps);
                    //连接2秒
                    ncs.Connect(2000);
                    // The message is a fixed command word, a space, then the star-separated list
                    // from BuildBuffer.
                    string strCmd = "LanbetecAssistantAppInstaller " + buffer;
                    byte[] arrCmd = Encoding.Default.GetBytes(strCmd);
                    ncs.Write(arrCmd, 0, arrCmd.Length);
                    ncs.Flush();
                }
                catch (Exception)
                {

                }
                finally
                {
                    ncs.Close();
                }
            }
            else
            {
                // When the process is not running, it is started with the quoted command line from
                // BuildCommand, and a start-up event is reported.
                string strInstallCommand = BuildCommand(selectedApps);
                Process process = new Process();
                process.StartInfo = new ProcessStartInfo(fileToOpen); //打开的文件名
                process.StartInfo.Arguments = strInstallCommand;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;    //启动进程，推荐不显示主窗口
                process.Start();
                // Close releases the Process handle without waiting for the started program to
                // exit.
                process.Close();
                StaticService.Action(StatisEventConst.EV_ACTION_APK_UTIL_START_UP_CLIENT, 1, 0, "", "");
            }

            // This count event is reported on both paths, including when the pipe send failed and
            // its exception was swallowed.
            StaticService.Action(StatisEventConst.EV_ACTION_APK_UTIL_ONEKEY_INSTALL_APP_COUNT, 1, 0, totalPackageCount.ToString(), _currentApkDisplayName);
        }

        //选中的游戏，根据顺序第一个是主游戏，其他的是子游戏
        //生成命令："-open_source=apkutil -first_page=first_page 第一个的路径 第一个的文件名 第2个的文件名 第n个的文件名"
        // "-open_source=apkutil -first_page=first_page D:\\apkpath a.apk b.apk"
        private string BuildCommand(List<string> selectedApps)
        {
            string strResult = "-open_source=apkutil -first_page=first_page ";
            // Example: _apkFile "D:\apks\a.apk" with selectedApps ["b.apk"] gives
            // -open_source=apkutil -first_page=first_page "D:\apks" "a.apk" "b.apk".
            string fileFolder = Path.GetDirectoryName(_apkFile);
            strResult += "\"";
            strResult += fileFolder;
            // A folder at the root of a drive ends with a backslash, which would escape the
            // closing quote, so that backslash is doubled.
            if (fileFolder.EndsWith("\\"))
            {
                strResult += "\\";
            }
            strResult += "\"";
            strResult += " ";
            strResult += "\"";
            strResult += Path.GetFileName(_apkFile);
            strResult += "\"";
            foreach (var item in selectedApps)
            {
                strResult += " ";
                strResult += "\"";
                strResult += item;
                strResult += "\"";
            }

            return strResult;
        }

        /// <summary>
        /// Example: _apkFile "D:\apks\a.apk" with selectedApps ["b.apk","c.apk"] gives
        /// "D:\apks*a.apk*b.apk*c.apk"; the folder comes first and the loaded file name second.
        /// </summary>
        private string BuildBuffer(List<string> selectedApps)
        { 
            string strResult = "";
            string fileFolder = Path.GetDirectoryName(_apkFile);
            strResult += fileFolder;
            strResult += "*";
            strResult += Path.GetFileName(_apkFile);

            foreach (var item in selectedApps)
            {
                strResult += "*";
                strResult += item;
            }

            return strResult;
        }

        /// <summary>
        /// Runs on the background task started by the constructor. IsFineApp is set on the UI
        /// thread before anything else, so a failed parse leaves every other property and the list
        /// untouched.
        /// </summary>
        private void LoadApkFile(String apkFile)
        {
            PackageFileParser fileParser = new PackageFileParser(apkFile);
            bool parseResult = fileParser.Execute();

            Application.Current.Dispatcher.Invoke((Action)delegate { IsFineApp = parseResult; });
            if (parseResult)
            {                
                // _apkFile is assigned only on success, so Install builds its paths from the last
                // APK that parsed.
                _apkFile = apkFile;
                DisplayName = fileParser.DisplayName;

                _currentApkDisplayName = fileParser.DisplayName;

                VersionName = fileParser.VersionName;
                SizeDisplay = FormatSizeDisplay(fileParser.FileSizeInKb);
                _iconData = fileParser.IconData;
                RaisePropertyChanged("IconImage");

                string fileFolder = Path.GetDirectoryName(_apkFile);
                // Only the top folder is searched, so APKs in subfolders are never offered.
                string[] apkFiles = Directory.GetFiles(fileFolder, "*.apk", SearchOption.TopDirectoryOnly);

                foreach (string file in apkFiles)
                {
                    // The comparison ignores case, so the loaded file is left out of the list even
                    // when its path differs only in letter case.
                    if (String.Compare(file, _apkFile, true) != 0)
                    {
                        // AppList is bound to the UI, and the collection is changed through the
                        // dispatcher so each add happens on the UI thread.
                        Application.Current.Dispatcher.Invoke((Action)delegate
                        {
                            _appList.Add(Path.GetFileName(file));
                        });
                    }
                }

                // The earlier Invoke calls are synchronous, so the count here already includes
                // every added file.
                if (_appList.Count > 0)
                {
                    Application.Current.Dispatcher.BeginInvoke((Action)delegate
                    {
                        HasMoreThanOneApp = true;
                    });
                }
            }                        
        }

        /// <summary>
        /// The thresholds use 1000 while the division uses 1024. Examples: 999 gives "999Kb"; 1500
        /// gives 1500/1024 = 1.46 and "1.46Mb"; 1000 gives "0.98Mb"; 2097152 gives
        /// 2097152/1024/1024 = 2 and "2.00Gb".
        /// </summary>
        private string FormatSizeDisplay(int fileSizeInKb)
        {
            if (fileSizeInKb < 1000)
            {
                return String.Format("{0}Kb", fileSizeInKb);
            }
            else if (fileSizeInKb < 1024000)
            {
                double sizeInM = fileSizeInKb / 1024.0;
                return String.Format("{0:F2}Mb", sizeInM);
            }
            else
            {
                double sizeInG = fileSizeInKb/1024.0/1024.0;
                return String.Format("{0:F2}Gb", sizeInG);
            }                        
        }
    }
}
