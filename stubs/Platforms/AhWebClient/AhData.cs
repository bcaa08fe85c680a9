// Stand-ins for the records of AhWebClient, the 安徽联网 platform client, which is not part of this program.
namespace AhWebClient
{
    /// <summary>The idle-test limits the platform returns for a vehicle (GetSdsLimit, GetSdsMLimit).</summary>
    public class Ahlimit
    {
        public string HiHCLimit = "0", HiCOLimit = "0", LowHCLimit = "0", LowCOLimit = "0", LMDLimitMax = "0", LMDLimitMin = "0";
    }

    /// <summary>An operator synchronised from the platform (SyncInf.operatorlist).</summary>
    public class OperatorInfo
    {
        public string operatorname;
    }
}
