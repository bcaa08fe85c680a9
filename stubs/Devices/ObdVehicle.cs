// Stand-in for the vehicle on the OBD connector: the values an OBD tester reads from the engine
// control unit (VIN, calibration, fault codes, readiness, IUPR counters, live data). The device
// stand-ins of this folder read them from here, so that a different vehicle gives different results.
using System.Collections.Generic;

namespace Stubs.Devices
{
    public class ObdVehicle
    {
        public string VIN = "LSVAU2180N2183456";
        public bool Diesel = false;
        public string OBDType = "CN-OBD-6";
        public int ODO = 35678;
        public string EngineCALID = "JMB*36761500";
        public string EngineCVN = "A1B2C3D4";
        public string PostCALID = "";
        public string PostCVN = "";
        /// <summary>code and description of each stored fault</summary>
        public List<string[]> Dtcs = new List<string[]>();
        public bool MilOn = false;
        public int MilDistance = 0;
        /// <summary>names of the readiness monitors not complete: CC OS OSH EGR (petrol), SCR POC DOC DPF EGR (diesel)</summary>
        public List<string> Incomplete = new List<string>();
        public int OMCEC = 120;
        /// <summary>IUPR counters of every monitor: completions, conditions encountered</summary>
        public int IuprCompletions = 30;
        public int IuprConditions = 100;

        private int tick = 0;

        public string Readiness(string monitor)
        {
            return Incomplete.Contains(monitor) ? "2" : "0";
        }

        /// <summary>
        /// The next live-data sample: engine speed climbs and falls in steps of 100 rpm between 800
        /// and 1700, the other values follow it.
        /// </summary>
        public Dictionary<string, double> NextLive()
        {
            int step = tick++ % 10;
            double rev = 800 + step * 100;
            Dictionary<string, double> d = new Dictionary<string, double>();
            d["EngineRev"] = rev;
            d["Velocity"] = step * 5;
            d["CoolantTemp"] = 85;
            d["MAF"] = rev / 100;
            d["MAP"] = 30 + step;
            d["SolarTermDoorPosition"] = 10 + step;
            d["CalculationLoad"] = 20 + step * 2;
            d["AirCoefficient"] = 1.0;
            d["ThrottlePosition"] = 10 + step;
            d["EngineOutputPower"] = rev / 20;
            d["ChargeAirPressure"] = 100 + step * 10;
            d["FuelConsumption"] = 2 + step * 0.5;
            d["NOXConcentration"] = 300 + step * 10;
            d["UreaInjectionVolume"] = 0.2 * step;
            d["EGT"] = 250 + step * 10;
            d["DPFDifferentialPressure"] = 1.5;
            d["EGRPosition"] = 5;
            d["FuelDeliveryPressure"] = 1600;
            return d;
        }
    }
}
