// Part of the sub-program stand-in (see Program.cs): the test programs that startTest starts.
using System;

namespace SubProgram
{
    static class TestPrograms
    {
        /// <summary>The sub-program names answered here.</summary>
        public static readonly string[] Names = { "稳态工况法检测.exe", "简易瞬态工况法检测.exe", "加载减速法检测.exe", "自由加速法检测.exe", "双怠速法检测.exe", "摩托车双怠速法检测.exe" };

        /// <summary>Result file of a test program, read by startTest after the program ends.</summary>
        const string ResultFile = @"C:\jcdatatxt\检测结果.ini";

        /// <summary>Writes the result files of the sub-program exe from the readings; false when exe is not answered here.</summary>
        /// <remarks>
        /// A test program leaves its results in the section [检测结果] of C:\jcdatatxt\检测结果.ini, one key per field of the
        /// result model of its method (ASM, VMAS with the vmasdata keys Ljcc/sjxslc/Power, JZJS, Zyjs_Btg, SDS; for the
        /// motorcycle test the raw readings of carinfor.sdsdata, which startTest judges itself). A test stopped early leaves
        /// only the key 停止原因 (黑烟 for visible smoke). The readings are those keys.
        /// </remarks>
        public static bool Run(string exe, Readings r)
        {
            if (Array.IndexOf(Names, exe) < 0) return false;
            foreach (var reading in r)
                Readings.Write(ResultFile, "检测结果", reading.Key, reading.Value);
            return true;
        }
    }
}
