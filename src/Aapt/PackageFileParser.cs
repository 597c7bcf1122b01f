/*
 * Gets an Android package's name, version code, version name, display label and icon by running
 * aapt.exe with "d badging" and scanning its UTF-8 output for quoted header strings. The icon path
 * found there is extracted from the package through NativeMethods into a managed byte array.
 * Execute fills the private fields behind the read-only properties, so they hold meaningful values
 * only after it returns true. A missing header, an empty value or a non-numeric version code ends
 * Execute early with false and keeps any fields already filled.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using log4net;
using System.Text;

namespace ApkUtil.Aapt
{
    /// <summary>
    /// Android应用程序包解析器
    /// </summary>
    public class PackageFileParser
    {
        /// <summary>
        /// 日志接口
        /// </summary>
        private readonly ILog _logger;

        /// <summary>
        /// 文件名
        /// </summary>
        private readonly string _apkFile;

        /// <summary>
        /// 解析是否成功
        /// </summary>
        private bool _parseSucceed;

        /// <summary>
        /// 文件大小
        /// </summary>
        private int _fileSizeInKb;

        /// <summary>
        /// 包名
        /// </summary>
        private string _packageName;

        /// <summary>
        /// 版本号
        /// </summary>
        private int _versionCode;

        /// <summary>
        /// 版本名
        /// </summary>
        private string _versionName;

        /// <summary>
        /// 显示名
        /// </summary>
        private string _displayName;

        /// <summary>
        /// 图标路径
        /// </summary>
        private string _iconPath;

        /// <summary>
        /// 图标二进制数据
        /// </summary>
        private byte[] _iconData;

        /// <summary>
        /// 是否解析成功
        /// </summary>
        public bool ParseSucceed
        {
            // This is false from the constructor and becomes true only on the last step of
            // Execute.
            get { return _parseSucceed; }
        }
        /// <summary>
        /// 应用包名
        /// </summary>
        public string PackageName
        {
            get { return _packageName; }
        }

        /// <summary>
        /// 应用显示名
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
        }

        /// <summary>
        /// 应用版本号
        /// </summary>
        public int VersionCode
        {
            get { return _versionCode; }
        }

        /// <summary>
        /// 应用版本名
        /// </summary>
        public string VersionName
        {
            get { return _versionName; }
        }

        /// <summary>
        /// 应用尺寸
        /// </summary>
        public int FileSizeInKb
        {
            get { return _fileSizeInKb; }
        }

        /// <summary>
        /// 图标原始数据
        /// </summary>
        public byte[] IconData
        {
            // This stays null when extraction throws or returns no data, yet the parse still
            // counts as a success.
            get { return _iconData; }
        }

        /// <summary>
        /// 使用应用程序路径(一般是apk文件)创建实例
        /// </summary>
        /// <param name="apkFile">应用程序路径</param>
        public PackageFileParser(string apkFile)
        {
            _logger = LogManager.GetLogger("OfflineData");
            _apkFile = apkFile;
            _iconData = null;
            _parseSucceed = false;
        }

        /// <summary>
        /// 执行解析，获取应用程序的信息
        /// </summary>
        /// <returns></returns>
        public bool Execute()
        {
            // 检查待解析的路径是否存在
            if (!File.Exists(_apkFile))
            {
                // Returning here sets nothing, and ParseSucceed remains false.
                _logger.Error("Apk file not exists." + _apkFile);
                return false;
            }

            // 获取文件大小
            FileInfo fileInfo = new FileInfo(_apkFile);
            // Integer division truncates, so a 1,500-byte file gives 1 and anything under 1,024
            // bytes gives 0.
            _fileSizeInKb = (int)(fileInfo.Length / 1024);

            // 构造应用程序aapt路径
            string currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // aapt.exe is expected to sit beside the running executable.
            string aaptFile = Path.Combine(currentDirectory, "aapt.exe");
            if (!File.Exists(aaptFile))
            {
                // Unlike the other failures, this one shows a modal message box instead of
                // logging.
                MessageBox.Show("应用程序文件丢失，需要重新安装。", "错误", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            // 构造进程参数
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo(aaptFile);
            // Quoting the path keeps a path with spaces as one argument.
            process.StartInfo.Arguments = "d badging \"" + _apkFile + "\"";
            // UseShellExecute must be false for standard output to be redirected.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.StandardOutputEncoding = Encoding.UTF8;
            // 启动进程并获取输出
            process.Start();
            // Reading all output before WaitForExit prevents a deadlock when the child fills the
            // pipe buffer and blocks.
            string output = process.StandardOutput.ReadToEnd();
            // 等待进程结束
            process.WaitForExit();
            process.Close();

            // 查询包名
            string packageNameHeader = "package: name='";
            // Each field uses the same steps: find the header, skip its length, find the next
            // single quote and take the text between them. For example, "package: name='com.x'"
            // puts index on 'c' and the ending on the quote after 'x', which yields "com.x".
            int index = output.IndexOf(packageNameHeader);
            if (index == -1)
            {
                _logger.Error("PackageName header not found.");
                return false;
            }
            index += packageNameHeader.Length;
            int indexEnding = output.IndexOf("'", index);
            // This test rejects both a missing closing quote (-1) and an empty value, where the
            // quote directly follows the header.
            if (indexEnding <= index)
            {
                _logger.Error("PackageName ending not found.");
                return false;
            }
            _packageName = output.Substring(index, indexEnding - index);

            // 获取版本号
            string versionCodeHeader = "versionCode='";
            // The search starts at the beginning of the output, so the first occurrence anywhere
            // is used.
            index = output.IndexOf(versionCodeHeader);
            if (index == -1)
            {
                _logger.Error("VersionCode header not found.");
                return false;
            }
            index += versionCodeHeader.Length;
            indexEnding = output.IndexOf("'", index);
            if (indexEnding <= index)
            {
                _logger.Error("VersionCode ending not found.");
                return false;
            }
            string strVersionCode = output.Substring(index, indexEnding - index);
            try
            {
                // Convert.ToInt32 throws on non-numeric text or a value outside the int range, and
                // either case is rejected below.
                _versionCode = Convert.ToInt32(strVersionCode);
            }
            catch
            {
                _logger.Error("Convert to interger version code failed. " + strVersionCode);
                return false;
            }

            // 获取版本名
            string versionNameHeader = "versionName='";
            index = output.IndexOf(versionNameHeader);
            if (index == -1)
            {
                _logger.Error("VersionName header not found.");
                return false;
            }
            index += versionNameHeader.Length;
            indexEnding = output.IndexOf("'", index);
            if (indexEnding <= index)
            {
                _logger.Error("VersionName ending not found.");
                return false;
            }
            _versionName = output.Substring(index, indexEnding - index);

            // 获取应用名
            string zhAppNameHeader = "application-label-zh_CN:'";
            string noneAppNameHeader = "application: label='";
            int appNameHeaderLen;
            // The zh_CN label is preferred. Its header ends in ":'" rather than "='", so the
            // length of whichever header matched is kept for the skip.
            index = output.IndexOf(zhAppNameHeader);
            if (index == -1)
            {
                 index = output.IndexOf(noneAppNameHeader);
                if (index == -1)
                {
                    _logger.Error("AppName header not found.");
                    return false;
                }
                appNameHeaderLen = noneAppNameHeader.Length;
            }
            else
            {
                appNameHeaderLen = zhAppNameHeader.Length;
            }
            index += appNameHeaderLen;
            indexEnding = output.IndexOf("'", index);
            if (indexEnding <= index)
            {
                _logger.Error("AppName ending not found.");
                return false;
            }
            _displayName = output.Substring(index, indexEnding - index);

            // 获取应用图标
            string iconHeader = "icon='";
            index = output.IndexOf(iconHeader);
            if (index == -1)
            {
                _logger.Error("Icon header not found.");
                return false;
            }
            index += iconHeader.Length;
            indexEnding = output.IndexOf("'", index);
            if (indexEnding <= index)
            {
                _logger.Error("Icon ending not found.");
                return false;
            }

            // The value is an entry path inside the archive, not a file on disk.
            _iconPath = output.Substring(index, indexEnding - index);
            try
            {
                IntPtr bufferWrapper;
                int bufferLen = NativeMethods.ZipExtractItem(_apkFile, _iconPath, out bufferWrapper);
                // Data is copied only when the length is positive and the pointer is non-null;
                // otherwise _iconData stays null.
                if (bufferLen > 0 && bufferWrapper != IntPtr.Zero)
                {
                    _iconData = new byte[bufferLen];
                    Marshal.Copy(bufferWrapper, _iconData, 0, bufferLen);
                    // The buffer is freed only after Marshal.Copy has finished reading it.
                    NativeMethods.ZipFreeBuffer(bufferWrapper);
                }
            }
            catch (Exception)
            {
                // Any failure here, such as libzip.dll failing to load, is treated as the icon
                // being unavailable.
                _iconData = null;
            }
            _parseSucceed = true;
            return true;
        }
    }
}
