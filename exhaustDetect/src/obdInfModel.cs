namespace exhaustDetect
{
    /// <summary>
    /// OBD设置
    /// </summary>
    public class obdInfModel
    {
        public bool notjudgeTX = false;//不判定OBD通讯
    }
}
