// Stand-in for the device sub-programs (预热.exe, 设备自检.exe, 设备标定.exe, the test programs, …) that drive the
// devices and leave their result files in C:\jcdatatxt\. No device is driven: `SubProgram.exe --install <folder>`
// copies this program into the sub-program folder under every name it answers; started under one of those names
// (from the program's working folder), it takes that name's readings from the section of the same name in
// input.ini beside it (written by the tester) and writes the result files, sections and keys that the waiting form
// reads. With no readings for its name it writes nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SubProgram
{
    static class Program
    {
        static int Main(string[] args)
        {
            string self = Assembly.GetEntryAssembly().Location;
            if (args.Length == 2 && args[0] == "--install")
            {
                Directory.CreateDirectory(args[1]);
                foreach (string name in SelfCheckPrograms.Names.Concat(CalibrationPrograms.Names).Concat(TestPrograms.Names))
                    File.Copy(self, Path.Combine(args[1], name), true);
                File.Copy(Path.Combine(Path.GetDirectoryName(self), "Common.dll"), Path.Combine(args[1], "Common.dll"), true);
                return 0;
            }
            string exe = Path.GetFileName(self);
            Readings r = new Readings(Path.Combine(Path.GetDirectoryName(self), "input.ini"), Path.GetFileNameWithoutExtension(exe));
            if (r.Count == 0) return 0;
            if (SelfCheckPrograms.Run(exe, r) || CalibrationPrograms.Run(exe, r) || TestPrograms.Run(exe, r)) return 0;
            Console.Error.WriteLine("unknown sub-program " + exe);
            return 1;
        }
    }

    /// <summary>The readings the tester left for one sub-program: the key=value lines of its section in input.ini.</summary>
    class Readings : Dictionary<string, string>
    {
        public Readings(string path, string section)
        {
            if (!File.Exists(path)) return;
            bool inside = false;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[")) { inside = line == "[" + section + "]"; continue; }
                int eq = line.IndexOf('=');
                if (inside && eq > 0) this[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        /// <summary>Writes one key of a result ini file.</summary>
        public static void Write(string file, string section, string key, string value) => ini.INIIO.WritePrivateProfileString(section, key, value, file);

        /// <summary>The folder of the result files.</summary>
        public const string Dir = "C:\\jcdatatxt\\";

        /// <summary>The csv columns of the dynamometer and of the NOx analyser.</summary>
        public static readonly string[] Dyn = { "Time", "TimeCount", "Status", "Force", "Velocity", "Power", "IHP", "PLHP" },
            Nox = { "Time", "TimeCount", "Status", "NO", "NO2", "CO2" };

        /// <summary>Writes a per-second csv into Dir: the columns, then the rows of "v1,v2,…;v1,v2,…" (rows separated by ';').</summary>
        public static void WriteCsv(string file, string[] columns, string rows)
        {
            var lines = new List<string> { string.Join(",", columns) };
            lines.AddRange(rows.Split(';').Select(row => row.Trim()).Where(row => row != ""));
            File.WriteAllLines(Dir + file, lines.ToArray(), new UTF8Encoding(false));
        }
    }
}
