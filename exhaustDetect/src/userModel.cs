/*
 * Holds the login names and passwords of the operator and the driver, plus a post ID, all empty
 * strings by default.
 */
namespace exhaustDetect
{
    /// <summary>
    /// 当前登录人员：操作员及引车员的用户名、密码，职位编号
    /// </summary>
    public class userModel
    {
        public string userName = "";//操作员
        public string userPassword = "";//操作员密码
        public string ycyuserName = "";//引车员
        public string ycyuserPassword = "";//引车员密码
        public string postID = "";//职位编号
    }
}
