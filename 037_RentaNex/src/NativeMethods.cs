/*
 * Declares the native KeyHashFile_MD5 export from SmsHashDLL.dll, which returns a pointer and
 * reports a hash buffer size by reference.
 */
using System;
using System.Runtime.InteropServices;

namespace RentaNex
{
    public class NativeMethods
    {
        /// <summary>
        /// See Definition in SmsHashDLL
        /// </summary>
        [DllImport("SmsHashDLL.dll", EntryPoint = "KeyHashFile_MD5")]
        public static extern IntPtr KeyHashFile_MD5(IntPtr FileNameWithPath, IntPtr KeyByteBuffer, uint KeyByteBufferSize, ref uint HashBufferSize);

    }
}
