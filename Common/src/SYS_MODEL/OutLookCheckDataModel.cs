/*
 * A plain container for one appearance-check result. Every value is held as text except CheckTime,
 * which is a DateTime, so any number or pass/fail text must be formatted before it is assigned.
 */
using System;

namespace SYS_MODEL
{
    /// <summary>
    /// 外观检查结果
    /// </summary>
    public class OutLookCheckDataModel
    {
        public string JYR;
        public string Data1;
        public string Data2;
        public string Data4;
        public string Data6;
        public string Data7;
        public string Data9;
        public string Data10;
        public string Data11;
        public string Data12;
        public string Data13;
        public string Data14;
        public string Data15;
        public string Data16;
        public string Data17;
        public string Data18;
        public string Data19;
        /// <summary>
        /// Only this field is typed as a time, so it can be compared or sorted without parsing,
        /// unlike the string fields.
        /// </summary>
        public DateTime CheckTime;
        public string CheckResult;
    }
}
