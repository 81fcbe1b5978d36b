/*
 * Exposes the native FlexiScript.dll through P/Invoke declarations that all use the Cdecl calling
 * convention, and declares the delegate types handed to it as callbacks.
 */
using System;
using System.Runtime.InteropServices;

namespace FlexiScriptBuilder
{
    internal class Tokenizer
    {
        /// <summary>
        /// Delegate instances passed to native code must stay referenced while the library may
        /// still call them, or the garbage collector can collect them.
        /// </summary>
        public delegate void OutputCallback(FlexiMessages msg, int loc, int param);
        public delegate void LogCallback(string strLog);
        public delegate void TokenizeCallback(int row, int col);

        public const string FlexiDllPath = @"FlexiScript.dll";

        [DllImport(FlexiDllPath, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FlexiSetOutputCallback(OutputCallback cb);

        [DllImport(FlexiDllPath, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FlexiSetCallback(LogCallback cb);

        [DllImport(FlexiDllPath, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FlexiSetTabSize(int tabSize);

        /// <summary>
        /// outBuffer is unmanaged memory that the caller allocates and frees; bufferCapacity tells
        /// the native side how large it is.
        /// </summary>
        [DllImport(FlexiDllPath, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FlexiTokenize(string inBuffer, IntPtr outBuffer, int bufferCapacity, TokenizeCallback cb);

        [DllImport(FlexiDllPath, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FlexiDetokenize(byte[] inputBuffer, IntPtr outBuffer, int bufferCapacity);

        /// <summary>
        /// The marshaller neither converts nor frees the returned pointer, so the caller has to
        /// read it itself.
        /// </summary>
        [DllImport(FlexiDllPath, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern IntPtr FlexiMetaData([MarshalAs(UnmanagedType.LPStr)] string inputBuffer);
    }
}
