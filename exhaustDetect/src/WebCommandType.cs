namespace exhaustDetect
{
    /// <summary>
    /// 南华联网V301上传自检结果的项目序号（NhInterfaceNew.SendSelfCheckResutl 的 item_name：7 电控电子环境参数检查）
    /// </summary>
    public enum WebCommandType
    {
        电子环境信息仪检查 = 7,
    }
}
