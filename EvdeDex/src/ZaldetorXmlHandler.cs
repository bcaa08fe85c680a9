/*
 * Stores and reads two folder paths in a small Default.config XML file. UpdateSaveFolder writes
 * the save folder and the work folder. GetSaveFolder and GetAppFolder each read one of them back
 * from the application base directory and fall back to that directory itself. All three methods
 * catch exceptions without reporting them.
 */
using System;
using System.Text;
using System.Xml;

namespace EvdeDex
{
    /// <summary>
    /// Xml文件处理基类
    /// </summary>
    public class ZaldetorXmlHandler
    {
        /// <summary>
        /// 修改XML文件
        /// </summary>
        public static void UpdateSaveFolder(string path,string folder)
        {
            try
            {
                // The file is written into the given path and replaced if present, while both
                // readers always load it from the application base directory.
                XmlTextWriter xmlWrite = new XmlTextWriter(path+ "\\Default.config", Encoding.UTF8);
                xmlWrite.WriteStartDocument();
                xmlWrite.WriteStartElement("Default");
                // The element names SaveFoler and WorkFoler must match, spelling included, the
                // names the readers compare against.
                xmlWrite.WriteStartElement("SaveFoler", "");
                xmlWrite.WriteString(folder);
                xmlWrite.WriteEndElement();
                xmlWrite.WriteStartElement("WorkFoler", "");
                xmlWrite.WriteString(path);
                xmlWrite.WriteEndElement();
                xmlWrite.WriteEndDocument();
                xmlWrite.Close();
              
            }
            catch(Exception ex)
            {
                
               
            }

        }

        /// <summary>
        /// 读取XML文件
        /// </summary>
        /// <returns></returns>
        public static string GetSaveFolder()
        {
            // This default is returned when the file is missing or unreadable, lacks the Default
            // root, or has no SaveFoler element.
            string strValue = System.AppDomain.CurrentDomain.BaseDirectory;//先获取默认安装根路径
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external entities and DTDs referenced by the file are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(System.AppDomain.CurrentDomain.BaseDirectory + "\\Default.config");
                XmlNode xn = xmlDoc.SelectSingleNode("Default");
                //得到根节点所有子节点
                XmlNodeList xnlSql = xn.ChildNodes;
                
                foreach (XmlNode xnl in xnlSql)
                {
                    // A child that is not an element, such as a comment, makes this cast throw,
                    // and the method returns the default.
                    XmlElement xe = (XmlElement)xnl;
                    Byte[] byte1 = System.Text.Encoding.UTF8.GetBytes(xe.Name);
                    
                    // The first matching element wins.
                    if (xe.Name == "SaveFoler")
                    {
                        strValue = xe.InnerText;
                        Byte[] byte2 = System.Text.Encoding.UTF8.GetBytes(strValue);
                        break;
                    }



                }






            }
            catch (Exception ex)
            {


            }
            return strValue;
        }

        /// <summary>
        /// 读取XML文件
        /// </summary>
        /// <returns></returns>
        public static string GetAppFolder()
        {
            // Same lookup as GetSaveFolder, for the WorkFoler element.
            string strValue = System.AppDomain.CurrentDomain.BaseDirectory;//先获取默认安装根路径
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(System.AppDomain.CurrentDomain.BaseDirectory + "\\Default.config");
                XmlNode xn = xmlDoc.SelectSingleNode("Default");
                //得到根节点所有子节点
                XmlNodeList xnlSql = xn.ChildNodes;
                
                foreach (XmlNode xnl in xnlSql)
                {
                    XmlElement xe = (XmlElement)xnl;
                    Byte[] name = System.Text.Encoding.UTF8.GetBytes(xe.Name);
                    
                    if (xe.Name == "WorkFoler")
                    {
                        strValue = xe.InnerText;
                        Byte[] name1 = System.Text.Encoding.UTF8.GetBytes(strValue);
                        break;
                    }



                }






            }
            catch (Exception ex)
            {


            }
            return strValue;
        }
    
    }
}
