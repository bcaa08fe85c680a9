/*
 * Carries one vehicle's inspection registration record as plain public fields, with no logic or
 * checks. Almost every value is a string, even masses, counts and yes/no flags, so their format is
 * whatever the caller writes in. Only the four date fields are DateTime.
 */
using System;

namespace ZalriRel
{
    /// <summary>
    /// 报检车辆信息（VehicleInspection上报）
    /// </summary>
    public class UploadCarInfo
    {
        public string ItemType;
        public string TestSN;
        public string ItemOBD;
        public string ItemEecs;
        public string TestType;
        public string TestCharacter;
        public string EntryClerk;
        /// <summary>
        /// DateTime is a value type, so an unset date reads as DateTime.MinValue, not null like the
        /// string fields.
        /// </summary>
        public DateTime FirstTestDate;
        public string TestPeriod;
        /// <summary>
        /// EntryTime has no time zone handling here, so its Kind is whatever the caller's DateTime
        /// carries.
        /// </summary>
        public DateTime EntryTime;
        public string EntryPCIP;
        public string PlateNumber;
        public string PlateType;
        public string PlateSpecies;
        public DateTime RegistrationDate;
        public string Owner;
        public string Phone;
        public string Address;
        public string UseCharacter;
        public string Manufacturer;
        public string Brand;
        public string Model;
        /// <summary>
        /// ProductionDate, like the other dates, defaults to DateTime.MinValue if never assigned.
        /// </summary>
        public DateTime ProductionDate;
        public string VIN;
        public string ChassisModel;
        public string ChassisManufacturer;
        public string VehicleType;
        /// <summary>
        /// The mass fields are strings, so units and number format are not checked or converted
        /// here.
        /// </summary>
        public string MaximumTotalMass;
        public string BenchmarkMass;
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
        public string CatalyticConverterModel;
        public string FuelType;
        public string FuelMark;
        /// <summary>
        /// FuelType2 and FuelMark2 describe a second fuel next to DoubleFuel; nothing here keeps
        /// the three consistent.
        /// </summary>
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
        public string BDE;
        public string HCLType;
        public string HasOBD;
        public string MotorModel;
        public string EnergyStorageDeviceModel;
        public string BatteryCapacity;
        /// <summary>
        /// Each Has field and its matching model field, such as HasDPF and DPFModel, are
        /// independent strings, so a model can be set while its flag says otherwise.
        /// </summary>
        public string HasDPF;
        public string DPFModel;
        public string HasSCR;
        public string SCRModel;
        public string IsEGR;
        public string IsPC;
        public string IsFE;
        public string HasRemoteOBD;
        public string VehicleStatus;
        /// <summary>
        /// Every field starts as null or MinValue until assigned.
        /// </summary>
        public string VehicleNumber;
    }
}
