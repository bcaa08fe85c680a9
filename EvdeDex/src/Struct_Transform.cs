/*
 * Converts structures to and from byte arrays by marshaling them through a temporary unmanaged
 * buffer sized with Marshal.SizeOf. Each method allocates that buffer with AllocHGlobal and frees
 * it in a finally block, so the memory is released even when marshaling throws.
 */
using System;
using System.Runtime.InteropServices;

namespace EvdeDex
{
    /// <summary>
    /// 数据和结构体之间转换
    /// </summary>
    public class Struct_Transform
    {
        /// <summary>
        /// 结构体转化到数据
        /// </summary>
        /// <param name="structObj"></param>
        /// <returns></returns>
        public static byte[] StructToBytes(object structObj)
        {
            // The byte count is the marshaled size, which follows StructLayout settings such as
            // Pack, not the size of the managed object.
            int size = Marshal.SizeOf(structObj);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // The last argument is false because the freshly allocated buffer holds no earlier
                // structure whose fields would need freeing first.
                Marshal.StructureToPtr(structObj, buffer, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
        /// <summary>
        /// 数据转化到结构体
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="strcutType"></param>
        /// <returns></returns>
        public static object BytesToStruct(byte[] bytes, Type strcutType)
        {
            int size = Marshal.SizeOf(strcutType);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // Exactly SizeOf(strcutType) bytes are read from the start of the array, and a
                // shorter array makes Marshal.Copy throw.
                Marshal.Copy(bytes, 0, buffer, size);
                return Marshal.PtrToStructure(buffer, strcutType);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
        /// <summary>
        /// 数据转化到结构体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="bytes"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static T BytesToStruct<T>(byte[] bytes, int startIndex, int length)
        {


            // A null or empty array yields default(T) rather than an exception.
            if (bytes == null)
            {
                return default(T);
            }


            if (bytes.Length == 0)
            {
                return default(T);
            }
            IntPtr stuctPtr = Marshal.AllocHGlobal(length);
            try
            {
                // Copies length bytes starting at startIndex, so startIndex + length must not
                // exceed bytes.Length.
                Marshal.Copy(bytes, startIndex, stuctPtr, length);
                return (T)Marshal.PtrToStructure(stuctPtr, typeof(T));
            }
            catch (Exception ex)
            {
                // The original exception is rethrown as a plain Exception that keeps only its
                // message, so callers cannot catch it by its original type.
                throw new Exception("Error in BytesToStruct ! " + ex.Message);
            }
            finally
            {
                Marshal.FreeHGlobal(stuctPtr);
            }
        }
    }
}
