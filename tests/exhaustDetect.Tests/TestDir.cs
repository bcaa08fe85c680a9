/*
 * Gives all tests one work directory. Enter creates the folders the program writes to and makes
 * Root the current directory. The collection stops parallel runs because that directory and the
 * settings are process-wide.
 */
using System.IO;
using Xunit;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 测试在自己的工作目录中运行，目录下建有程序使用的 C:/… 与 D:/… 文件夹
    /// </summary>
    public static class TestDir
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "exhaustDetect.Tests");

        public static void Enter()
        {
            foreach (string dir in new[] { "C:/jcdatatxt", "D:/环检配置文件" })
                Directory.CreateDirectory(Path.Combine(Root, dir));
            Directory.SetCurrentDirectory(Root);
        }
    }

    [CollectionDefinition("workdir", DisableParallelization = true)]
    public class WorkDirCollection
    {
    }
}
