/*
 * Checks a registration code stored in an INI file against MD5 hashes built from a station id and
 * line id, and reports which licence tier matched. writeRegCode stores a code under the
 * "注册信息"/"注册码" key of a fixed configuration file, and getRegCode reads that same key back.
 * getRegCode compares it in a fixed order: the permanent code, five trial codes, then the OBD
 * variant of each. Every candidate comes from a Get...RegCode method that joins its inputs with a
 * fixed suffix and hashes the result through GetMd5Str32. A stored code therefore only matches
 * when the caller passes the same station and line values that were used to make it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Web.Security;

namespace exhaustDetect
{
    public class RegByIni
    {
        /// <summary>
        /// Returns false only when the write throws. It uses the same section, key and file path
        /// that getRegCode reads.
        /// </summary>
        public bool writeRegCode(string regcode)
        {
            try
            {
                ini.INIIO.WritePrivateProfileString("注册信息", "注册码", regcode, @"D:\环检配置文件\appConfig.ini");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //获取注册信息
        //code 正式0 试用1-5 非法-1 异常-2
        //regtime 注册时间 如年月日 
        //返回值 异常false 
        //obd办注册 普通办0, obd办1
        public bool getRegCode(string stationname, string lineid, out int code, out DateTime regtime, out int obdbz)
        {
            // The out parameters are set again in the catch block because C# cannot treat
            // assignments made inside the try as definite once an exception has been caught.
            try
            {
                // These defaults are the values for an unrecognised code: code -1, current time,
                // and obdbz 0.
                code = -1;
                regtime = DateTime.Now;
                obdbz = 0;
                //读取注册码并匹配
                StringBuilder temp = new StringBuilder();
                // Setting Length gives the builder 2048 characters, which matches the buffer size
                // passed to the read below.
                temp.Length = 2048;
                // A missing key or file yields the empty default, which leads to the -1 branch at
                // the end.
                ini.INIIO.GetPrivateProfileString("注册信息", "注册码", "", temp, 2048, @"D:\环检配置文件\appConfig.ini");
                string regstr = temp.ToString();
                temp.Clear();
                if (regstr != "")
                {
                    //正式版本
                    if (regstr == GetPerRegCode(stationname, lineid))
                    {
                        // The first match wins. Every candidate hashes a different input, so a
                        // stored code is expected to match at most one branch. The permanent tier
                        // reports code 0 with the current time as regtime.
                        code = 0;
                        regtime = DateTime.Now;
                        return true;

                    }
                    //试用版本
                    else if (regstr == GetTemp1RegCode(stationname, lineid))
                    {
                        // Trial tiers 1 to 5 each pair a code with a fixed regtime parsed from a
                        // constant string. Each GetTempN method has its own suffix, so code N is
                        // reached only by the code that method produces.
                        code = 1;
                        regtime = DateTime.Parse("2019-10-15");
                        return true;


                    }
                    else if (regstr == GetTemp2RegCode(stationname, lineid))
                    {
                        code = 2;
                        regtime = DateTime.Parse("2020-01-15");
                        return true;


                    }
                    else if (regstr == GetTemp3RegCode(stationname, lineid))
                    {
                        code = 3;
                        regtime = DateTime.Parse("2020-04-15");
                        return true;


                    }
                    else if (regstr == GetTemp4RegCode(stationname, lineid))
                    {
                        code = 4;
                        regtime = DateTime.Parse("2020-12-15");
                        return true;


                    }
                    else if (regstr == GetTemp5RegCode(stationname, lineid))
                    {
                        code = 5;
                        regtime = DateTime.Parse("2020-06-15");
                        return true;


                    }

                    else if (regstr == GetOBDPerRegCode(stationname, lineid))
                    {
                        // The OBD tiers hash "OBD" placed before the same input, so their codes
                        // differ from the plain ones for the same station and line. They set obdbz
                        // to 1 and reuse codes 0 to 5 with the same regtimes as the plain tiers.
                        obdbz = 1;
                        code = 0;
                        regtime = DateTime.Now;
                        return true;

                    }
                    //试用版本
                    else if (regstr == GetOBDTemp1RegCode(stationname, lineid))
                    {
                        obdbz = 1;
                        code = 1;
                        regtime = DateTime.Parse("2019-10-15");
                        return true;


                    }
                    else if (regstr == GetOBDTemp2RegCode(stationname, lineid))
                    {
                        obdbz = 1;
                        code = 2;
                        regtime = DateTime.Parse("2020-01-15");
                        return true;


                    }
                    else if (regstr == GetOBDTemp3RegCode(stationname, lineid))
                    {
                        obdbz = 1;
                        code = 3;
                        regtime = DateTime.Parse("2020-04-15");
                        return true;


                    }
                    else if (regstr == GetOBDTemp4RegCode(stationname, lineid))
                    {
                        obdbz = 1;
                        code = 4;
                        regtime = DateTime.Parse("2020-12-15");
                        return true;


                    }
                    else if (regstr == GetOBDTemp5RegCode(stationname, lineid))
                    {
                        obdbz = 1;
                        code = 5;
                        regtime = DateTime.Parse("2020-06-15");
                        return true;


                    }
                    else
                    {
                        // A non-empty code that matches no tier returns false with code -1, the
                        // same result as an empty code.
                        code = -1;
                        regtime = DateTime.Now;
                        return false;
                    }


                }
                else
                {
                    code = -1;
                    regtime = DateTime.Now;
                    return false;
                }
            }
            catch (Exception)
            {
                // An exception while reading or hashing reports code -2, which callers can tell
                // apart from -1 for an unmatched code.
                obdbz = 0;
                code = -2;
                regtime = DateTime.Now;
                return false;
            }




        }
        /// <summary>
        /// Station and line are joined with no separator, so only the combined text matters. For
        /// example, station "12" with line "3" builds the same input as station "1" with line "23",
        /// and both get the same code.
        /// </summary>
        public string GetPerRegCode(string stationid, string lineid)
        {
            string PERdigitins = stationid + lineid + "PER20090615";
            string md5Str2 = GetMd5Str32(PERdigitins);
            return md5Str2;

        }
        /// <summary>
        /// GetTemp1 to GetTemp5 differ only in their suffix string. getRegCode maps each one to the
        /// code number in its name.
        /// </summary>
        public string GetTemp1RegCode(string stationid, string lineid)
        {
            string TEMPdigitins = stationid + lineid + "TER20191015";
            string md5Str2 = GetMd5Str32(TEMPdigitins);
            return md5Str2;

        }
        public string GetTemp2RegCode(string stationid, string lineid)
        {
            string TEMPdigitins = stationid + lineid + "TER20200115";
            string md5Str2 = GetMd5Str32(TEMPdigitins);
            return md5Str2;

        }
        public string GetTemp3RegCode(string stationid, string lineid)
        {
            string TEMPdigitins = stationid + lineid + "TER20200415";
            string md5Str2 = GetMd5Str32(TEMPdigitins);
            return md5Str2;

        }
        public string GetTemp4RegCode(string stationid, string lineid)
        {
            string TEMPdigitins = stationid + lineid + "TER20201215";
            string md5Str2 = GetMd5Str32(TEMPdigitins);
            return md5Str2;

        }
        public string GetTemp5RegCode(string stationid, string lineid)
        {
            string TEMPdigitins = stationid + lineid + "TER20200615";
            string md5Str2 = GetMd5Str32(TEMPdigitins);
            return md5Str2;

        }


        /// <summary>
        /// The leading "OBD" is the only difference from GetPerRegCode, which keeps OBD and plain
        /// codes separate for the same station and line.
        /// </summary>
        public string GetOBDPerRegCode(string stationid, string lineid)
        {
            string PERdigitins = "OBD" + stationid + lineid + "PER20090615";
            string md5Str2 = GetMd5Str32(PERdigitins);
            return md5Str2;

        }
        public string GetOBDTemp1RegCode(string stationid, string lineid)
        {
            string TEMPdigitins = "OBD" + stationid + lineid + "TER20191015";
            string md5Str2 = GetMd5Str32(TEMPdigitins);
            return md5Str2;

        }
        public string GetOBDTemp2RegCode(string stationid, string lineid)
        {
            string TEMPdigitins = "OBD" + stationid + lineid + "TER20200115";
            string md5Str2 = GetMd5Str32(TEMPdigitins);
            return md5Str2;

        }
        public string GetOBDTemp3RegCode(string stationid, string lineid)
        {
            string TEMPdigitins = "OBD" + stationid + lineid + "TER20200415";
            string md5Str2 = GetMd5Str32(TEMPdigitins);
            return md5Str2;

        }
        public string GetOBDTemp4RegCode(string stationid, string lineid)
        {
            string TEMPdigitins = "OBD" + stationid + lineid + "TER20201215";
            string md5Str2 = GetMd5Str32(TEMPdigitins);
            return md5Str2;

        }
        public string GetOBDTemp5RegCode(string stationid, string lineid)
        {
            string TEMPdigitins = "OBD" + stationid + lineid + "TER20200615";
            string md5Str2 = GetMd5Str32(TEMPdigitins);
            return md5Str2;

        }


        /// <summary>
        /// HashPasswordForStoringInConfigFile returns the MD5 digest as 32 hex characters. ToLower
        /// makes them lowercase, and because getRegCode compares with ==, which is case-sensitive,
        /// a stored code written in uppercase never matches.
        /// </summary>
        public string GetMd5Str32(string ConvertString)
        {
            
            return FormsAuthentication.HashPasswordForStoringInConfigFile(ConvertString, "MD5").ToLower();
        }
    }
}
