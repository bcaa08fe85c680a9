// Stand-in for a staff record of HhzWebClient, the 红河州联网 platform client, which is not part of this program
// (the items of mainPanel.hhzpersonlist).
namespace HhzWebClient
{
    public class HhzPerson
    {
        public string name;
    }
}
