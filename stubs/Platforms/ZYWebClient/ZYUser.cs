// Stand-in for a staff record of ZYWebClient, the 真远科技联网 platform client, which is not part of this program.
namespace ZYWebClient
{
    public class ZYUser
    {
        public string xm;
    }
}
