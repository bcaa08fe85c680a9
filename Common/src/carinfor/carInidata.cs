/*
 * Holds every value written to the test program's INI file, and carIni.writeCarIni copies each
 * field under a key of the same name. The defaults stand for an empty record: strings start as
 * empty text so nothing null is written, compensation factors start at 1 with ISUSE off, and scrq
 * starts at the moment the object is created.
 */
using System;

namespace carinfor
{
    /// <summary>
    /// 写给检测程序的待检车辆信息（carinfo.ini）：车辆参数、限值Xz1-Xz6、补偿系数、环境限值和检测开关
    /// </summary>
    public class carInidata
    {
        public string CarID = "";//车辆ID
        public string CarPH = "";//车辆号牌
        public string CPYS = "";//车牌颜色（东软代码）
        public double CarJzzl = 0;//基准质量
        public int CarZzl = 0;//总质量
        public string CarRlzl = "1";//燃料种类：1汽油 2柴油 3液化石油气 4天然气
        public double CarEdgl = 0;//额定功率
        public double CarEdzs = 0;//额定转速
        public string CarBsxlx = "1";//变速箱类型
        public int CarLxcc = 3;
        public int CarLjcc = 15;
        public DateTime scrq = DateTime.Now;//生产日期
        public float CarNdz = 6;//CO+CO2浓度下限
        public string CarCc = "";//冲程数
        public string jqfs = "0";//进气方式：1涡轮 0非涡轮
        /// <summary>
        /// OBD is kept as the text Y or N, while the bool flags below are turned into Y or N only
        /// when the file is written.
        /// </summary>
        public string OBD = "N";//是否检查OBD：Y/N
        public string NEUSOFT_JQFS = "";
        public string NEUSOFT_RLZL = "";
        public string PCIP = "";
        public string EISID = "";
        public bool ISMOTO = false;//是否摩托车（SDSM）
        public bool ISZYJZ = false;//是否自由加速（ZYJZ）

        //限值，含义随检测方法而定
        public double Xz1 = 0;
        public double Xz2 = 0;
        public double Xz3 = 0;
        public double Xz4 = 0;
        public double Xz5 = 0.95;
        public double Xz6 = 1.05;

        //补偿系数
        public bool ISUSE = false;
        public double ASM_CO = 1;
        public double ASM_HC = 1;
        public double ASM_NO = 1;
        public double VMAS_CO = 1;
        public double VMAS_HC = 1;
        public double VMAS_NO = 1;
        public double SDS_CO = 1;
        public double SDS_HC = 1;
        public double ZYJS_K = 1;
        public double JZJS_K = 1;
        public double JZJS_GL = 1;
        /// <summary>
        /// JZJS_NO has no counterpart in compensationModel, so it stays 1 unless it is set
        /// directly.
        /// </summary>
        public double JZJS_NO = 1;

        //环境、背景及残留HC限值
        public float AmbientCO2Up = 1;
        public float AmbientCOUp = 1;
        public float AmbientHCUp = 7;
        public float AmbientNOUp = 25;
        public float BackgroundCO2Up = 1;
        public float BackgroundCOUp = 1;
        public float BackgroundHCUp = 7;
        public float BackgroundNOUp = 25;
        public float ResidualHCUp = 7;

        public bool OBD监控 = false;//是否监控OBD
        public bool judgeHC = true;//是否判定HC
        public bool 浓度监控 = true;//是否监控浓度
    }
}
