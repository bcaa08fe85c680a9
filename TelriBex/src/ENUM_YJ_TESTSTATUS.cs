/*
 * sendTestStatus uses each value as an array index, so renumbering a member or inserting a new one
 * changes the code that is sent.
 */
namespace TelriBex
{
    /// <summary>
    /// 检测过程状态（HJ04），顺序与上传代码 start、intubated、collectionstart、collectionstop、stop 一致
    /// </summary>
    public enum ENUM_YJ_TESTSTATUS
    {
        start = 0,
        intubated = 1,
        collectionstart = 2,
        collectionstop = 3,
        stop = 4
    }
}
