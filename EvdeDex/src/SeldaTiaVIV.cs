/*
 * Defines the data shapes for OBD readings. Two packed structs mirror fixed byte frames: a head
 * byte and a length byte, then a run of doubles, then a cs byte and an end byte. Their size and
 * offsets depend only on field order. The readiness structs hold one byte per monitor item. The
 * two result structs gather identification strings, integer status fields, IUPR_Data per monitor,
 * and start and end times for a diesel or gasoline OBD check. Because the result structs hold
 * string references, they are not a flat byte image like the frames.
 */
using EvdeDex;
using System;
using System.Runtime.InteropServices;

namespace EvdeDex
{
    /// <summary>
    /// Pack = 1 removes alignment padding, so the fields sit back to back and the doubles start at
    /// offset 2. That gives 1+1+17×8+1+1 = 140 bytes. Default packing would pad the doubles to
    /// 8-byte boundaries and shift every offset. Reordering, adding or removing fields changes the
    /// frame layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct obdDesrealdata
    {
        public Byte framehead;
        public Byte length;
        public Double ymkd;
        public Double speed;
        public Double power;
        public Double rotatespeed;
        public Double jql;
        public Double zyyl;
        public Double hyl;
        public Double nond;
        public Double nspsl;
        public Double wd;
        public Double klbjqyc;
        public Double EGRkd;
        public Double rypsyl;
        public Double yw;
        public Double nqywd;
        public Double by1;
        public Double by2;
        /// <summary>
        /// With 17 doubles ending at offset 137, cs sits at byte 138 and frameend at byte 139.
        /// </summary>
        public Byte cs;
        public Byte frameend;
    };
    /// <summary>
    /// The same packing rule applies here, but with 12 doubles the frame is 1+1+12×8+1+1 = 100
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct obdGasrealdata
    {
        public Byte framehead;
        public Byte length;
        public Double jqmjdkd;
        public Double jsfhz;
        public Double qycgqxh;
        public Double lambda;
        public Double speed;
        public Double rotatespeed;
        public Double jql;
        public Double jqyl;
        public Double yw;
        public Double nqywd;
        public Double by1;
        public Double by2;
        /// <summary>
        /// cs is at offset 98 and frameend at offset 99.
        /// </summary>
        public Byte cs;
        public Byte frameend;
    };
    public struct obd_diesel_readyState
    {
        public Byte 失火检测;
        public Byte 燃油系统监测;
        public Byte 综合部件监测;
        public Byte NMHC催化转换器监测;
        public Byte NOx后处理监测;
        public Byte 增压压力系统监测;
        public Byte 废气传感器监测;
        public Byte PM捕集器监测;
        public Byte EGR或VVT系统监测;
    };
    /// <summary>
    /// This is a value type, so assigning or passing it copies every field. Changes made to a copy
    /// do not reach the original.
    /// </summary>
    public struct obd_diesel_result
    {
        public String VIN;
        public String OBD要求;
        public String ODO;
        public String 控件单元名称;
        public String 发动机CALID;
        public String 发动机CVN;
        public String 后处理控制单元CALID;
        public String 后处理控制单元CVN;
        public String 其他控件单元CALID;
        public String 其他控件单元CVN;
        public int OBD故障指示器;
        public int OBD通讯情况;
        public int OBD通讯失败原因;
        public int OBD故障指示器点亮;
        public String OBD故障代码个数;
        public String OBD故障代码;
        public int 就绪状态未完成项目;
        public int SCR;
        public int POC;
        public int DOC;
        public int DPF;
        public int 废气再循环;
        public String MIL点亮后行驶里程;
        public int OBD检测结果;
        public String OBD不合格原因;
        public String jcry;
        public IUPR_Data NMHC催化器监测;
        public IUPR_Data NOx催化器监测;
        public IUPR_Data NOx吸附器监测;
        public IUPR_Data PM捕集器监测;
        public IUPR_Data 废气传感器监测;
        public IUPR_Data EGR和VVT监测;
        public IUPR_Data 增压压力监测;
        public DateTime 检测开始时间;
        public DateTime 检测结束时间;
    };

    public struct obd_gas_readyState
    {
        public Byte 失火检测;
        public Byte 燃油系统监测;
        public Byte 综合部件监测;
        public Byte 催化转换器监测;
        public Byte 加热催化转换器监测;
        public Byte 蒸发系统监测;
        public Byte 二次进气系统监测;
        public Byte 氧传感器监测;
        public Byte 氧传感器加热器监测;
        public Byte EGR或VVT系统监测;
    };
    /// <summary>
    /// The fields up to jcry match the diesel result. The gasoline-specific status integers and
    /// IUPR_Data set follow them.
    /// </summary>
    public struct obd_gas_result
    {
        public String VIN;
        public String OBD要求;
        public String ODO;
        public String 控件单元名称;
        public String 发动机CALID;
        public String 发动机CVN;
        public String 后处理控制单元CALID;
        public String 后处理控制单元CVN;
        public String 其他控件单元CALID;
        public String 其他控件单元CVN;
        public int OBD故障指示器;
        public int OBD通讯情况;
        public int OBD通讯失败原因;
        public int OBD故障指示器点亮;
        public String OBD故障代码个数;
        public String OBD故障代码;
        public int 就绪状态未完成项目;
        public int 催化器;
        public int 氧传感器;
        public int 氧传感器加热器;
        public int 废气再循环;
        public String MIL点亮后行驶里程;
        public int OBD检测结果;
        public String OBD不合格原因;
        public String jcry;
        public IUPR_Data 催化器组1;
        public IUPR_Data 催化器组2;
        public IUPR_Data 氧传感器组1;
        public IUPR_Data 氧传感器组2;
        public IUPR_Data EVAP;
        public IUPR_Data EGR和VVT;
        public IUPR_Data GPF组1;
        public IUPR_Data GPF组2;
        public IUPR_Data 二次空气喷射系统;
        public DateTime 检测开始时间;
        public DateTime 检测结束时间;
    };
}
