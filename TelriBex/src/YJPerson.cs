namespace TelriBex
{
    /// <summary>
    /// 云景平台人员信息（HJ02应答的JSON数组元素）
    /// </summary>
    public class YJPerson
    {
        public string Name;
    }
}
