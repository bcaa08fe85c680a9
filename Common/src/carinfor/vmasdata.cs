namespace carinfor
{
    /// <summary>
    /// 简易瞬态工况法检测程序写出的过程数据
    /// </summary>
    public class vmasdata
    {
        public string Ljcc;//累计超差时间
        public string sjxslc;//实际行驶里程
        public string Power;//测功机设定功率
    }
}
