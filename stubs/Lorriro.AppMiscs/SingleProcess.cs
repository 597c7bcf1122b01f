// Stand-in for Lorriro.AppMiscs.SingleProcess, which no registry serves: only the members that
// ApkUtil calls, written from its callers.
using System;
using System.Diagnostics;
using System.Threading;

namespace Lorriro.AppMiscs
{
    /// <summary>
    /// Keeps one copy of a program running at a time through a named mutex.
    /// </summary>
    public class SingleProcess : IDisposable
    {
        private Mutex _mutex;
        private IntPtr _windowHandle = IntPtr.Zero;

        /// <summary>
        /// Takes the mutex named after the key; false when another process already holds it.
        /// </summary>
        public bool Initialize(string key)
        {
            bool createdNew;
            _mutex = new Mutex(true, key, out createdNew);
            if (!createdNew)
            {
                _mutex.Dispose();
                _mutex = null;
            }
            return createdNew;
        }

        /// <summary>
        /// Keeps the handle of this process's main window.
        /// </summary>
        public void SetCurrentProcessWindow(IntPtr windowHandle)
        {
            _windowHandle = windowHandle;
        }

        /// <summary>
        /// Whether a process of that name (without ".exe") is running.
        /// </summary>
        public static bool CheckProcessRunning(string processName)
        {
            return Process.GetProcessesByName(processName).Length > 0;
        }

        public void Dispose()
        {
            if (_mutex != null)
            {
                _mutex.ReleaseMutex();
                _mutex.Dispose();
                _mutex = null;
            }
        }
    }
}
