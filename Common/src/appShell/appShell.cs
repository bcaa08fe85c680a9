using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace appShell
{
    /// <summary>
    /// 启动子程序：从配置文件[程序设置]子程序目录下启动指定程序，工作目录为本程序的当前目录
    /// </summary>
    public static class appShell
    {
        public const string configPath = @"D:\环检配置文件\appConfig.ini";

        /// <summary>
        /// 启动子程序，成功返回true
        /// </summary>
        public static bool Start(string exeName, string args)
        {
            try
            {
                StringBuilder temp = new StringBuilder(1024);
                ini.INIIO.GetPrivateProfileString("程序设置", "子程序目录", @"D:\环保检测子程序2018", temp, 1024, configPath);
                string folder = temp.ToString().Replace('\\', '/').TrimEnd('/');
                // Mono finds the program only by its full path (a relative folder such as D:/… is taken from the working folder)
                ProcessStartInfo info = new ProcessStartInfo(Path.GetFullPath(Path.Combine(folder, exeName)), args ?? "");
                info.UseShellExecute = false;
                info.WorkingDirectory = Environment.CurrentDirectory;
                Process.Start(info);
                return true;
            }
            catch (Exception er)
            {
                ini.INIIO.saveLogInf("启动子程序" + exeName + "失败:" + er.Message);
                return false;
            }
        }
    }
}
