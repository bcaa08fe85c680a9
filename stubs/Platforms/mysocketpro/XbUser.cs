// Stand-in for a staff record of mysocketpro, the 喜邦联网 platform client, which is not part of this program
// (the items of mainPanel.xb_user_list).
namespace mysocketpro
{
    public class XbUser
    {
        public string emp_name;
    }
}
