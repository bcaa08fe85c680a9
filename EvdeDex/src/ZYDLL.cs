/*
 * Declares a managed binding to one native function in ProjectObd.dll, taking an id and a pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvdeDex
{
    class ZYDLL
    {
        /// <summary>
        /// With SetLastError set, Marshal.GetLastWin32Error gives the native error code right after
        /// a call.
        /// </summary>
        [DllImport("ProjectObd.dll", EntryPoint = "obdCall", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int obdCall(uint id, IntPtr infoStr);
    }
}
