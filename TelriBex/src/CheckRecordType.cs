namespace TelriBex
{
    /// <summary>
    /// 检测记录类型（HJ42），以数值上传
    /// </summary>
    public enum CheckRecordType
    {
    }
}
