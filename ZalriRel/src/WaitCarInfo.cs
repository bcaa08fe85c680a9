/*
 * A plain data holder for one vehicle waiting for inspection, as returned by the platform's
 * GetVehicleInfo. It has only public fields and no behaviour, so whatever fills it and whatever
 * reads it must agree on formats. RegistrationDate and ProductionDate are the only typed fields;
 * every other value is a string, including the ones that look numeric.
 */
using System;

namespace ZalriRel
{
    /// <summary>
    /// 待检车辆信息（平台GetVehicleInfo返回）
    /// </summary>
    public class WaitCarInfo
    {
        public string PlateNumber;
        public string PlateType;
        /// <summary>
        /// A DateTime field that is never assigned keeps DateTime.MinValue, so a missing date
        /// cannot be told apart from that value.
        /// </summary>
        public DateTime RegistrationDate;
        public string Owner;
        public string Phone;
        public string Address;
        public string UseCharacter;
        public string Manufacturer;
        public string Brand;
        public string Model;
        public DateTime ProductionDate;
        public string VIN;
        public string ChassisModel;
        public string VehicleType;
        /// <summary>
        /// Masses, capacities, pressures, distances and engine figures are stored as text, so any
        /// comparison or arithmetic on them needs parsing first.
        /// </summary>
        public string MaximumTotalMass;
        public string UnladenMass;
        public string AxleMass;
        public string RatedLoadingMass;
        public string RatedPassengerCapacity;
        public string TyrePressure;
        public string TravelledDistance;
        public string EngineManufacturer;
        public string EngineModel;
        public string EngineNumber;
        public string EngineStroke;
        public string Displacement;
        public string CylinderNumber;
        public string OilSupplyMode;
        public string AirIntakeMode;
        public string HasCatalyticConverter;
        public string FuelType;
        public string FuelMark;
        public string DoubleFuel;
        public string FuelType2;
        public string FuelMark2;
        public string RatedRev;
        public string RatedPower;
        public string MaximumNetPower;
        public string GearBoxType;
        public string GearNumber;
        public string DriveType;
        public string EPSign;
        public string CertificateNumber;
        public string ExhaustPipeNumber;
        public string TCS;
        public string FuelPumpMode;
        public string IsPassengerVehicle;
        public string EmissionStandard;
        /// <summary>
        /// EndTime is a string, unlike the two DateTime fields above, so it is not checked or
        /// converted here.
        /// </summary>
        public string EndTime;
        public string VerifyStatus;
        public string Judge;
    }
}
