// Stand-in for the 南华联网V301 platform service: takes the SOAP call sendRequest(xml) of the client's
// WebService proxy, records each NHMessage, keeps the vehicles reported for inspection, and answers
// ResponeMessage{errorCode,errorMessage,value} as NhInterfaceNew parses it (errorCode 1 when the
// message lacks what it must carry).
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using System.Xml;

namespace Stubs.Platforms
{
    public class NhPlatform : IDisposable
    {
        private static readonly string[] TestData = { "UploadASMData", "UploadVMASData", "UploadLUGDOWNData", "UploadDISData", "UploadFAOPAData", "UploadFASMOData", "UploadMDISData", "UploadOBDData" };
        private static readonly string[] Demarcation = { "UploadDynConstLoadGasData", "UploadDynConstLoadDieselData", "UploadDynPLHPGasData", "UploadDynPLHPDieselData", "UploadDynForceCalData", "UploadDynForceChkData", "UploadAnaGasCalData", "UploadAnaGasChkData", "UploadAnaGas5ChkData", "UploadOpaChkData", "UploadNOxAnaGasCalData", "UploadNOxAnaGasChkData", "UploadSmoChkData", "UploadFloFluxChkData" };
        // GetVehicleInfo answers these fields, taken from the vehicle's VehicleInspection message
        private static readonly string[] InfoFields = ("PlateNumber PlateType RegistrationDate Owner Phone Address UseCharacter Manufacturer Brand Model ProductionDate VIN ChassisModel VehicleType MaximumTotalMass UnladenMass AxleMass RatedLoadingMass RatedPassengerCapacity TyrePressure TravelledDistance EngineManufacturer EngineModel EngineNumber EngineStroke Displacement CylinderNumber OilSupplyMode AirIntakeMode HasCatalyticConverter FuelType FuelMark DoubleFuel FuelType2 FuelMark2 RatedRev RatedPower MaximumNetPower GearBoxType GearNumber DriveType EPSign CertificateNumber ExhaustPipeNumber TCS FuelPumpMode IsPassengerVehicle EmissionStandard EndTime VerifyStatus Judge").Split(' ');

        private readonly PlatformServer server;
        public readonly string Url;
        /// <summary>Every NHMessage taken, in order.</summary>
        public readonly List<XmlDocument> Messages = new List<XmlDocument>();
        /// <summary>Vehicles reported for inspection and not cancelled or revoked, by serial number.</summary>
        public readonly Dictionary<string, XmlElement> Waiting = new Dictionary<string, XmlElement>();
        public string LineStatus = "";
        private int serial;

        public NhPlatform()
        {
            server = new PlatformServer(Answer, "text/xml; charset=utf-8");
            Url = server.Url + "NHService.asmx";
        }

        public XmlDocument Last
        {
            get { lock (Messages) return Messages[Messages.Count - 1]; }
        }

        private string Answer(PlatformRequest request)
        {
            string error, value = "";
            try
            {
                XmlDocument soap = new XmlDocument();
                soap.LoadXml(request.Body);
                XmlDocument message = new XmlDocument();
                message.LoadXml(soap.SelectSingleNode("//*[local-name()='sendRequest']/*[local-name()='xml']").InnerText);
                lock (Messages) Messages.Add(message);
                lock (Waiting) error = Handle(message.DocumentElement, ref value);
            }
            catch (Exception ex)
            {
                error = "报文无法解析：" + ex.Message;
            }
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<sendRequestResponse xmlns=\"http://tempuri.org/\"><sendRequestResult><errorCode>" + (error == "" ? 0 : 1) + "</errorCode><errorMessage>"
                + SecurityElement.Escape(error) + "</errorMessage><value>" + SecurityElement.Escape(value) + "</value></sendRequestResult></sendRequestResponse></soap:Body></soap:Envelope>";
        }

        private static string Text(XmlNode node, string path)
        {
            XmlNode found = node.SelectSingleNode(path);
            return found == null ? "" : found.InnerText;
        }

        /// <summary>
        /// Checks and carries out one request; returns "" on success, else the error message.
        /// </summary>
        private string Handle(XmlElement root, ref string value)
        {
            string name = Text(root, "Request/@Name");
            string jylsh = root.GetAttribute("TestRunningNumber");
            if (root.Name != "NHMessage" || root.GetAttribute("StationNumber") == "" || root.GetAttribute("LineNumber") == "")
                return "缺少检测站编号或检测线编号";
            XmlNode req = root.SelectSingleNode("Request");
            if (name == "GetTime")
            {
                value = "<Respond><SysTime>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</SysTime></Respond>";
                return "";
            }
            if (name == "GetVehicleList")
            {
                StringBuilder rows = new StringBuilder("<VehicleList>");
                int number = 0;
                foreach (KeyValuePair<string, XmlElement> car in Waiting)
                    rows.Append("<Row><number>" + (++number) + "</number><series>" + car.Key + "</series><hphm>" + SecurityElement.Escape(Text(car.Value, "PlateNumber"))
                        + "</hphm><hpys>" + Text(car.Value, "PlateType") + "</hpys><vin>" + Text(car.Value, "VIN") + "</vin><jcff>" + Text(car.Value, "TestType") + "</jcff></Row>");
                value = rows.Append("</VehicleList>").ToString();
                return "";
            }
            if (name == "GetVehicleInfo" || name == "VehicleRevoke")
            {
                string hphm = Text(req, "VehicleInfo/PlateNumber"), hpys = Text(req, "VehicleInfo/PlateType"), vin = Text(req, "VehicleInfo/VIN");
                if (hphm == "" && vin == "")
                    return "缺少号牌号码或车辆识别代号";
                foreach (KeyValuePair<string, XmlElement> car in Waiting)
                {
                    bool same = vin != "" ? Text(car.Value, "VIN") == vin : Text(car.Value, "PlateNumber") == hphm && Text(car.Value, "PlateType") == hpys;
                    if (!same)
                        continue;
                    if (name == "VehicleRevoke")
                    {
                        Waiting.Remove(car.Key);
                        return "";
                    }
                    StringBuilder info = new StringBuilder("<Respond><VehicleInfo>");
                    foreach (string field in InfoFields)
                        info.Append("<" + field + ">" + SecurityElement.Escape(Text(car.Value, field)) + "</" + field + ">");
                    value = info.Append("</VehicleInfo></Respond>").ToString();
                    return "";
                }
                return "未查到待检车辆";
            }
            if (name == "VehicleInspection")
            {
                XmlElement car = (XmlElement)req.SelectSingleNode("VehicleInspection");
                if (car == null || Text(car, "PlateNumber") == "" || Text(car, "VIN") == "" || Text(car, "TestType") == "")
                    return "报检信息缺少号牌号码、车辆识别代号或检测方法";
                // The serial number is made here from the station number, today's date and a
                // counter that starts at 1 for each NhPlatform and never resets, so it need not
                // match the number the real platform would assign.
                value = root.GetAttribute("StationNumber") + DateTime.Now.ToString("yyyyMMdd") + (++serial).ToString("0000");
                Waiting[value] = car;
                return "";
            }
            if (name == "UploadLineStatus")
            {
                string status = Text(req, "Status");
                if (status.Length != 1 || status[0] < '1' || status[0] > '6')
                    return "检测线状态代码不正确";
                LineStatus = status;
                return "";
            }
            if (name.StartsWith("UploadSelfTest"))
                return req.SelectSingleNode("SelfTestLog/*") == null ? "缺少自检数据" : "";
            if (Array.IndexOf(Demarcation, name) >= 0)
                return req.SelectSingleNode("DemarcationData/*") == null ? "缺少标定数据" : "";
            // the requests below belong to one test and carry its serial number
            if (name != "VehicleInspectionCancel" && name != "StartTest" && name != "StopTest" && name != "UploadPhoto" && Array.IndexOf(TestData, name) < 0)
                return "不支持的请求：" + name;
            if (jylsh == "")
                return "缺少检测流水号";
            if (name == "VehicleInspectionCancel")
                return Waiting.Remove(jylsh) ? "" : "流水号不存在";
            if (name == "UploadPhoto")
                return Text(req, "PhotoNumber") == "" || Text(req, "PhotoData") == "" ? "缺少照片编号或照片数据" : "";
            if (name != "StartTest" && name != "StopTest" && req.SelectSingleNode("ResultData/*") == null)
                return "缺少结果数据";
            return "";
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
