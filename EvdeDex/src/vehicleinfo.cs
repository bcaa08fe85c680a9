/*
 * Holds a plate number and vehicle type, serialized into the vehicle-information frame.
 */
namespace EvdeDex
{
    public class vehicleinfo
    {
        public string plateNum { get; set; }
        public string vehicleType { get; set; }
    }
}
