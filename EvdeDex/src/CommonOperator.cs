/*
 * Static helpers that format byte arrays as spaced uppercase hex and parse them back, pack and
 * unpack four-byte big-endian integers, and list this machine's IPv4 addresses as strings; each
 * hex method and each big-endian method undoes the other.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace EvdeDex
{
    /// <summary>
    /// 通用转换与本机信息
    /// </summary>
    public static class CommonOperator
    {
        /// <summary>
        /// 字节数组转十六进制字符串，字节间以空格分隔，如 0A 00 06
        /// </summary>
        public static string ConvertBit2Hex(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                // The separator goes in only after something has been written, so there is no
                // leading or trailing space, and an empty array gives an empty string.
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 十六进制字符串(可含空格)转字节数组，如 "0A0006" 得 0A 00 06
        /// </summary>
        public static byte[] ConvertHex2Bit(string hex)
        {
            hex = hex.Replace(" ", "");
            // Length is halved by integer division, so an odd last digit is dropped, and a pair
            // that is not hex makes Convert.ToByte throw.
            byte[] result = new byte[hex.Length / 2];
            for (int i = 0; i < result.Length; i++)
                result[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return result;
        }

        /// <summary>
        /// 4字节大端序转整数
        /// </summary>
        public static int ConvertBigEndian2Int(byte[] data)
        {
            // Each byte is promoted to int before shifting, so 00 00 01 2C gives 300; a first byte
            // of 0x80 or more sets the sign bit and makes the result negative, and only the first
            // four bytes are read.
            return (data[0] << 24) | (data[1] << 16) | (data[2] << 8) | data[3];
        }

        /// <summary>
        /// 整数转4字节大端序
        /// </summary>
        public static byte[] ConvertInt2BigEndian(int value)
        {
            // Each cast keeps only the low eight bits, so 300 becomes 00 00 01 2C.
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// 本机IPv4地址
        /// </summary>
        public static List<string> GetLocalIp()
        {
            List<string> result = new List<string>();
            // Every interface is scanned whatever its status or type, only IPv4 addresses are
            // kept, and the list is empty when there are none.
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                foreach (UnicastIPAddressInformation ua in ni.GetIPProperties().UnicastAddresses)
                    if (ua.Address.AddressFamily == AddressFamily.InterNetwork)
                        result.Add(ua.Address.ToString());
            return result;
        }
    }
}
