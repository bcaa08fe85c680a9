/*
 * Holds one registered vehicle as public string fields with no methods, defaults or validation.
 * Dates, weights, power, counts and codes all stay as text until a reader parses them, and a field
 * that is never set stays null.
 */
namespace MiraVio
{
    /// <summary>
    /// 登录车辆信息（W01）
    /// </summary>
    public class WaitCarInfo
    {
        public string inspseq;
        public string gaxh;
        public string plateno;
        public string plateclass;
        public string vin;
        public string gavtype;
        public string model;
        public string fueltype;
        public string gausec;
        public string curdistrict;
        /// <summary>
        /// firstregdate, exfactorydate and the inspection dates below are plain texts, so no order
        /// between them is enforced here.
        /// </summary>
        public string firstregdate;
        public string exfactorydate;
        public string brand;
        public string saletype;
        public string manufcountry;
        public string manufname;
        public string engineno;
        public string enginemodel;
        public string displacement;
        public string ratedpower;
        public string grossweight;
        public string curbweight;
        public string passcap;
        public string insplastdate;
        public string inspvaliddate;
        public string scraplimitdate;
        public string gastatus;
        public string tyresize;
        public string epstandards;
        public string ownername;
        public string inspstationcode;
        public string insplinecode;
        public string insptype;
        public string testmethod;
        public string initial;
        public string insptimes;
        public string items;
        public string regusername;
        public string reguserid;
        /// <summary>
        /// regtime and regtimehb are independent fields. Setting one does not fill the other, and
        /// nothing here checks that they agree.
        /// </summary>
        public string regtime;
        public string regtimehb;
        public string providername;
        public string providercontact;
        public string providerid;
        public string maintain;
        public string reserve;
        public string reservetime;
    }
}
