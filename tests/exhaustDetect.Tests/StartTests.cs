/*
 * Checks start-up behaviour against an INI config written into the shared work directory.
 * Constructing the main window loads station, line and network settings into static fields. The
 * registration helper refuses absent or non-matching codes and persists a written one. The VIN
 * check and the registration tool accept or reject sample inputs.
 */
using System;
using System.IO;
using exhaustDetect;
using Xunit;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 启动、注册码与输入校验
    /// </summary>
    [Collection("workdir")]
    public class StartTests
    {
        public StartTests()
        {
            // xUnit makes a fresh instance per test, so every test starts in the prepared work
            // directory before it writes its own config.
            TestDir.Enter();
        }

        [Fact]
        public void MainWindowOpensWithTheSettingsOfTheConfigFile()
        {
            File.WriteAllText(mainPanel.configPath, "[检测站信息]\n检测站编号=3609000042\n检测线编号=07\n[联网信息]\n是否联网=Y\n联网模式=九江联网\n");
            using (mainPanel window = new mainPanel())
            {
                Assert.Equal("3609000042", mainPanel.stationid);
                Assert.Equal("07", mainPanel.lineid);
                Assert.Equal("九江联网", mainPanel.NetMode);
                Assert.True(mainPanel.isNetUsed);
                // The window's second control is expected to show the network mode text read from
                // the config.
                Assert.Contains("九江联网", window.Controls[1].Text);
            }
        }

        [Fact]
        public void RegistrationRefusesEmptyAndWrongCodeAndStoresTheCode()
        {
            RegByIni reg = new RegByIni();
            int code, obdbz;
            DateTime regtime;
            File.WriteAllText(mainPanel.configPath, "[检测站信息]\n检测站编号=1\n");
            Assert.False(reg.getRegCode("1", "01", out code, out regtime, out obdbz));
            Assert.Equal(-1, code);
            // Writing the code must add the 注册信息 section without dropping the station section, as
            // the next two assertions check.
            Assert.True(reg.writeRegCode("0123456789abcdef0123456789abcdef"));
            Assert.Equal("0123456789abcdef0123456789abcdef", mainPanel.readConfig("注册信息", "注册码", ""));
            Assert.Equal("1", mainPanel.readConfig("检测站信息", "检测站编号", ""));
            // A stored code that does not validate for this station and line is still refused,
            // with code -1.
            Assert.False(reg.getRegCode("1", "01", out code, out regtime, out obdbz));
            Assert.Equal(-1, code);
        }

        [Fact]
        public void VinOfSeventeenCharactersIsAcceptedAndOneWithASymbolRefused()
        {
            Assert.True(ReguMatch.IsVIN("LSVAM4187C2184847"));
            Assert.False(ReguMatch.IsVIN("LSVAM4187C2-84847"));
        }

        [Fact]
        public void XcRegToolRefusesAWrongCode()
        {
            DateTime effdate;
            Assert.Equal(-1, fennevan.xcregtool.CheckRegCode("00000000000000000000000000000000", "3601000001", "K1", "P1", out effdate));
        }
    }
}
