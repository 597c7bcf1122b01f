/*
 * Declares two Cdecl entry points in libzip.dll. One copies a named archive entry into a buffer
 * the DLL allocates and returns its length. The other releases that buffer, so callers copy the
 * bytes into managed memory before freeing.
 */
using System;
using System.Runtime.InteropServices;

namespace ApkUtil.Aapt
{
    /// <summary>
    /// 提供对libzip DLL的导出函数的访问。
    /// </summary>
    internal class NativeMethods
    {
        /// <summary>
        /// The private constructor keeps this holder of static externs from being instantiated.
        /// </summary>
        private NativeMethods()
        {
        }

        /// <summary>
        /// 将压缩包中的条目(如应用程序图标)提取到内存中
        /// </summary>
        /// <param name="sourceFile">应用程序文件，如：xxx.apk</param>
        /// <param name="entryName">从aapt提取的图标的文件路径</param>
        /// <param name="buffer">输出：缓冲区</param>
        /// <returns>缓冲区大小</returns>
        [DllImport("libzip.dll", EntryPoint = "ZipExtractItem", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ZipExtractItem(string sourceFile, string entryName, out IntPtr buffer);

        /// <summary>
        /// 释放由ZipExtractItem生成的缓冲区
        /// </summary>
        [DllImport("libzip.dll", EntryPoint = "ZipFreeBuffer", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ZipFreeBuffer(IntPtr buffer);
    }
}
