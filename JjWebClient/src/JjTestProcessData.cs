/*
 * Turns one table of recorded test rows into three upload strings: a per-second XML document, a
 * tenth-of-a-second XML document and a JSON array of OBD readings. The constructor picks a branch
 * from the test method name. VMAS and JZJS first copy rows into group tables and then write one
 * group after another. SDS and ZYJS write rows in source order and number them per type. For every
 * accepted row a branch fills both XmlDocument trees and adds one Hashtable to a shared list, with
 * getms supplying the fractional-second suffix for each of ten slots. Only after the switch ends
 * are the trees turned into strings, the list serialized and the success flag set, and any
 * exception is caught, logged through INIIO.saveLogInf and leaves the XML fields empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Xml;
using ini;

namespace JjWebClient
{
    /// <summary>
    /// Builds all three upload payloads in its constructor from one table of recorded test rows.
    /// The payloads are a per-second XML string, a tenth-of-a-second XML string and an OBD JSON
    /// array. No work happens after construction; the object only carries the results and a success
    /// flag.
    /// </summary>
    public  class JjTestProcessData
    {
        /// <summary>
        /// This field is null until the constructor reaches the end of the try block. It holds an
        /// empty string after a failure or for an unknown test method.
        /// </summary>
        public string process_data;//xml编码
        /// <summary>
        /// Each accepted row becomes ten time slots, and each slot holds one Data element per
        /// reported item. This field stays null for an unknown test method, because the default
        /// branch clears only process_data.
        /// </summary>
        public string process_data_ms;//毫秒编码
        /// <summary>
        /// This field is assigned only after both XML strings succeed. The catch block does not
        /// reset it, so after any failure, or for an unknown test method, it stays null.
        /// </summary>
        public string obd_process_data;//obd编码
        /// <summary>
        /// This flag is true only after all three strings were produced, because it is assigned
        /// last. An empty but well-formed result still sets it to true: a table with no rows past
        /// the first gives a root-only XML and "[]". So callers should test this flag rather than
        /// test the strings for emptiness.
        /// </summary>
        public  bool have_get_process_data=false;
        /// <summary>
        /// 构造函数，建制联网数据
        /// </summary>
        public JjTestProcessData(string jcff, string obd_id, DataTable dt_process)
        {
            // Preconditions: jcff names a supported method (compared after ToUpper), and
            // dt_process has every column the chosen branch reads, under its exact name. Any of
            // the following aborts the whole conversion and keeps nothing partial: a missing
            // column, a null jcff, a timestamp that cannot be parsed, or a cell that float.Parse
            // rejects. No branch ever converts row 0 of dt_process.
            string log = "";
            // One try block wraps the whole build. Any exception raised while reading cells,
            // parsing numbers or attaching nodes is caught inside the constructor and never
            // reaches the caller, so the caller always gets a constructed object and must read
            // have_get_process_data to know whether the three strings are usable. A null
            // dt_process also lands in the catch for every supported method. For an unknown method
            // the table is never touched, so a null table goes unnoticed there.
            try
            {
                // The progress text is not written anywhere on success. It is only passed to the
                // log in the catch block, to show which stage was reached before the failure.
                log += "九江联网准备上传过程数据XML文件\r\n";

                //创建XmlDocument对象
                XmlDocument xmlDoc = new XmlDocument();
                //创建根节点
                XmlElement xmlRoot = xmlDoc.CreateElement("", "Source_Data", "");
                // The root has to be attached before the lookup a few lines below.
                // SelectSingleNode("Source_Data") searches the document's children, and an element
                // that had only been created would not be found, leaving datas null and making the
                // first datas.AppendChild throw. The empty prefix and namespace arguments make the
                // root a plain, unqualified Source_Data tag, and the second document uses the same
                // form.
                xmlDoc.AppendChild(xmlRoot);
                // datas is the root element just appended. Looking it up again by name returns the
                // same node, so children added to datas land directly under Source_Data.
                XmlNode datas = xmlDoc.SelectSingleNode("Source_Data");

                //创建XmlDocument对象
                XmlDocument xmlDoc_ms = new XmlDocument();
                //创建根节点
                XmlElement xmlRoot_ms = xmlDoc_ms.CreateElement("", "Source_Data", "");
                // A second XmlDocument is needed because elements cannot move between documents.
                // Every ms_ element below is created by xmlDoc_ms for that reason, and only the
                // text of the per-second elements is copied across.
                xmlDoc_ms.AppendChild(xmlRoot_ms);
                // datas_ms is the Source_Data root of the second document. Every tenth-of-a-second
                // Data element is appended straight under it, in the order it is built.
                XmlNode datas_ms = xmlDoc_ms.SelectSingleNode("Source_Data");

                // Holds one Hashtable per accepted source row. VMAS and JZJS add them group by
                // group, in the same order rows are written to the per-second document, not in
                // source time order.
                List<Hashtable> ht_list = new List<Hashtable>();
                // ToUpper makes the method name case-insensitive. A name that matches no case
                // falls to default and returns before any output is produced.
                switch (jcff.ToUpper())
                {
                    // VMAS first splits rows into three groups by source type, then writes each
                    // group in full before the next. Output order is therefore by group, then by
                    // time within the group.
                    case "VMAS":
                        // This progress line is added before the split loop reads any row. If a
                        // VMAS failure log ends here, the failure came from that loop: a missing
                        // 时序类别 or 全程时序 column, a null table, or a timestamp that
                        // Convert.ToDateTime cannot read. A log that ends at the next progress
                        // line points to the three write loops instead, for example a float.Parse
                        // failure or a missing measurement column.
                        log += "开始处理Vmas过程数据\r\n";
                        // These counts equal the number of rows imported into each split table,
                        // and the write loops below use them as bounds. A count must rise exactly
                        // when ImportRow runs, or Rows[i] goes out of range.
                        int i_vl0_num = 0;//vl0信号总数量
                        // This counter bounds the second write loop. It counts only rows whose
                        // trimmed type is exactly "2", so the second group's per-second
                        // SAMPLESEQUENCE runs from 1 up to this count, however those rows were
                        // spread through dt_process.
                        int i_vl2_num = 0;//vl2信号总数量
                        // This counter bounds the third write loop, which is the only VMAS loop
                        // that parses the two speed columns to set DATASIGN. Rows of type 3
                        // therefore need numeric speed cells, while rows of the other groups do
                        // not.
                        int i_vl3_num = 0;//vl3信号总数量

                        // Clone copies only the column schema, not the rows. The split tables
                        // start empty, and ImportRow fills them with rows that keep the same
                        // column names, so the write loops can read every column by name.
                        DataTable dt_vl0 = dt_process.Clone();
                        // Each split table gets its own copy of the schema. ImportRow below then
                        // copies rows into it, so the write loops read these copies and not
                        // dt_process itself. Any rewrite made to dt_process after a row was
                        // imported would not reach the copy.
                        DataTable dt_vl2 = dt_process.Clone();
                        DataTable dt_vl3 = dt_process.Clone();
                        //格式化
                        for (int i = 1; i < dt_process.Rows.Count; i++)//排除正常vmas过程数据中的第一条
                        {
                            // The type is trimmed before comparison, so a padded value such as "2
                            // " still matches its group.
                            string worktype = dt_process.Rows[i]["时序类别"].ToString().Trim();
                            // The timestamp is rewritten in place to whole seconds before the row
                            // is copied, so the split tables receive the already-formatted text.
                            // The tenth-of-a-second loops rely on this. They append getms(j) to
                            // ALLSEQUENCE, and a value that still had its own fraction would end
                            // up with two. dt_process is a reference, so the caller's table is
                            // changed too. If a later row throws, the rows before it stay
                            // rewritten.
                            dt_process.Rows[i]["全程时序"] = Convert.ToDateTime(dt_process.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                            // Source types 0 and 1 share one group and are both written as
                            // WORKTYPE "0", so the two cannot be told apart in any output. A type
                            // outside 0–3 drops the row from all three outputs.
                            if (worktype == "0" || worktype == "1")//vmas两种泄压过程
                            {
                                // The counter rises just before ImportRow. If ImportRow threw, the
                                // count would be one ahead of dt_vl0's row count. The exception
                                // leaves the try block at once, though, so no write loop ever uses
                                // a count that is out of step with its table.
                                i_vl0_num++;
                                // ImportRow copies the row, including the timestamp text rewritten
                                // on the line above. The group table therefore never sees the
                                // original fractional seconds.
                                dt_vl0.ImportRow(dt_process.Rows[i]);
                            }
                            else if (worktype == "2")
                            {
                                // Rows of source type 2 form the second group. They are imported
                                // in source order, so within dt_vl2 they keep their original time
                                // order, and later they are written as WORKTYPE 1.
                                i_vl2_num++;
                                dt_vl2.ImportRow(dt_process.Rows[i]);
                            }
                            else if (worktype == "3")
                            {
                                // Rows of source type 3 form the third group, written as WORKTYPE
                                // 2. Only this group's DATASIGN depends on the row's own values,
                                // through the speed comparison in its write loop.
                                i_vl3_num++;
                                dt_vl3.ImportRow(dt_process.Rows[i]);
                            }
                        }
                       
                        // Reached only if every remaining row had a parseable timestamp; a failure
                        // above leaves the log ending at the previous line.
                        log += "过程数据格式化完成，开始生成XML文件\r\n";
                        // The three VMAS group loops run one after another. All WORKTYPE 0 rows
                        // come first, then WORKTYPE 1, then WORKTYPE 2, rather than interleaved by
                        // time.
                        for (int i = 0; i < i_vl0_num; i++)
                        {
                            // The per-second Data element and all its children are created by
                            // xmlDoc, the only document they may be appended to.
                            XmlElement Data_html = xmlDoc.CreateElement("Data");
                            // These elements are only created here. Each has xmlDoc as its owner
                            // but no parent yet, and none of them shows up in the output until the
                            // append calls further down attach it to Data_html. An element that is
                            // created but never appended would simply be missing from the upload.
                            XmlElement ALLSEQUENCE = xmlDoc.CreateElement("ALLSEQUENCE");
                            XmlElement WORKTYPE = xmlDoc.CreateElement("WORKTYPE");
                            XmlElement SAMPLESEQUENCE = xmlDoc.CreateElement("SAMPLESEQUENCE");
                            XmlElement ENGINESPEED = xmlDoc.CreateElement("ENGINESPEED");
                            // HCREAL is one of nine per-second elements whose text the slot loop
                            // reads back. The others are COREAL, CO2REAL, NOREAL, ANALYSISO2REAL,
                            // FLOWO2REAL, FLOWTEMPERATURE, FLOWPRESSURE and REALVOLUME. Every
                            // other element built here appears only in the per-second document, so
                            // a value written only to those elements never reaches the
                            // tenth-of-a-second upload.
                            XmlElement HCREAL = xmlDoc.CreateElement("HCREAL");
                            XmlElement COREAL = xmlDoc.CreateElement("COREAL");
                            XmlElement CO2REAL = xmlDoc.CreateElement("CO2REAL");
                            XmlElement NOREAL = xmlDoc.CreateElement("NOREAL");
                            XmlElement ENVIROO2REAL = xmlDoc.CreateElement("ENVIROO2REAL");
                            XmlElement ANALYSISO2REAL = xmlDoc.CreateElement("ANALYSISO2REAL");
                            XmlElement FLOWO2REAL = xmlDoc.CreateElement("FLOWO2REAL");
                            XmlElement HCQUALITY = xmlDoc.CreateElement("HCQUALITY");
                            XmlElement COQUALITY = xmlDoc.CreateElement("COQUALITY");
                            XmlElement NOxQUALITY = xmlDoc.CreateElement("NOxQUALITY");
                            XmlElement STANDARDSPEED = xmlDoc.CreateElement("STANDARDSPEED");
                            XmlElement REALSPEED = xmlDoc.CreateElement("REALSPEED");
                            XmlElement TORQUE = xmlDoc.CreateElement("TORQUE");
                            XmlElement ROALPOWER = xmlDoc.CreateElement("ROALPOWER");
                            XmlElement TEMPERATURE = xmlDoc.CreateElement("TEMPERATURE");
                            XmlElement RELATIVEHUMIDITY = xmlDoc.CreateElement("RELATIVEHUMIDITY");
                            XmlElement AIRPRESSURE = xmlDoc.CreateElement("AIRPRESSURE");
                            XmlElement FLOWTEMPERATURE = xmlDoc.CreateElement("FLOWTEMPERATURE");
                            XmlElement FLOWPRESSURE = xmlDoc.CreateElement("FLOWPRESSURE");
                            XmlElement REALVOLUME = xmlDoc.CreateElement("REALVOLUME");
                            XmlElement STANDARDVOLUME = xmlDoc.CreateElement("STANDARDVOLUME");
                            XmlElement HUMIDITYCORRECT = xmlDoc.CreateElement("HUMIDITYCORRECT");
                            XmlElement DILUTIONCORRECT = xmlDoc.CreateElement("DILUTIONCORRECT");
                            XmlElement DILUTIONRATE = xmlDoc.CreateElement("DILUTIONRATE");
                            XmlElement ANALYSISPRESSURE = xmlDoc.CreateElement("ANALYSISPRESSURE");
                            XmlElement GASREALFLOW = xmlDoc.CreateElement("GASREALFLOW");
                            XmlElement LAMBDA = xmlDoc.CreateElement("LAMBDA");
                            // DATASIGN is created in the same way for every VMAS group. Its text
                            // depends on the group: a literal 0 in the first two groups and the
                            // result of the speed comparison in the third. The slot elements of
                            // each group follow the same rule.
                            XmlElement DATASIGN = xmlDoc.CreateElement("DATASIGN");
                            XmlElement DLOAD = xmlDoc.CreateElement("DLOAD");
                            // The three XX elements hold derived numbers rather than cell text. In
                            // this branch they are the only per-second values computed with float
                            // arithmetic, and they are also the only ones that can make a row fail
                            // through float.Parse in the first two groups.
                            XmlElement HCREALXX = xmlDoc.CreateElement("HCREALXX");
                            XmlElement COREALXX = xmlDoc.CreateElement("COREALXX");
                            XmlElement NOxREALXX = xmlDoc.CreateElement("NOxREALXX");

                            // This text is already in "yyyy-MM-dd HH:mm:ss" form, with no
                            // fraction. The slot loop below relies on that when it appends a
                            // millisecond suffix.
                            ALLSEQUENCE.InnerText = dt_vl0.Rows[i]["全程时序"].ToString();

                            // Source types 0 and 1 are reported as 0, type 2 as 1 and type 3 as 2,
                            // so the uploaded code is not the source code.
                            WORKTYPE.InnerText = "0";
                            // i counts rows of dt_vl0 from 0, so this group numbers its rows 1, 2,
                            // 3 … whatever positions they had in dt_process. The second and third
                            // groups each start again at 1, so SAMPLESEQUENCE alone is not unique
                            // across the document; WORKTYPE is what tells the groups apart.
                            SAMPLESEQUENCE.InnerText = (i + 1).ToString();
                            // Values are copied as the cell's text. A DBNull cell prints as an
                            // empty string, so a missing reading becomes an empty element rather
                            // than an error.
                            ENGINESPEED.InnerText = dt_vl0.Rows[i]["发动机转速"].ToString();
                            // The raw HC, CO and NO readings are kept as the cells print them. The
                            // corrected values further down are separate elements and do not
                            // replace these, so both the raw and the corrected readings appear in
                            // every VMAS Data element.
                            HCREAL.InnerText = dt_vl0.Rows[i]["HC实时值"].ToString();
                            COREAL.InnerText = dt_vl0.Rows[i]["CO实时值"].ToString();
                            CO2REAL.InnerText = dt_vl0.Rows[i]["CO2实时值"].ToString();
                            NOREAL.InnerText = dt_vl0.Rows[i]["NO实时值"].ToString();
                            ENVIROO2REAL.InnerText = dt_vl0.Rows[i]["环境O2浓度"].ToString();
                            ANALYSISO2REAL.InnerText = dt_vl0.Rows[i]["分析仪O2实时值"].ToString();
                            FLOWO2REAL.InnerText = dt_vl0.Rows[i]["流量计O2实时值"].ToString();
                            // The three emission-mass columns are copied exactly as the cells
                            // print, with no rounding and no unit conversion. How many decimals
                            // they show therefore depends entirely on how the source table stores
                            // those values.
                            HCQUALITY.InnerText = dt_vl0.Rows[i]["HC排放质量"].ToString();
                            COQUALITY.InnerText = dt_vl0.Rows[i]["CO排放质量"].ToString();
                            NOxQUALITY.InnerText = dt_vl0.Rows[i]["NO排放质量"].ToString();
                            // Both speeds are written as text here. Only the third group also
                            // parses these same two cells for its tolerance check, so in the first
                            // two groups a blank or non-numeric speed passes through without
                            // error.
                            STANDARDSPEED.InnerText = dt_vl0.Rows[i]["标准时速"].ToString();
                            REALSPEED.InnerText = dt_vl0.Rows[i]["实时车速"].ToString();
                            TORQUE.InnerText = dt_vl0.Rows[i]["扭矩"].ToString();
                            // 加载功率 feeds ROALPOWER here and DLOAD further down. The two elements
                            // therefore always carry the same text in every VMAS row, and a change
                            // to either source line would make them differ.
                            ROALPOWER.InnerText = dt_vl0.Rows[i]["加载功率"].ToString();
                            TEMPERATURE.InnerText = dt_vl0.Rows[i]["环境温度"].ToString();
                            RELATIVEHUMIDITY.InnerText = dt_vl0.Rows[i]["相对湿度"].ToString();
                            AIRPRESSURE.InnerText = dt_vl0.Rows[i]["大气压力"].ToString();
                            FLOWTEMPERATURE.InnerText = dt_vl0.Rows[i]["流量计温度"].ToString();
                            FLOWPRESSURE.InnerText = dt_vl0.Rows[i]["流量计压力"].ToString();
                            REALVOLUME.InnerText = dt_vl0.Rows[i]["实际体积流量"].ToString();
                            STANDARDVOLUME.InnerText = dt_vl0.Rows[i]["标准体积流量"].ToString();
                            // The two correction factors are written as text here and parsed again
                            // below for the XX values. A cell that prints but does not parse as a
                            // float, such as an empty one, passes this line and then fails at the
                            // later parse, aborting the whole conversion.
                            HUMIDITYCORRECT.InnerText = dt_vl0.Rows[i]["湿度修正系数"].ToString();
                            DILUTIONCORRECT.InnerText = dt_vl0.Rows[i]["稀释修正系数"].ToString();
                            DILUTIONRATE.InnerText = dt_vl0.Rows[i]["稀释比"].ToString();
                            ANALYSISPRESSURE.InnerText = dt_vl0.Rows[i]["分析仪管路压力"].ToString();
                            GASREALFLOW.InnerText = dt_vl0.Rows[i]["尾气实际排放流量"].ToString();
                            // This is the analyser lambda from the lambda column. The JSON LAMBDA
                            // key is filled from obdlambda instead, so the XML and JSON lambda
                            // values for the same row come from different columns and can differ.
                            LAMBDA.InnerText = dt_vl0.Rows[i]["lambda"].ToString();
                            // Fixed at 0 for this group; only the third VMAS group compares actual
                            // speed against standard speed.
                            DATASIGN.InnerText = "0";
                            // DLOAD takes the same 加载功率 text as ROALPOWER above. Only its position
                            // in the element list is different, just before the three corrected
                            // values.
                            DLOAD.InnerText = dt_vl0.Rows[i]["加载功率"].ToString();
                            // HCREALXX is HC times the dilution correction factor, rounded to two
                            // decimals; for example 120 × 1.25 gives "150.00". float.Parse follows
                            // the current culture, and an empty or non-numeric cell throws and
                            // aborts everything.
                            HCREALXX.InnerText = (float.Parse(dt_vl0.Rows[i]["HC实时值"].ToString()) * float.Parse(dt_vl0.Rows[i]["稀释修正系数"].ToString())).ToString("0.00");
                            // The CO value gets the same single factor; for example 0.80 × 1.25
                            // gives "1.00".
                            COREALXX.InnerText = (float.Parse(dt_vl0.Rows[i]["CO实时值"].ToString()) * float.Parse(dt_vl0.Rows[i]["稀释修正系数"].ToString())).ToString("0.00");
                            // NOx takes the humidity correction as well as the dilution one; for
                            // example 500 × 1.2 × 0.9 gives "540.00". The "0.00" format also uses
                            // the current culture's decimal separator.
                            NOxREALXX.InnerText = (float.Parse(dt_vl0.Rows[i]["NO实时值"].ToString()) * float.Parse(dt_vl0.Rows[i]["稀释修正系数"].ToString()) * float.Parse(dt_vl0.Rows[i]["湿度修正系数"].ToString())).ToString("0.00");


                            // Append order fixes the order of children inside each Data element.
                            // Reordering these lines changes the element order in the uploaded
                            // document.
                            Data_html.AppendChild(ALLSEQUENCE);
                            // ALLSEQUENCE, WORKTYPE and SAMPLESEQUENCE open every per-second
                            // element, and every tenth-of-a-second container uses the same first
                            // three tags. A reader of either document finds time, type and
                            // sequence in the same leading positions.
                            Data_html.AppendChild(WORKTYPE);
                            Data_html.AppendChild(SAMPLESEQUENCE);
                            Data_html.AppendChild(ENGINESPEED);
                            Data_html.AppendChild(HCREAL);
                            Data_html.AppendChild(COREAL);
                            Data_html.AppendChild(CO2REAL);
                            Data_html.AppendChild(NOREAL);
                            Data_html.AppendChild(ENVIROO2REAL);
                            Data_html.AppendChild(ANALYSISO2REAL);
                            Data_html.AppendChild(FLOWO2REAL);
                            Data_html.AppendChild(HCQUALITY);
                            Data_html.AppendChild(COQUALITY);
                            Data_html.AppendChild(NOxQUALITY);
                            Data_html.AppendChild(STANDARDSPEED);
                            Data_html.AppendChild(REALSPEED);
                            Data_html.AppendChild(TORQUE);
                            Data_html.AppendChild(ROALPOWER);
                            Data_html.AppendChild(TEMPERATURE);
                            Data_html.AppendChild(RELATIVEHUMIDITY);
                            Data_html.AppendChild(AIRPRESSURE);
                            Data_html.AppendChild(FLOWTEMPERATURE);
                            Data_html.AppendChild(FLOWPRESSURE);
                            Data_html.AppendChild(REALVOLUME);
                            Data_html.AppendChild(STANDARDVOLUME);
                            Data_html.AppendChild(HUMIDITYCORRECT);
                            Data_html.AppendChild(DILUTIONCORRECT);
                            Data_html.AppendChild(DILUTIONRATE);
                            Data_html.AppendChild(ANALYSISPRESSURE);
                            Data_html.AppendChild(GASREALFLOW);
                            Data_html.AppendChild(LAMBDA);
                            Data_html.AppendChild(DATASIGN);
                            Data_html.AppendChild(DLOAD);
                            // The three corrected values are appended last, after DLOAD, so they
                            // close every VMAS per-second Data element in all three groups.
                            Data_html.AppendChild(HCREALXX);
                            Data_html.AppendChild(COREALXX);
                            Data_html.AppendChild(NOxREALXX);

                            // The row is added to the document as soon as it is complete. A later
                            // exception discards the whole document anyway, because the string is
                            // produced only after every row succeeds.
                            datas.AppendChild(Data_html);

                            // A fresh Hashtable is created for each row. Hashtable.Add throws on a
                            // duplicate key, so each key name may be added only once per row.
                            Hashtable ht_one = new Hashtable();
                            // The time is reparsed from text that the split loop already cut to
                            // whole seconds, so the ".fff" part is always ".000" in this branch.
                            ht_one.Add("DATATIME", DateTime.Parse(dt_vl0.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            // OBD readings are copied as text, so the JSON holds strings, not
                            // numbers. A DBNull cell becomes an empty string.
                            ht_one.Add("RAO", dt_vl0.Rows[i]["obdjqmjdkd"].ToString());
                            // CLD reads obdjsfhz, the same column that EDLOAD reads a few lines
                            // below. Both keys therefore carry identical text in every VMAS row.
                            ht_one.Add("CLD", dt_vl0.Rows[i]["obdjsfhz"].ToString());
                            // The JSON lambda comes from the OBD column obdlambda and not from the
                            // analyser lambda column written to the XML.
                            ht_one.Add("LAMBDA", dt_vl0.Rows[i]["obdlambda"].ToString());
                            // SPEED is the OBD speed from obdspeed and is independent of REALSPEED
                            // and STANDARDSPEED in the XML. The three can hold different values
                            // for the same second.
                            ht_one.Add("SPEED", dt_vl0.Rows[i]["obdspeed"].ToString());
                            // ESPEED reads obdrotatespeed and is separate from the ENGINESPEED
                            // element, which is filled from 发动机转速.
                            ht_one.Add("ESPEED", dt_vl0.Rows[i]["obdrotatespeed"].ToString());
                            ht_one.Add("AIRINPUT", dt_vl0.Rows[i]["obdjql"].ToString());
                            // The device id passed to the constructor is stamped unchanged on
                            // every row object.
                            ht_one.Add("OBDDEVICEID", obd_id);
                            // AIRINPUTPRESSURE reads obdjqyl. AIRINPUT, a few lines above, reads
                            // obdjql. The two column names differ by a single letter.
                            ht_one.Add("AIRINPUTPRESSURE", dt_vl0.Rows[i]["obdjqyl"].ToString());
                            ht_one.Add("EDLOAD", dt_vl0.Rows[i]["obdjsfhz"].ToString());
                            // FRONTO2SENSORSIGNALDY and FRONTO2SENSORSIGNALDL both read
                            // obdqycgqxh, so the two keys always hold the same text. With these
                            // two the VMAS key set reaches twelve keys per row object.
                            ht_one.Add("FRONTO2SENSORSIGNALDY", dt_vl0.Rows[i]["obdqycgqxh"].ToString());
                            ht_one.Add("FRONTO2SENSORSIGNALDL", dt_vl0.Rows[i]["obdqycgqxh"].ToString());

                            // Json.NET writes each Hashtable as a JSON object. Its key order
                            // follows the Hashtable's internal ordering, not the order of the Add
                            // calls.
                            ht_list.Add(ht_one);



                            //为了生成毫秒过程数据文档需要改成10条大容量过程数据
                            for (int j = 0; j < 10; j++)
                            {

                                // Each pass of j builds one time slot with nine separate Data
                                // containers, one per item. An XmlNode can have only one parent,
                                // so every item needs its own container, and each VMAS row adds 10
                                // × 9 = 90 elements. For example, 200 accepted rows give 200
                                // per-second and 18,000 tenth-of-a-second Data elements.
                                XmlElement ms_Data_html1 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html2 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html3 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html4 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html5 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html6 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html7 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html8 = xmlDoc_ms.CreateElement("Data");
                                // All nine containers exist before any of them is filled. Each is
                                // appended to the root only after its own six children are
                                // attached, so no container in the output is ever left without its
                                // children.
                                XmlElement ms_Data_html9 = xmlDoc_ms.CreateElement("Data");
                                // These children are created by xmlDoc_ms, never taken from the
                                // per-second elements. An XmlNode can only be inserted into the
                                // document that created it, so appending a node from xmlDoc here
                                // would throw.
                                XmlElement ms_ALLSEQUENCE = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN = xmlDoc_ms.CreateElement("DATASIGN");
                                // ITEM holds the name of a per-second element as a literal string,
                                // and VALUE holds that element's text. Each container carries one
                                // such pair, so one column of the per-second row becomes one Data
                                // element of its own.
                                XmlElement ms_ITEM = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE = xmlDoc_ms.CreateElement("VALUE");
                                //REALVOLUME
                                ms_ALLSEQUENCE.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                // The slot timestamp is the row's whole-second text plus getms(j);
                                // for j = 3, "… 08:15:30" becomes "… 08:15:30.333".
                                ms_WORKTYPE.InnerText = WORKTYPE.InnerText;
                                // Slot numbers run on across the rows of one group: row i covers
                                // i*10+1 to i*10+10. For example, row 0 gives 1 to 10, and row 2
                                // at slot 4 gives 4 + 20 + 1 = 25. All nine items of a slot get
                                // this same number.
                                ms_SAMPLESEQUENCE.InnerText = (j + i * 10 + 1).ToString();
                                // Fixed at 0, matching the per-second DATASIGN of this group.
                                ms_DATASIGN.InnerText = "0";
                                // REALVOLUME is the first item of every VMAS slot. Item order
                                // comes only from the order in which the nine containers are
                                // appended, not from any sort, so moving a block moves that item
                                // in the upload.
                                ms_ITEM.InnerText = "REALVOLUME";
                                // VALUE copies the per-second element's text, not the cell. An
                                // empty cell therefore gives an empty VALUE in all ten slots of
                                // that second.
                                ms_VALUE.InnerText = REALVOLUME.InnerText;

                                //为了构建单条数据
                                ms_Data_html1.AppendChild(ms_ALLSEQUENCE);
                                // Child order inside each slot element is ALLSEQUENCE, WORKTYPE,
                                // SAMPLESEQUENCE, DATASIGN, ITEM, VALUE in every branch. Keep the
                                // same order when adding items.
                                ms_Data_html1.AppendChild(ms_WORKTYPE);
                                ms_Data_html1.AppendChild(ms_SAMPLESEQUENCE);
                                ms_Data_html1.AppendChild(ms_DATASIGN);
                                ms_Data_html1.AppendChild(ms_ITEM);
                                ms_Data_html1.AppendChild(ms_VALUE);

                                // Each item is appended as soon as it is built. The items of one
                                // slot therefore sit together, and the slots follow j in
                                // increasing time order.
                                datas_ms.AppendChild(ms_Data_html1);
                                //FLOWPRESSURE
                                XmlElement ms_ALLSEQUENCE2 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                // Fresh children are needed for every item. The previous item's
                                // children are already attached to another Data element, and
                                // appending them again would move them rather than copy them.
                                XmlElement ms_WORKTYPE2 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE2 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN2 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM2 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE2 = xmlDoc_ms.CreateElement("VALUE");


                                // Each item rebuilds the timestamp from ALLSEQUENCE and the same
                                // j, so all nine items of one slot carry identical ALLSEQUENCE
                                // text.
                                ms_ALLSEQUENCE2.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE2.InnerText = WORKTYPE.InnerText;
                                // This is the same number as the first item's. The nine items of a
                                // slot differ only in ITEM and VALUE.
                                ms_SAMPLESEQUENCE2.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN2.InnerText = "0";
                                // FLOWPRESSURE is the second item in every VMAS slot.
                                ms_ITEM2.InnerText = "FLOWPRESSURE";
                                ms_VALUE2.InnerText = FLOWPRESSURE.InnerText;
                                //为了构建单条数据
                                ms_Data_html2.AppendChild(ms_ALLSEQUENCE2);
                                ms_Data_html2.AppendChild(ms_WORKTYPE2);
                                ms_Data_html2.AppendChild(ms_SAMPLESEQUENCE2);
                                ms_Data_html2.AppendChild(ms_DATASIGN2);
                                ms_Data_html2.AppendChild(ms_ITEM2);
                                ms_Data_html2.AppendChild(ms_VALUE2);

                                // Appended straight after the first container, so the items of one
                                // slot stay next to each other in the root, in this fixed order.
                                datas_ms.AppendChild(ms_Data_html2);
                                //FLOWTEMPERATURE
                                XmlElement ms_ALLSEQUENCE3 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE3 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE3 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN3 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM3 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE3 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE3.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE3.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE3.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN3.InnerText = "0";
                                ms_ITEM3.InnerText = "FLOWTEMPERATURE";
                                // The value is the text the per-second FLOWTEMPERATURE element
                                // took from 流量计温度.
                                ms_VALUE3.InnerText = FLOWTEMPERATURE.InnerText;
                                ms_Data_html3.AppendChild(ms_ALLSEQUENCE3);
                                ms_Data_html3.AppendChild(ms_WORKTYPE3);
                                ms_Data_html3.AppendChild(ms_SAMPLESEQUENCE3);
                                ms_Data_html3.AppendChild(ms_DATASIGN3);
                                ms_Data_html3.AppendChild(ms_ITEM3);
                                ms_Data_html3.AppendChild(ms_VALUE3);

                                datas_ms.AppendChild(ms_Data_html3);
                                //ANALYSISO2REAL
                                XmlElement ms_ALLSEQUENCE4 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE4 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE4 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN4 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM4 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE4 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE4.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE4.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE4.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN4.InnerText = "0";
                                ms_ITEM4.InnerText = "ANALYSISO2REAL";
                                // This is the analyser O2 reading. The environmental O2 in
                                // ENVIROO2REAL has no slot item and appears only per second.
                                ms_VALUE4.InnerText = ANALYSISO2REAL.InnerText;
                                ms_Data_html4.AppendChild(ms_ALLSEQUENCE4);
                                ms_Data_html4.AppendChild(ms_WORKTYPE4);
                                ms_Data_html4.AppendChild(ms_SAMPLESEQUENCE4);
                                ms_Data_html4.AppendChild(ms_DATASIGN4);
                                ms_Data_html4.AppendChild(ms_ITEM4);
                                ms_Data_html4.AppendChild(ms_VALUE4);

                                datas_ms.AppendChild(ms_Data_html4);
                                //FLOWO2REAL
                                XmlElement ms_ALLSEQUENCE5 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE5 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE5 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN5 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM5 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE5 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE5.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE5.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE5.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN5.InnerText = "0";
                                ms_ITEM5.InnerText = "FLOWO2REAL";
                                // The slot order in all three VMAS groups is REALVOLUME,
                                // FLOWPRESSURE, FLOWTEMPERATURE, ANALYSISO2REAL, FLOWO2REAL,
                                // CO2REAL, COREAL, HCREAL, NOREAL; this fifth item carries
                                // flow-meter O2.
                                ms_VALUE5.InnerText = FLOWO2REAL.InnerText;
                                ms_Data_html5.AppendChild(ms_ALLSEQUENCE5);
                                ms_Data_html5.AppendChild(ms_WORKTYPE5);
                                ms_Data_html5.AppendChild(ms_SAMPLESEQUENCE5);
                                ms_Data_html5.AppendChild(ms_DATASIGN5);
                                ms_Data_html5.AppendChild(ms_ITEM5);
                                ms_Data_html5.AppendChild(ms_VALUE5);

                                datas_ms.AppendChild(ms_Data_html5);
                                //CO2REAL
                                XmlElement ms_ALLSEQUENCE6 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE6 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE6 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN6 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM6 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE6 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE6.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE6.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE6.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN6.InnerText = "0";
                                ms_ITEM6.InnerText = "CO2REAL";
                                // CO2 is copied as the cell printed it. There is no corrected CO2
                                // value in either document.
                                ms_VALUE6.InnerText = CO2REAL.InnerText;
                                ms_Data_html6.AppendChild(ms_ALLSEQUENCE6);
                                ms_Data_html6.AppendChild(ms_WORKTYPE6);
                                ms_Data_html6.AppendChild(ms_SAMPLESEQUENCE6);
                                ms_Data_html6.AppendChild(ms_DATASIGN6);
                                ms_Data_html6.AppendChild(ms_ITEM6);
                                ms_Data_html6.AppendChild(ms_VALUE6);

                                datas_ms.AppendChild(ms_Data_html6);
                                //COREAL
                                XmlElement ms_ALLSEQUENCE7 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE7 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE7 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN7 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM7 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE7 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE7.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE7.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE7.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN7.InnerText = "0";
                                ms_ITEM7.InnerText = "COREAL";
                                // CO slot values use the raw reading, not COREALXX. The corrected
                                // value exists only in the per-second document.
                                ms_VALUE7.InnerText = COREAL.InnerText;
                                ms_Data_html7.AppendChild(ms_ALLSEQUENCE7);
                                ms_Data_html7.AppendChild(ms_WORKTYPE7);
                                ms_Data_html7.AppendChild(ms_SAMPLESEQUENCE7);
                                ms_Data_html7.AppendChild(ms_DATASIGN7);
                                ms_Data_html7.AppendChild(ms_ITEM7);
                                ms_Data_html7.AppendChild(ms_VALUE7);

                                datas_ms.AppendChild(ms_Data_html7);
                                //HCREAL
                                XmlElement ms_ALLSEQUENCE8 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE8 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE8 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN8 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM8 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE8 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE8.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE8.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE8.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN8.InnerText = "0";
                                ms_ITEM8.InnerText = "HCREAL";
                                // HC slot values likewise use the raw reading rather than
                                // HCREALXX.
                                ms_VALUE8.InnerText = HCREAL.InnerText;
                                ms_Data_html8.AppendChild(ms_ALLSEQUENCE8);
                                ms_Data_html8.AppendChild(ms_WORKTYPE8);
                                ms_Data_html8.AppendChild(ms_SAMPLESEQUENCE8);
                                ms_Data_html8.AppendChild(ms_DATASIGN8);
                                ms_Data_html8.AppendChild(ms_ITEM8);
                                ms_Data_html8.AppendChild(ms_VALUE8);

                                datas_ms.AppendChild(ms_Data_html8);
                                //NOREAL
                                XmlElement ms_ALLSEQUENCE9 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE9 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE9 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN9 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM9 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE9 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE9.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE9.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE9.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN9.InnerText = "0";
                                ms_ITEM9.InnerText = "NOREAL";
                                // NOREAL is the ninth and last item. NOxREALXX and the three mass
                                // values have no slot items.
                                ms_VALUE9.InnerText = NOREAL.InnerText;
                                ms_Data_html9.AppendChild(ms_ALLSEQUENCE9);
                                ms_Data_html9.AppendChild(ms_WORKTYPE9);
                                ms_Data_html9.AppendChild(ms_SAMPLESEQUENCE9);
                                ms_Data_html9.AppendChild(ms_DATASIGN9);
                                ms_Data_html9.AppendChild(ms_ITEM9);
                                ms_Data_html9.AppendChild(ms_VALUE9);

                                // After the ninth item the slot is complete. The next pass of j
                                // starts the following slot of the same second.
                                datas_ms.AppendChild(ms_Data_html9);

                            }


                        }


                        log = log ?? "";
                        // Second VMAS group: rows of source type 2, written as WORKTYPE 1. Apart
                        // from that, the layout and formulas are the same as the first group.
                        for (int i = 0; i < i_vl2_num; i++)
                        {
                            // Each group loop declares its own element variables. Nothing carries
                            // over from the first group except the two documents, ht_list and the
                            // counts, so the second group's nodes start fresh.
                            XmlElement Data_html = xmlDoc.CreateElement("Data");
                            XmlElement ALLSEQUENCE = xmlDoc.CreateElement("ALLSEQUENCE");
                            XmlElement WORKTYPE = xmlDoc.CreateElement("WORKTYPE");
                            XmlElement SAMPLESEQUENCE = xmlDoc.CreateElement("SAMPLESEQUENCE");
                            XmlElement ENGINESPEED = xmlDoc.CreateElement("ENGINESPEED");
                            XmlElement HCREAL = xmlDoc.CreateElement("HCREAL");
                            XmlElement COREAL = xmlDoc.CreateElement("COREAL");
                            XmlElement CO2REAL = xmlDoc.CreateElement("CO2REAL");
                            XmlElement NOREAL = xmlDoc.CreateElement("NOREAL");
                            XmlElement ENVIROO2REAL = xmlDoc.CreateElement("ENVIROO2REAL");
                            XmlElement ANALYSISO2REAL = xmlDoc.CreateElement("ANALYSISO2REAL");
                            XmlElement FLOWO2REAL = xmlDoc.CreateElement("FLOWO2REAL");
                            XmlElement HCQUALITY = xmlDoc.CreateElement("HCQUALITY");
                            XmlElement COQUALITY = xmlDoc.CreateElement("COQUALITY");
                            XmlElement NOxQUALITY = xmlDoc.CreateElement("NOxQUALITY");
                            XmlElement STANDARDSPEED = xmlDoc.CreateElement("STANDARDSPEED");
                            XmlElement REALSPEED = xmlDoc.CreateElement("REALSPEED");
                            XmlElement TORQUE = xmlDoc.CreateElement("TORQUE");
                            XmlElement ROALPOWER = xmlDoc.CreateElement("ROALPOWER");
                            XmlElement TEMPERATURE = xmlDoc.CreateElement("TEMPERATURE");
                            XmlElement RELATIVEHUMIDITY = xmlDoc.CreateElement("RELATIVEHUMIDITY");
                            XmlElement AIRPRESSURE = xmlDoc.CreateElement("AIRPRESSURE");
                            XmlElement FLOWTEMPERATURE = xmlDoc.CreateElement("FLOWTEMPERATURE");
                            XmlElement FLOWPRESSURE = xmlDoc.CreateElement("FLOWPRESSURE");
                            XmlElement REALVOLUME = xmlDoc.CreateElement("REALVOLUME");
                            XmlElement STANDARDVOLUME = xmlDoc.CreateElement("STANDARDVOLUME");
                            XmlElement HUMIDITYCORRECT = xmlDoc.CreateElement("HUMIDITYCORRECT");
                            XmlElement DILUTIONCORRECT = xmlDoc.CreateElement("DILUTIONCORRECT");
                            XmlElement DILUTIONRATE = xmlDoc.CreateElement("DILUTIONRATE");
                            XmlElement ANALYSISPRESSURE = xmlDoc.CreateElement("ANALYSISPRESSURE");
                            XmlElement GASREALFLOW = xmlDoc.CreateElement("GASREALFLOW");
                            XmlElement LAMBDA = xmlDoc.CreateElement("LAMBDA");
                            XmlElement DATASIGN = xmlDoc.CreateElement("DATASIGN");
                            XmlElement DLOAD = xmlDoc.CreateElement("DLOAD");
                            XmlElement HCREALXX = xmlDoc.CreateElement("HCREALXX");
                            XmlElement COREALXX = xmlDoc.CreateElement("COREALXX");
                            XmlElement NOxREALXX = xmlDoc.CreateElement("NOxREALXX");

                            // This timestamp was already cut to whole seconds when the row was
                            // split off.
                            ALLSEQUENCE.InnerText = dt_vl2.Rows[i]["全程时序"].ToString();
                            // Source type 2 is written as WORKTYPE 1, one less than its source
                            // code.
                            WORKTYPE.InnerText = "1";
                            // Numbering restarts at 1 for this group, so a type-2 row can share a
                            // SAMPLESEQUENCE value with a row of the first group. Only WORKTYPE
                            // tells them apart.
                            SAMPLESEQUENCE.InnerText = (i + 1).ToString();
                            ENGINESPEED.InnerText = dt_vl2.Rows[i]["发动机转速"].ToString();
                            HCREAL.InnerText = dt_vl2.Rows[i]["HC实时值"].ToString();
                            COREAL.InnerText = dt_vl2.Rows[i]["CO实时值"].ToString();
                            CO2REAL.InnerText = dt_vl2.Rows[i]["CO2实时值"].ToString();
                            NOREAL.InnerText = dt_vl2.Rows[i]["NO实时值"].ToString();
                            ENVIROO2REAL.InnerText = dt_vl2.Rows[i]["环境O2浓度"].ToString();
                            ANALYSISO2REAL.InnerText = dt_vl2.Rows[i]["分析仪O2实时值"].ToString();
                            FLOWO2REAL.InnerText = dt_vl2.Rows[i]["流量计O2实时值"].ToString();
                            HCQUALITY.InnerText = dt_vl2.Rows[i]["HC排放质量"].ToString();
                            COQUALITY.InnerText = dt_vl2.Rows[i]["CO排放质量"].ToString();
                            NOxQUALITY.InnerText = dt_vl2.Rows[i]["NO排放质量"].ToString();
                            STANDARDSPEED.InnerText = dt_vl2.Rows[i]["标准时速"].ToString();
                            REALSPEED.InnerText = dt_vl2.Rows[i]["实时车速"].ToString();
                            TORQUE.InnerText = dt_vl2.Rows[i]["扭矩"].ToString();
                            ROALPOWER.InnerText = dt_vl2.Rows[i]["加载功率"].ToString();
                            TEMPERATURE.InnerText = dt_vl2.Rows[i]["环境温度"].ToString();
                            RELATIVEHUMIDITY.InnerText = dt_vl2.Rows[i]["相对湿度"].ToString();
                            AIRPRESSURE.InnerText = dt_vl2.Rows[i]["大气压力"].ToString();
                            FLOWTEMPERATURE.InnerText = dt_vl2.Rows[i]["流量计温度"].ToString();
                            FLOWPRESSURE.InnerText = dt_vl2.Rows[i]["流量计压力"].ToString();
                            REALVOLUME.InnerText = dt_vl2.Rows[i]["实际体积流量"].ToString();
                            STANDARDVOLUME.InnerText = dt_vl2.Rows[i]["标准体积流量"].ToString();
                            HUMIDITYCORRECT.InnerText = dt_vl2.Rows[i]["湿度修正系数"].ToString();
                            DILUTIONCORRECT.InnerText = dt_vl2.Rows[i]["稀释修正系数"].ToString();
                            DILUTIONRATE.InnerText = dt_vl2.Rows[i]["稀释比"].ToString();
                            ANALYSISPRESSURE.InnerText = dt_vl2.Rows[i]["分析仪管路压力"].ToString();
                            GASREALFLOW.InnerText = dt_vl2.Rows[i]["尾气实际排放流量"].ToString();
                            LAMBDA.InnerText = dt_vl2.Rows[i]["lambda"].ToString();
                            // The second group is never flagged, however far the speeds are apart;
                            // only the third group runs the comparison.
                            DATASIGN.InnerText = "0";
                            // DLOAD again repeats the ROALPOWER text.
                            DLOAD.InnerText = dt_vl2.Rows[i]["加载功率"].ToString();
                            // Same derived values as the first group: HC and CO times the dilution
                            // factor, NOx times both factors, each to two decimals.
                            HCREALXX.InnerText = (float.Parse(dt_vl2.Rows[i]["HC实时值"].ToString()) * float.Parse(dt_vl2.Rows[i]["稀释修正系数"].ToString())).ToString("0.00");
                            COREALXX.InnerText = (float.Parse(dt_vl2.Rows[i]["CO实时值"].ToString()) * float.Parse(dt_vl2.Rows[i]["稀释修正系数"].ToString())).ToString("0.00");
                            NOxREALXX.InnerText = (float.Parse(dt_vl2.Rows[i]["NO实时值"].ToString()) * float.Parse(dt_vl2.Rows[i]["稀释修正系数"].ToString()) * float.Parse(dt_vl2.Rows[i]["湿度修正系数"].ToString())).ToString("0.00");


                            Data_html.AppendChild(ALLSEQUENCE);
                            Data_html.AppendChild(WORKTYPE);
                            Data_html.AppendChild(SAMPLESEQUENCE);
                            Data_html.AppendChild(ENGINESPEED);
                            Data_html.AppendChild(HCREAL);
                            Data_html.AppendChild(COREAL);
                            Data_html.AppendChild(CO2REAL);
                            Data_html.AppendChild(NOREAL);
                            Data_html.AppendChild(ENVIROO2REAL);
                            Data_html.AppendChild(ANALYSISO2REAL);
                            Data_html.AppendChild(FLOWO2REAL);
                            Data_html.AppendChild(HCQUALITY);
                            Data_html.AppendChild(COQUALITY);
                            Data_html.AppendChild(NOxQUALITY);
                            Data_html.AppendChild(STANDARDSPEED);
                            Data_html.AppendChild(REALSPEED);
                            Data_html.AppendChild(TORQUE);
                            Data_html.AppendChild(ROALPOWER);
                            Data_html.AppendChild(TEMPERATURE);
                            Data_html.AppendChild(RELATIVEHUMIDITY);
                            Data_html.AppendChild(AIRPRESSURE);
                            Data_html.AppendChild(FLOWTEMPERATURE);
                            Data_html.AppendChild(FLOWPRESSURE);
                            Data_html.AppendChild(REALVOLUME);
                            Data_html.AppendChild(STANDARDVOLUME);
                            Data_html.AppendChild(HUMIDITYCORRECT);
                            Data_html.AppendChild(DILUTIONCORRECT);
                            Data_html.AppendChild(DILUTIONRATE);
                            Data_html.AppendChild(ANALYSISPRESSURE);
                            Data_html.AppendChild(GASREALFLOW);
                            Data_html.AppendChild(LAMBDA);
                            Data_html.AppendChild(DATASIGN);
                            Data_html.AppendChild(DLOAD);
                            Data_html.AppendChild(HCREALXX);
                            Data_html.AppendChild(COREALXX);
                            Data_html.AppendChild(NOxREALXX);

                            // Rows of this group follow all rows of the first group in the
                            // per-second document.
                            datas.AppendChild(Data_html);


                            // A new Hashtable is created for every row. Reusing one table across
                            // rows would make the second Add of DATATIME throw, since Hashtable
                            // rejects duplicate keys.
                            Hashtable ht_one = new Hashtable();
                            // DATATIME ends in ".000" here for the same reason as in the first
                            // group.
                            ht_one.Add("DATATIME", DateTime.Parse(dt_vl2.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            ht_one.Add("RAO", dt_vl2.Rows[i]["obdjqmjdkd"].ToString());
                            // As in the first group, CLD and EDLOAD both come from obdjsfhz.
                            ht_one.Add("CLD", dt_vl2.Rows[i]["obdjsfhz"].ToString());
                            ht_one.Add("LAMBDA", dt_vl2.Rows[i]["obdlambda"].ToString());
                            ht_one.Add("SPEED", dt_vl2.Rows[i]["obdspeed"].ToString());
                            ht_one.Add("ESPEED", dt_vl2.Rows[i]["obdrotatespeed"].ToString());
                            ht_one.Add("AIRINPUT", dt_vl2.Rows[i]["obdjql"].ToString());
                            // The same obd_id value is stamped here as in every other row of every
                            // group.
                            ht_one.Add("OBDDEVICEID", obd_id);
                            ht_one.Add("AIRINPUTPRESSURE", dt_vl2.Rows[i]["obdjqyl"].ToString());
                            ht_one.Add("EDLOAD", dt_vl2.Rows[i]["obdjsfhz"].ToString());
                            ht_one.Add("FRONTO2SENSORSIGNALDY", dt_vl2.Rows[i]["obdqycgqxh"].ToString());
                            // The two front O2 keys again both read obdqycgqxh.
                            ht_one.Add("FRONTO2SENSORSIGNALDL", dt_vl2.Rows[i]["obdqycgqxh"].ToString());

                            // JSON rows keep the same grouped order as the XML rows.
                            ht_list.Add(ht_one);

                            // Same expansion as the first group: ten slots of nine items, so 90
                            // tenth-of-a-second elements per row.
                            for (int j = 0; j < 10; j++)
                            {

                                // Nine fresh containers are made for each slot, as in the first
                                // group. Nodes from earlier slots cannot be reused, because each
                                // already has a parent and appending it again would move it out of
                                // its slot.
                                XmlElement ms_Data_html1 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html2 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html3 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html4 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html5 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html6 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html7 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html8 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html9 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_ALLSEQUENCE = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE = xmlDoc_ms.CreateElement("VALUE");

                                // The suffix from getms(j) gives each slot its own time within the
                                // second.
                                ms_ALLSEQUENCE.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE.InnerText = WORKTYPE.InnerText;
                                // i restarts at 0 in this loop, so the first type-2 row's slots
                                // are numbered 1 to 10 again, the same numbers the first group's
                                // first row used.
                                ms_SAMPLESEQUENCE.InnerText = (j + i * 10 + 1).ToString();
                                // This group never flags a row, so its slots carry 0.
                                ms_DATASIGN.InnerText = "0";
                                // The item order matches the first group exactly, beginning with
                                // REALVOLUME.
                                ms_ITEM.InnerText = "REALVOLUME";
                                ms_VALUE.InnerText = REALVOLUME.InnerText;
                                ms_Data_html1.AppendChild(ms_ALLSEQUENCE);
                                ms_Data_html1.AppendChild(ms_WORKTYPE);
                                ms_Data_html1.AppendChild(ms_SAMPLESEQUENCE);
                                ms_Data_html1.AppendChild(ms_DATASIGN);
                                ms_Data_html1.AppendChild(ms_ITEM);
                                ms_Data_html1.AppendChild(ms_VALUE);

                                // Appended to the same root as the first group's slots, after all
                                // of them, so the tenth-of-a-second document follows the same
                                // group order as the per-second one.
                                datas_ms.AppendChild(ms_Data_html1);

                                XmlElement ms_ALLSEQUENCE2 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE2 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE2 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN2 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM2 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE2 = xmlDoc_ms.CreateElement("VALUE");


                                ms_ALLSEQUENCE2.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE2.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE2.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN2.InnerText = "0";
                                // FLOWPRESSURE keeps second place in the slot.
                                ms_ITEM2.InnerText = "FLOWPRESSURE";
                                ms_VALUE2.InnerText = FLOWPRESSURE.InnerText;
                                //为了构建单条数据
                                ms_Data_html2.AppendChild(ms_ALLSEQUENCE2);
                                ms_Data_html2.AppendChild(ms_WORKTYPE2);
                                ms_Data_html2.AppendChild(ms_SAMPLESEQUENCE2);
                                ms_Data_html2.AppendChild(ms_DATASIGN2);
                                ms_Data_html2.AppendChild(ms_ITEM2);
                                ms_Data_html2.AppendChild(ms_VALUE2);

                                datas_ms.AppendChild(ms_Data_html2);

                                XmlElement ms_ALLSEQUENCE3 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE3 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE3 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN3 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM3 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE3 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE3.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE3.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE3.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN3.InnerText = "0";
                                // FLOWTEMPERATURE stays third.
                                ms_ITEM3.InnerText = "FLOWTEMPERATURE";
                                ms_VALUE3.InnerText = FLOWTEMPERATURE.InnerText;
                                ms_Data_html3.AppendChild(ms_ALLSEQUENCE3);
                                ms_Data_html3.AppendChild(ms_WORKTYPE3);
                                ms_Data_html3.AppendChild(ms_SAMPLESEQUENCE3);
                                ms_Data_html3.AppendChild(ms_DATASIGN3);
                                ms_Data_html3.AppendChild(ms_ITEM3);
                                ms_Data_html3.AppendChild(ms_VALUE3);

                                datas_ms.AppendChild(ms_Data_html3);

                                XmlElement ms_ALLSEQUENCE4 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE4 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE4 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN4 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM4 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE4 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE4.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE4.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE4.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN4.InnerText = "0";
                                // The fourth item is again the analyser O2.
                                ms_ITEM4.InnerText = "ANALYSISO2REAL";
                                ms_VALUE4.InnerText = ANALYSISO2REAL.InnerText;
                                ms_Data_html4.AppendChild(ms_ALLSEQUENCE4);
                                ms_Data_html4.AppendChild(ms_WORKTYPE4);
                                ms_Data_html4.AppendChild(ms_SAMPLESEQUENCE4);
                                ms_Data_html4.AppendChild(ms_DATASIGN4);
                                ms_Data_html4.AppendChild(ms_ITEM4);
                                ms_Data_html4.AppendChild(ms_VALUE4);

                                datas_ms.AppendChild(ms_Data_html4);

                                XmlElement ms_ALLSEQUENCE5 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE5 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE5 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN5 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM5 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE5 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE5.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE5.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE5.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN5.InnerText = "0";
                                // The fifth item copies FLOWO2REAL.
                                ms_ITEM5.InnerText = "FLOWO2REAL";
                                ms_VALUE5.InnerText = FLOWO2REAL.InnerText;
                                ms_Data_html5.AppendChild(ms_ALLSEQUENCE5);
                                ms_Data_html5.AppendChild(ms_WORKTYPE5);
                                ms_Data_html5.AppendChild(ms_SAMPLESEQUENCE5);
                                ms_Data_html5.AppendChild(ms_DATASIGN5);
                                ms_Data_html5.AppendChild(ms_ITEM5);
                                ms_Data_html5.AppendChild(ms_VALUE5);

                                datas_ms.AppendChild(ms_Data_html5);

                                XmlElement ms_ALLSEQUENCE6 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE6 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE6 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN6 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM6 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE6 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE6.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE6.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE6.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN6.InnerText = "0";
                                // The sixth item is CO2REAL.
                                ms_ITEM6.InnerText = "CO2REAL";
                                ms_VALUE6.InnerText = CO2REAL.InnerText;
                                ms_Data_html6.AppendChild(ms_ALLSEQUENCE6);
                                ms_Data_html6.AppendChild(ms_WORKTYPE6);
                                ms_Data_html6.AppendChild(ms_SAMPLESEQUENCE6);
                                ms_Data_html6.AppendChild(ms_DATASIGN6);
                                ms_Data_html6.AppendChild(ms_ITEM6);
                                ms_Data_html6.AppendChild(ms_VALUE6);

                                datas_ms.AppendChild(ms_Data_html6);

                                XmlElement ms_ALLSEQUENCE7 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE7 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE7 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN7 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM7 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE7 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE7.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE7.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE7.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN7.InnerText = "0";
                                // The seventh item is raw CO text, as in the first group.
                                ms_ITEM7.InnerText = "COREAL";
                                ms_VALUE7.InnerText = COREAL.InnerText;
                                ms_Data_html7.AppendChild(ms_ALLSEQUENCE7);
                                ms_Data_html7.AppendChild(ms_WORKTYPE7);
                                ms_Data_html7.AppendChild(ms_SAMPLESEQUENCE7);
                                ms_Data_html7.AppendChild(ms_DATASIGN7);
                                ms_Data_html7.AppendChild(ms_ITEM7);
                                ms_Data_html7.AppendChild(ms_VALUE7);

                                datas_ms.AppendChild(ms_Data_html7);

                                XmlElement ms_ALLSEQUENCE8 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE8 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE8 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN8 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM8 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE8 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE8.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE8.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE8.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN8.InnerText = "0";
                                // The eighth item is raw HC text.
                                ms_ITEM8.InnerText = "HCREAL";
                                ms_VALUE8.InnerText = HCREAL.InnerText;
                                ms_Data_html8.AppendChild(ms_ALLSEQUENCE8);
                                ms_Data_html8.AppendChild(ms_WORKTYPE8);
                                ms_Data_html8.AppendChild(ms_SAMPLESEQUENCE8);
                                ms_Data_html8.AppendChild(ms_DATASIGN8);
                                ms_Data_html8.AppendChild(ms_ITEM8);
                                ms_Data_html8.AppendChild(ms_VALUE8);

                                datas_ms.AppendChild(ms_Data_html8);

                                XmlElement ms_ALLSEQUENCE9 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE9 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE9 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN9 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM9 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE9 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE9.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE9.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE9.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN9.InnerText = "0";
                                // NOREAL closes the slot again.
                                ms_ITEM9.InnerText = "NOREAL";
                                ms_VALUE9.InnerText = NOREAL.InnerText;
                                ms_Data_html9.AppendChild(ms_ALLSEQUENCE9);
                                ms_Data_html9.AppendChild(ms_WORKTYPE9);
                                ms_Data_html9.AppendChild(ms_SAMPLESEQUENCE9);
                                ms_Data_html9.AppendChild(ms_DATASIGN9);
                                ms_Data_html9.AppendChild(ms_ITEM9);
                                ms_Data_html9.AppendChild(ms_VALUE9);

                                // With this append the slot is complete. After j reaches 9 the row
                                // has added 90 containers, the same count as in the first group.
                                datas_ms.AppendChild(ms_Data_html9);
                            }


                        }
                        // Third VMAS group: rows of source type 3, written as WORKTYPE 2. It is
                        // the only VMAS group whose DATASIGN is computed rather than fixed.
                        for (int i = 0; i < i_vl3_num; i++)
                        {
                            // This third group creates the same elements, reads the same columns
                            // and appends in the same order as the other two. Only WORKTYPE, the
                            // per-second DATASIGN and the slot DATASIGN differ.
                            XmlElement Data_html = xmlDoc.CreateElement("Data");
                            XmlElement ALLSEQUENCE = xmlDoc.CreateElement("ALLSEQUENCE");
                            XmlElement WORKTYPE = xmlDoc.CreateElement("WORKTYPE");
                            XmlElement SAMPLESEQUENCE = xmlDoc.CreateElement("SAMPLESEQUENCE");
                            XmlElement ENGINESPEED = xmlDoc.CreateElement("ENGINESPEED");
                            XmlElement HCREAL = xmlDoc.CreateElement("HCREAL");
                            XmlElement COREAL = xmlDoc.CreateElement("COREAL");
                            XmlElement CO2REAL = xmlDoc.CreateElement("CO2REAL");
                            XmlElement NOREAL = xmlDoc.CreateElement("NOREAL");
                            XmlElement ENVIROO2REAL = xmlDoc.CreateElement("ENVIROO2REAL");
                            XmlElement ANALYSISO2REAL = xmlDoc.CreateElement("ANALYSISO2REAL");
                            XmlElement FLOWO2REAL = xmlDoc.CreateElement("FLOWO2REAL");
                            XmlElement HCQUALITY = xmlDoc.CreateElement("HCQUALITY");
                            XmlElement COQUALITY = xmlDoc.CreateElement("COQUALITY");
                            XmlElement NOxQUALITY = xmlDoc.CreateElement("NOxQUALITY");
                            XmlElement STANDARDSPEED = xmlDoc.CreateElement("STANDARDSPEED");
                            XmlElement REALSPEED = xmlDoc.CreateElement("REALSPEED");
                            XmlElement TORQUE = xmlDoc.CreateElement("TORQUE");
                            XmlElement ROALPOWER = xmlDoc.CreateElement("ROALPOWER");
                            XmlElement TEMPERATURE = xmlDoc.CreateElement("TEMPERATURE");
                            XmlElement RELATIVEHUMIDITY = xmlDoc.CreateElement("RELATIVEHUMIDITY");
                            XmlElement AIRPRESSURE = xmlDoc.CreateElement("AIRPRESSURE");
                            XmlElement FLOWTEMPERATURE = xmlDoc.CreateElement("FLOWTEMPERATURE");
                            XmlElement FLOWPRESSURE = xmlDoc.CreateElement("FLOWPRESSURE");
                            XmlElement REALVOLUME = xmlDoc.CreateElement("REALVOLUME");
                            XmlElement STANDARDVOLUME = xmlDoc.CreateElement("STANDARDVOLUME");
                            XmlElement HUMIDITYCORRECT = xmlDoc.CreateElement("HUMIDITYCORRECT");
                            XmlElement DILUTIONCORRECT = xmlDoc.CreateElement("DILUTIONCORRECT");
                            XmlElement DILUTIONRATE = xmlDoc.CreateElement("DILUTIONRATE");
                            XmlElement ANALYSISPRESSURE = xmlDoc.CreateElement("ANALYSISPRESSURE");
                            XmlElement GASREALFLOW = xmlDoc.CreateElement("GASREALFLOW");
                            XmlElement LAMBDA = xmlDoc.CreateElement("LAMBDA");
                            XmlElement DATASIGN = xmlDoc.CreateElement("DATASIGN");
                            XmlElement DLOAD = xmlDoc.CreateElement("DLOAD");
                            XmlElement HCREALXX = xmlDoc.CreateElement("HCREALXX");
                            XmlElement COREALXX = xmlDoc.CreateElement("COREALXX");
                            XmlElement NOxREALXX = xmlDoc.CreateElement("NOxREALXX");

                            // Whole-second text, as in the other groups.
                            ALLSEQUENCE.InnerText = dt_vl3.Rows[i]["全程时序"].ToString();
                            // Source type 3 is written as WORKTYPE 2.
                            WORKTYPE.InnerText = "2";
                            // Numbering restarts at 1, as in the second group.
                            SAMPLESEQUENCE.InnerText = (i + 1).ToString();
                            ENGINESPEED.InnerText = dt_vl3.Rows[i]["发动机转速"].ToString();
                            HCREAL.InnerText = dt_vl3.Rows[i]["HC实时值"].ToString();
                            COREAL.InnerText = dt_vl3.Rows[i]["CO实时值"].ToString();
                            CO2REAL.InnerText = dt_vl3.Rows[i]["CO2实时值"].ToString();
                            NOREAL.InnerText = dt_vl3.Rows[i]["NO实时值"].ToString();
                            ENVIROO2REAL.InnerText = dt_vl3.Rows[i]["环境O2浓度"].ToString();
                            ANALYSISO2REAL.InnerText = dt_vl3.Rows[i]["分析仪O2实时值"].ToString();
                            FLOWO2REAL.InnerText = dt_vl3.Rows[i]["流量计O2实时值"].ToString();
                            HCQUALITY.InnerText = dt_vl3.Rows[i]["HC排放质量"].ToString();
                            COQUALITY.InnerText = dt_vl3.Rows[i]["CO排放质量"].ToString();
                            NOxQUALITY.InnerText = dt_vl3.Rows[i]["NO排放质量"].ToString();
                            // In this group these two cells are also parsed by the tolerance check
                            // below, so here they must be numeric. In the first two groups the
                            // same text passes through unparsed.
                            STANDARDSPEED.InnerText = dt_vl3.Rows[i]["标准时速"].ToString();
                            REALSPEED.InnerText = dt_vl3.Rows[i]["实时车速"].ToString();
                            TORQUE.InnerText = dt_vl3.Rows[i]["扭矩"].ToString();
                            ROALPOWER.InnerText = dt_vl3.Rows[i]["加载功率"].ToString();
                            TEMPERATURE.InnerText = dt_vl3.Rows[i]["环境温度"].ToString();
                            RELATIVEHUMIDITY.InnerText = dt_vl3.Rows[i]["相对湿度"].ToString();
                            AIRPRESSURE.InnerText = dt_vl3.Rows[i]["大气压力"].ToString();
                            FLOWTEMPERATURE.InnerText = dt_vl3.Rows[i]["流量计温度"].ToString();
                            FLOWPRESSURE.InnerText = dt_vl3.Rows[i]["流量计压力"].ToString();
                            REALVOLUME.InnerText = dt_vl3.Rows[i]["实际体积流量"].ToString();
                            STANDARDVOLUME.InnerText = dt_vl3.Rows[i]["标准体积流量"].ToString();
                            HUMIDITYCORRECT.InnerText = dt_vl3.Rows[i]["湿度修正系数"].ToString();
                            DILUTIONCORRECT.InnerText = dt_vl3.Rows[i]["稀释修正系数"].ToString();
                            DILUTIONRATE.InnerText = dt_vl3.Rows[i]["稀释比"].ToString();
                            ANALYSISPRESSURE.InnerText = dt_vl3.Rows[i]["分析仪管路压力"].ToString();
                            GASREALFLOW.InnerText = dt_vl3.Rows[i]["尾气实际排放流量"].ToString();
                            LAMBDA.InnerText = dt_vl3.Rows[i]["lambda"].ToString();
                            // DATASIGN becomes 1 when actual and standard speed differ by more
                            // than 2 in either direction. For example, 32.5 against 30 gives 2.5
                            // and "1", 27.5 against 30 also gives "1", and a difference of exactly
                            // 2.0 gives "0". Both cells must parse as floats; an empty or
                            // non-numeric cell throws and aborts the whole conversion.
                            if (Math.Abs(float.Parse(dt_vl3.Rows[i]["实时车速"].ToString()) - float.Parse(dt_vl3.Rows[i]["标准时速"].ToString())) > 2) DATASIGN.InnerText = "1";//是否超差
                            else DATASIGN.InnerText = "0";
                            // DLOAD mirrors ROALPOWER here too.
                            DLOAD.InnerText = dt_vl3.Rows[i]["加载功率"].ToString();
                            // Same correction formulas as the other VMAS groups.
                            HCREALXX.InnerText = (float.Parse(dt_vl3.Rows[i]["HC实时值"].ToString()) * float.Parse(dt_vl3.Rows[i]["稀释修正系数"].ToString())).ToString("0.00");
                            COREALXX.InnerText = (float.Parse(dt_vl3.Rows[i]["CO实时值"].ToString()) * float.Parse(dt_vl3.Rows[i]["稀释修正系数"].ToString())).ToString("0.00");
                            NOxREALXX.InnerText = (float.Parse(dt_vl3.Rows[i]["NO实时值"].ToString()) * float.Parse(dt_vl3.Rows[i]["稀释修正系数"].ToString()) * float.Parse(dt_vl3.Rows[i]["湿度修正系数"].ToString())).ToString("0.00");


                            Data_html.AppendChild(ALLSEQUENCE);
                            Data_html.AppendChild(WORKTYPE);
                            Data_html.AppendChild(SAMPLESEQUENCE);
                            Data_html.AppendChild(ENGINESPEED);
                            Data_html.AppendChild(HCREAL);
                            Data_html.AppendChild(COREAL);
                            Data_html.AppendChild(CO2REAL);
                            Data_html.AppendChild(NOREAL);
                            Data_html.AppendChild(ENVIROO2REAL);
                            Data_html.AppendChild(ANALYSISO2REAL);
                            Data_html.AppendChild(FLOWO2REAL);
                            Data_html.AppendChild(HCQUALITY);
                            Data_html.AppendChild(COQUALITY);
                            Data_html.AppendChild(NOxQUALITY);
                            Data_html.AppendChild(STANDARDSPEED);
                            Data_html.AppendChild(REALSPEED);
                            Data_html.AppendChild(TORQUE);
                            Data_html.AppendChild(ROALPOWER);
                            Data_html.AppendChild(TEMPERATURE);
                            Data_html.AppendChild(RELATIVEHUMIDITY);
                            Data_html.AppendChild(AIRPRESSURE);
                            Data_html.AppendChild(FLOWTEMPERATURE);
                            Data_html.AppendChild(FLOWPRESSURE);
                            Data_html.AppendChild(REALVOLUME);
                            Data_html.AppendChild(STANDARDVOLUME);
                            Data_html.AppendChild(HUMIDITYCORRECT);
                            Data_html.AppendChild(DILUTIONCORRECT);
                            Data_html.AppendChild(DILUTIONRATE);
                            Data_html.AppendChild(ANALYSISPRESSURE);
                            Data_html.AppendChild(GASREALFLOW);
                            Data_html.AppendChild(LAMBDA);
                            // DATASIGN keeps its place between LAMBDA and DLOAD, so the flag sits
                            // in the same position in every VMAS Data element, whether computed or
                            // fixed.
                            Data_html.AppendChild(DATASIGN);
                            Data_html.AppendChild(DLOAD);
                            Data_html.AppendChild(HCREALXX);
                            Data_html.AppendChild(COREALXX);
                            Data_html.AppendChild(NOxREALXX);

                            // Third-group rows follow all rows of the first two groups in the
                            // per-second document.
                            datas.AppendChild(Data_html);

                            // This OBD row object is built the same way as in the first two
                            // groups.
                            Hashtable ht_one = new Hashtable();
                            // DATATIME parses text that was already cut to whole seconds, so this
                            // group's JSON times also end in .000.
                            ht_one.Add("DATATIME", DateTime.Parse(dt_vl3.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            ht_one.Add("RAO", dt_vl3.Rows[i]["obdjqmjdkd"].ToString());
                            // CLD and EDLOAD again share obdjsfhz.
                            ht_one.Add("CLD", dt_vl3.Rows[i]["obdjsfhz"].ToString());
                            ht_one.Add("LAMBDA", dt_vl3.Rows[i]["obdlambda"].ToString());
                            ht_one.Add("SPEED", dt_vl3.Rows[i]["obdspeed"].ToString());
                            ht_one.Add("ESPEED", dt_vl3.Rows[i]["obdrotatespeed"].ToString());
                            ht_one.Add("AIRINPUT", dt_vl3.Rows[i]["obdjql"].ToString());
                            ht_one.Add("OBDDEVICEID", obd_id);
                            ht_one.Add("AIRINPUTPRESSURE", dt_vl3.Rows[i]["obdjqyl"].ToString());
                            ht_one.Add("EDLOAD", dt_vl3.Rows[i]["obdjsfhz"].ToString());
                            ht_one.Add("FRONTO2SENSORSIGNALDY", dt_vl3.Rows[i]["obdqycgqxh"].ToString());
                            ht_one.Add("FRONTO2SENSORSIGNALDL", dt_vl3.Rows[i]["obdqycgqxh"].ToString());

                            // After the three group loops, ht_list holds one object per row of
                            // dt_vl0, then dt_vl2, then dt_vl3. So the JSON follows the same group
                            // order as both XML documents.
                            ht_list.Add(ht_one);

                            // Ten slots per row here too, each copying the flag computed above.
                            for (int j = 0; j < 10; j++)
                            {

                                // Slot containers are created fresh for each row, as in the other
                                // groups.
                                XmlElement ms_Data_html1 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html2 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html3 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html4 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html5 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html6 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html7 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html8 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html9 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_ALLSEQUENCE = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE.InnerText = WORKTYPE.InnerText;
                                // Numbers restart at 1 for this group's first row: the j + i*10 +
                                // 1 scheme uses the index within dt_vl3.
                                ms_SAMPLESEQUENCE.InnerText = (j + i * 10 + 1).ToString();
                                // Unlike the first two VMAS groups, these slots copy the row's
                                // DATASIGN. A second flagged as out of tolerance therefore marks
                                // all ninety of its tenth-of-a-second elements as well.
                                ms_DATASIGN.InnerText = DATASIGN.InnerText;
                                ms_ITEM.InnerText = "REALVOLUME";
                                ms_VALUE.InnerText = REALVOLUME.InnerText;
                                ms_Data_html1.AppendChild(ms_ALLSEQUENCE);
                                ms_Data_html1.AppendChild(ms_WORKTYPE);
                                ms_Data_html1.AppendChild(ms_SAMPLESEQUENCE);
                                ms_Data_html1.AppendChild(ms_DATASIGN);
                                ms_Data_html1.AppendChild(ms_ITEM);
                                ms_Data_html1.AppendChild(ms_VALUE);

                                datas_ms.AppendChild(ms_Data_html1);

                                XmlElement ms_ALLSEQUENCE2 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE2 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE2 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN2 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM2 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE2 = xmlDoc_ms.CreateElement("VALUE");


                                ms_ALLSEQUENCE2.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE2.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE2.InnerText = (j + i * 10 + 1).ToString();
                                // Every item copies the flag, not only the first, so all nine
                                // items of a flagged second carry 1.
                                ms_DATASIGN2.InnerText = DATASIGN.InnerText;
                                ms_ITEM2.InnerText = "FLOWPRESSURE";
                                ms_VALUE2.InnerText = FLOWPRESSURE.InnerText;
                                //为了构建单条数据
                                ms_Data_html2.AppendChild(ms_ALLSEQUENCE2);
                                ms_Data_html2.AppendChild(ms_WORKTYPE2);
                                ms_Data_html2.AppendChild(ms_SAMPLESEQUENCE2);
                                ms_Data_html2.AppendChild(ms_DATASIGN2);
                                ms_Data_html2.AppendChild(ms_ITEM2);
                                ms_Data_html2.AppendChild(ms_VALUE2);

                                datas_ms.AppendChild(ms_Data_html2);

                                XmlElement ms_ALLSEQUENCE3 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE3 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE3 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN3 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM3 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE3 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE3.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE3.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE3.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN3.InnerText = DATASIGN.InnerText;
                                ms_ITEM3.InnerText = "FLOWTEMPERATURE";
                                ms_VALUE3.InnerText = FLOWTEMPERATURE.InnerText;
                                ms_Data_html3.AppendChild(ms_ALLSEQUENCE3);
                                ms_Data_html3.AppendChild(ms_WORKTYPE3);
                                ms_Data_html3.AppendChild(ms_SAMPLESEQUENCE3);
                                ms_Data_html3.AppendChild(ms_DATASIGN3);
                                ms_Data_html3.AppendChild(ms_ITEM3);
                                ms_Data_html3.AppendChild(ms_VALUE3);

                                datas_ms.AppendChild(ms_Data_html3);

                                XmlElement ms_ALLSEQUENCE4 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE4 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE4 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN4 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM4 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE4 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE4.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE4.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE4.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN4.InnerText = DATASIGN.InnerText;
                                ms_ITEM4.InnerText = "ANALYSISO2REAL";
                                ms_VALUE4.InnerText = ANALYSISO2REAL.InnerText;
                                ms_Data_html4.AppendChild(ms_ALLSEQUENCE4);
                                ms_Data_html4.AppendChild(ms_WORKTYPE4);
                                ms_Data_html4.AppendChild(ms_SAMPLESEQUENCE4);
                                ms_Data_html4.AppendChild(ms_DATASIGN4);
                                ms_Data_html4.AppendChild(ms_ITEM4);
                                ms_Data_html4.AppendChild(ms_VALUE4);

                                datas_ms.AppendChild(ms_Data_html4);

                                XmlElement ms_ALLSEQUENCE5 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE5 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE5 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN5 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM5 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE5 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE5.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE5.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE5.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN5.InnerText = DATASIGN.InnerText;
                                ms_ITEM5.InnerText = "FLOWO2REAL";
                                ms_VALUE5.InnerText = FLOWO2REAL.InnerText;
                                ms_Data_html5.AppendChild(ms_ALLSEQUENCE5);
                                ms_Data_html5.AppendChild(ms_WORKTYPE5);
                                ms_Data_html5.AppendChild(ms_SAMPLESEQUENCE5);
                                ms_Data_html5.AppendChild(ms_DATASIGN5);
                                ms_Data_html5.AppendChild(ms_ITEM5);
                                ms_Data_html5.AppendChild(ms_VALUE5);

                                datas_ms.AppendChild(ms_Data_html5);

                                XmlElement ms_ALLSEQUENCE6 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE6 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE6 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN6 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM6 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE6 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE6.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE6.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE6.InnerText = (j + i * 10 + 1).ToString();
                                // The CO2REAL item also carries the row's flag, as every item of
                                // this group does.
                                ms_DATASIGN6.InnerText = DATASIGN.InnerText;
                                ms_ITEM6.InnerText = "CO2REAL";
                                ms_VALUE6.InnerText = CO2REAL.InnerText;
                                ms_Data_html6.AppendChild(ms_ALLSEQUENCE6);
                                ms_Data_html6.AppendChild(ms_WORKTYPE6);
                                ms_Data_html6.AppendChild(ms_SAMPLESEQUENCE6);
                                ms_Data_html6.AppendChild(ms_DATASIGN6);
                                ms_Data_html6.AppendChild(ms_ITEM6);
                                ms_Data_html6.AppendChild(ms_VALUE6);

                                datas_ms.AppendChild(ms_Data_html6);

                                XmlElement ms_ALLSEQUENCE7 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE7 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE7 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN7 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM7 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE7 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE7.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE7.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE7.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN7.InnerText = DATASIGN.InnerText;
                                ms_ITEM7.InnerText = "COREAL";
                                ms_VALUE7.InnerText = COREAL.InnerText;
                                ms_Data_html7.AppendChild(ms_ALLSEQUENCE7);
                                ms_Data_html7.AppendChild(ms_WORKTYPE7);
                                ms_Data_html7.AppendChild(ms_SAMPLESEQUENCE7);
                                ms_Data_html7.AppendChild(ms_DATASIGN7);
                                ms_Data_html7.AppendChild(ms_ITEM7);
                                ms_Data_html7.AppendChild(ms_VALUE7);

                                datas_ms.AppendChild(ms_Data_html7);

                                XmlElement ms_ALLSEQUENCE8 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE8 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE8 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN8 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM8 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE8 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE8.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE8.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE8.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN8.InnerText = DATASIGN.InnerText;
                                ms_ITEM8.InnerText = "HCREAL";
                                ms_VALUE8.InnerText = HCREAL.InnerText;
                                ms_Data_html8.AppendChild(ms_ALLSEQUENCE8);
                                ms_Data_html8.AppendChild(ms_WORKTYPE8);
                                ms_Data_html8.AppendChild(ms_SAMPLESEQUENCE8);
                                ms_Data_html8.AppendChild(ms_DATASIGN8);
                                ms_Data_html8.AppendChild(ms_ITEM8);
                                ms_Data_html8.AppendChild(ms_VALUE8);

                                datas_ms.AppendChild(ms_Data_html8);

                                XmlElement ms_ALLSEQUENCE9 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE9 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE9 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN9 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM9 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE9 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE9.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE9.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE9.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN9.InnerText = DATASIGN.InnerText;
                                ms_ITEM9.InnerText = "NOREAL";
                                ms_VALUE9.InnerText = NOREAL.InnerText;
                                ms_Data_html9.AppendChild(ms_ALLSEQUENCE9);
                                ms_Data_html9.AppendChild(ms_WORKTYPE9);
                                ms_Data_html9.AppendChild(ms_SAMPLESEQUENCE9);
                                ms_Data_html9.AppendChild(ms_DATASIGN9);
                                ms_Data_html9.AppendChild(ms_ITEM9);
                                ms_Data_html9.AppendChild(ms_VALUE9);

                                // This is the last append of the last VMAS group. After it the
                                // loops end, the switch breaks, and the two documents are
                                // converted.
                                datas_ms.AppendChild(ms_Data_html9);
                            }
                        }
                        // break leaves the switch and runs the conversion and serialization that
                        // follow it. That code is shared by every supported method.
                        break;

                    // No split tables are made and dt_process is not rewritten here. Each row is
                    // turned into all three outputs as soon as it is read, so all three follow
                    // source order.
                    case "SDS":
                        // SDS keeps rows in source order and writes the source work type
                        // unchanged. Each counter numbers the rows of one type.
                        int i_s0_num = 0;
                        // There is one counter per allowed type, 0 to 4. Each holds how many rows
                        // of its type have been seen, including the current one once it has been
                        // incremented below.
                        int i_s1_num = 0;
                        int i_s2_num = 0;
                        int i_s3_num = 0;
                        int i_s4_num = 0;
                        // The first source row is skipped in this branch too.
                        for (int i = 1; i < dt_process.Rows.Count; i++)
                        {
                            // Every row after the first produces a Data element, including rows
                            // whose type matches no counter below.
                            XmlElement Data_html1 = xmlDoc.CreateElement("Data");
                            XmlElement ALLSEQUENCE = xmlDoc.CreateElement("ALLSEQUENCE");

                            // The row is formatted to whole seconds here instead of in dt_process,
                            // so this branch leaves the caller's table unchanged. The slot
                            // timestamps still get exactly one fractional part.
                            ALLSEQUENCE.InnerText = Convert.ToDateTime(dt_process.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"); ;


                            // WORKTYPE is created in xmlDoc and gets the trimmed source code. The
                            // switches below and the slot loop read that code back from this
                            // element rather than from the cell.
                            XmlElement WORKTYPE = xmlDoc.CreateElement("WORKTYPE");
                            // The trimmed source type goes straight into WORKTYPE, with no
                            // remapping.
                            WORKTYPE.InnerText = dt_process.Rows[i]["时序类别"].ToString().Trim();
                            XmlElement SAMPLESEQUENCE = xmlDoc.CreateElement("SAMPLESEQUENCE");
                            // The nth row of a given type gets SAMPLESEQUENCE n, so numbering
                            // restarts at 1 for each type; for example, types 0, 0, 1, 0 give 1,
                            // 2, 1, 3. A type outside 0–4 leaves SAMPLESEQUENCE empty.
                            switch (WORKTYPE.InnerText)
                            {
                                // In SDS, type 0 has its own counter. In VMAS, types 0 and 1 share
                                // one group.
                                case "0":
                                    // The counter is incremented before use, so the first row of
                                    // type 0 is numbered 1 and the third is numbered 3.
                                    i_s0_num++;
                                    SAMPLESEQUENCE.InnerText = i_s0_num.ToString();
                                    break;
                                case "1":
                                    i_s1_num++;
                                    SAMPLESEQUENCE.InnerText = i_s1_num.ToString();
                                    break;
                                case "2":
                                    i_s2_num++;
                                    SAMPLESEQUENCE.InnerText = i_s2_num.ToString();
                                    break;
                                case "3":
                                    i_s3_num++;
                                    SAMPLESEQUENCE.InnerText = i_s3_num.ToString();
                                    break;
                                case "4":
                                    i_s4_num++;
                                    SAMPLESEQUENCE.InnerText = i_s4_num.ToString();
                                    break;
                            }
                            

                            // Gas readings are trimmed text and are never parsed. A non-numeric
                            // cell is passed through instead of aborting the conversion.
                            XmlElement HC = xmlDoc.CreateElement("HC");
                            // Trim removes spaces around the cell text, so " 12.5 " becomes
                            // "12.5". VMAS and JZJS copy their values without trimming, while SDS
                            // and ZYJS trim every value.
                            HC.InnerText = dt_process.Rows[i]["HC"].ToString().Trim();
                            XmlElement CO = xmlDoc.CreateElement("CO");
                            CO.InnerText = dt_process.Rows[i]["CO"].ToString().Trim();
                            XmlElement O2 = xmlDoc.CreateElement("O2");
                            O2.InnerText = dt_process.Rows[i]["O2"].ToString().Trim();
                            XmlElement CO2 = xmlDoc.CreateElement("CO2");
                            CO2.InnerText = dt_process.Rows[i]["CO2"].ToString().Trim();
                            XmlElement LANBDAMP = xmlDoc.CreateElement("LANBDAMP");
                            // LANBDAMP is filled from 过量空气系数 and has no slot item.
                            LANBDAMP.InnerText = dt_process.Rows[i]["过量空气系数"].ToString().Trim();
                            XmlElement RATE = xmlDoc.CreateElement("RATE");
                            // RATE takes its text from 转速. Like LANBDAMP and OILTEMP, it appears
                            // only in the per-second document.
                            RATE.InnerText = dt_process.Rows[i]["转速"].ToString().Trim();
                            XmlElement DATASIGN = xmlDoc.CreateElement("DATASIGN");
                            // SDS never flags a row. DATASIGN is 0 here and in every slot of this
                            // branch.
                            DATASIGN.InnerText = "0";
                            XmlElement OILTEMP = xmlDoc.CreateElement("OILTEMP");
                            // OILTEMP reads 油温 and is appended after DATASIGN, as the last child
                            // of the SDS element.
                            OILTEMP.InnerText = dt_process.Rows[i]["油温"].ToString().Trim();

                            Data_html1.AppendChild(ALLSEQUENCE);
                            Data_html1.AppendChild(WORKTYPE);
                            Data_html1.AppendChild(SAMPLESEQUENCE);
                            Data_html1.AppendChild(HC);
                            Data_html1.AppendChild(CO);
                            Data_html1.AppendChild(O2);
                            Data_html1.AppendChild(CO2);
                            Data_html1.AppendChild(LANBDAMP);
                            Data_html1.AppendChild(RATE);
                            // In SDS, DATASIGN sits between RATE and OILTEMP. It is not at the end
                            // as in JZJS and ZYJS, nor before DLOAD as in VMAS.
                            Data_html1.AppendChild(DATASIGN);
                            Data_html1.AppendChild(OILTEMP);

                            // Rows are appended in source order, not grouped by type as in VMAS.
                            datas.AppendChild(Data_html1);

                            // A fresh Hashtable is created for each row, since a key may be added
                            // only once per table.
                            Hashtable ht_one = new Hashtable();
                            // SDS does not rewrite dt_process. DATATIME is therefore parsed from
                            // the untruncated source value and keeps any milliseconds the source
                            // had, while ALLSEQUENCE for the same row is cut to whole seconds.
                            ht_one.Add("DATATIME", DateTime.Parse(dt_process.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            // SDS uses the same OBD key set as VMAS. JZJS and ZYJS use a different
                            // set and read different obd* columns.
                            ht_one.Add("OBDDEVICEID", obd_id);
                            ht_one.Add("RAO", dt_process.Rows[i]["obdjqmjdkd"].ToString());
                            // In this branch too, CLD and EDLOAD both read obdjsfhz.
                            ht_one.Add("CLD", dt_process.Rows[i]["obdjsfhz"].ToString());
                            ht_one.Add("LAMBDA", dt_process.Rows[i]["obdlambda"].ToString());
                            ht_one.Add("SPEED", dt_process.Rows[i]["obdspeed"].ToString());
                            ht_one.Add("ESPEED", dt_process.Rows[i]["obdrotatespeed"].ToString());
                            ht_one.Add("AIRINPUT", dt_process.Rows[i]["obdjql"].ToString());
                            ht_one.Add("AIRINPUTPRESSURE", dt_process.Rows[i]["obdjqyl"].ToString());
                            ht_one.Add("EDLOAD", dt_process.Rows[i]["obdjsfhz"].ToString());
                            ht_one.Add("FRONTO2SENSORSIGNALDY", dt_process.Rows[i]["obdqycgqxh"].ToString());
                            // The DY and DL keys both read obdqycgqxh here as well, bringing the
                            // SDS object to twelve keys.
                            ht_one.Add("FRONTO2SENSORSIGNALDL", dt_process.Rows[i]["obdqycgqxh"].ToString());

                            // One JSON object per accepted row, in the same order as the
                            // per-second XML.
                            ht_list.Add(ht_one);



                            // There are ten slots per SDS row. Each slot repeats the four gas
                            // readings with a timestamp that steps by getms(j).
                            for (int j = 0; j < 10; j++)
                            {
                                // Four items per slot (HC, CO, O2, CO2), so each SDS row adds 40
                                // tenth-of-a-second elements. LANBDAMP, RATE and OILTEMP appear
                                // only per second.
                                XmlElement ms_Data_html1 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html2 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html3 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html4 = xmlDoc_ms.CreateElement("Data");
                                // Computed once per slot and shared by its four items, so all
                                // items of one slot carry the same number. It stays empty for a
                                // type outside 0–4.
                                string sample_sequence = "";
                                switch (WORKTYPE.InnerText)
                                {
                                    case "0":
                                        sample_sequence = (j + i_s0_num * 10 + 1).ToString();
                                        break;
                                    case "1":
                                        sample_sequence = (j + i_s1_num * 10 + 1).ToString();
                                        break;
                                    case "2":
                                        sample_sequence = (j + i_s2_num * 10 + 1).ToString();
                                        break;
                                    case "3":
                                        sample_sequence = (j + i_s3_num * 10 + 1).ToString();
                                        break;
                                    case "4":
                                        sample_sequence = (j + i_s4_num * 10 + 1).ToString();
                                        break;
                                }
                                // These are the six children of the HC item. Every item needs its
                                // own six, because a node can belong to only one container.
                                XmlElement ms_ALLSEQUENCE = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE = xmlDoc_ms.CreateElement("VALUE");

                                // ALLSEQUENCE holds whole seconds only, so the suffix adds the
                                // only fractional part.
                                ms_ALLSEQUENCE.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                // The slot WORKTYPE copies the per-second element's text, so the
                                // two documents always show the same code for a row.
                                ms_WORKTYPE.InnerText = WORKTYPE.InnerText;
                                // ITEM is set before SAMPLESEQUENCE here, unlike in VMAS. The
                                // append calls below decide the child order, so the output order
                                // is the same as elsewhere.
                                ms_ITEM.InnerText = "HC";
                                ms_SAMPLESEQUENCE.InnerText = sample_sequence;
                                // This is a literal 0, not a copy of DATASIGN. The two are equal
                                // because the per-second value is also a literal 0.
                                ms_DATASIGN.InnerText = "0";
                                // Slot values repeat the per-second reading. The ten slots of one
                                // second differ only in their timestamp suffix.
                                ms_VALUE.InnerText = HC.InnerText;

                                ms_Data_html1.AppendChild(ms_ALLSEQUENCE);
                                ms_Data_html1.AppendChild(ms_WORKTYPE);
                                ms_Data_html1.AppendChild(ms_SAMPLESEQUENCE);
                                ms_Data_html1.AppendChild(ms_DATASIGN);
                                ms_Data_html1.AppendChild(ms_ITEM);
                                ms_Data_html1.AppendChild(ms_VALUE);

                                //为了构建单条数据
                                datas_ms.AppendChild(ms_Data_html1);


                                // These are the six children of the CO item.
                                XmlElement ms_ALLSEQUENCE2 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE2 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE2 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN2 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM2 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE2 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE2.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE2.InnerText = WORKTYPE.InnerText;
                                // CO is the second item. SDS slots hold HC, CO, O2 and CO2, in
                                // that order.
                                ms_ITEM2.InnerText = "CO";
                                ms_SAMPLESEQUENCE2.InnerText = sample_sequence;
                                ms_DATASIGN2.InnerText = "0";
                                // The CO text is the trimmed per-second value.
                                ms_VALUE2.InnerText = CO.InnerText;
                                //为了构建单条数据
                                ms_Data_html2.AppendChild(ms_ALLSEQUENCE2);
                                ms_Data_html2.AppendChild(ms_WORKTYPE2);
                                ms_Data_html2.AppendChild(ms_SAMPLESEQUENCE2);
                                ms_Data_html2.AppendChild(ms_DATASIGN2);
                                ms_Data_html2.AppendChild(ms_ITEM2);
                                ms_Data_html2.AppendChild(ms_VALUE2);

                                datas_ms.AppendChild(ms_Data_html2);

                                XmlElement ms_ALLSEQUENCE3 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE3 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE3 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN3 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM3 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE3 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE3.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE3.InnerText = WORKTYPE.InnerText;
                                // O2 is the third item.
                                ms_ITEM3.InnerText = "O2";
                                ms_SAMPLESEQUENCE3.InnerText = sample_sequence;
                                ms_DATASIGN3.InnerText = "0";
                                // The O2 value is the trimmed text read from the O2 column.
                                ms_VALUE3.InnerText = O2.InnerText;
                                ms_Data_html3.AppendChild(ms_ALLSEQUENCE3);
                                ms_Data_html3.AppendChild(ms_WORKTYPE3);
                                ms_Data_html3.AppendChild(ms_SAMPLESEQUENCE3);
                                ms_Data_html3.AppendChild(ms_DATASIGN3);
                                ms_Data_html3.AppendChild(ms_ITEM3);
                                ms_Data_html3.AppendChild(ms_VALUE3);

                                datas_ms.AppendChild(ms_Data_html3);

                                XmlElement ms_ALLSEQUENCE4 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE4 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE4 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN4 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM4 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE4 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE4.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE4.InnerText = WORKTYPE.InnerText;
                                // CO2 is the fourth and last item.
                                ms_ITEM4.InnerText = "CO2";
                                ms_SAMPLESEQUENCE4.InnerText = sample_sequence;
                                ms_DATASIGN4.InnerText = "0";
                                ms_VALUE4.InnerText = CO2.InnerText;
                                ms_Data_html4.AppendChild(ms_ALLSEQUENCE4);
                                ms_Data_html4.AppendChild(ms_WORKTYPE4);
                                ms_Data_html4.AppendChild(ms_SAMPLESEQUENCE4);
                                ms_Data_html4.AppendChild(ms_DATASIGN4);
                                ms_Data_html4.AppendChild(ms_ITEM4);
                                ms_Data_html4.AppendChild(ms_VALUE4);

                                // The fourth item closes the slot. Ten slots give 40 containers
                                // for each SDS row.
                                datas_ms.AppendChild(ms_Data_html4);
                            }
                        }
                        // End of SDS. The counters are not used again after this point.
                        break;

                    case "JZJS":
                        
                        // JZJS splits rows into five stage tables first. The output is therefore
                        // grouped by stage rather than in time order.
                        DataTable dt_type1 = dt_process.Clone();
                        DataTable dt_type2 = dt_process.Clone();
                        DataTable dt_type3 = dt_process.Clone();
                        DataTable dt_type4 = dt_process.Clone();
                        DataTable dt_type5 = dt_process.Clone();

                        // These counts are kept in step with ImportRow below. Each one bounds one
                        // of the five write loops and is never changed after the split.
                        int i_type1 = 0;
                        int i_type2 = 0;
                        int i_type3 = 0;
                        int i_type4 = 0;
                        int i_type5 = 0;
                        // The loop starts at 1, so the first source row never reaches any JZJS
                        // group.
                        for (int i = 1; i < dt_process.Rows.Count; i++)
                        {
                            // The code is read and trimmed before the timestamp rewrite. The
                            // comparisons below are exact string matches, so a value such as "01"
                            // would not match "1" and its row would be dropped.
                            string worktype1 = dt_process.Rows[i]["时序类别"].ToString().Trim();
                            // As in VMAS, the timestamp is cut to whole seconds inside the
                            // caller's table before the row is imported.
                            dt_process.Rows[i]["全程时序"] = Convert.ToDateTime(dt_process.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                            // Mapping from source type to uploaded WORKTYPE: 1 → 0, 2 → 1, 3 and 4
                            // → 2, 5 and 6 → 3, 7 and 8 → 4. Rows of type 0, or any other value,
                            // are dropped from all three outputs.
                            if (worktype1 == "1")
                            {
                                // Groups one and two each take a single source type. The other
                                // three groups take a pair of types each.
                                i_type1++;
                                dt_type1.ImportRow(dt_process.Rows[i]); ;
                            }
                            else if (worktype1 == "2")
                            {
                                i_type2++;
                                dt_type2.ImportRow(dt_process.Rows[i]);
                            }
                            else if (worktype1 == "3" || worktype1 == "4")
                            {
                                // Types 3 and 4 share dt_type3 and keep their source order within
                                // it, so rows of the two types can be interleaved.
                                i_type3++;
                                dt_type3.ImportRow(dt_process.Rows[i]);
                            }
                            else if (worktype1 == "5" || worktype1 == "6")
                            {
                                // Types 5 and 6 share dt_type4 in the same way.
                                i_type4++;
                                dt_type4.ImportRow(dt_process.Rows[i]);
                            }
                            else if (worktype1 == "7" || worktype1 == "8")
                            {
                                // Types 7 and 8 share dt_type5. Any code outside 1–8 matches no
                                // branch and the row is left out.
                                i_type5++;
                                dt_type5.ImportRow(dt_process.Rows[i]);
                            }
                        }
                        // First JZJS group: source type 1, written as WORKTYPE 0.
                        for (int i = 0; i < i_type1; i++)
                        {
                            // This is the first JZJS write loop. Its per-second element has twelve
                            // children, against thirty-six in VMAS.
                            XmlElement Data_html1 = xmlDoc.CreateElement("Data");
                            XmlElement ALLSEQUENCE1 = xmlDoc.CreateElement("ALLSEQUENCE");
                            // The text is already "yyyy-MM-dd HH:mm:ss" from the split loop.
                            ALLSEQUENCE1.InnerText = dt_type1.Rows[i]["全程时序"].ToString();
                            XmlElement WORKTYPE1 = xmlDoc.CreateElement("WORKTYPE");
                            // Source type 1 is written as WORKTYPE 0.
                            WORKTYPE1.InnerText = "0";
                            XmlElement SAMPLESEQUENCE1 = xmlDoc.CreateElement("SAMPLESEQUENCE");
                            // Rows are numbered from 1 within each group, as in VMAS.
                            SAMPLESEQUENCE1.InnerText = (i + 1).ToString();
                            XmlElement REALSPEED1 = xmlDoc.CreateElement("REALSPEED");
                            // JZJS reads different column names from VMAS (车速, 扭力, 转速, 功率). A
                            // table prepared for one method fails with a missing-column exception
                            // in the other.
                            REALSPEED1.InnerText = dt_type1.Rows[i]["车速"].ToString();
                            XmlElement TORQUE1 = xmlDoc.CreateElement("TORQUE");
                            // Torque comes from 扭力.
                            TORQUE1.InnerText = dt_type1.Rows[i]["扭力"].ToString();
                            XmlElement ENGINESPEED1 = xmlDoc.CreateElement("ENGINESPEED");
                            // ENGINESPEED reads 转速 here, while VMAS and ZYJS read 发动机转速 for the
                            // same tag.
                            ENGINESPEED1.InnerText = dt_type1.Rows[i]["转速"].ToString();
                            XmlElement DLOAD1 = xmlDoc.CreateElement("DLOAD");
                            DLOAD1.InnerText = dt_type1.Rows[i]["功率"].ToString();
                            XmlElement OPACITYSMOKE1 = xmlDoc.CreateElement("OPACITYSMOKE");
                            // Opacity and the light absorption coefficient are copied as text, and
                            // both are reused as slot items below.
                            OPACITYSMOKE1.InnerText = dt_type1.Rows[i]["不透光度"].ToString();
                            XmlElement LIGHTABSORB1 = xmlDoc.CreateElement("LIGHTABSORB");
                            LIGHTABSORB1.InnerText = dt_type1.Rows[i]["光吸收系数K"].ToString();
                            XmlElement NOx1 = xmlDoc.CreateElement("NOx");
                            // NOx is copied as text and reused as the last slot item.
                            NOx1.InnerText = dt_type1.Rows[i]["NOx"].ToString();
                            XmlElement CO21 = xmlDoc.CreateElement("CO2");
                            CO21.InnerText = dt_type1.Rows[i]["CO2"].ToString();
                            XmlElement DATASIGN1 = xmlDoc.CreateElement("DATASIGN");
                            // DATASIGN is fixed at 0 in every JZJS group and slot.
                            DATASIGN1.InnerText = "0";

                            // Append order is time, type, sequence, speed, torque, engine speed,
                            // load, opacity, absorption, NOx, CO2, flag. DATASIGN is the last
                            // child in JZJS.
                            Data_html1.AppendChild(ALLSEQUENCE1);
                            Data_html1.AppendChild(WORKTYPE1);
                            Data_html1.AppendChild(SAMPLESEQUENCE1);
                            Data_html1.AppendChild(REALSPEED1);
                            Data_html1.AppendChild(TORQUE1);
                            Data_html1.AppendChild(ENGINESPEED1);
                            Data_html1.AppendChild(DLOAD1);
                            Data_html1.AppendChild(OPACITYSMOKE1);
                            Data_html1.AppendChild(LIGHTABSORB1);
                            Data_html1.AppendChild(NOx1);
                            Data_html1.AppendChild(CO21);
                            Data_html1.AppendChild(DATASIGN1);

                            // Type-1 rows are written before every other JZJS group.
                            datas.AppendChild(Data_html1);

                            // A fresh Hashtable per row holds the JZJS key set of fifteen keys,
                            // three more than the twelve of VMAS and SDS.
                            Hashtable ht_one = new Hashtable();
                            // Milliseconds are always ".000" here, because the source text was
                            // truncated before the row was imported.
                            ht_one.Add("DATATIME", DateTime.Parse(dt_type1.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            ht_one.Add("OBDDEVICEID", obd_id);
                            // This is the JZJS/ZYJS key set. The JSON key DLOAD comes from
                            // obdpower and is independent of the XML DLOAD element, which comes
                            // from 功率.
                            ht_one.Add("AGO", dt_type1.Rows[i]["obdymkd"].ToString());
                            // SPEED and ESPEED read obdspeed and obdrotatespeed, as in VMAS. The
                            // remaining keys here belong to this key set only.
                            ht_one.Add("SPEED", dt_type1.Rows[i]["obdspeed"].ToString());
                            ht_one.Add("DLOAD", dt_type1.Rows[i]["obdpower"].ToString());
                            ht_one.Add("ESPEED", dt_type1.Rows[i]["obdrotatespeed"].ToString());
                            // AIRINPUT reads obdjql in both key sets.
                            ht_one.Add("AIRINPUT", dt_type1.Rows[i]["obdjql"].ToString());
                            ht_one.Add("SCP", dt_type1.Rows[i]["obdzyyl"].ToString());
                            ht_one.Add("OILWEAR", dt_type1.Rows[i]["obdhyl"].ToString());
                            ht_one.Add("NOMIC", dt_type1.Rows[i]["obdnond"].ToString());
                            ht_one.Add("UREAJET", dt_type1.Rows[i]["obdnspsl"].ToString());
                            ht_one.Add("GASTEMP", dt_type1.Rows[i]["obdwd"].ToString());
                            ht_one.Add("DCPD", dt_type1.Rows[i]["obdklbjqyc"].ToString());
                            ht_one.Add("EGRO", dt_type1.Rows[i]["obdEGRkd"].ToString());
                            ht_one.Add("OILJETP", dt_type1.Rows[i]["obdrypsyl"].ToString());

                            // JSON objects follow the same group order as the XML documents.
                            ht_list.Add(ht_one);


                            // Each type-1 row gets ten slots of eight items.
                            for (int j = 0; j < 10; j++)
                            {
                                // Eight items per slot, so each JZJS row adds 80 tenth-of-a-second
                                // elements.
                                XmlElement ms_Data_html1 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html2 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html3 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html4 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html5 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html6 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html7 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html8 = xmlDoc_ms.CreateElement("Data");

                                XmlElement ms_ALLSEQUENCE = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE = xmlDoc_ms.CreateElement("VALUE");

                                // The slot timestamp rule is the same as in VMAS: whole seconds
                                // plus getms(j).
                                ms_ALLSEQUENCE.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE.InnerText = WORKTYPE1.InnerText;
                                // Slot numbering is j + i*10 + 1, as in VMAS; for example, the
                                // fifth type-1 row (i = 4) covers 41 to 50.
                                ms_SAMPLESEQUENCE.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN.InnerText = "0";
                                // LIGHTABSORB is the first JZJS item. The order is LIGHTABSORB,
                                // OPACITYSMOKE, TORQUE, REALSPEED, TEMPERATURE, RH, PRESSURE, NOx.
                                ms_ITEM.InnerText = "LIGHTABSORB";
                                ms_VALUE.InnerText = LIGHTABSORB1.InnerText;

                                ms_Data_html1.AppendChild(ms_ALLSEQUENCE);
                                ms_Data_html1.AppendChild(ms_WORKTYPE);
                                ms_Data_html1.AppendChild(ms_SAMPLESEQUENCE);
                                ms_Data_html1.AppendChild(ms_DATASIGN);
                                ms_Data_html1.AppendChild(ms_ITEM);
                                ms_Data_html1.AppendChild(ms_VALUE);

                                // Each container is appended once its children are attached,
                                // keeping the slot's items next to each other.
                                datas_ms.AppendChild(ms_Data_html1);


                                XmlElement ms_ALLSEQUENCE2 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE2 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE2 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN2 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM2 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE2 = xmlDoc_ms.CreateElement("VALUE");


                                ms_ALLSEQUENCE2.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE2.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE2.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN2.InnerText = "0";
                                // The second item is opacity.
                                ms_ITEM2.InnerText = "OPACITYSMOKE";
                                ms_VALUE2.InnerText = OPACITYSMOKE1.InnerText;
                                //为了构建单条数据
                                ms_Data_html2.AppendChild(ms_ALLSEQUENCE2);
                                ms_Data_html2.AppendChild(ms_WORKTYPE2);
                                ms_Data_html2.AppendChild(ms_SAMPLESEQUENCE2);
                                ms_Data_html2.AppendChild(ms_DATASIGN2);
                                ms_Data_html2.AppendChild(ms_ITEM2);
                                ms_Data_html2.AppendChild(ms_VALUE2);

                                datas_ms.AppendChild(ms_Data_html2);

                                XmlElement ms_ALLSEQUENCE3 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE3 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE3 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN3 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM3 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE3 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE3.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE3.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE3.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN3.InnerText = "0";
                                // The third item is torque, copied from the per-second element.
                                ms_ITEM3.InnerText = "TORQUE";
                                ms_VALUE3.InnerText = TORQUE1.InnerText;

                                ms_Data_html3.AppendChild(ms_ALLSEQUENCE3);
                                ms_Data_html3.AppendChild(ms_WORKTYPE3);
                                ms_Data_html3.AppendChild(ms_SAMPLESEQUENCE3);
                                ms_Data_html3.AppendChild(ms_DATASIGN3);
                                ms_Data_html3.AppendChild(ms_ITEM3);
                                ms_Data_html3.AppendChild(ms_VALUE3);

                                datas_ms.AppendChild(ms_Data_html3);


                                XmlElement ms_ALLSEQUENCE4 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE4 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE4 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN4 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM4 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE4 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE4.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE4.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE4.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN4.InnerText = "0";
                                // The fourth item is vehicle speed from 车速.
                                ms_ITEM4.InnerText = "REALSPEED";
                                ms_VALUE4.InnerText = REALSPEED1.InnerText;

                                ms_Data_html4.AppendChild(ms_ALLSEQUENCE4);
                                ms_Data_html4.AppendChild(ms_WORKTYPE4);
                                ms_Data_html4.AppendChild(ms_SAMPLESEQUENCE4);
                                ms_Data_html4.AppendChild(ms_DATASIGN4);
                                ms_Data_html4.AppendChild(ms_ITEM4);
                                ms_Data_html4.AppendChild(ms_VALUE4);

                                datas_ms.AppendChild(ms_Data_html4);

                                XmlElement ms_ALLSEQUENCE5 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE5 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE5 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN5 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM5 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE5 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE5.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE5.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE5.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN5.InnerText = "0";
                                ms_ITEM5.InnerText = "TEMPERATURE";
                                // TEMPERATURE, RH and PRESSURE have no per-second element in this
                                // branch, so their slot values are read straight from the row. The
                                // columns 环境温度, 相对湿度 and 大气压力 are therefore required even though
                                // the per-second document never shows them.
                                ms_VALUE5.InnerText = dt_type1.Rows[i]["环境温度"].ToString();

                                ms_Data_html5.AppendChild(ms_ALLSEQUENCE5);
                                ms_Data_html5.AppendChild(ms_WORKTYPE5);
                                ms_Data_html5.AppendChild(ms_SAMPLESEQUENCE5);
                                ms_Data_html5.AppendChild(ms_DATASIGN5);
                                ms_Data_html5.AppendChild(ms_ITEM5);
                                ms_Data_html5.AppendChild(ms_VALUE5);

                                datas_ms.AppendChild(ms_Data_html5);

                                XmlElement ms_ALLSEQUENCE6 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE6 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE6 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN6 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM6 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE6 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE6.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE6.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE6.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN6.InnerText = "0";
                                ms_ITEM6.InnerText = "RH";
                                // RH is the item name this branch uses for 相对湿度, in the
                                // tenth-of-a-second document only.
                                ms_VALUE6.InnerText = dt_type1.Rows[i]["相对湿度"].ToString();

                                ms_Data_html6.AppendChild(ms_ALLSEQUENCE6);
                                ms_Data_html6.AppendChild(ms_WORKTYPE6);
                                ms_Data_html6.AppendChild(ms_SAMPLESEQUENCE6);
                                ms_Data_html6.AppendChild(ms_DATASIGN6);
                                ms_Data_html6.AppendChild(ms_ITEM6);
                                ms_Data_html6.AppendChild(ms_VALUE6);

                                datas_ms.AppendChild(ms_Data_html6);

                                XmlElement ms_ALLSEQUENCE7 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE7 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE7 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN7 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM7 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE7 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE7.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE7.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE7.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN7.InnerText = "0";
                                // PRESSURE reads 大气压力 directly from the row, as TEMPERATURE and RH
                                // do.
                                ms_ITEM7.InnerText = "PRESSURE";
                                ms_VALUE7.InnerText = dt_type1.Rows[i]["大气压力"].ToString();

                                ms_Data_html7.AppendChild(ms_ALLSEQUENCE7);
                                ms_Data_html7.AppendChild(ms_WORKTYPE7);
                                ms_Data_html7.AppendChild(ms_SAMPLESEQUENCE7);
                                ms_Data_html7.AppendChild(ms_DATASIGN7);
                                ms_Data_html7.AppendChild(ms_ITEM7);
                                ms_Data_html7.AppendChild(ms_VALUE7);

                                datas_ms.AppendChild(ms_Data_html7);

                                XmlElement ms_ALLSEQUENCE8 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE8 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE8 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN8 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM8 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE8 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE8.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE8.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE8.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN8.InnerText = "0";
                                ms_ITEM8.InnerText = "NOx";
                                // CO2 is written per second but has no slot item.
                                ms_VALUE8.InnerText = NOx1.InnerText;

                                ms_Data_html8.AppendChild(ms_ALLSEQUENCE8);
                                ms_Data_html8.AppendChild(ms_WORKTYPE8);
                                ms_Data_html8.AppendChild(ms_SAMPLESEQUENCE8);
                                ms_Data_html8.AppendChild(ms_DATASIGN8);
                                ms_Data_html8.AppendChild(ms_ITEM8);
                                ms_Data_html8.AppendChild(ms_VALUE8);

                                // After the eighth item the slot is complete; ten slots give 80
                                // containers for the row.
                                datas_ms.AppendChild(ms_Data_html8);



                            }


                        }

                        // The loop bound i_type2 equals dt_type2's row count, because both grew
                        // together in the split loop.
                        for (int i = 0; i < i_type2; i++)
                        {//跟type==1一样
                            XmlElement Data_html1 = xmlDoc.CreateElement("Data");
                            XmlElement ALLSEQUENCE1 = xmlDoc.CreateElement("ALLSEQUENCE");
                            ALLSEQUENCE1.InnerText = dt_type2.Rows[i]["全程时序"].ToString();
                            XmlElement WORKTYPE1 = xmlDoc.CreateElement("WORKTYPE");
                            // Only WORKTYPE and the source table differ from the first JZJS group.
                            // Source type 2 is written as 1.
                            WORKTYPE1.InnerText = "1";
                            XmlElement SAMPLESEQUENCE1 = xmlDoc.CreateElement("SAMPLESEQUENCE");
                            // Numbering restarts at 1 for this group.
                            SAMPLESEQUENCE1.InnerText = (i + 1).ToString();
                            XmlElement REALSPEED1 = xmlDoc.CreateElement("REALSPEED");
                            REALSPEED1.InnerText = dt_type2.Rows[i]["车速"].ToString();
                            XmlElement TORQUE1 = xmlDoc.CreateElement("TORQUE");
                            TORQUE1.InnerText = dt_type2.Rows[i]["扭力"].ToString();
                            XmlElement ENGINESPEED1 = xmlDoc.CreateElement("ENGINESPEED");
                            ENGINESPEED1.InnerText = dt_type2.Rows[i]["转速"].ToString();
                            XmlElement DLOAD1 = xmlDoc.CreateElement("DLOAD");
                            DLOAD1.InnerText = dt_type2.Rows[i]["功率"].ToString();
                            XmlElement OPACITYSMOKE1 = xmlDoc.CreateElement("OPACITYSMOKE");
                            OPACITYSMOKE1.InnerText = dt_type2.Rows[i]["不透光度"].ToString();
                            XmlElement LIGHTABSORB1 = xmlDoc.CreateElement("LIGHTABSORB");
                            LIGHTABSORB1.InnerText = dt_type2.Rows[i]["光吸收系数K"].ToString();
                            XmlElement NOx1 = xmlDoc.CreateElement("NOx");
                            NOx1.InnerText = dt_type2.Rows[i]["NOx"].ToString();
                            XmlElement CO21 = xmlDoc.CreateElement("CO2");
                            // CO2 is written per second only, as in every JZJS group.
                            CO21.InnerText = dt_type2.Rows[i]["CO2"].ToString();
                            XmlElement DATASIGN1 = xmlDoc.CreateElement("DATASIGN");
                            DATASIGN1.InnerText = "0";

                            Data_html1.AppendChild(ALLSEQUENCE1);
                            Data_html1.AppendChild(WORKTYPE1);
                            Data_html1.AppendChild(SAMPLESEQUENCE1);
                            Data_html1.AppendChild(REALSPEED1);
                            Data_html1.AppendChild(TORQUE1);
                            Data_html1.AppendChild(ENGINESPEED1);
                            Data_html1.AppendChild(DLOAD1);
                            Data_html1.AppendChild(OPACITYSMOKE1);
                            Data_html1.AppendChild(LIGHTABSORB1);
                            Data_html1.AppendChild(NOx1);
                            Data_html1.AppendChild(CO21);
                            Data_html1.AppendChild(DATASIGN1);

                            // Type-2 rows follow all type-1 rows in both XML documents and in
                            // ht_list.
                            datas.AppendChild(Data_html1);

                            Hashtable ht_one = new Hashtable();
                            // The milliseconds are always .000 here, because the text was cut to
                            // whole seconds before import.
                            ht_one.Add("DATATIME", DateTime.Parse(dt_type2.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            ht_one.Add("OBDDEVICEID", obd_id);
                            ht_one.Add("AGO", dt_type2.Rows[i]["obdymkd"].ToString());
                            ht_one.Add("SPEED", dt_type2.Rows[i]["obdspeed"].ToString());
                            ht_one.Add("DLOAD", dt_type2.Rows[i]["obdpower"].ToString());
                            ht_one.Add("ESPEED", dt_type2.Rows[i]["obdrotatespeed"].ToString());
                            ht_one.Add("AIRINPUT", dt_type2.Rows[i]["obdjql"].ToString());
                            ht_one.Add("SCP", dt_type2.Rows[i]["obdzyyl"].ToString());
                            ht_one.Add("OILWEAR", dt_type2.Rows[i]["obdhyl"].ToString());
                            ht_one.Add("NOMIC", dt_type2.Rows[i]["obdnond"].ToString());
                            ht_one.Add("UREAJET", dt_type2.Rows[i]["obdnspsl"].ToString());
                            ht_one.Add("GASTEMP", dt_type2.Rows[i]["obdwd"].ToString());
                            ht_one.Add("DCPD", dt_type2.Rows[i]["obdklbjqyc"].ToString());
                            ht_one.Add("EGRO", dt_type2.Rows[i]["obdEGRkd"].ToString());
                            ht_one.Add("OILJETP", dt_type2.Rows[i]["obdrypsyl"].ToString());

                            ht_list.Add(ht_one);

                            // Same eight-item, ten-slot expansion as the first JZJS group.
                            for (int j = 0; j < 10; j++)
                            {
                                XmlElement ms_Data_html1 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html2 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html3 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html4 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html5 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html6 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html7 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html8 = xmlDoc_ms.CreateElement("Data");

                                XmlElement ms_ALLSEQUENCE = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE.InnerText = WORKTYPE1.InnerText;
                                // i restarts at 0, so the first type-2 row's slots are numbered 1
                                // to 10.
                                ms_SAMPLESEQUENCE.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN.InnerText = "0";
                                ms_ITEM.InnerText = "LIGHTABSORB";
                                ms_VALUE.InnerText = LIGHTABSORB1.InnerText;

                                ms_Data_html1.AppendChild(ms_ALLSEQUENCE);
                                ms_Data_html1.AppendChild(ms_WORKTYPE);
                                ms_Data_html1.AppendChild(ms_SAMPLESEQUENCE);
                                ms_Data_html1.AppendChild(ms_DATASIGN);
                                ms_Data_html1.AppendChild(ms_ITEM);
                                ms_Data_html1.AppendChild(ms_VALUE);

                                datas_ms.AppendChild(ms_Data_html1);


                                XmlElement ms_ALLSEQUENCE2 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE2 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE2 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN2 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM2 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE2 = xmlDoc_ms.CreateElement("VALUE");


                                ms_ALLSEQUENCE2.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE2.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE2.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN2.InnerText = "0";
                                ms_ITEM2.InnerText = "OPACITYSMOKE";
                                ms_VALUE2.InnerText = OPACITYSMOKE1.InnerText;
                                //为了构建单条数据
                                ms_Data_html2.AppendChild(ms_ALLSEQUENCE2);
                                ms_Data_html2.AppendChild(ms_WORKTYPE2);
                                ms_Data_html2.AppendChild(ms_SAMPLESEQUENCE2);
                                ms_Data_html2.AppendChild(ms_DATASIGN2);
                                ms_Data_html2.AppendChild(ms_ITEM2);
                                ms_Data_html2.AppendChild(ms_VALUE2);

                                datas_ms.AppendChild(ms_Data_html2);

                                XmlElement ms_ALLSEQUENCE3 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE3 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE3 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN3 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM3 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE3 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE3.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE3.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE3.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN3.InnerText = "0";
                                ms_ITEM3.InnerText = "TORQUE";
                                ms_VALUE3.InnerText = TORQUE1.InnerText;

                                ms_Data_html3.AppendChild(ms_ALLSEQUENCE3);
                                ms_Data_html3.AppendChild(ms_WORKTYPE3);
                                ms_Data_html3.AppendChild(ms_SAMPLESEQUENCE3);
                                ms_Data_html3.AppendChild(ms_DATASIGN3);
                                ms_Data_html3.AppendChild(ms_ITEM3);
                                ms_Data_html3.AppendChild(ms_VALUE3);

                                datas_ms.AppendChild(ms_Data_html3);


                                XmlElement ms_ALLSEQUENCE4 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE4 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE4 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN4 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM4 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE4 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE4.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE4.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE4.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN4.InnerText = "0";
                                ms_ITEM4.InnerText = "REALSPEED";
                                ms_VALUE4.InnerText = REALSPEED1.InnerText;

                                ms_Data_html4.AppendChild(ms_ALLSEQUENCE4);
                                ms_Data_html4.AppendChild(ms_WORKTYPE4);
                                ms_Data_html4.AppendChild(ms_SAMPLESEQUENCE4);
                                ms_Data_html4.AppendChild(ms_DATASIGN4);
                                ms_Data_html4.AppendChild(ms_ITEM4);
                                ms_Data_html4.AppendChild(ms_VALUE4);

                                datas_ms.AppendChild(ms_Data_html4);

                                XmlElement ms_ALLSEQUENCE5 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE5 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE5 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN5 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM5 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE5 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE5.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE5.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE5.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN5.InnerText = "0";
                                ms_ITEM5.InnerText = "TEMPERATURE";
                                // TEMPERATURE reads dt_type2 directly, since this group's
                                // per-second element has no temperature child.
                                ms_VALUE5.InnerText = dt_type2.Rows[i]["环境温度"].ToString();

                                ms_Data_html5.AppendChild(ms_ALLSEQUENCE5);
                                ms_Data_html5.AppendChild(ms_WORKTYPE5);
                                ms_Data_html5.AppendChild(ms_SAMPLESEQUENCE5);
                                ms_Data_html5.AppendChild(ms_DATASIGN5);
                                ms_Data_html5.AppendChild(ms_ITEM5);
                                ms_Data_html5.AppendChild(ms_VALUE5);

                                datas_ms.AppendChild(ms_Data_html5);

                                XmlElement ms_ALLSEQUENCE6 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE6 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE6 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN6 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM6 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE6 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE6.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE6.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE6.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN6.InnerText = "0";
                                ms_ITEM6.InnerText = "RH";
                                // RH reads 相对湿度 from dt_type2.
                                ms_VALUE6.InnerText = dt_type2.Rows[i]["相对湿度"].ToString();

                                ms_Data_html6.AppendChild(ms_ALLSEQUENCE6);
                                ms_Data_html6.AppendChild(ms_WORKTYPE6);
                                ms_Data_html6.AppendChild(ms_SAMPLESEQUENCE6);
                                ms_Data_html6.AppendChild(ms_DATASIGN6);
                                ms_Data_html6.AppendChild(ms_ITEM6);
                                ms_Data_html6.AppendChild(ms_VALUE6);

                                datas_ms.AppendChild(ms_Data_html6);

                                XmlElement ms_ALLSEQUENCE7 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE7 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE7 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN7 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM7 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE7 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE7.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE7.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE7.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN7.InnerText = "0";
                                ms_ITEM7.InnerText = "PRESSURE";
                                // PRESSURE reads 大气压力 from dt_type2.
                                ms_VALUE7.InnerText = dt_type2.Rows[i]["大气压力"].ToString();

                                ms_Data_html7.AppendChild(ms_ALLSEQUENCE7);
                                ms_Data_html7.AppendChild(ms_WORKTYPE7);
                                ms_Data_html7.AppendChild(ms_SAMPLESEQUENCE7);
                                ms_Data_html7.AppendChild(ms_DATASIGN7);
                                ms_Data_html7.AppendChild(ms_ITEM7);
                                ms_Data_html7.AppendChild(ms_VALUE7);

                                datas_ms.AppendChild(ms_Data_html7);

                                XmlElement ms_ALLSEQUENCE8 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE8 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE8 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN8 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM8 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE8 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE8.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE8.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE8.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN8.InnerText = "0";
                                ms_ITEM8.InnerText = "NOx";
                                ms_VALUE8.InnerText = NOx1.InnerText;

                                ms_Data_html8.AppendChild(ms_ALLSEQUENCE8);
                                ms_Data_html8.AppendChild(ms_WORKTYPE8);
                                ms_Data_html8.AppendChild(ms_SAMPLESEQUENCE8);
                                ms_Data_html8.AppendChild(ms_DATASIGN8);
                                ms_Data_html8.AppendChild(ms_ITEM8);
                                ms_Data_html8.AppendChild(ms_VALUE8);

                                // This append completes the slot for this group's row.
                                datas_ms.AppendChild(ms_Data_html8);



                            }
                        }

                        // The third JZJS group holds source types 3 and 4, both written as 2.
                        for (int i = 0; i < i_type3; i++)
                        {//跟type==1一样
                            XmlElement Data_html1 = xmlDoc.CreateElement("Data");
                            XmlElement ALLSEQUENCE1 = xmlDoc.CreateElement("ALLSEQUENCE");
                            ALLSEQUENCE1.InnerText = dt_type3.Rows[i]["全程时序"].ToString();
                            XmlElement WORKTYPE1 = xmlDoc.CreateElement("WORKTYPE");
                            // Source types 3 and 4 share this group and are both written as 2. The
                            // two stages cannot be told apart in any output.
                            WORKTYPE1.InnerText = "2";
                            XmlElement SAMPLESEQUENCE1 = xmlDoc.CreateElement("SAMPLESEQUENCE");
                            // Numbering restarts at 1.
                            SAMPLESEQUENCE1.InnerText = (i + 1).ToString();
                            XmlElement REALSPEED1 = xmlDoc.CreateElement("REALSPEED");
                            REALSPEED1.InnerText = dt_type3.Rows[i]["车速"].ToString();
                            XmlElement TORQUE1 = xmlDoc.CreateElement("TORQUE");
                            TORQUE1.InnerText = dt_type3.Rows[i]["扭力"].ToString();
                            XmlElement ENGINESPEED1 = xmlDoc.CreateElement("ENGINESPEED");
                            ENGINESPEED1.InnerText = dt_type3.Rows[i]["转速"].ToString();
                            XmlElement DLOAD1 = xmlDoc.CreateElement("DLOAD");
                            DLOAD1.InnerText = dt_type3.Rows[i]["功率"].ToString();
                            XmlElement OPACITYSMOKE1 = xmlDoc.CreateElement("OPACITYSMOKE");
                            OPACITYSMOKE1.InnerText = dt_type3.Rows[i]["不透光度"].ToString();
                            XmlElement LIGHTABSORB1 = xmlDoc.CreateElement("LIGHTABSORB");
                            LIGHTABSORB1.InnerText = dt_type3.Rows[i]["光吸收系数K"].ToString();
                            XmlElement NOx1 = xmlDoc.CreateElement("NOx");
                            NOx1.InnerText = dt_type3.Rows[i]["NOx"].ToString();
                            XmlElement CO21 = xmlDoc.CreateElement("CO2");
                            CO21.InnerText = dt_type3.Rows[i]["CO2"].ToString();
                            XmlElement DATASIGN1 = xmlDoc.CreateElement("DATASIGN");
                            DATASIGN1.InnerText = "0";

                            Data_html1.AppendChild(ALLSEQUENCE1);
                            Data_html1.AppendChild(WORKTYPE1);
                            Data_html1.AppendChild(SAMPLESEQUENCE1);
                            Data_html1.AppendChild(REALSPEED1);
                            Data_html1.AppendChild(TORQUE1);
                            Data_html1.AppendChild(ENGINESPEED1);
                            Data_html1.AppendChild(DLOAD1);
                            Data_html1.AppendChild(OPACITYSMOKE1);
                            Data_html1.AppendChild(LIGHTABSORB1);
                            Data_html1.AppendChild(NOx1);
                            Data_html1.AppendChild(CO21);
                            Data_html1.AppendChild(DATASIGN1);

                            // These rows follow all rows of the first two JZJS groups.
                            datas.AppendChild(Data_html1);

                            Hashtable ht_one = new Hashtable();
                            // DATATIME ends in .000 here too.
                            ht_one.Add("DATATIME", DateTime.Parse(dt_type3.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            ht_one.Add("OBDDEVICEID", obd_id);
                            ht_one.Add("AGO", dt_type3.Rows[i]["obdymkd"].ToString());
                            ht_one.Add("SPEED", dt_type3.Rows[i]["obdspeed"].ToString());
                            ht_one.Add("DLOAD", dt_type3.Rows[i]["obdpower"].ToString());
                            ht_one.Add("ESPEED", dt_type3.Rows[i]["obdrotatespeed"].ToString());
                            ht_one.Add("AIRINPUT", dt_type3.Rows[i]["obdjql"].ToString());
                            ht_one.Add("SCP", dt_type3.Rows[i]["obdzyyl"].ToString());
                            ht_one.Add("OILWEAR", dt_type3.Rows[i]["obdhyl"].ToString());
                            ht_one.Add("NOMIC", dt_type3.Rows[i]["obdnond"].ToString());
                            ht_one.Add("UREAJET", dt_type3.Rows[i]["obdnspsl"].ToString());
                            ht_one.Add("GASTEMP", dt_type3.Rows[i]["obdwd"].ToString());
                            ht_one.Add("DCPD", dt_type3.Rows[i]["obdklbjqyc"].ToString());
                            ht_one.Add("EGRO", dt_type3.Rows[i]["obdEGRkd"].ToString());
                            ht_one.Add("OILJETP", dt_type3.Rows[i]["obdrypsyl"].ToString());

                            ht_list.Add(ht_one);


                            // Ten slots of eight items, as in the other JZJS groups.
                            for (int j = 0; j < 10; j++)
                            {
                                XmlElement ms_Data_html1 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html2 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html3 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html4 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html5 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html6 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html7 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html8 = xmlDoc_ms.CreateElement("Data");

                                XmlElement ms_ALLSEQUENCE = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE = xmlDoc_ms.CreateElement("VALUE");

                                // The slot timestamp is the whole-second text plus getms(j).
                                ms_ALLSEQUENCE.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN.InnerText = "0";
                                ms_ITEM.InnerText = "LIGHTABSORB";
                                ms_VALUE.InnerText = LIGHTABSORB1.InnerText;

                                ms_Data_html1.AppendChild(ms_ALLSEQUENCE);
                                ms_Data_html1.AppendChild(ms_WORKTYPE);
                                ms_Data_html1.AppendChild(ms_SAMPLESEQUENCE);
                                ms_Data_html1.AppendChild(ms_DATASIGN);
                                ms_Data_html1.AppendChild(ms_ITEM);
                                ms_Data_html1.AppendChild(ms_VALUE);

                                datas_ms.AppendChild(ms_Data_html1);


                                XmlElement ms_ALLSEQUENCE2 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE2 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE2 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN2 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM2 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE2 = xmlDoc_ms.CreateElement("VALUE");


                                ms_ALLSEQUENCE2.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE2.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE2.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN2.InnerText = "0";
                                ms_ITEM2.InnerText = "OPACITYSMOKE";
                                ms_VALUE2.InnerText = OPACITYSMOKE1.InnerText;
                                //为了构建单条数据
                                ms_Data_html2.AppendChild(ms_ALLSEQUENCE2);
                                ms_Data_html2.AppendChild(ms_WORKTYPE2);
                                ms_Data_html2.AppendChild(ms_SAMPLESEQUENCE2);
                                ms_Data_html2.AppendChild(ms_DATASIGN2);
                                ms_Data_html2.AppendChild(ms_ITEM2);
                                ms_Data_html2.AppendChild(ms_VALUE2);

                                datas_ms.AppendChild(ms_Data_html2);

                                XmlElement ms_ALLSEQUENCE3 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE3 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE3 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN3 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM3 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE3 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE3.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE3.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE3.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN3.InnerText = "0";
                                ms_ITEM3.InnerText = "TORQUE";
                                ms_VALUE3.InnerText = TORQUE1.InnerText;

                                ms_Data_html3.AppendChild(ms_ALLSEQUENCE3);
                                ms_Data_html3.AppendChild(ms_WORKTYPE3);
                                ms_Data_html3.AppendChild(ms_SAMPLESEQUENCE3);
                                ms_Data_html3.AppendChild(ms_DATASIGN3);
                                ms_Data_html3.AppendChild(ms_ITEM3);
                                ms_Data_html3.AppendChild(ms_VALUE3);

                                datas_ms.AppendChild(ms_Data_html3);


                                XmlElement ms_ALLSEQUENCE4 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE4 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE4 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN4 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM4 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE4 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE4.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE4.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE4.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN4.InnerText = "0";
                                ms_ITEM4.InnerText = "REALSPEED";
                                ms_VALUE4.InnerText = REALSPEED1.InnerText;

                                ms_Data_html4.AppendChild(ms_ALLSEQUENCE4);
                                ms_Data_html4.AppendChild(ms_WORKTYPE4);
                                ms_Data_html4.AppendChild(ms_SAMPLESEQUENCE4);
                                ms_Data_html4.AppendChild(ms_DATASIGN4);
                                ms_Data_html4.AppendChild(ms_ITEM4);
                                ms_Data_html4.AppendChild(ms_VALUE4);

                                datas_ms.AppendChild(ms_Data_html4);

                                XmlElement ms_ALLSEQUENCE5 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE5 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE5 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN5 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM5 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE5 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE5.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE5.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE5.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN5.InnerText = "0";
                                ms_ITEM5.InnerText = "TEMPERATURE";
                                // TEMPERATURE reads dt_type3 directly.
                                ms_VALUE5.InnerText = dt_type3.Rows[i]["环境温度"].ToString();

                                ms_Data_html5.AppendChild(ms_ALLSEQUENCE5);
                                ms_Data_html5.AppendChild(ms_WORKTYPE5);
                                ms_Data_html5.AppendChild(ms_SAMPLESEQUENCE5);
                                ms_Data_html5.AppendChild(ms_DATASIGN5);
                                ms_Data_html5.AppendChild(ms_ITEM5);
                                ms_Data_html5.AppendChild(ms_VALUE5);

                                datas_ms.AppendChild(ms_Data_html5);

                                XmlElement ms_ALLSEQUENCE6 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE6 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE6 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN6 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM6 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE6 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE6.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE6.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE6.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN6.InnerText = "0";
                                ms_ITEM6.InnerText = "RH";
                                ms_VALUE6.InnerText = dt_type3.Rows[i]["相对湿度"].ToString();

                                ms_Data_html6.AppendChild(ms_ALLSEQUENCE6);
                                ms_Data_html6.AppendChild(ms_WORKTYPE6);
                                ms_Data_html6.AppendChild(ms_SAMPLESEQUENCE6);
                                ms_Data_html6.AppendChild(ms_DATASIGN6);
                                ms_Data_html6.AppendChild(ms_ITEM6);
                                ms_Data_html6.AppendChild(ms_VALUE6);

                                datas_ms.AppendChild(ms_Data_html6);

                                XmlElement ms_ALLSEQUENCE7 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE7 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE7 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN7 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM7 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE7 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE7.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE7.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE7.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN7.InnerText = "0";
                                ms_ITEM7.InnerText = "PRESSURE";
                                ms_VALUE7.InnerText = dt_type3.Rows[i]["大气压力"].ToString();

                                ms_Data_html7.AppendChild(ms_ALLSEQUENCE7);
                                ms_Data_html7.AppendChild(ms_WORKTYPE7);
                                ms_Data_html7.AppendChild(ms_SAMPLESEQUENCE7);
                                ms_Data_html7.AppendChild(ms_DATASIGN7);
                                ms_Data_html7.AppendChild(ms_ITEM7);
                                ms_Data_html7.AppendChild(ms_VALUE7);

                                datas_ms.AppendChild(ms_Data_html7);

                                XmlElement ms_ALLSEQUENCE8 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE8 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE8 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN8 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM8 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE8 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE8.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE8.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE8.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN8.InnerText = "0";
                                ms_ITEM8.InnerText = "NOx";
                                ms_VALUE8.InnerText = NOx1.InnerText;

                                ms_Data_html8.AppendChild(ms_ALLSEQUENCE8);
                                ms_Data_html8.AppendChild(ms_WORKTYPE8);
                                ms_Data_html8.AppendChild(ms_SAMPLESEQUENCE8);
                                ms_Data_html8.AppendChild(ms_DATASIGN8);
                                ms_Data_html8.AppendChild(ms_ITEM8);
                                ms_Data_html8.AppendChild(ms_VALUE8);

                                // This append closes the slot.
                                datas_ms.AppendChild(ms_Data_html8);



                            }
                        }

                        // The fourth JZJS group holds source types 5 and 6.
                        for (int i = 0; i < i_type4; i++)
                        {
                            XmlElement Data_html1 = xmlDoc.CreateElement("Data");
                            XmlElement ALLSEQUENCE1 = xmlDoc.CreateElement("ALLSEQUENCE");
                            ALLSEQUENCE1.InnerText = dt_type4.Rows[i]["全程时序"].ToString();
                            XmlElement WORKTYPE1 = xmlDoc.CreateElement("WORKTYPE");
                            // Source types 5 and 6 share this group and are both written as 3.
                            WORKTYPE1.InnerText = "3";
                            XmlElement SAMPLESEQUENCE1 = xmlDoc.CreateElement("SAMPLESEQUENCE");
                            // Numbering restarts at 1.
                            SAMPLESEQUENCE1.InnerText = (i + 1).ToString();
                            XmlElement REALSPEED1 = xmlDoc.CreateElement("REALSPEED");
                            REALSPEED1.InnerText = dt_type4.Rows[i]["车速"].ToString();
                            XmlElement TORQUE1 = xmlDoc.CreateElement("TORQUE");
                            TORQUE1.InnerText = dt_type4.Rows[i]["扭力"].ToString();
                            XmlElement ENGINESPEED1 = xmlDoc.CreateElement("ENGINESPEED");
                            ENGINESPEED1.InnerText = dt_type4.Rows[i]["转速"].ToString();
                            XmlElement DLOAD1 = xmlDoc.CreateElement("DLOAD");
                            DLOAD1.InnerText = dt_type4.Rows[i]["功率"].ToString();
                            XmlElement OPACITYSMOKE1 = xmlDoc.CreateElement("OPACITYSMOKE");
                            OPACITYSMOKE1.InnerText = dt_type4.Rows[i]["不透光度"].ToString();
                            XmlElement LIGHTABSORB1 = xmlDoc.CreateElement("LIGHTABSORB");
                            LIGHTABSORB1.InnerText = dt_type4.Rows[i]["光吸收系数K"].ToString();
                            XmlElement NOx1 = xmlDoc.CreateElement("NOx");
                            NOx1.InnerText = dt_type4.Rows[i]["NOx"].ToString();
                            XmlElement CO21 = xmlDoc.CreateElement("CO2");
                            CO21.InnerText = dt_type4.Rows[i]["CO2"].ToString();
                            XmlElement DATASIGN1 = xmlDoc.CreateElement("DATASIGN");
                            DATASIGN1.InnerText = "0";

                            Data_html1.AppendChild(ALLSEQUENCE1);
                            Data_html1.AppendChild(WORKTYPE1);
                            Data_html1.AppendChild(SAMPLESEQUENCE1);
                            Data_html1.AppendChild(REALSPEED1);
                            Data_html1.AppendChild(TORQUE1);
                            Data_html1.AppendChild(ENGINESPEED1);
                            Data_html1.AppendChild(DLOAD1);
                            Data_html1.AppendChild(OPACITYSMOKE1);
                            Data_html1.AppendChild(LIGHTABSORB1);
                            Data_html1.AppendChild(NOx1);
                            Data_html1.AppendChild(CO21);
                            Data_html1.AppendChild(DATASIGN1);

                            // These rows follow all rows of the first three groups.
                            datas.AppendChild(Data_html1);

                            Hashtable ht_one = new Hashtable();
                            ht_one.Add("DATATIME", DateTime.Parse(dt_type4.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            ht_one.Add("OBDDEVICEID", obd_id);
                            ht_one.Add("AGO", dt_type4.Rows[i]["obdymkd"].ToString());
                            ht_one.Add("SPEED", dt_type4.Rows[i]["obdspeed"].ToString());
                            ht_one.Add("DLOAD", dt_type4.Rows[i]["obdpower"].ToString());
                            ht_one.Add("ESPEED", dt_type4.Rows[i]["obdrotatespeed"].ToString());
                            ht_one.Add("AIRINPUT", dt_type4.Rows[i]["obdjql"].ToString());
                            ht_one.Add("SCP", dt_type4.Rows[i]["obdzyyl"].ToString());
                            ht_one.Add("OILWEAR", dt_type4.Rows[i]["obdhyl"].ToString());
                            ht_one.Add("NOMIC", dt_type4.Rows[i]["obdnond"].ToString());
                            ht_one.Add("UREAJET", dt_type4.Rows[i]["obdnspsl"].ToString());
                            ht_one.Add("GASTEMP", dt_type4.Rows[i]["obdwd"].ToString());
                            ht_one.Add("DCPD", dt_type4.Rows[i]["obdklbjqyc"].ToString());
                            ht_one.Add("EGRO", dt_type4.Rows[i]["obdEGRkd"].ToString());
                            ht_one.Add("OILJETP", dt_type4.Rows[i]["obdrypsyl"].ToString());

                            // One JSON object is added for each row of dt_type4.
                            ht_list.Add(ht_one);

                            // Same expansion again: 80 elements per row.
                            for (int j = 0; j < 10; j++)
                            {
                                XmlElement ms_Data_html1 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html2 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html3 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html4 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html5 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html6 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html7 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html8 = xmlDoc_ms.CreateElement("Data");

                                XmlElement ms_ALLSEQUENCE = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN.InnerText = "0";
                                ms_ITEM.InnerText = "LIGHTABSORB";
                                ms_VALUE.InnerText = LIGHTABSORB1.InnerText;

                                ms_Data_html1.AppendChild(ms_ALLSEQUENCE);
                                ms_Data_html1.AppendChild(ms_WORKTYPE);
                                ms_Data_html1.AppendChild(ms_SAMPLESEQUENCE);
                                ms_Data_html1.AppendChild(ms_DATASIGN);
                                ms_Data_html1.AppendChild(ms_ITEM);
                                ms_Data_html1.AppendChild(ms_VALUE);

                                datas_ms.AppendChild(ms_Data_html1);


                                XmlElement ms_ALLSEQUENCE2 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE2 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE2 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN2 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM2 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE2 = xmlDoc_ms.CreateElement("VALUE");


                                ms_ALLSEQUENCE2.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE2.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE2.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN2.InnerText = "0";
                                ms_ITEM2.InnerText = "OPACITYSMOKE";
                                ms_VALUE2.InnerText = OPACITYSMOKE1.InnerText;
                                //为了构建单条数据
                                ms_Data_html2.AppendChild(ms_ALLSEQUENCE2);
                                ms_Data_html2.AppendChild(ms_WORKTYPE2);
                                ms_Data_html2.AppendChild(ms_SAMPLESEQUENCE2);
                                ms_Data_html2.AppendChild(ms_DATASIGN2);
                                ms_Data_html2.AppendChild(ms_ITEM2);
                                ms_Data_html2.AppendChild(ms_VALUE2);

                                datas_ms.AppendChild(ms_Data_html2);

                                XmlElement ms_ALLSEQUENCE3 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE3 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE3 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN3 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM3 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE3 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE3.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE3.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE3.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN3.InnerText = "0";
                                ms_ITEM3.InnerText = "TORQUE";
                                ms_VALUE3.InnerText = TORQUE1.InnerText;

                                ms_Data_html3.AppendChild(ms_ALLSEQUENCE3);
                                ms_Data_html3.AppendChild(ms_WORKTYPE3);
                                ms_Data_html3.AppendChild(ms_SAMPLESEQUENCE3);
                                ms_Data_html3.AppendChild(ms_DATASIGN3);
                                ms_Data_html3.AppendChild(ms_ITEM3);
                                ms_Data_html3.AppendChild(ms_VALUE3);

                                datas_ms.AppendChild(ms_Data_html3);


                                XmlElement ms_ALLSEQUENCE4 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE4 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE4 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN4 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM4 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE4 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE4.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE4.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE4.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN4.InnerText = "0";
                                ms_ITEM4.InnerText = "REALSPEED";
                                ms_VALUE4.InnerText = REALSPEED1.InnerText;

                                ms_Data_html4.AppendChild(ms_ALLSEQUENCE4);
                                ms_Data_html4.AppendChild(ms_WORKTYPE4);
                                ms_Data_html4.AppendChild(ms_SAMPLESEQUENCE4);
                                ms_Data_html4.AppendChild(ms_DATASIGN4);
                                ms_Data_html4.AppendChild(ms_ITEM4);
                                ms_Data_html4.AppendChild(ms_VALUE4);

                                datas_ms.AppendChild(ms_Data_html4);

                                XmlElement ms_ALLSEQUENCE5 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE5 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE5 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN5 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM5 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE5 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE5.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE5.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE5.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN5.InnerText = "0";
                                ms_ITEM5.InnerText = "TEMPERATURE";
                                // TEMPERATURE reads dt_type4 directly.
                                ms_VALUE5.InnerText = dt_type4.Rows[i]["环境温度"].ToString();

                                ms_Data_html5.AppendChild(ms_ALLSEQUENCE5);
                                ms_Data_html5.AppendChild(ms_WORKTYPE5);
                                ms_Data_html5.AppendChild(ms_SAMPLESEQUENCE5);
                                ms_Data_html5.AppendChild(ms_DATASIGN5);
                                ms_Data_html5.AppendChild(ms_ITEM5);
                                ms_Data_html5.AppendChild(ms_VALUE5);

                                datas_ms.AppendChild(ms_Data_html5);

                                XmlElement ms_ALLSEQUENCE6 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE6 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE6 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN6 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM6 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE6 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE6.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE6.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE6.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN6.InnerText = "0";
                                ms_ITEM6.InnerText = "RH";
                                ms_VALUE6.InnerText = dt_type4.Rows[i]["相对湿度"].ToString();

                                ms_Data_html6.AppendChild(ms_ALLSEQUENCE6);
                                ms_Data_html6.AppendChild(ms_WORKTYPE6);
                                ms_Data_html6.AppendChild(ms_SAMPLESEQUENCE6);
                                ms_Data_html6.AppendChild(ms_DATASIGN6);
                                ms_Data_html6.AppendChild(ms_ITEM6);
                                ms_Data_html6.AppendChild(ms_VALUE6);

                                datas_ms.AppendChild(ms_Data_html6);

                                XmlElement ms_ALLSEQUENCE7 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE7 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE7 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN7 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM7 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE7 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE7.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE7.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE7.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN7.InnerText = "0";
                                ms_ITEM7.InnerText = "PRESSURE";
                                ms_VALUE7.InnerText = dt_type4.Rows[i]["大气压力"].ToString();

                                ms_Data_html7.AppendChild(ms_ALLSEQUENCE7);
                                ms_Data_html7.AppendChild(ms_WORKTYPE7);
                                ms_Data_html7.AppendChild(ms_SAMPLESEQUENCE7);
                                ms_Data_html7.AppendChild(ms_DATASIGN7);
                                ms_Data_html7.AppendChild(ms_ITEM7);
                                ms_Data_html7.AppendChild(ms_VALUE7);

                                datas_ms.AppendChild(ms_Data_html7);

                                XmlElement ms_ALLSEQUENCE8 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE8 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE8 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN8 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM8 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE8 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE8.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE8.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE8.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN8.InnerText = "0";
                                ms_ITEM8.InnerText = "NOx";
                                ms_VALUE8.InnerText = NOx1.InnerText;

                                ms_Data_html8.AppendChild(ms_ALLSEQUENCE8);
                                ms_Data_html8.AppendChild(ms_WORKTYPE8);
                                ms_Data_html8.AppendChild(ms_SAMPLESEQUENCE8);
                                ms_Data_html8.AppendChild(ms_DATASIGN8);
                                ms_Data_html8.AppendChild(ms_ITEM8);
                                ms_Data_html8.AppendChild(ms_VALUE8);

                                // This append closes the slot.
                                datas_ms.AppendChild(ms_Data_html8);



                            }


                        }


                        // The fifth and last JZJS group holds source types 7 and 8.
                        for (int i = 0; i < i_type5; i++)
                        {
                            XmlElement Data_html1 = xmlDoc.CreateElement("Data");
                            XmlElement ALLSEQUENCE1 = xmlDoc.CreateElement("ALLSEQUENCE");
                            ALLSEQUENCE1.InnerText = dt_type5.Rows[i]["全程时序"].ToString();
                            XmlElement WORKTYPE1 = xmlDoc.CreateElement("WORKTYPE");
                            // Source types 7 and 8 share this group and are both written as 4.
                            WORKTYPE1.InnerText = "4";
                            XmlElement SAMPLESEQUENCE1 = xmlDoc.CreateElement("SAMPLESEQUENCE");
                            // Numbering restarts at 1.
                            SAMPLESEQUENCE1.InnerText = (i + 1).ToString();
                            XmlElement REALSPEED1 = xmlDoc.CreateElement("REALSPEED");
                            REALSPEED1.InnerText = dt_type5.Rows[i]["车速"].ToString();
                            XmlElement TORQUE1 = xmlDoc.CreateElement("TORQUE");
                            TORQUE1.InnerText = dt_type5.Rows[i]["扭力"].ToString();
                            XmlElement ENGINESPEED1 = xmlDoc.CreateElement("ENGINESPEED");
                            ENGINESPEED1.InnerText = dt_type5.Rows[i]["转速"].ToString();
                            XmlElement DLOAD1 = xmlDoc.CreateElement("DLOAD");
                            DLOAD1.InnerText = dt_type5.Rows[i]["功率"].ToString();
                            XmlElement OPACITYSMOKE1 = xmlDoc.CreateElement("OPACITYSMOKE");
                            OPACITYSMOKE1.InnerText = dt_type5.Rows[i]["不透光度"].ToString();
                            XmlElement LIGHTABSORB1 = xmlDoc.CreateElement("LIGHTABSORB");
                            LIGHTABSORB1.InnerText = dt_type5.Rows[i]["光吸收系数K"].ToString();
                            XmlElement NOx1 = xmlDoc.CreateElement("NOx");
                            NOx1.InnerText = dt_type5.Rows[i]["NOx"].ToString();
                            XmlElement CO21 = xmlDoc.CreateElement("CO2");
                            CO21.InnerText = dt_type5.Rows[i]["CO2"].ToString();
                            XmlElement DATASIGN1 = xmlDoc.CreateElement("DATASIGN");
                            DATASIGN1.InnerText = "0";

                            Data_html1.AppendChild(ALLSEQUENCE1);
                            Data_html1.AppendChild(WORKTYPE1);
                            Data_html1.AppendChild(SAMPLESEQUENCE1);
                            Data_html1.AppendChild(REALSPEED1);
                            Data_html1.AppendChild(TORQUE1);
                            Data_html1.AppendChild(ENGINESPEED1);
                            Data_html1.AppendChild(DLOAD1);
                            Data_html1.AppendChild(OPACITYSMOKE1);
                            Data_html1.AppendChild(LIGHTABSORB1);
                            Data_html1.AppendChild(NOx1);
                            Data_html1.AppendChild(CO21);
                            Data_html1.AppendChild(DATASIGN1);

                            // These rows close the per-second document for JZJS.
                            datas.AppendChild(Data_html1);

                            Hashtable ht_one = new Hashtable();
                            ht_one.Add("DATATIME", DateTime.Parse(dt_type5.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            ht_one.Add("OBDDEVICEID", obd_id);
                            ht_one.Add("AGO", dt_type5.Rows[i]["obdymkd"].ToString());
                            ht_one.Add("SPEED", dt_type5.Rows[i]["obdspeed"].ToString());
                            ht_one.Add("DLOAD", dt_type5.Rows[i]["obdpower"].ToString());
                            ht_one.Add("ESPEED", dt_type5.Rows[i]["obdrotatespeed"].ToString());
                            ht_one.Add("AIRINPUT", dt_type5.Rows[i]["obdjql"].ToString());
                            ht_one.Add("SCP", dt_type5.Rows[i]["obdzyyl"].ToString());
                            ht_one.Add("OILWEAR", dt_type5.Rows[i]["obdhyl"].ToString());
                            ht_one.Add("NOMIC", dt_type5.Rows[i]["obdnond"].ToString());
                            ht_one.Add("UREAJET", dt_type5.Rows[i]["obdnspsl"].ToString());
                            ht_one.Add("GASTEMP", dt_type5.Rows[i]["obdwd"].ToString());
                            ht_one.Add("DCPD", dt_type5.Rows[i]["obdklbjqyc"].ToString());
                            ht_one.Add("EGRO", dt_type5.Rows[i]["obdEGRkd"].ToString());
                            ht_one.Add("OILJETP", dt_type5.Rows[i]["obdrypsyl"].ToString());

                            // This is the last JSON object of the JZJS branch.
                            ht_list.Add(ht_one);

                            // Last JZJS group, expanded like the others.
                            for (int j = 0; j < 10; j++)
                            {
                                XmlElement ms_Data_html1 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html2 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html3 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html4 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html5 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html6 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html7 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html8 = xmlDoc_ms.CreateElement("Data");

                                XmlElement ms_ALLSEQUENCE = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE = xmlDoc_ms.CreateElement("VALUE");

                                // The slot timestamp uses the whole-second text and getms(j), as
                                // in the other groups.
                                ms_ALLSEQUENCE.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN.InnerText = "0";
                                ms_ITEM.InnerText = "LIGHTABSORB";
                                ms_VALUE.InnerText = LIGHTABSORB1.InnerText;

                                ms_Data_html1.AppendChild(ms_ALLSEQUENCE);
                                ms_Data_html1.AppendChild(ms_WORKTYPE);
                                ms_Data_html1.AppendChild(ms_SAMPLESEQUENCE);
                                ms_Data_html1.AppendChild(ms_DATASIGN);
                                ms_Data_html1.AppendChild(ms_ITEM);
                                ms_Data_html1.AppendChild(ms_VALUE);

                                datas_ms.AppendChild(ms_Data_html1);


                                XmlElement ms_ALLSEQUENCE2 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE2 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE2 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN2 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM2 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE2 = xmlDoc_ms.CreateElement("VALUE");


                                ms_ALLSEQUENCE2.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE2.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE2.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN2.InnerText = "0";
                                ms_ITEM2.InnerText = "OPACITYSMOKE";
                                ms_VALUE2.InnerText = OPACITYSMOKE1.InnerText;
                                //为了构建单条数据
                                ms_Data_html2.AppendChild(ms_ALLSEQUENCE2);
                                ms_Data_html2.AppendChild(ms_WORKTYPE2);
                                ms_Data_html2.AppendChild(ms_SAMPLESEQUENCE2);
                                ms_Data_html2.AppendChild(ms_DATASIGN2);
                                ms_Data_html2.AppendChild(ms_ITEM2);
                                ms_Data_html2.AppendChild(ms_VALUE2);

                                datas_ms.AppendChild(ms_Data_html2);

                                XmlElement ms_ALLSEQUENCE3 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE3 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE3 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN3 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM3 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE3 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE3.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE3.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE3.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN3.InnerText = "0";
                                ms_ITEM3.InnerText = "TORQUE";
                                ms_VALUE3.InnerText = TORQUE1.InnerText;

                                ms_Data_html3.AppendChild(ms_ALLSEQUENCE3);
                                ms_Data_html3.AppendChild(ms_WORKTYPE3);
                                ms_Data_html3.AppendChild(ms_SAMPLESEQUENCE3);
                                ms_Data_html3.AppendChild(ms_DATASIGN3);
                                ms_Data_html3.AppendChild(ms_ITEM3);
                                ms_Data_html3.AppendChild(ms_VALUE3);

                                datas_ms.AppendChild(ms_Data_html3);


                                XmlElement ms_ALLSEQUENCE4 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE4 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE4 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN4 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM4 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE4 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE4.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE4.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE4.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN4.InnerText = "0";
                                ms_ITEM4.InnerText = "REALSPEED";
                                ms_VALUE4.InnerText = REALSPEED1.InnerText;

                                ms_Data_html4.AppendChild(ms_ALLSEQUENCE4);
                                ms_Data_html4.AppendChild(ms_WORKTYPE4);
                                ms_Data_html4.AppendChild(ms_SAMPLESEQUENCE4);
                                ms_Data_html4.AppendChild(ms_DATASIGN4);
                                ms_Data_html4.AppendChild(ms_ITEM4);
                                ms_Data_html4.AppendChild(ms_VALUE4);

                                datas_ms.AppendChild(ms_Data_html4);

                                XmlElement ms_ALLSEQUENCE5 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE5 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE5 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN5 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM5 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE5 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE5.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE5.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE5.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN5.InnerText = "0";
                                ms_ITEM5.InnerText = "TEMPERATURE";
                                // TEMPERATURE reads dt_type5 directly.
                                ms_VALUE5.InnerText = dt_type5.Rows[i]["环境温度"].ToString();

                                ms_Data_html5.AppendChild(ms_ALLSEQUENCE5);
                                ms_Data_html5.AppendChild(ms_WORKTYPE5);
                                ms_Data_html5.AppendChild(ms_SAMPLESEQUENCE5);
                                ms_Data_html5.AppendChild(ms_DATASIGN5);
                                ms_Data_html5.AppendChild(ms_ITEM5);
                                ms_Data_html5.AppendChild(ms_VALUE5);

                                datas_ms.AppendChild(ms_Data_html5);

                                XmlElement ms_ALLSEQUENCE6 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE6 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE6 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN6 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM6 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE6 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE6.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE6.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE6.InnerText = (j +  i_type5 * 10 + 1).ToString();
                                ms_DATASIGN6.InnerText = "0";
                                ms_ITEM6.InnerText = "RH";
                                ms_VALUE6.InnerText = dt_type5.Rows[i]["相对湿度"].ToString();

                                ms_Data_html6.AppendChild(ms_ALLSEQUENCE6);
                                ms_Data_html6.AppendChild(ms_WORKTYPE6);
                                ms_Data_html6.AppendChild(ms_SAMPLESEQUENCE6);
                                ms_Data_html6.AppendChild(ms_DATASIGN6);
                                ms_Data_html6.AppendChild(ms_ITEM6);
                                ms_Data_html6.AppendChild(ms_VALUE6);

                                datas_ms.AppendChild(ms_Data_html6);

                                XmlElement ms_ALLSEQUENCE7 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE7 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE7 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN7 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM7 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE7 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE7.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE7.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE7.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN7.InnerText = "0";
                                ms_ITEM7.InnerText = "PRESSURE";
                                // PRESSURE reads 大气压力 from dt_type5.
                                ms_VALUE7.InnerText = dt_type5.Rows[i]["大气压力"].ToString();

                                ms_Data_html7.AppendChild(ms_ALLSEQUENCE7);
                                ms_Data_html7.AppendChild(ms_WORKTYPE7);
                                ms_Data_html7.AppendChild(ms_SAMPLESEQUENCE7);
                                ms_Data_html7.AppendChild(ms_DATASIGN7);
                                ms_Data_html7.AppendChild(ms_ITEM7);
                                ms_Data_html7.AppendChild(ms_VALUE7);

                                datas_ms.AppendChild(ms_Data_html7);

                                XmlElement ms_ALLSEQUENCE8 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE8 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE8 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN8 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM8 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE8 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE8.InnerText = ALLSEQUENCE1.InnerText + getms(j);
                                ms_WORKTYPE8.InnerText = WORKTYPE1.InnerText;
                                ms_SAMPLESEQUENCE8.InnerText = (j + i * 10 + 1).ToString();
                                ms_DATASIGN8.InnerText = "0";
                                ms_ITEM8.InnerText = "NOx";
                                ms_VALUE8.InnerText = NOx1.InnerText;

                                ms_Data_html8.AppendChild(ms_ALLSEQUENCE8);
                                ms_Data_html8.AppendChild(ms_WORKTYPE8);
                                ms_Data_html8.AppendChild(ms_SAMPLESEQUENCE8);
                                ms_Data_html8.AppendChild(ms_DATASIGN8);
                                ms_Data_html8.AppendChild(ms_ITEM8);
                                ms_Data_html8.AppendChild(ms_VALUE8);

                                // This is the final append of the JZJS branch.
                                datas_ms.AppendChild(ms_Data_html8);



                            }


                        }
                        // End of JZJS; the five split tables are not used after this.
                        break;


                    case "ZYJS":
                        
                        // ZYJS behaves like SDS: rows stay in source order, the type is written
                        // unchanged, and rows are numbered per type. Valid types here are 1 to 6.
                        int i_type11 = 0;
                        int i_type22 = 0;
                        int i_type33 = 0;
                        int i_type44 = 0;
                        int i_type55 = 0;
                        int i_type66 = 0;
                        // The first source row is skipped here as well.
                        for (int i = 1; i < dt_process.Rows.Count; i++)
                        {
                            // One Data element is built and appended for each row after the first.
                            XmlElement Data_html1 = xmlDoc.CreateElement("Data");
                            XmlElement ALLSEQUENCE = xmlDoc.CreateElement("ALLSEQUENCE");
                            // The row is formatted locally, so dt_process is not changed in this
                            // branch.
                            ALLSEQUENCE.InnerText = Convert.ToDateTime(dt_process.Rows[i]["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"); ;

                            XmlElement WORKTYPE = xmlDoc.CreateElement("WORKTYPE");
                            // The trimmed code is written as it stands. Exact string matches below
                            // pick the counter.
                            WORKTYPE.InnerText = dt_process.Rows[i]["时序类别"].ToString().Trim();
                            XmlElement SAMPLESEQUENCE = xmlDoc.CreateElement("SAMPLESEQUENCE");
                            // Type 0, or any value outside 1–6, still produces a Data element,
                            // with an empty SAMPLESEQUENCE here and in its slots.
                            switch (WORKTYPE.InnerText)
                            {
                                case "1":
                                    // The counter is incremented before use, so the first type-1
                                    // row is numbered 1.
                                    i_type11++;
                                    SAMPLESEQUENCE.InnerText = i_type11.ToString();
                                    break;
                                case "2":
                                    i_type22++;
                                    SAMPLESEQUENCE.InnerText = i_type22.ToString();
                                    break;
                                case "3":
                                    i_type33++;
                                    SAMPLESEQUENCE.InnerText = i_type33.ToString();
                                    break;
                                case "4":
                                    i_type44++;
                                    SAMPLESEQUENCE.InnerText = i_type44.ToString();
                                    break;
                                case "5":
                                    i_type55++;
                                    SAMPLESEQUENCE.InnerText = i_type55.ToString();
                                    break;
                                case "6":
                                    i_type66++;
                                    SAMPLESEQUENCE.InnerText = i_type66.ToString();
                                    break;
                            }

                            XmlElement OPACITYSMOKE = xmlDoc.CreateElement("OPACITYSMOKE");
                            // OPACITYSMOKE and LIGHTABSORB come from SFN and 烟度值读数 as trimmed
                            // text, without parsing.
                            OPACITYSMOKE.InnerText = dt_process.Rows[i]["SFN"].ToString().Trim();
                            XmlElement LIGHTABSORB = xmlDoc.CreateElement("LIGHTABSORB");
                            LIGHTABSORB.InnerText = dt_process.Rows[i]["烟度值读数"].ToString().Trim();

                            XmlElement ENGINESPEED = xmlDoc.CreateElement("ENGINESPEED");
                            // ENGINESPEED reads 发动机转速 and is trimmed, as are the other ZYJS
                            // values.
                            ENGINESPEED.InnerText = dt_process.Rows[i]["发动机转速"].ToString().Trim();

                            XmlElement DATASIGN = xmlDoc.CreateElement("DATASIGN");
                            // Always 0. The slots below copy this value rather than setting their
                            // own.
                            DATASIGN.InnerText = "0";

                            // Append order is time, type, sequence, opacity, absorption, engine
                            // speed, flag.
                            Data_html1.AppendChild(ALLSEQUENCE);
                            Data_html1.AppendChild(WORKTYPE);
                            Data_html1.AppendChild(SAMPLESEQUENCE);
                            Data_html1.AppendChild(OPACITYSMOKE);
                            Data_html1.AppendChild(LIGHTABSORB);
                            Data_html1.AppendChild(ENGINESPEED);
                            Data_html1.AppendChild(DATASIGN);

                            // Rows are appended in source order, one Data element per row after
                            // the first.
                            datas.AppendChild(Data_html1);


                            // A fresh Hashtable per row holds the fifteen-key JZJS set.
                            Hashtable ht_one = new Hashtable();
                            // Only in this branch is DATATIME the raw cell text, with no parsing
                            // or reformatting. It prints however the source value prints, not as
                            // "yyyy-MM-dd HH:mm:ss.fff" like the other branches, and a malformed
                            // value does not throw here.
                            ht_one.Add("DATATIME", dt_process.Rows[i]["全程时序"].ToString());
                            ht_one.Add("OBDDEVICEID", obd_id);
                            // AGO reads obdymkd, as in JZJS.
                            ht_one.Add("AGO", dt_process.Rows[i]["obdymkd"].ToString());
                            ht_one.Add("SPEED", dt_process.Rows[i]["obdspeed"].ToString());
                            ht_one.Add("DLOAD", dt_process.Rows[i]["obdpower"].ToString());
                            ht_one.Add("ESPEED", dt_process.Rows[i]["obdrotatespeed"].ToString());
                            ht_one.Add("AIRINPUT", dt_process.Rows[i]["obdjql"].ToString());
                            ht_one.Add("SCP", dt_process.Rows[i]["obdzyyl"].ToString());
                            ht_one.Add("OILWEAR", dt_process.Rows[i]["obdhyl"].ToString());
                            ht_one.Add("NOMIC", dt_process.Rows[i]["obdnond"].ToString());
                            ht_one.Add("UREAJET", dt_process.Rows[i]["obdnspsl"].ToString());
                            ht_one.Add("GASTEMP", dt_process.Rows[i]["obdwd"].ToString());
                            ht_one.Add("DCPD", dt_process.Rows[i]["obdklbjqyc"].ToString());
                            ht_one.Add("EGRO", dt_process.Rows[i]["obdEGRkd"].ToString());
                            ht_one.Add("OILJETP", dt_process.Rows[i]["obdrypsyl"].ToString());

                            // ZYJS uses the same OBD key set as JZJS.
                            ht_list.Add(ht_one);


                            // Ten slots of two items each.
                            for (int j = 0; j < 10; j++)
                            {
                                // Two items per slot, so each ZYJS row adds 20 tenth-of-a-second
                                // elements.
                                XmlElement ms_Data_html1 = xmlDoc_ms.CreateElement("Data");
                                XmlElement ms_Data_html2 = xmlDoc_ms.CreateElement("Data");

                                // Shared by both items of the slot; it stays empty for a type
                                // outside 1–6.
                                string sample_sequence = "";
                                switch (WORKTYPE.InnerText)
                                {
                                    case "1":
                                        sample_sequence = (j + i_type11 * 10 + 1).ToString();
                                        break;
                                    case "2":
                                        sample_sequence = (j + i_type22 * 10 + 1).ToString();
                                        break;
                                    case "3":
                                        sample_sequence = (j + i_type33 * 10 + 1).ToString();
                                        break;
                                    case "4":
                                        sample_sequence = (j + i_type44 * 10 + 1).ToString();
                                        break;
                                    case "5":
                                        sample_sequence = (j + i_type55 * 10 + 1).ToString();
                                        break;
                                    case "6":
                                        sample_sequence = (j + i_type66 * 10 + 1).ToString();
                                        break;
                                }
                                XmlElement ms_ALLSEQUENCE = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE = xmlDoc_ms.CreateElement("VALUE");

                                // ALLSEQUENCE already holds whole seconds, formatted above, so the
                                // suffix supplies the only fractional part.
                                ms_ALLSEQUENCE.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE.InnerText = WORKTYPE.InnerText;
                                // ITEM is set before SAMPLESEQUENCE, but the append calls decide
                                // the output order.
                                ms_ITEM.InnerText = "OPACITYSMOKE";
                                ms_SAMPLESEQUENCE.InnerText = sample_sequence;
                                // DATASIGN is copied from the per-second element, so the two
                                // documents always agree for a row.
                                ms_DATASIGN.InnerText = DATASIGN.InnerText;
                                // The opacity text comes from SFN.
                                ms_VALUE.InnerText = OPACITYSMOKE.InnerText;

                                ms_Data_html1.AppendChild(ms_ALLSEQUENCE);
                                ms_Data_html1.AppendChild(ms_WORKTYPE);
                                ms_Data_html1.AppendChild(ms_SAMPLESEQUENCE);
                                ms_Data_html1.AppendChild(ms_DATASIGN);
                                ms_Data_html1.AppendChild(ms_ITEM);
                                ms_Data_html1.AppendChild(ms_VALUE);

                                //为了构建单条数据
                                datas_ms.AppendChild(ms_Data_html1);

                                XmlElement ms_ALLSEQUENCE2 = xmlDoc_ms.CreateElement("ALLSEQUENCE");
                                XmlElement ms_WORKTYPE2 = xmlDoc_ms.CreateElement("WORKTYPE");
                                XmlElement ms_SAMPLESEQUENCE2 = xmlDoc_ms.CreateElement("SAMPLESEQUENCE");
                                XmlElement ms_DATASIGN2 = xmlDoc_ms.CreateElement("DATASIGN");
                                XmlElement ms_ITEM2 = xmlDoc_ms.CreateElement("ITEM");
                                XmlElement ms_VALUE2 = xmlDoc_ms.CreateElement("VALUE");

                                ms_ALLSEQUENCE2.InnerText = ALLSEQUENCE.InnerText + getms(j);
                                ms_WORKTYPE2.InnerText = WORKTYPE.InnerText;
                                ms_SAMPLESEQUENCE2.InnerText = sample_sequence;
                                ms_DATASIGN2.InnerText = DATASIGN.InnerText;
                                ms_ITEM2.InnerText = "LIGHTABSORB";
                                // The second and last item is the LIGHTABSORB text.
                                ms_VALUE2.InnerText = LIGHTABSORB.InnerText;
                                //为了构建单条数据
                                ms_Data_html2.AppendChild(ms_ALLSEQUENCE2);
                                ms_Data_html2.AppendChild(ms_WORKTYPE2);
                                ms_Data_html2.AppendChild(ms_SAMPLESEQUENCE2);
                                ms_Data_html2.AppendChild(ms_DATASIGN2);
                                ms_Data_html2.AppendChild(ms_ITEM2);
                                ms_Data_html2.AppendChild(ms_VALUE2);

                                // This completes the slot; a ZYJS row adds 20 containers over its
                                // ten slots.
                                datas_ms.AppendChild(ms_Data_html2);

                            }

                        }
                        // End of ZYJS.
                        break;

                    default:
                        // For an unknown method nothing is built and the partial documents are
                        // dropped. Only process_data is set to ""; process_data_ms and
                        // obd_process_data stay null and the flag stays false.
                        process_data = "";
                        // Returning inside try ends the constructor normally, so an unsupported
                        // method yields an object rather than an exception.
                        return;

                }

                // The strings are produced only after every row succeeded. An exception in any row
                // skips all three assignments.
                process_data = DataChange.ConvertXmlToString(xmlDoc);
                // The tenth-of-a-second document is the larger one: 90, 40, 80 or 20 containers
                // per accepted row for VMAS, SDS, JZJS and ZYJS, against one per-second element.
                // For example, 120 JZJS rows give 9,600 containers.
                process_data_ms = DataChange.ConvertXmlToString(xmlDoc_ms);
                // An empty list serializes to "[]".
                obd_process_data = Newtonsoft.Json.JsonConvert.SerializeObject(ht_list);
                // Set last, so it is true only when all three assignments above completed.
                have_get_process_data = true;
            }
            catch (Exception exp)
            {
                // Only exp.Message is logged, not the stack trace. log shows the last stage
                // reached; only VMAS adds lines past the opening one, so other methods show just
                // that line.
                INIIO.saveLogInf("九江联网过程数据格式化失败，错误信息：" + exp.Message + "\r\n运行过程日志：\r\n" + log);
                // Both XML strings are cleared, so a failure never leaves a document in either
                // field. process_data can already hold a complete string when the exception comes
                // from the later conversion or from the JSON step, which is why it is cleared
                // here. obd_process_data and have_get_process_data are not touched, so they stay
                // null and false.
                process_data = "";
                // The only step that can fail after this field is assigned is the JSON
                // serialization, and in that case this line discards a finished document.
                process_data_ms = "";

            }
        }


        /// <summary>
        /// Maps a slot index to a millisecond suffix for the tenth-of-a-second timestamps. Indexes
        /// 0–9 give ".000", ".111" … ".999", so the ten slots of one second are spaced 111 ms apart
        /// rather than exactly 100 ms. An index outside 0–9 returns ".000", the same suffix as slot
        /// 0; the callers only pass 0–9.
        /// </summary>
        private string getms(int num)
        {
            // Each case returns at once, so there is no fall-through.
            switch (num)
            {
                // The leading dot is part of the return value. Callers append the result directly
                // to "yyyy-MM-dd HH:mm:ss" text without adding a separator of their own.
                case 0:
                    return ".000";
                case 1:
                    // Slot 1 sits 111 ms after the whole second.
                    return ".111";
                case 2:
                    return ".222";
                case 3:
                    return ".333";
                case 4:
                    return ".444";
                case 5:
                    return ".555";
                case 6:
                    return ".666";
                case 7:
                    return ".777";
                case 8:
                    return ".888";
                case 9:
                    // The last slot sits 1 ms before the next second, so within one second the
                    // slot times increase and never reach the following second.
                    return ".999";
                default:
                    // Negative numbers and numbers above 9 also land here.
                    return ".000";

            }
        }
    }
}
