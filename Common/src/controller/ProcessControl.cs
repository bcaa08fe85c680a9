/*
 * Finds the processes holding a given local TCP port and kills them, logging each one. findPids
 * chooses its method by platform: on Windows it parses netstat output; elsewhere it maps the port
 * to socket inodes in /proc/net and then finds the processes with a matching open descriptor.
 * t_btn_kill_Click skips its own process and turns every failure into a log line, never an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace controller
{
    /// <summary>
    /// 结束占用某个TCP端口的进程（上次检测遗留的子程序）
    /// </summary>
    public static class ProcessControl
    {
        /// <summary>
        /// Used only on the /proc path, to turn a descriptor link into its target text, such as
        /// socket:[inode].
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int readlink(string path, byte[] buf, int bufsiz);

        /// <summary>
        /// 结束占用TCP端口port的进程（本进程除外）
        /// </summary>
        public static void t_btn_kill_Click(string port)
        {
            try
            {
                // A non-numeric port throws here and ends up in the outer catch as a log entry.
                int portNo = int.Parse(port);
                int self = Process.GetCurrentProcess().Id;
                foreach (int pid in findPids(portNo))
                {
                    // netstat lists some entries under PID 0, so such ids are skipped along with
                    // this process.
                    if (pid == self || pid <= 0) continue;
                    // A process that has already exited or cannot be opened is passed over
                    // silently, and the loop moves on.
                    try
                    {
                        Process p = Process.GetProcessById(pid);
                        ini.INIIO.saveLogInf("结束占用端口" + port + "的进程" + p.ProcessName + "(" + pid + ")");
                        p.Kill();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("结束占用端口" + port + "的进程出错:" + er.Message);
            }
        }

        private static List<int> findPids(int port)
        {
            List<int> pids = new List<int>();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                //netstat -ano：协议 本地地址 外部地址 状态 PID
                ProcessStartInfo psi = new ProcessStartInfo("netstat", "-ano -p tcp");
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;
                using (Process p = Process.Start(psi))
                {
                    string line;
                    while ((line = p.StandardOutput.ReadLine()) != null)
                    {
                        string[] parts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        int pid;
                        if (parts.Length >= 5 && parts[1].EndsWith(":" + port) && int.TryParse(parts[parts.Length - 1], out pid) && !pids.Contains(pid))
                            pids.Add(pid);
                    }
                    // All output is read before waiting, so a full pipe cannot stall netstat.
                    p.WaitForExit();
                }
                return pids;
            }
            //Linux：/proc/net/tcp*中本地端口为port的套接字inode，再找打开该套接字的进程
            List<string> inodes = new List<string>();
            foreach (string table in new string[] { "/proc/net/tcp", "/proc/net/tcp6" })
            {
                if (!File.Exists(table)) continue;
                string[] lines = File.ReadAllLines(table);
                // Row 0 is the column header. In each row, parts[1] is the local address in hex
                // with the port after the colon (1F90 is 8080), and parts[9] is the socket inode;
                // sockets with inode 0 are left out.
                for (int i = 1; i < lines.Length; i++)
                {
                    string[] parts = lines[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length < 10) continue;
                    string local = parts[1];
                    if (Convert.ToInt32(local.Substring(local.IndexOf(':') + 1), 16) == port && parts[9] != "0")
                        inodes.Add("socket:[" + parts[9] + "]");
                }
            }
            if (inodes.Count == 0) return pids;
            byte[] buf = new byte[256];
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid)) continue;
                // Folders of processes that cannot be read, or that end mid-scan, throw and are
                // skipped.
                try
                {
                    foreach (string fd in Directory.GetFiles(dir + "/fd"))
                    {
                        // readlink adds no terminator, so only the first n bytes are decoded.
                        int n = readlink(fd, buf, buf.Length);
                        if (n > 0 && inodes.Contains(Encoding.ASCII.GetString(buf, 0, n)) && !pids.Contains(pid))
                            pids.Add(pid);
                    }
                }
                catch (Exception)
                {
                }
            }
            return pids;
        }
    }
}
