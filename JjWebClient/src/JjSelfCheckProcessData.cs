/*
 * Builds a fixed XML text that holds only an empty Source_Data element, ready for upload.
 */
using System.Xml;

namespace JjWebClient
{
    /// <summary>
    /// 自检过程数据包（SourceData），在自检结束时与JjSelfCheckResultData的结果包一起上传。
    /// 自检项目不带过程数据（调用处传入null），包内只有Source_Data根节点
    /// </summary>
    public class JjSelfCheckProcessData
    {
        public string process_data;

        public JjSelfCheckProcessData(string zjlx, object process_model)
        {
            // Neither constructor argument is read, so the output is the same for every self-check
            // type.
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("", "Source_Data", ""));
            process_data = DataChange.ConvertXmlToString(doc);
        }
    }
}
