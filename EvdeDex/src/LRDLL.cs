/*
 * Declares cdecl bindings to four functions of the native library LR/OBDDiagnosis.dll, which the
 * runtime loads by that relative path on the first call.
 */
using System;

using System.Runtime.InteropServices;

namespace EvdeDex {
    class LRDLL {

        [DllImport("LR/OBDDiagnosis.dll", EntryPoint = "OBDDiagnosisInit", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OBDDiagnosisInit();

        [DllImport("LR/OBDDiagnosis.dll", EntryPoint = "CommInit", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CommInit(uint nCommPortNum);

        /// <summary>
        /// Both the request and the reply are raw pointers, so CharSet has no effect here and
        /// callers must marshal text themselves, for example with Marshal.PtrToStringAuto.
        /// </summary>
        [DllImport("LR/OBDDiagnosis.dll", EntryPoint = "RequestByXMLString", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr RequestByXMLString(IntPtr requestData);

        [DllImport("LR/OBDDiagnosis.dll", EntryPoint = "RequestByCmdType", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr RequestByCmdType(uint nCmdType);
    }
}
