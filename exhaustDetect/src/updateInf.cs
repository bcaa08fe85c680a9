/*
 * Holds update-check data: latest version, download URL, change log and mandatory flag.
 */
namespace exhaustDetect
{
    public class updateInf
    {
        public string latestversion;
        public string downloadurl;
        public string changelog;
        public string mandatory;
    }
}
