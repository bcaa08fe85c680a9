/*
 * Declares cdecl P/Invoke entry points into a native library loaded from the relative path
 * TC/OBDDiagnosis.dll.
 */
using System;
using System.Runtime.InteropServices;

namespace EvdeDex
{
    internal class TCDLL
    {
        /// <summary>
        /// SetLastError lets callers read the native error code through Marshal.GetLastWin32Error
        /// after each call.
        /// </summary>
        [DllImport("TC/OBDDiagnosis.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern void OBDDiagnosisInit();
        [DllImport("TC/OBDDiagnosis.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int CommInit(uint nCommPortNum);
        /// <summary>
        /// Both argument and result are raw pointers, so callers marshal the request into unmanaged
        /// memory and read the returned pointer themselves.
        /// </summary>
        [DllImport("TC/OBDDiagnosis.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern IntPtr RequestByXMLString(IntPtr requestData);
        [DllImport("TC/OBDDiagnosis.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern IntPtr RequestByCmdType(uint nCmdType);
    }
}
