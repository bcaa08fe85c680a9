namespace TelriBex
{
    /// <summary>
    /// 云景平台待检车辆（HJ03应答的JSON数组元素）
    /// </summary>
    public class YJVehicle
    {
    }
}
