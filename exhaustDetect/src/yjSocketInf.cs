/*
 * Holds one upload-link setting: whether local staff are used, off by default.
 */
namespace exhaustDetect
{
    /// <summary>
    /// 云景联网设置
    /// </summary>
    public class yjSocketInf
    {
        public bool useLocalStaff = false;//使用本地人员
    }
}
