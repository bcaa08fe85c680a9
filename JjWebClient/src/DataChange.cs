/*
 * Two helpers for building upload data: a lookup from plate-type names to two-digit codes, and a
 * serializer that renders an XmlDocument as indented text with a utf-8 encoding attribute in its
 * declaration.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace JjWebClient
{
    /// <summary>
    /// 九江联网数据转换：号牌种类名称转代码，XML文档转字符串
    /// </summary>
    public static class DataChange
    {
        /// <summary>
        /// 号牌种类名称与代码（GA 24.7）
        /// </summary>
        private static readonly Dictionary<string, string> hpzl_codes = new Dictionary<string, string>
        {
            {"大型汽车","01"},{"小型汽车","02"},{"使馆汽车","03"},{"领馆汽车","04"},{"境外汽车","05"},
            {"外籍汽车","06"},{"普通摩托车","07"},{"轻便摩托车","08"},{"使馆摩托车","09"},{"领馆摩托车","10"},
            {"境外摩托车","11"},{"外籍摩托车","12"},{"低速车","13"},{"拖拉机","14"},{"挂车","15"},
            {"教练汽车","16"},{"教练摩托车","17"},{"试验汽车","18"},{"试验摩托车","19"},{"临时入境汽车","20"},
            {"临时入境摩托车","21"},{"临时行驶车","22"},{"警用汽车","23"},{"警用摩托","24"},{"原农机号牌","25"},
            {"香港入出境车","26"},{"澳门入出境车","27"},{"武警号牌","31"},{"军队号牌","32"},{"无号牌","41"},
            {"假号牌","42"},{"挪用号牌","43"},{"大型新能源汽车","51"},{"小型新能源汽车","52"},{"其他号牌","99"}
        };

        /// <summary>
        /// 号牌种类名称转为协议代码，名称不在协议中时返回""
        /// </summary>
        public static string getHpzlCode(string hpzl)
        {
            string code;
            // Only surrounding whitespace is ignored, so "小型汽车 " yields "02"; null, or a name that
            // differs in any other character, yields an empty string.
            if (hpzl != null && hpzl_codes.TryGetValue(hpzl.Trim(), out code))
                return code;
            return "";
        }

        /// <summary>
        /// XML文档转为带utf-8编码声明的缩进字符串
        /// </summary>
        public static string ConvertXmlToString(XmlDocument xmlDoc)
        {
            MemoryStream memStream = new MemoryStream();
            // A null encoding makes the writer emit UTF-8 without an encoding attribute, which is
            // why the declaration is patched at the end.
            XmlTextWriter xmltw = new XmlTextWriter(memStream, null);
            xmltw.Formatting = Formatting.Indented;
            xmlDoc.Save(xmltw);
            StreamReader srd = new StreamReader(memStream, Encoding.UTF8);
            // The stream must be rewound after Save, or ReadToEnd would start at its end and
            // return an empty string.
            memStream.Position = 0;
            string strXmlText = srd.ReadToEnd();
            srd.Close();
            memStream.Close();
            // If the output has no declaration with exactly this version text, Replace changes
            // nothing and the string is returned as written.
            return strXmlText.Replace("xml version=\"1.0\"", "xml version=\"1.0\" encoding=\"utf-8\"");
        }
    }
}
