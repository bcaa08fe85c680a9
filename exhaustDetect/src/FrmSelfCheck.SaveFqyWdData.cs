/*
 * Saves a five-point exhaust analyser check and then sends it to whichever remote platform is
 * configured. Five result models are built from the form's fqy_wd*_data fields and saved first.
 * The rest runs only when all five saves return positive ids. Then the per-second tables are
 * reordered, stored against those ids and, for some settings, streamed row by row. If every
 * model's ZJJG is "1", the line's check date is updated, and then one NetMode branch uploads the
 * results. State passes between the steps through form fields and mainPanel's settings and
 * interface objects. Msg reports whether the save worked; the bool only reports whether an
 * exception escaped.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using SYS_MODEL;
using SYS_DAL;
using System.Xml.Serialization;
using System.Collections.Generic;
using Microsoft.Win32;
using ini;
using JjWebClient;

namespace exhaustDetect
{
    public partial class FrmSelfCheck : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true whenever execution reaches the end of the outer try, even when the saves
        /// failed; the outcome meant for the user is carried in Msg. Returns false only when an
        /// exception escapes every inner handler, and in that case Msg keeps whatever value the
        /// caller passed in. Callers therefore need to look at both the bool and the text. Apart
        /// from Msg, all input comes from form fields: the five fqy_wd*_data models, the five
        /// dataseconds_fqywd_* tables, station_id, line_id and fqy_id.
        /// </summary>
        private bool SaveFqyWdData(ref string Msg)
        {
            // Status out-parameters for the remote interfaces, one code/message pair per interface
            // family. Each pair is passed by ref to every call of its family, so after several
            // calls it holds only what the last call left. None of them is returned to the caller.
            // A branch that wants a status reads it right after its own call, as the logging and
            // the ancheCode test below do.
            string whCode = "", whMsg = "", hhCode = "", hhMsg = "", neuCode = "", neuMsg = "", neuSocketCode = "", neuSocketMsg = "", ancheCode = "", ancheMsg = "", hyCode = "", hyMsg = "";
            // Outer guard. Anything thrown outside the inner try blocks ends here and becomes a
            // false return. That includes a null point model read by a branch that does no null
            // test, and a time or number string that DateTime.Parse, double.Parse or float.Parse
            // cannot read.
            try
            {
                // Builds one SelfCheckDataModel2019 per calibration point. All five share station,
                // line, analyser id and the logged-in user name. Only the fourth argument and the
                // data object differ: the suffixes _z, _l, _ml, _mh and _h pair with the zero,
                // low, mid-low, mid-high and high data fields. Later code reads each model's ZJJG
                // and wdlow's CheckTimeEnd, so the values these models hold decide whether the
                // date update runs.
                SelfCheckDataModel2019 wdzero = new SelfCheckDataModel2019(this.station_id, this.line_id, this.fqy_id, "12_z", mainPanel.nowUser.userName, fqy_wdzero_data, "");
                SelfCheckDataModel2019 wdlow = new SelfCheckDataModel2019(this.station_id, this.line_id, this.fqy_id, "12_l", mainPanel.nowUser.userName, fqy_wdlow_data, "");
                SelfCheckDataModel2019 wdmidlow = new SelfCheckDataModel2019(this.station_id, this.line_id, this.fqy_id, "12_ml", mainPanel.nowUser.userName, fqy_wdmidlow_data, "");
                SelfCheckDataModel2019 wdmidhigh = new SelfCheckDataModel2019(this.station_id, this.line_id, this.fqy_id, "12_mh", mainPanel.nowUser.userName, fqy_wdmidhigh_data, "");
                SelfCheckDataModel2019 wdhigh = new SelfCheckDataModel2019(this.station_id, this.line_id, this.fqy_id, "12_h", mainPanel.nowUser.userName, fqy_wdhigh_data, "");
                // Each save returns an integer id, and mainPanel.isNetUsed is passed through
                // unchanged. The five calls run one after another with no early exit, so a failed
                // first save does not stop the other four from being written. The ids become the
                // keys under which the per-second process rows are stored further down.
                int id_wdzero = save_selfcheck_data.SaveSelfCheckData(wdzero, mainPanel.isNetUsed);
                int id_wdlow = save_selfcheck_data.SaveSelfCheckData(wdlow, mainPanel.isNetUsed);
                int id_wdmidlow = save_selfcheck_data.SaveSelfCheckData(wdmidlow, mainPanel.isNetUsed);
                int id_wdmidhigh = save_selfcheck_data.SaveSelfCheckData(wdmidhigh, mainPanel.isNetUsed);
                int id_wdhigh = save_selfcheck_data.SaveSelfCheckData(wdhigh, mainPanel.isNetUsed);
                // All five ids must be positive. If any id is zero or negative, the process data,
                // the date update and every upload are skipped, and Msg gets the failure text, but
                // the method still returns true. Example: ids 15, 16, 0, 18, 19 fail this test
                // because of the third point, even though four records were already written.
                if (id_wdzero > 0 && id_wdlow > 0 && id_wdmidlow > 0 && id_wdmidhigh > 0 && id_wdhigh > 0)
                {
                    // Covers storing and streaming of all five per-second tables. An exception in
                    // here, for example from a column name the table lacks, abandons the tables
                    // not yet handled. It is swallowed, so control still reaches the ZJJG test and
                    // the upload section.
                    try
                    {
                        // A null or empty table is skipped silently. That point simply gets no
                        // process data, and the other points are still handled.
                        if (dataseconds_fqywd_z != null && dataseconds_fqywd_z.Rows.Count > 0)
                        {
                            // Moves the named columns to ordinals 0 to 9 so the saver receives
                            // Time, TimeCount, Status, CO, CO2, HC, NO, NO2, O2 and PEF first,
                            // whatever order the table was built in. The calls change the form's
                            // own DataTable, so the new order stays for later readers of the
                            // field, including the uploads below that pass these tables on. If a
                            // name is absent, Columns[name] returns null and the call throws into
                            // the catch of the enclosing try.
                            dataseconds_fqywd_z.Columns["Time"].SetOrdinal(0);          //实时数据时间             
                            dataseconds_fqywd_z.Columns["TimeCount"].SetOrdinal(1);   //测量时间
                            dataseconds_fqywd_z.Columns["Status"].SetOrdinal(2);    //状态
                            dataseconds_fqywd_z.Columns["CO"].SetOrdinal(3);        //CO1
                            dataseconds_fqywd_z.Columns["CO2"].SetOrdinal(4);        //CO2
                            dataseconds_fqywd_z.Columns["HC"].SetOrdinal(5);        //HC1
                            dataseconds_fqywd_z.Columns["NO"].SetOrdinal(6);        //NO1
                            dataseconds_fqywd_z.Columns["NO2"].SetOrdinal(7);        //NO2
                            dataseconds_fqywd_z.Columns["O2"].SetOrdinal(8);        //O2
                            dataseconds_fqywd_z.Columns["PEF"].SetOrdinal(9);        //PEF
                            // Stores the reordered rows under id_wdzero, which links them to the
                            // zero-point record saved above. The save has to follow the SetOrdinal
                            // calls, otherwise the table keeps its earlier column order.
                            save_selfcheck_data.SaveSelfCheckProcessData(id_wdzero, this.dataseconds_fqywd_z);
                            // Rows are streamed one by one only when networking is on, NetMode
                            // matches the literal below and the add setting matches one of two
                            // literals. Every other combination stores the data locally and moves
                            // on.
                            if (mainPanel.isNetUsed)
                            {
                                // The same NetMode literal selects the first upload branch later
                                // on. For that NetMode, rows are streamed here and the summary is
                                // uploaded there, as two separate steps.
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    // The two add values use different client objects, zkytKm2022
                                    // and zkytQj2022. Both are called with the same sbjcgcsj
                                    // argument list.
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        try
                                        {

                                            // The index starts at 1, so row 0 is never sent. With
                                            // 30 rows, rows 1 to 29 go out, 29 calls in all, and
                                            // i3h itself is sent as the sequence text. The date
                                            // text is read from the clock on each call, so a loop
                                            // that runs past midnight sends two different dates.
                                            for (int i3h = 1; i3h < dataseconds_fqywd_z.Rows.Count; i3h++)
                                            {
                                                // Per-row try. If a row's HC, CO, NO, NO2, CO2 or O2
                                                // cell does not parse as a double, or the call
                                                // throws, that row is skipped and the loop goes on
                                                // with the next row.
                                                try
                                                {
                                                    DataRow rr = dataseconds_fqywd_z.Rows[i3h];
                                                    // After the sequence text come two literal zeros and
                                                    // then six parsed concentrations in the order HC,
                                                    // CO, NO, NO2, CO2, O2. That order differs from the
                                                    // column order set above. The literal "6" is passed
                                                    // unchanged for every point. A DBNull cell turns
                                                    // into an empty string through ToString, and
                                                    // double.Parse rejects it.
                                                    mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i3h.ToString(), 0, 0, double.Parse(rr["HC"].ToString()), double.Parse(rr["CO"].ToString()), double.Parse(rr["NO"].ToString()), double.Parse(rr["NO2"].ToString()), double.Parse(rr["CO2"].ToString()), double.Parse(rr["O2"].ToString()));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        // Same streaming as for the other add value, only through
                                        // zkytQj2022. An exception outside the per-row try, such
                                        // as from reading Rows, is swallowed by this block, so the
                                        // low table is still processed.
                                        try
                                        {

                                            for (int i3h = 1; i3h < dataseconds_fqywd_z.Rows.Count; i3h++)
                                            {
                                                try
                                                {
                                                    DataRow rr = dataseconds_fqywd_z.Rows[i3h];
                                                    // The argument layout is identical to the zkytKm2022
                                                    // call, including the literal "6" and the row index
                                                    // as sequence text.
                                                    mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i3h.ToString(), 0, 0, double.Parse(rr["HC"].ToString()), double.Parse(rr["CO"].ToString()), double.Parse(rr["NO"].ToString()), double.Parse(rr["NO2"].ToString()), double.Parse(rr["CO2"].ToString()), double.Parse(rr["O2"].ToString()));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                            }
                        }
                        // Low-point table, handled exactly like the zero table but saved under
                        // id_wdlow. The streamed arguments differ from the zero point's only in
                        // the row data, because the literal "6" and the index-based sequence text
                        // are the same.
                        if (dataseconds_fqywd_l != null && dataseconds_fqywd_l.Rows.Count > 0)
                        {
                            // Same ordinal sequence as for the zero table, applied to
                            // dataseconds_fqywd_l. A column missing here throws into the enclosing
                            // catch, and the mid-low, mid-high and high tables are then not stored
                            // either.
                            dataseconds_fqywd_l.Columns["Time"].SetOrdinal(0);          //实时数据时间             
                            dataseconds_fqywd_l.Columns["TimeCount"].SetOrdinal(1);   //测量时间
                            dataseconds_fqywd_l.Columns["Status"].SetOrdinal(2);    //状态
                            dataseconds_fqywd_l.Columns["CO"].SetOrdinal(3);        //CO1
                            dataseconds_fqywd_l.Columns["CO2"].SetOrdinal(4);        //CO2
                            dataseconds_fqywd_l.Columns["HC"].SetOrdinal(5);        //HC1
                            dataseconds_fqywd_l.Columns["NO"].SetOrdinal(6);        //NO1
                            dataseconds_fqywd_l.Columns["NO2"].SetOrdinal(7);        //NO2
                            dataseconds_fqywd_l.Columns["O2"].SetOrdinal(8);        //O2
                            dataseconds_fqywd_l.Columns["PEF"].SetOrdinal(9);        //PEF
                            // Keyed to id_wdlow. This save runs only if the zero block and the
                            // column moves above it did not throw.
                            save_selfcheck_data.SaveSelfCheckProcessData(id_wdlow, this.dataseconds_fqywd_l);
                            if (mainPanel.isNetUsed)
                            {
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        try
                                        {

                                            // Low rows from index 1 onward go to
                                            // zkytKm2022.sbjcgcsj. A table with a single row
                                            // passes the Count > 0 guard but sends nothing here.
                                            for (int i3h = 1; i3h < dataseconds_fqywd_l.Rows.Count; i3h++)
                                            {
                                                try
                                                {
                                                    DataRow rr = dataseconds_fqywd_l.Rows[i3h];
                                                    mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i3h.ToString(), 0, 0, double.Parse(rr["HC"].ToString()), double.Parse(rr["CO"].ToString()), double.Parse(rr["NO"].ToString()), double.Parse(rr["NO2"].ToString()), double.Parse(rr["CO2"].ToString()), double.Parse(rr["O2"].ToString()));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        try
                                        {

                                            // Same loop through zkytQj2022. The date text is read
                                            // again for each row.
                                            for (int i3h = 1; i3h < dataseconds_fqywd_l.Rows.Count; i3h++)
                                            {
                                                try
                                                {
                                                    DataRow rr = dataseconds_fqywd_l.Rows[i3h];
                                                    mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i3h.ToString(), 0, 0, double.Parse(rr["HC"].ToString()), double.Parse(rr["CO"].ToString()), double.Parse(rr["NO"].ToString()), double.Parse(rr["NO2"].ToString()), double.Parse(rr["CO2"].ToString()), double.Parse(rr["O2"].ToString()));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                            }
                        }
                        // Mid-low table, saved under id_wdmidlow. The steps match the zero and low
                        // tables: reorder, store, then stream if enabled.
                        if (dataseconds_fqywd_ml != null && dataseconds_fqywd_ml.Rows.Count > 0)
                        {
                            dataseconds_fqywd_ml.Columns["Time"].SetOrdinal(0);          //实时数据时间             
                            dataseconds_fqywd_ml.Columns["TimeCount"].SetOrdinal(1);   //测量时间
                            dataseconds_fqywd_ml.Columns["Status"].SetOrdinal(2);    //状态
                            dataseconds_fqywd_ml.Columns["CO"].SetOrdinal(3);        //CO1
                            dataseconds_fqywd_ml.Columns["CO2"].SetOrdinal(4);        //CO2
                            dataseconds_fqywd_ml.Columns["HC"].SetOrdinal(5);        //HC1
                            dataseconds_fqywd_ml.Columns["NO"].SetOrdinal(6);        //NO1
                            dataseconds_fqywd_ml.Columns["NO2"].SetOrdinal(7);        //NO2
                            dataseconds_fqywd_ml.Columns["O2"].SetOrdinal(8);        //O2
                            dataseconds_fqywd_ml.Columns["PEF"].SetOrdinal(9);        //PEF
                            // Stores the mid-low process data. This is reached only when neither
                            // the zero block nor the low block threw.
                            save_selfcheck_data.SaveSelfCheckProcessData(id_wdmidlow, this.dataseconds_fqywd_ml);
                            if (mainPanel.isNetUsed)
                            {
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        try
                                        {

                                            // Streams mid-low rows 1 to Count-1. With 10 rows that
                                            // is nine calls, with sequence texts "1" to "9".
                                            for (int i3h = 1; i3h < dataseconds_fqywd_ml.Rows.Count; i3h++)
                                            {
                                                try
                                                {
                                                    DataRow rr = dataseconds_fqywd_ml.Rows[i3h];
                                                    mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i3h.ToString(), 0, 0, double.Parse(rr["HC"].ToString()), double.Parse(rr["CO"].ToString()), double.Parse(rr["NO"].ToString()), double.Parse(rr["NO2"].ToString()), double.Parse(rr["CO2"].ToString()), double.Parse(rr["O2"].ToString()));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        try
                                        {

                                            // zkytQj2022 version. A failure in one row loses only
                                            // that row.
                                            for (int i3h = 1; i3h < dataseconds_fqywd_ml.Rows.Count; i3h++)
                                            {
                                                try
                                                {
                                                    DataRow rr = dataseconds_fqywd_ml.Rows[i3h];
                                                    mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i3h.ToString(), 0, 0, double.Parse(rr["HC"].ToString()), double.Parse(rr["CO"].ToString()), double.Parse(rr["NO"].ToString()), double.Parse(rr["NO2"].ToString()), double.Parse(rr["CO2"].ToString()), double.Parse(rr["O2"].ToString()));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        // Mid-high table, keyed by id_wdmidhigh. It is skipped when null or empty,
                        // just like the others.
                        if (dataseconds_fqywd_mh != null && dataseconds_fqywd_mh.Rows.Count > 0)
                        {
                            dataseconds_fqywd_mh.Columns["Time"].SetOrdinal(0);          //实时数据时间             
                            dataseconds_fqywd_mh.Columns["TimeCount"].SetOrdinal(1);   //测量时间
                            dataseconds_fqywd_mh.Columns["Status"].SetOrdinal(2);    //状态
                            dataseconds_fqywd_mh.Columns["CO"].SetOrdinal(3);        //CO1
                            dataseconds_fqywd_mh.Columns["CO2"].SetOrdinal(4);        //CO2
                            dataseconds_fqywd_mh.Columns["HC"].SetOrdinal(5);        //HC1
                            dataseconds_fqywd_mh.Columns["NO"].SetOrdinal(6);        //NO1
                            dataseconds_fqywd_mh.Columns["NO2"].SetOrdinal(7);        //NO2
                            dataseconds_fqywd_mh.Columns["O2"].SetOrdinal(8);        //O2
                            dataseconds_fqywd_mh.Columns["PEF"].SetOrdinal(9);        //PEF
                            // Saves the mid-high process rows after the reorder above.
                            save_selfcheck_data.SaveSelfCheckProcessData(id_wdmidhigh, this.dataseconds_fqywd_mh);
                            if (mainPanel.isNetUsed)
                            {
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        try
                                        {

                                            // Streams mid-high rows starting at index 1, with the
                                            // same literal and argument order as the other points.
                                            for (int i3h = 1; i3h < dataseconds_fqywd_mh.Rows.Count; i3h++)
                                            {
                                                try
                                                {
                                                    DataRow rr = dataseconds_fqywd_mh.Rows[i3h];
                                                    mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i3h.ToString(), 0, 0, double.Parse(rr["HC"].ToString()), double.Parse(rr["CO"].ToString()), double.Parse(rr["NO"].ToString()), double.Parse(rr["NO2"].ToString()), double.Parse(rr["CO2"].ToString()), double.Parse(rr["O2"].ToString()));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        try
                                        {

                                            // zkytQj2022 version of the mid-high stream.
                                            for (int i3h = 1; i3h < dataseconds_fqywd_mh.Rows.Count; i3h++)
                                            {
                                                try
                                                {
                                                    DataRow rr = dataseconds_fqywd_mh.Rows[i3h];
                                                    mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i3h.ToString(), 0, 0, double.Parse(rr["HC"].ToString()), double.Parse(rr["CO"].ToString()), double.Parse(rr["NO"].ToString()), double.Parse(rr["NO2"].ToString()), double.Parse(rr["CO2"].ToString()), double.Parse(rr["O2"].ToString()));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                            }
                        }
                        // High-point table. The null test is written with this., but it names the
                        // same form field that the rest of the block uses.
                        if (this.dataseconds_fqywd_h != null && dataseconds_fqywd_h.Rows.Count > 0)
                        {
                            dataseconds_fqywd_h.Columns["Time"].SetOrdinal(0);          //实时数据时间             
                            dataseconds_fqywd_h.Columns["TimeCount"].SetOrdinal(1);   //测量时间
                            dataseconds_fqywd_h.Columns["Status"].SetOrdinal(2);    //状态
                            dataseconds_fqywd_h.Columns["CO"].SetOrdinal(3);        //CO1
                            dataseconds_fqywd_h.Columns["CO2"].SetOrdinal(4);        //CO2
                            dataseconds_fqywd_h.Columns["HC"].SetOrdinal(5);        //HC1
                            dataseconds_fqywd_h.Columns["NO"].SetOrdinal(6);        //NO1
                            dataseconds_fqywd_h.Columns["NO2"].SetOrdinal(7);        //NO2
                            dataseconds_fqywd_h.Columns["O2"].SetOrdinal(8);        //O2
                            dataseconds_fqywd_h.Columns["PEF"].SetOrdinal(9);        //PEF
                            // Last process-data save, keyed by id_wdhigh. After it, the enclosing
                            // try ends and any exception from these five blocks has already been
                            // swallowed.
                            save_selfcheck_data.SaveSelfCheckProcessData(id_wdhigh, this.dataseconds_fqywd_h);
                            if (mainPanel.isNetUsed)
                            {
                                if (mainPanel.NetMode == "中科宇图联网")
                                {
                                    if (mainPanel.zkytwebinf.add == "昆明2022")
                                    {
                                        try
                                        {
                                            // Streams high rows from index 1 through zkytKm2022.
                                            for (int i3h = 1; i3h < dataseconds_fqywd_h.Rows.Count; i3h++)
                                            {
                                                try
                                                {
                                                    DataRow rr = dataseconds_fqywd_h.Rows[i3h];
                                                    mainPanel.zkytKm2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i3h.ToString(), 0, 0, double.Parse(rr["HC"].ToString()), double.Parse(rr["CO"].ToString()), double.Parse(rr["NO"].ToString()), double.Parse(rr["NO2"].ToString()), double.Parse(rr["CO2"].ToString()), double.Parse(rr["O2"].ToString()));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                    else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                    {
                                        try
                                        {
                                            // zkytQj2022 version of the high stream. This ends the
                                            // optional per-row streaming.
                                            for (int i3h = 1; i3h < dataseconds_fqywd_h.Rows.Count; i3h++)
                                            {
                                                try
                                                {
                                                    DataRow rr = dataseconds_fqywd_h.Rows[i3h];
                                                    mainPanel.zkytQj2022.sbjcgcsj(mainPanel.zkytwebinf.regcode, DateTime.Now.ToString("yyyyMMdd"), "6", i3h.ToString(), 0, 0, double.Parse(rr["HC"].ToString()), double.Parse(rr["CO"].ToString()), double.Parse(rr["NO"].ToString()), double.Parse(rr["NO2"].ToString()), double.Parse(rr["CO2"].ToString()), double.Parse(rr["O2"].ToString()));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                    // The check date is updated only when all five models report ZJJG "1". Any
                    // other value, null included, leaves the date alone and shows no message. This
                    // test runs whether or not the process data above were stored.
                    if (wdzero.ZJJG == "1"
                        && wdlow.ZJJG == "1"
                        && wdmidlow.ZJJG == "1"
                        && wdmidhigh.ZJJG == "1"
                        && wdhigh.ZJJG == "1")
                    {
                        string strErr = "";
                        // Passes the literal "12" and wdlow.CheckTimeEnd, so the recorded date
                        // comes from the low point, not from the zero or high point. A return
                        // above zero counts as success and does nothing more. Zero or less shows
                        // strErr as the call left it; it starts empty.
                        if (save_selfcheck_data.UpdateSelfCheckDate(this.station_id, this.line_id, "12", wdlow.CheckTimeEnd, ref strErr) > 0)
                        {

                        }
                        else
                        {
                            // The date-update error is only shown to the user. It changes neither
                            // Msg nor the return value, and the uploads below still run.
                            MessageBox.Show(strErr);
                        }
                    }
                    // The uploads depend only on isNetUsed and NetMode, not on the ZJJG test, so a
                    // failed check is uploaded too. At most one NetMode branch runs. A NetMode
                    // that matches none of them uploads nothing, and so does the branch whose body
                    // is empty.
                    if (mainPanel.isNetUsed)
                    {
                        //上传数据
                        if (mainPanel.NetMode == "中科宇图联网")
                        {
                            // Wraps all of this branch's uploads in one try. An exception stops
                            // the calls still to come in the branch and is logged with its
                            // message. The method still returns true.
                            try
                            {
                                // Logged before the add value is examined, so it appears even for
                                // add values that have no code here.
                                INIIO.saveLogInf("联网信息：上传废气仪五点");
                                // ackResult and ackMsg are shared by every ReadACKString call
                                // below. The final log line therefore shows what the last parsed
                                // reply left in ackResult. For add values that parse no replies,
                                // it stays empty.
                                string ackResult = "";
                                string ackMsg = "";
                                // For this add value the points are sent through zkytWh with codes
                                // "0" for zero through "4" for high, in order from zero to high.
                                // There is no null test and no per-second data. whCode and whMsg
                                // are overwritten by each call and are not read afterwards.
                                if (mainPanel.zkytwebinf.add == "武汉")
                                {
                                    mainPanel.zkytWh.uploadSelfCheck_FXY_Five("0", fqy_wdzero_data, ref whCode, ref whMsg);
                                    mainPanel.zkytWh.uploadSelfCheck_FXY_Five("1", fqy_wdlow_data, ref whCode, ref whMsg);
                                    mainPanel.zkytWh.uploadSelfCheck_FXY_Five("2", fqy_wdmidlow_data, ref whCode, ref whMsg);
                                    mainPanel.zkytWh.uploadSelfCheck_FXY_Five("3", fqy_wdmidhigh_data, ref whCode, ref whMsg);
                                    mainPanel.zkytWh.uploadSelfCheck_FXY_Five("4", fqy_wdhigh_data, ref whCode, ref whMsg);
                                }
                                else if (mainPanel.zkytwebinf.add == "怀化2022")
                                {
                                    // zkytHh uses a different code mapping: zero is "5" and the
                                    // others are "1" to "4". Each call also gets the matching
                                    // per-second table, already reordered above if that step ran.
                                    mainPanel.zkytHh.uploadSelfCheck_FXYWD("5", fqy_wdzero_data, dataseconds_fqywd_z, ref hhCode, ref hhMsg);
                                    mainPanel.zkytHh.uploadSelfCheck_FXYWD("1", fqy_wdlow_data, dataseconds_fqywd_l, ref hhCode, ref hhMsg);
                                    mainPanel.zkytHh.uploadSelfCheck_FXYWD("2", fqy_wdmidlow_data, dataseconds_fqywd_ml, ref hhCode, ref hhMsg);
                                    mainPanel.zkytHh.uploadSelfCheck_FXYWD("3", fqy_wdmidhigh_data, dataseconds_fqywd_mh, ref hhCode, ref hhMsg);
                                    mainPanel.zkytHh.uploadSelfCheck_FXYWD("4", fqy_wdhigh_data, dataseconds_fqywd_h, ref hhCode, ref hhMsg);
                                }
                                else if (mainPanel.zkytwebinf.add == "昆明2022")
                                {
                                    // For the next two add values, a point is sent only when its
                                    // data object is not null. Each reply string returned by wdjc
                                    // goes to ReadACKString, which takes ackResult and ackMsg by
                                    // ref.
                                    INIIO.saveLogInf("联网信息：上传五气分析仪五点校准");
                                    if (fqy_wdzero_data != null)
                                    {
                                        // Zero is sent with point code "5" and a constant "1". The
                                        // numeric arguments are standard and measured pairs for
                                        // CO2, CO, NO and HC, then two literal zeros, then Pef,
                                        // C3H8 and Pef again. The result text is "1" only when
                                        // Bdjg is "1" or the pass literal; anything else, null
                                        // included, gives "0". Starttime is formatted twice, as
                                        // yyyyMMdd and as yyyyMMddHHmmss, and Endtime as
                                        // yyyyMMddHHmmss. A string that cannot be parsed throws,
                                        // and the branch catch handles it.
                                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.wdjc(mainPanel.zkytwebinf.regcode,
                                            "5", "1",
                                            double.Parse(fqy_wdzero_data.Co2bz), double.Parse(fqy_wdzero_data.Co2clz),
                                            double.Parse(fqy_wdzero_data.Cobz), double.Parse(fqy_wdzero_data.Coclz),
                                            double.Parse(fqy_wdzero_data.Nobz), double.Parse(fqy_wdzero_data.Noclz),
                                            double.Parse(fqy_wdzero_data.Hcbz), double.Parse(fqy_wdzero_data.Hcclz),
                                            0, 0,
                                            double.Parse(fqy_wdzero_data.Pef), double.Parse(fqy_wdzero_data.C3H8),
                                            double.Parse(fqy_wdzero_data.Pef), fqy_wdzero_data.BqNo,
                                            fqy_wdzero_data.Bdjg == "1" || fqy_wdzero_data.Bdjg == "合格" ? "1" : "0",
                                            DateTime.Parse(fqy_wdzero_data.Starttime).ToString("yyyyMMdd"),
                                            DateTime.Parse(fqy_wdzero_data.Starttime).ToString("yyyyMMddHHmmss"),
                                            DateTime.Parse(fqy_wdzero_data.Endtime).ToString("yyyyMMddHHmmss"),
                                            mainPanel.nowUser.userName
                                             ), ref ackResult, ref ackMsg);
                                        // Logged after each point that was sent. A point whose
                                        // call throws gets no line here; its exception message
                                        // shows up in the catch log instead.
                                        INIIO.saveLogInf("联网信息：上传五气分析仪单点校准结果:result=" + ackResult);
                                    }
                                    // Low point, code "1". The argument layout, result mapping and
                                    // date formats are the same as for the zero call.
                                    if (fqy_wdlow_data != null)
                                    {
                                        // The reply for low overwrites ackResult and ackMsg from
                                        // the zero call.
                                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.wdjc(mainPanel.zkytwebinf.regcode,
                                            "1", "1",
                                            double.Parse(fqy_wdlow_data.Co2bz), double.Parse(fqy_wdlow_data.Co2clz),
                                            double.Parse(fqy_wdlow_data.Cobz), double.Parse(fqy_wdlow_data.Coclz),
                                            double.Parse(fqy_wdlow_data.Nobz), double.Parse(fqy_wdlow_data.Noclz),
                                            double.Parse(fqy_wdlow_data.Hcbz), double.Parse(fqy_wdlow_data.Hcclz),
                                            0, 0,
                                            double.Parse(fqy_wdlow_data.Pef), double.Parse(fqy_wdlow_data.C3H8),
                                            double.Parse(fqy_wdlow_data.Pef), fqy_wdlow_data.BqNo,
                                            fqy_wdlow_data.Bdjg == "1" || fqy_wdlow_data.Bdjg == "合格" ? "1" : "0",
                                            DateTime.Parse(fqy_wdlow_data.Starttime).ToString("yyyyMMdd"),
                                            DateTime.Parse(fqy_wdlow_data.Starttime).ToString("yyyyMMddHHmmss"),
                                            DateTime.Parse(fqy_wdlow_data.Endtime).ToString("yyyyMMddHHmmss"),
                                            mainPanel.nowUser.userName
                                             ), ref ackResult, ref ackMsg);
                                        INIIO.saveLogInf("联网信息：上传五气分析仪单点校准结果:result=" + ackResult);
                                    }
                                    // Mid-low point, code "2", sent only when fqy_wdmidlow_data is
                                    // not null.
                                    if (fqy_wdmidlow_data != null)
                                    {
                                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.wdjc(mainPanel.zkytwebinf.regcode,
                                            "2", "1",
                                            double.Parse(fqy_wdmidlow_data.Co2bz), double.Parse(fqy_wdmidlow_data.Co2clz),
                                            double.Parse(fqy_wdmidlow_data.Cobz), double.Parse(fqy_wdmidlow_data.Coclz),
                                            double.Parse(fqy_wdmidlow_data.Nobz), double.Parse(fqy_wdmidlow_data.Noclz),
                                            double.Parse(fqy_wdmidlow_data.Hcbz), double.Parse(fqy_wdmidlow_data.Hcclz),
                                            0, 0,
                                            double.Parse(fqy_wdmidlow_data.Pef), double.Parse(fqy_wdmidlow_data.C3H8),
                                            double.Parse(fqy_wdmidlow_data.Pef), fqy_wdmidlow_data.BqNo,
                                            fqy_wdmidlow_data.Bdjg == "1" || fqy_wdmidlow_data.Bdjg == "合格" ? "1" : "0",
                                            DateTime.Parse(fqy_wdmidlow_data.Starttime).ToString("yyyyMMdd"),
                                            DateTime.Parse(fqy_wdmidlow_data.Starttime).ToString("yyyyMMddHHmmss"),
                                            DateTime.Parse(fqy_wdmidlow_data.Endtime).ToString("yyyyMMddHHmmss"),
                                            mainPanel.nowUser.userName
                                             ), ref ackResult, ref ackMsg);
                                        INIIO.saveLogInf("联网信息：上传五气分析仪单点校准结果:result=" + ackResult);
                                    }
                                    // Mid-high point, code "3", sent only when its data object is
                                    // not null.
                                    if (fqy_wdmidhigh_data != null)
                                    {
                                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.wdjc(mainPanel.zkytwebinf.regcode,
                                            "3", "1",
                                            double.Parse(fqy_wdmidhigh_data.Co2bz), double.Parse(fqy_wdmidhigh_data.Co2clz),
                                            double.Parse(fqy_wdmidhigh_data.Cobz), double.Parse(fqy_wdmidhigh_data.Coclz),
                                            double.Parse(fqy_wdmidhigh_data.Nobz), double.Parse(fqy_wdmidhigh_data.Noclz),
                                            double.Parse(fqy_wdmidhigh_data.Hcbz), double.Parse(fqy_wdmidhigh_data.Hcclz),
                                            0, 0,
                                            double.Parse(fqy_wdmidhigh_data.Pef), double.Parse(fqy_wdmidhigh_data.C3H8),
                                            double.Parse(fqy_wdmidhigh_data.Pef), fqy_wdmidhigh_data.BqNo,
                                            fqy_wdmidhigh_data.Bdjg == "1" || fqy_wdmidhigh_data.Bdjg == "合格" ? "1" : "0",
                                            DateTime.Parse(fqy_wdmidhigh_data.Starttime).ToString("yyyyMMdd"),
                                            DateTime.Parse(fqy_wdmidhigh_data.Starttime).ToString("yyyyMMddHHmmss"),
                                            DateTime.Parse(fqy_wdmidhigh_data.Endtime).ToString("yyyyMMddHHmmss"),
                                            mainPanel.nowUser.userName
                                             ), ref ackResult, ref ackMsg);
                                        INIIO.saveLogInf("联网信息：上传五气分析仪单点校准结果:result=" + ackResult);
                                    }
                                    // High point, code "4". This is the last reply parsed for this
                                    // add value, so its ackResult is the one in the closing log
                                    // line.
                                    if (fqy_wdhigh_data != null)
                                    {
                                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytKm2022.wdjc(mainPanel.zkytwebinf.regcode,
                                            "4", "1",
                                            double.Parse(fqy_wdhigh_data.Co2bz), double.Parse(fqy_wdhigh_data.Co2clz),
                                            double.Parse(fqy_wdhigh_data.Cobz), double.Parse(fqy_wdhigh_data.Coclz),
                                            double.Parse(fqy_wdhigh_data.Nobz), double.Parse(fqy_wdhigh_data.Noclz),
                                            double.Parse(fqy_wdhigh_data.Hcbz), double.Parse(fqy_wdhigh_data.Hcclz),
                                            0, 0,
                                            double.Parse(fqy_wdhigh_data.Pef), double.Parse(fqy_wdhigh_data.C3H8),
                                            double.Parse(fqy_wdhigh_data.Pef), fqy_wdhigh_data.BqNo,
                                            fqy_wdhigh_data.Bdjg == "1" || fqy_wdhigh_data.Bdjg == "合格" ? "1" : "0",
                                            DateTime.Parse(fqy_wdhigh_data.Starttime).ToString("yyyyMMdd"),
                                            DateTime.Parse(fqy_wdhigh_data.Starttime).ToString("yyyyMMddHHmmss"),
                                            DateTime.Parse(fqy_wdhigh_data.Endtime).ToString("yyyyMMddHHmmss"),
                                            mainPanel.nowUser.userName
                                             ), ref ackResult, ref ackMsg);
                                        INIIO.saveLogInf("联网信息：上传五气分析仪单点校准结果:result=" + ackResult);
                                    }
                                }
                                else if (mainPanel.zkytwebinf.add == "曲靖2022")
                                {
                                    // The zkytQj2022 version of wdjc takes one more
                                    // standard/measured pair, for NO2, between the NO and HC
                                    // pairs. Otherwise the point codes, result mapping and date
                                    // formats match the previous add value.
                                    INIIO.saveLogInf("联网信息：上传五气分析仪五点校准");
                                    if (fqy_wdzero_data != null)
                                    {
                                        // Zero point, code "5", with the NO2 standard and measured
                                        // values parsed as well. A non-numeric NO2 field throws
                                        // here even though the other add value never reads it.
                                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.wdjc(mainPanel.zkytwebinf.regcode,
                                            "5", "1",
                                            double.Parse(fqy_wdzero_data.Co2bz), double.Parse(fqy_wdzero_data.Co2clz),
                                            double.Parse(fqy_wdzero_data.Cobz), double.Parse(fqy_wdzero_data.Coclz),
                                            double.Parse(fqy_wdzero_data.Nobz), double.Parse(fqy_wdzero_data.Noclz),
                                            double.Parse(fqy_wdzero_data.No2bz), double.Parse(fqy_wdzero_data.No2clz),
                                            double.Parse(fqy_wdzero_data.Hcbz), double.Parse(fqy_wdzero_data.Hcclz),
                                            0, 0,
                                            double.Parse(fqy_wdzero_data.Pef), double.Parse(fqy_wdzero_data.C3H8),
                                            double.Parse(fqy_wdzero_data.Pef), fqy_wdzero_data.BqNo,
                                            fqy_wdzero_data.Bdjg == "1" || fqy_wdzero_data.Bdjg == "合格" ? "1" : "0",
                                            DateTime.Parse(fqy_wdzero_data.Starttime).ToString("yyyyMMdd"),
                                            DateTime.Parse(fqy_wdzero_data.Starttime).ToString("yyyyMMddHHmmss"),
                                            DateTime.Parse(fqy_wdzero_data.Endtime).ToString("yyyyMMddHHmmss"),
                                            mainPanel.nowUser.userName
                                             ), ref ackResult, ref ackMsg);
                                        INIIO.saveLogInf("联网信息：上传五气分析仪单点校准结果:result=" + ackResult);
                                    }
                                    // Low point, code "1", with the same extended argument list.
                                    if (fqy_wdlow_data != null)
                                    {
                                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.wdjc(mainPanel.zkytwebinf.regcode,
                                            "1", "1",
                                            double.Parse(fqy_wdlow_data.Co2bz), double.Parse(fqy_wdlow_data.Co2clz),
                                            double.Parse(fqy_wdlow_data.Cobz), double.Parse(fqy_wdlow_data.Coclz),
                                            double.Parse(fqy_wdlow_data.Nobz), double.Parse(fqy_wdlow_data.Noclz),
                                            double.Parse(fqy_wdlow_data.No2bz), double.Parse(fqy_wdlow_data.No2clz),
                                            double.Parse(fqy_wdlow_data.Hcbz), double.Parse(fqy_wdlow_data.Hcclz),
                                            0, 0,
                                            double.Parse(fqy_wdlow_data.Pef), double.Parse(fqy_wdlow_data.C3H8),
                                            double.Parse(fqy_wdlow_data.Pef), fqy_wdlow_data.BqNo,
                                            fqy_wdlow_data.Bdjg == "1" || fqy_wdlow_data.Bdjg == "合格" ? "1" : "0",
                                            DateTime.Parse(fqy_wdlow_data.Starttime).ToString("yyyyMMdd"),
                                            DateTime.Parse(fqy_wdlow_data.Starttime).ToString("yyyyMMddHHmmss"),
                                            DateTime.Parse(fqy_wdlow_data.Endtime).ToString("yyyyMMddHHmmss"),
                                            mainPanel.nowUser.userName
                                             ), ref ackResult, ref ackMsg);
                                        INIIO.saveLogInf("联网信息：上传五气分析仪单点校准结果:result=" + ackResult);
                                    }
                                    // Mid-low point, code "2".
                                    if (fqy_wdmidlow_data != null)
                                    {
                                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.wdjc(mainPanel.zkytwebinf.regcode,
                                            "2", "1",
                                            double.Parse(fqy_wdmidlow_data.Co2bz), double.Parse(fqy_wdmidlow_data.Co2clz),
                                            double.Parse(fqy_wdmidlow_data.Cobz), double.Parse(fqy_wdmidlow_data.Coclz),
                                            double.Parse(fqy_wdmidlow_data.Nobz), double.Parse(fqy_wdmidlow_data.Noclz),
                                            double.Parse(fqy_wdmidlow_data.No2bz), double.Parse(fqy_wdmidlow_data.No2clz),
                                            double.Parse(fqy_wdmidlow_data.Hcbz), double.Parse(fqy_wdmidlow_data.Hcclz),
                                            0, 0,
                                            double.Parse(fqy_wdmidlow_data.Pef), double.Parse(fqy_wdmidlow_data.C3H8),
                                            double.Parse(fqy_wdmidlow_data.Pef), fqy_wdmidlow_data.BqNo,
                                            fqy_wdmidlow_data.Bdjg == "1" || fqy_wdmidlow_data.Bdjg == "合格" ? "1" : "0",
                                            DateTime.Parse(fqy_wdmidlow_data.Starttime).ToString("yyyyMMdd"),
                                            DateTime.Parse(fqy_wdmidlow_data.Starttime).ToString("yyyyMMddHHmmss"),
                                            DateTime.Parse(fqy_wdmidlow_data.Endtime).ToString("yyyyMMddHHmmss"),
                                            mainPanel.nowUser.userName
                                             ), ref ackResult, ref ackMsg);
                                        INIIO.saveLogInf("联网信息：上传五气分析仪单点校准结果:result=" + ackResult);
                                    }
                                    // Mid-high point, code "3".
                                    if (fqy_wdmidhigh_data != null)
                                    {
                                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.wdjc(mainPanel.zkytwebinf.regcode,
                                            "3", "1",
                                            double.Parse(fqy_wdmidhigh_data.Co2bz), double.Parse(fqy_wdmidhigh_data.Co2clz),
                                            double.Parse(fqy_wdmidhigh_data.Cobz), double.Parse(fqy_wdmidhigh_data.Coclz),
                                            double.Parse(fqy_wdmidhigh_data.Nobz), double.Parse(fqy_wdmidhigh_data.Noclz),
                                            double.Parse(fqy_wdmidhigh_data.No2bz), double.Parse(fqy_wdmidhigh_data.No2clz),
                                            double.Parse(fqy_wdmidhigh_data.Hcbz), double.Parse(fqy_wdmidhigh_data.Hcclz),
                                            0, 0,
                                            double.Parse(fqy_wdmidhigh_data.Pef), double.Parse(fqy_wdmidhigh_data.C3H8),
                                            double.Parse(fqy_wdmidhigh_data.Pef), fqy_wdmidhigh_data.BqNo,
                                            fqy_wdmidhigh_data.Bdjg == "1" || fqy_wdmidhigh_data.Bdjg == "合格" ? "1" : "0",
                                            DateTime.Parse(fqy_wdmidhigh_data.Starttime).ToString("yyyyMMdd"),
                                            DateTime.Parse(fqy_wdmidhigh_data.Starttime).ToString("yyyyMMddHHmmss"),
                                            DateTime.Parse(fqy_wdmidhigh_data.Endtime).ToString("yyyyMMddHHmmss"),
                                            mainPanel.nowUser.userName
                                             ), ref ackResult, ref ackMsg);
                                        INIIO.saveLogInf("联网信息：上传五气分析仪单点校准结果:result=" + ackResult);
                                    }
                                    // High point, code "4". Its reply is the last one parsed in
                                    // this branch.
                                    if (fqy_wdhigh_data != null)
                                    {
                                        mainPanel.xmlanalysis.ReadACKString(mainPanel.zkytQj2022.wdjc(mainPanel.zkytwebinf.regcode,
                                            "4", "1",
                                            double.Parse(fqy_wdhigh_data.Co2bz), double.Parse(fqy_wdhigh_data.Co2clz),
                                            double.Parse(fqy_wdhigh_data.Cobz), double.Parse(fqy_wdhigh_data.Coclz),
                                            double.Parse(fqy_wdhigh_data.Nobz), double.Parse(fqy_wdhigh_data.Noclz),
                                            double.Parse(fqy_wdhigh_data.No2bz), double.Parse(fqy_wdhigh_data.No2clz),
                                            double.Parse(fqy_wdhigh_data.Hcbz), double.Parse(fqy_wdhigh_data.Hcclz),
                                            0, 0,
                                            double.Parse(fqy_wdhigh_data.Pef), double.Parse(fqy_wdhigh_data.C3H8),
                                            double.Parse(fqy_wdhigh_data.Pef), fqy_wdhigh_data.BqNo,
                                            fqy_wdhigh_data.Bdjg == "1" || fqy_wdhigh_data.Bdjg == "合格" ? "1" : "0",
                                            DateTime.Parse(fqy_wdhigh_data.Starttime).ToString("yyyyMMdd"),
                                            DateTime.Parse(fqy_wdhigh_data.Starttime).ToString("yyyyMMddHHmmss"),
                                            DateTime.Parse(fqy_wdhigh_data.Endtime).ToString("yyyyMMddHHmmss"),
                                            mainPanel.nowUser.userName
                                             ), ref ackResult, ref ackMsg);
                                        INIIO.saveLogInf("联网信息：上传五气分析仪单点校准结果:result=" + ackResult);
                                    }
                                }
                                // Logged after whichever add value matched, and also when none
                                // did, so this line appears even if nothing was sent. The value
                                // shown is ackResult as it stands at this point.
                                INIIO.saveLogInf("联网信息：上传废气仪五点成功:result=" + ackResult);
                            }
                            catch (Exception ex)
                            {
                                // Any exception in this branch lands here, for example a number or
                                // date in a point that cannot be parsed. Points after the failing
                                // one are not sent.
                                INIIO.saveLogInf("联网信息：上传废气仪五点高气异常:" + ex.Message);
                            }
                        }
                        else if (mainPanel.NetMode == "东软联网")
                        {
                            // For V5.0, all five points go in one call, and only when none is
                            // null. If any point is null, nothing is sent and nothing is logged.
                            // The per-second table passed is dataseconds_fqywd_l.
                            if (mainPanel.neusoftsocketinf.AREA == "V5.0")
                            {
                                if (fqy_wdzero_data != null && fqy_wdlow_data != null && fqy_wdmidlow_data != null
                                  && fqy_wdmidhigh_data != null && fqy_wdhigh_data != null)
                                {
                                    // neuCode and neuMsg receive the status by ref and are not
                                    // read afterwards in this method.
                                    mainPanel.neusoftv50.UploadAnalyzerFullCal(fqy_wdzero_data, fqy_wdlow_data, fqy_wdmidlow_data, fqy_wdmidhigh_data, fqy_wdhigh_data, dataseconds_fqywd_l, ref neuCode, ref neuMsg);
                                }
                            }
                            else
                            {
                                // For other AREA values, the two listed areas send nothing. Every
                                // remaining area sets up the socket with init_equipment before the
                                // upload.
                                if (mainPanel.neusoftsocketinf.AREA != "辽宁鞍山" && mainPanel.neusoftsocketinf.AREA != "辽宁营口")
                                {
                                    mainPanel.neusoftsocket.init_equipment(mainPanel.neusoftsocketinf.IP, mainPanel.neusoftsocketinf.PORT);
                                    // This socket call takes only the four non-zero points, from
                                    // low to high. The zero point and the per-second tables are
                                    // not passed, and no null test is made on the points.
                                    mainPanel.neusoftsocket.UploadAnalyzerFullCal(fqy_wdlow_data, fqy_wdmidlow_data, fqy_wdmidhigh_data, fqy_wdhigh_data, ref neuSocketCode, ref neuSocketMsg);
                                }
                            }
                        }
                        else if (mainPanel.NetMode == "安徽联网")
                        {
                            // back_code and errmsg are shared by the calls below. Each failure log
                            // prints them right after the call that failed.
                            int back_code = 0;
                            string errmsg = "";
                            // Points are sent in the order low, mid-low, mid-high, high, then
                            // zero, with codes "1" to "4" and "5" for zero. A null point is
                            // skipped and writes no log line.
                            if (fqy_wdlow_data != null)
                            {
                                // The operator id is looked up from the user name on every call
                                // through syncinf.getOperatorID. mainPanel.lineid identifies the
                                // line. A false return logs the code and message; a true return
                                // logs success.
                                if (!mainPanel.ahinterface.Send_SELFCHECK_FQY_WD(mainPanel.lineid, fqy_wdlow_data, "1", mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref back_code, ref errmsg))
                                {
                                    INIIO.saveLogInf("[上传废气仪五点检查-low-信息]:失败\r\n错误代码：" + back_code + "\r\n错误信息：" + errmsg);
                                }
                                else
                                    INIIO.saveLogInf("[上传废气仪五点检查-low-信息]:成功\r\n");
                            }
                            // Mid-low, code "2". A failure here does not stop the next points.
                            if (fqy_wdmidlow_data != null)
                            {
                                if (!mainPanel.ahinterface.Send_SELFCHECK_FQY_WD(mainPanel.lineid, fqy_wdmidlow_data, "2", mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref back_code, ref errmsg))
                                {
                                    INIIO.saveLogInf("[上传废气仪五点检查-midlow-信息]:失败\r\n错误代码：" + back_code + "\r\n错误信息：" + errmsg);
                                }
                                else
                                    INIIO.saveLogInf("[上传废气仪五点检查-midlow-信息]:成功\r\n");
                            }
                            // Mid-high, code "3".
                            if (fqy_wdmidhigh_data != null)
                            {
                                if (!mainPanel.ahinterface.Send_SELFCHECK_FQY_WD(mainPanel.lineid, fqy_wdmidhigh_data, "3", mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref back_code, ref errmsg))
                                {
                                    INIIO.saveLogInf("[上传废气仪五点检查-midhigh-信息]:失败\r\n错误代码：" + back_code + "\r\n错误信息：" + errmsg);
                                }
                                else
                                    INIIO.saveLogInf("[上传废气仪五点检查-midhigh-信息]:成功\r\n");
                            }
                            // High, code "4".
                            if (fqy_wdhigh_data != null)
                            {
                                if (!mainPanel.ahinterface.Send_SELFCHECK_FQY_WD(mainPanel.lineid, fqy_wdhigh_data, "4", mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref back_code, ref errmsg))
                                {
                                    INIIO.saveLogInf("[上传废气仪五点检查-high-信息]:失败\r\n错误代码：" + back_code + "\r\n错误信息：" + errmsg);
                                }
                                else
                                    INIIO.saveLogInf("[上传废气仪五点检查-high-信息]:成功\r\n");
                            }
                            // Zero point last, code "5", the same code the other branches use for
                            // zero.
                            if (fqy_wdzero_data != null)
                            {
                                if (!mainPanel.ahinterface.Send_SELFCHECK_FQY_WD(mainPanel.lineid, fqy_wdzero_data, "5", mainPanel.syncinf.getOperatorID(mainPanel.nowUser.userName), ref back_code, ref errmsg))
                                {
                                    INIIO.saveLogInf("[上传废气仪五点检查-zero-信息]:失败\r\n错误代码：" + back_code + "\r\n错误信息：" + errmsg);
                                }
                                else
                                    INIIO.saveLogInf("[上传废气仪五点检查-zero-信息]:成功\r\n");
                            }
                        }
                        else if (mainPanel.NetMode == "九江联网")
                        {
                            // Builds a 71-slot positional record; the trailing comment on each
                            // line names the field for that index. The block reads every point
                            // without a null test, so a null point throws into the outer catch. In
                            // that case the method returns false and nothing is uploaded.
                            string[] ss = new string[71];
                            // REC_TIME is today's date only. The measurement window comes from the
                            // low point's Starttime and Endtime, reformatted as yyyy-MM-dd
                            // HH:mm:ss; a time that cannot be parsed throws.
                            ss[0] = DateTime.Now.ToString("yyyy-MM-dd"); //REC_TIME
                            ss[1] = DateTime.Parse(fqy_wdlow_data.Starttime).ToString("yyyy-MM-dd HH:mm:ss");//MEA_START_TIME
                            ss[2] = DateTime.Parse(fqy_wdlow_data.Endtime).ToString("yyyy-MM-dd HH:mm:ss");//MEA_END_TIME
                            // Slots 3 to 57 hold one 11-slot group per point, in the order zero,
                            // low, mid-low, mid-high, high. Each group has five standards (C3H8,
                            // CO, CO2, NO, O2), five measured values (HC, CO, CO2, NO, O2) and a
                            // 0/1 result. Example: the low group starts at 3 + 11 = 14 and its
                            // result sits at 24.
                            ss[3] = fqy_wdzero_data.C3H8;//ZERO_C3H8_STD
                            ss[4] = fqy_wdzero_data.Cobz;//ZERO_CO_STD
                            ss[5] = fqy_wdzero_data.Co2bz;//ZERO_CO2_STD
                            ss[6] = fqy_wdzero_data.Nobz;//ZERO_NO_STD
                            ss[7] = fqy_wdzero_data.O2bz;//ZERO_O2_STD
                            ss[8] = fqy_wdzero_data.Hcclz;//ZERO_HC_MEA
                            ss[9] = fqy_wdzero_data.Coclz;//ZERO_CO_MEA
                            ss[10] = fqy_wdzero_data.Co2clz;//ZERO_CO2_MEA
                            ss[11] = fqy_wdzero_data.Noclz;//ZERO_NO_MEA
                            ss[12] = fqy_wdzero_data.O2clz;//ZERO_O2_MEA
                            // Each result slot is "1" when Bdjg is "1" or the pass literal, and
                            // "0" for any other value, null included.
                            ss[13] = (fqy_wdzero_data.Bdjg == "合格" || fqy_wdzero_data.Bdjg == "1") ? "1" : "0";//ZERO_RESULT
                            ss[14] = fqy_wdlow_data.C3H8;//LOW_C3H8_STD
                            ss[15] = fqy_wdlow_data.Cobz;//LOW_CO_STD
                            ss[16] = fqy_wdlow_data.Co2bz;//LOW_CO2_STD
                            ss[17] = fqy_wdlow_data.Nobz;//LOW_NO_STD
                            ss[18] = fqy_wdlow_data.O2bz;//LOW_O2_STD
                            ss[19] = fqy_wdlow_data.Hcclz;//LOW_HC_MEA
                            ss[20] = fqy_wdlow_data.Coclz;//LOW_CO_MEA
                            ss[21] = fqy_wdlow_data.Co2clz;//LOW_CO2_MEA
                            ss[22] = fqy_wdlow_data.Noclz;//LOW_NO_MEA
                            ss[23] = fqy_wdlow_data.O2clz;//LOW_O2_MEA
                            ss[24] = (fqy_wdlow_data.Bdjg == "合格" || fqy_wdlow_data.Bdjg == "1") ? "1" : "0";//LOW_RESULT
                            ss[25] = fqy_wdmidlow_data.C3H8;//MIDLOW_C3H8_STD
                            ss[26] = fqy_wdmidlow_data.Cobz;//MIDLOW_CO_STD
                            ss[27] = fqy_wdmidlow_data.Co2bz;//MIDLOW_CO2_STD
                            ss[28] = fqy_wdmidlow_data.Nobz;//MIDLOW_NO_STD
                            ss[29] = fqy_wdmidlow_data.O2bz;//MIDLOW_O2_STD
                            ss[30] = fqy_wdmidlow_data.Hcclz;//MIDLOW_HC_MEA
                            ss[31] = fqy_wdmidlow_data.Coclz;//MIDLOW_CO_MEA
                            ss[32] = fqy_wdmidlow_data.Co2clz;//MIDLOW_CO2_MEA
                            ss[33] = fqy_wdmidlow_data.Noclz;//MIDLOW_NO_MEA
                            ss[34] = fqy_wdmidlow_data.O2clz;//MIDLOW_O2_MEA
                            ss[35] = (fqy_wdmidlow_data.Bdjg == "合格" || fqy_wdmidlow_data.Bdjg == "1") ? "1" : "0";//MIDLOW_RESULT
                            ss[36] = fqy_wdmidhigh_data.C3H8;//MIDHIGH_C3H8_STD
                            ss[37] = fqy_wdmidhigh_data.Cobz;//MIDHIGH_CO_STD
                            ss[38] = fqy_wdmidhigh_data.Co2bz;//MIDHIGH_CO2_STD
                            ss[39] = fqy_wdmidhigh_data.Nobz;//MIDHIGH_NO_STD
                            ss[40] = fqy_wdmidhigh_data.O2bz;//MIDHIGH_O2_STD
                            ss[41] = fqy_wdmidhigh_data.Hcclz;//MIDHIGH_HC_MEA
                            ss[42] = fqy_wdmidhigh_data.Coclz;//MIDHIGH_CO_MEA
                            ss[43] = fqy_wdmidhigh_data.Co2clz;//MIDHIGH_CO2_MEA
                            ss[44] = fqy_wdmidhigh_data.Noclz;//MIDHIGH_NO_MEA
                            ss[45] = fqy_wdmidhigh_data.O2clz;//MIDHIGH_O2_MEA
                            ss[46] = (fqy_wdmidhigh_data.Bdjg == "合格" || fqy_wdmidhigh_data.Bdjg == "1") ? "1" : "0";//MIDHIGH_RESULT
                            ss[47] = fqy_wdhigh_data.C3H8;//HIGH_C3H8_STD
                            ss[48] = fqy_wdhigh_data.Cobz;//HIGH_CO_STD
                            ss[49] = fqy_wdhigh_data.Co2bz;//HIGH_CO2_STD
                            ss[50] = fqy_wdhigh_data.Nobz;//HIGH_NO_STD
                            ss[51] = fqy_wdhigh_data.O2bz;//HIGH_O2_STD
                            ss[52] = fqy_wdhigh_data.Hcclz;//HIGH_HC_MEA
                            ss[53] = fqy_wdhigh_data.Coclz;//HIGH_CO_MEA
                            ss[54] = fqy_wdhigh_data.Co2clz;//HIGH_CO2_MEA
                            ss[55] = fqy_wdhigh_data.Noclz;//HIGH_NO_MEA
                            ss[56] = fqy_wdhigh_data.O2clz;//HIGH_O2_MEA
                            ss[57] = (fqy_wdhigh_data.Bdjg == "合格" || fqy_wdhigh_data.Bdjg == "1") ? "1" : "0";//HIGH_RESULT
                            // Slots 58 to 67 pair a computed relative error in percent with the
                            // low point's stored absolute-error field, for HC, CO, CO2, NO and O2,
                            // all taken from the low point only. The formula is (measured -
                            // standard) / standard * 100, rounded to two places: measured 205 and
                            // standard 200 give 2.5. These use float.Parse. A zero standard does
                            // not throw but gives Infinity or NaN, and ToString writes that out as
                            // text.
                            ss[58] = Math.Round((float.Parse(fqy_wdlow_data.Hcclz)-float.Parse(fqy_wdlow_data.Hcbz))/float.Parse(fqy_wdlow_data.Hcbz)*100,2).ToString();//HCABERRORWC
                            ss[59] = fqy_wdlow_data.Hcabswc;//HCABERRORXZ
                            // Same formula for CO. Example: measured 0.48 against standard 0.50
                            // gives (0.48 - 0.50) / 0.50 * 100 = -4, so the sign is kept.
                            ss[60] = Math.Round((float.Parse(fqy_wdlow_data.Coclz)-float.Parse(fqy_wdlow_data.Cobz))/float.Parse(fqy_wdlow_data.Cobz)*100,2).ToString();//COABERRORWC
                            ss[61] = fqy_wdlow_data.Coabswc;//COABERRORXZ
                            ss[62] = Math.Round((float.Parse(fqy_wdlow_data.Co2clz)-float.Parse(fqy_wdlow_data.Co2bz))/float.Parse(fqy_wdlow_data.Co2bz)*100,2).ToString();//CO2ABERRORWC
                            ss[63] = fqy_wdlow_data.Co2abswc;//CO2ABERRORXZ
                            ss[64] = Math.Round((float.Parse(fqy_wdlow_data.Noclz)-float.Parse(fqy_wdlow_data.Nobz))/float.Parse(fqy_wdlow_data.Nobz)*100,2).ToString();//NOABERRORWC
                            ss[65] = fqy_wdlow_data.Noabswc;//NOABERRORXZ
                            ss[66] = Math.Round((float.Parse(fqy_wdlow_data.O2clz)-float.Parse(fqy_wdlow_data.O2bz))/float.Parse(fqy_wdlow_data.O2bz)*100,2).ToString();//O2ABERRORWC
                            ss[67] = fqy_wdlow_data.O2abswc;//O2ABERRORXZ
                            // Slot 68 holds only the low point's PEF.
                            ss[68] = fqy_wdlow_data.Pef;//PEF
                            // The overall RESULT is "1" only when result slots 13, 24, 35, 46 and
                            // 57 are all "1". Slot 70 carries the user name.
                            ss[69] = (ss[13] == "1" && ss[24] == "1" && ss[35] == "1" && ss[46] == "1" && ss[57] == "1") ? "1" : "0";//RESULT
                            ss[70] = mainPanel.nowUser.userName;
                            // The record and a process object built from null, both tagged
                            // "FQYWD", supply the fields passed to SelfCheckProjectStop. The
                            // station and line ids are joined into one string key, so "32" and
                            // "01" give "3201". The outcome is only logged.
                            JjSelfCheckResultData result_str = new JjSelfCheckResultData("FQYWD", ss);
                            JjSelfCheckProcessData process_str = new JjSelfCheckProcessData("FQYWD", null);
                            string error_str = "";
                            if (mainPanel.jjinterface.SelfCheckProjectStop(mainPanel.stationid + mainPanel.lineid, result_str.zjlx_code, result_str.zjjg, result_str.result_data, process_str.process_data, ref error_str))
                                INIIO.saveLogInf("九江联网自检：上传废气仪五点检查结果数据成功");
                            else
                                INIIO.saveLogInf("九江联网自检：上传废气仪五点检查结果数据失败，原因：\r\n" + error_str);
                        }
                        else if (mainPanel.NetMode == "喜邦联网")
                        {
                        }
                        else if (mainPanel.NetMode == "衡阳联网")
                        {
                            // Each point sends two messages. First comes a status record under
                            // enum_zjlx.EMIS0 with the point's start, end and pass flag, then the
                            // point's details through writeSelfCheck_Fqfxywd. The second call is
                            // made even if the first failed. hyCode and hyMsg are shared, and each
                            // failure log prints their current values right after the call.
                            if (fqy_wdlow_data != null)
                            {
                                // The pass flag is true for Bdjg "1" or the pass literal.
                                // DateTime.Parse on an unreadable time throws into the outer
                                // catch, and the method returns false.
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, SYS_MODEL.enum_zjlx.EMIS0, DateTime.Parse(fqy_wdlow_data.Starttime), DateTime.Parse(fqy_wdlow_data.Endtime), fqy_wdlow_data.Bdjg == "1" || fqy_wdlow_data.Bdjg == "合格", ref hyCode, ref hyMsg))
                                {
                                    // The label in the brackets comes from mainPanel.zjlx at
                                    // EMIS0's integer value, so all five points log the same
                                    // label.
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.EMIS0] + "]成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.EMIS0] + "]失败,code=" + hyCode + ",msg=" + hyMsg);
                                }
                                // Point code "1" for low. The order here is low, mid-low,
                                // mid-high, high, zero, the same as in the ahinterface branch.
                                if (mainPanel.hy_web_control.writeSelfCheck_Fqfxywd(mainPanel.lineid, mainPanel.nowUser.userName, "1", fqy_wdlow_data, ref hyCode, ref hyMsg))
                                {
                                    INIIO.saveLogInf("发送废气仪五点检查[低量程]信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送废气仪五点检查[低量程]信息失败,code=" + hyCode + ",msg=" + hyMsg);
                                }
                            }
                            // Mid-low sends the same pair of messages, with code "2" for the
                            // detail call.
                            if (fqy_wdmidlow_data != null)
                            {
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, SYS_MODEL.enum_zjlx.EMIS0, DateTime.Parse(fqy_wdmidlow_data.Starttime), DateTime.Parse(fqy_wdmidlow_data.Endtime), fqy_wdmidlow_data.Bdjg == "1" || fqy_wdmidlow_data.Bdjg == "合格", ref hyCode, ref hyMsg))
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.EMIS0] + "]成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.EMIS0] + "]失败,code=" + hyCode + ",msg=" + hyMsg);
                                }
                                if (mainPanel.hy_web_control.writeSelfCheck_Fqfxywd(mainPanel.lineid, mainPanel.nowUser.userName, "2", fqy_wdmidlow_data, ref hyCode, ref hyMsg))
                                {
                                    INIIO.saveLogInf("发送废气仪五点检查[中低量程]信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送废气仪五点检查[中低量程]信息失败,code=" + hyCode + ",msg=" + hyMsg);
                                }
                            }
                            // Mid-high, detail code "3".
                            if (fqy_wdmidhigh_data != null)
                            {
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, SYS_MODEL.enum_zjlx.EMIS0, DateTime.Parse(fqy_wdmidhigh_data.Starttime), DateTime.Parse(fqy_wdmidhigh_data.Endtime), fqy_wdmidhigh_data.Bdjg == "1" || fqy_wdmidhigh_data.Bdjg == "合格", ref hyCode, ref hyMsg))
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.EMIS0] + "]成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.EMIS0] + "]失败,code=" + hyCode + ",msg=" + hyMsg);
                                }
                                if (mainPanel.hy_web_control.writeSelfCheck_Fqfxywd(mainPanel.lineid, mainPanel.nowUser.userName, "3", fqy_wdmidhigh_data, ref hyCode, ref hyMsg))
                                {
                                    INIIO.saveLogInf("发送废气仪五点检查[中高量程]信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送废气仪五点检查[中高量程]信息失败,code=" + hyCode + ",msg=" + hyMsg);
                                }
                            }
                            // High, detail code "4".
                            if (fqy_wdhigh_data != null)
                            {
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, SYS_MODEL.enum_zjlx.EMIS0, DateTime.Parse(fqy_wdhigh_data.Starttime), DateTime.Parse(fqy_wdhigh_data.Endtime), fqy_wdhigh_data.Bdjg == "1" || fqy_wdhigh_data.Bdjg == "合格", ref hyCode, ref hyMsg))
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.EMIS0] + "]成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.EMIS0] + "]失败,code=" + hyCode + ",msg=" + hyMsg);
                                }
                                if (mainPanel.hy_web_control.writeSelfCheck_Fqfxywd(mainPanel.lineid, mainPanel.nowUser.userName, "4", fqy_wdhigh_data, ref hyCode, ref hyMsg))
                                {
                                    INIIO.saveLogInf("发送废气仪五点检查[高量程]信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送废气仪五点检查[高量程]信息失败,code=" + hyCode + ",msg=" + hyMsg);
                                }
                            }
                            // Zero point last, with detail code "5", the code that several other
                            // branches also use for zero.
                            if (fqy_wdzero_data != null)
                            {
                                if (mainPanel.hy_web_control.writeSelfCheck(mainPanel.lineid, SYS_MODEL.enum_zjlx.EMIS0, DateTime.Parse(fqy_wdzero_data.Starttime), DateTime.Parse(fqy_wdzero_data.Endtime), fqy_wdzero_data.Bdjg == "1" || fqy_wdzero_data.Bdjg == "合格", ref hyCode, ref hyMsg))
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.EMIS0] + "]成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送自检状态[" + mainPanel.zjlx[(int)SYS_MODEL.enum_zjlx.EMIS0] + "]失败,code=" + hyCode + ",msg=" + hyMsg);
                                }
                                if (mainPanel.hy_web_control.writeSelfCheck_Fqfxywd(mainPanel.lineid, mainPanel.nowUser.userName, "5", fqy_wdzero_data, ref hyCode, ref hyMsg))
                                {
                                    INIIO.saveLogInf("发送废气仪五点检查[零气]信息成功");
                                }
                                else
                                {
                                    INIIO.saveLogInf("发送废气仪五点检查[零气]信息失败,code=" + hyCode + ",msg=" + hyMsg);
                                }
                            }
                        }
                        else if (mainPanel.NetMode == "潍坊联网")
                        {
                            // Local status pair shared by the five sendFxyCheck calls. Only wfCode
                            // appears in the failure log; wfMsg is not read.
                            string wfCode = "";
                            string wfMsg = "";
                            if (fqy_wdzero_data != null)
                            {
                                // Every call passes "6" and a point code: "5" for zero, then "1"
                                // to "4" from low to high. In this branch zero goes first.
                                // equipmodel is passed as a whole object.
                                if (!mainPanel.wfinterface.sendFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, fqy_wdzero_data, "6", "5", ref wfCode, ref wfMsg))
                                {
                                    INIIO.saveLogInf("发送分析仪检查[wdzero]信息失败：" + wfCode);
                                }
                                else
                                    INIIO.saveLogInf("发送分析仪检查[wdzero]信息成功");
                            }
                            // Low, code "1". A null point is skipped without a log line.
                            if (fqy_wdlow_data != null)
                            {
                                if (!mainPanel.wfinterface.sendFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, fqy_wdlow_data, "6", "1", ref wfCode, ref wfMsg))
                                {
                                    INIIO.saveLogInf("发送分析仪检查[wdlow]信息失败：" + wfCode);
                                }
                                else
                                    INIIO.saveLogInf("发送分析仪检查[wdlow]信息成功");
                            }
                            if (fqy_wdmidlow_data != null)
                            {
                                if (!mainPanel.wfinterface.sendFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, fqy_wdmidlow_data, "6", "2", ref wfCode, ref wfMsg))
                                {
                                    INIIO.saveLogInf("发送分析仪检查[wdmidlow]信息失败：" + wfCode);
                                }
                                else
                                    INIIO.saveLogInf("发送分析仪检查[wdmidlow]信息成功");
                            }
                            if (fqy_wdmidhigh_data != null)
                            {
                                if (!mainPanel.wfinterface.sendFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, fqy_wdmidhigh_data, "6", "3", ref wfCode, ref wfMsg))
                                {
                                    INIIO.saveLogInf("发送分析仪检查[wdmidhigh]信息失败：" + wfCode);
                                }
                                else
                                    INIIO.saveLogInf("发送分析仪检查[wdmidhigh]信息成功");
                            }
                            if (fqy_wdhigh_data != null)
                            {
                                if (!mainPanel.wfinterface.sendFxyCheck(mainPanel.nowUser.userName, mainPanel.equipmodel, fqy_wdhigh_data, "6", "4", ref wfCode, ref wfMsg))
                                {
                                    INIIO.saveLogInf("发送分析仪检查[wdhigh]信息失败：" + wfCode);
                                }
                                else
                                    INIIO.saveLogInf("发送分析仪检查[wdhigh]信息成功");
                            }
                        }
                        else if (mainPanel.NetMode == "南华联网V301")
                        {
                            // This branch surrounds the uploads with line-status calls.
                            // UploadLineStatus(1) and then UploadLineStatus(4) must both return
                            // true with nBack_code 0 before any point is sent. Afterwards,
                            // UploadLineStatus(1) and (3) are called again. Each failure shows a
                            // message box and skips the rest of the sequence.
                            int nBack_code = 1;
                            string strErr = "";

                            // nBack_code starts at 1, so this step passes only when the call
                            // returns true and also leaves 0 in it.
                            if (mainPanel.nhinterface_new.UploadLineStatus(1, ref nBack_code, ref strErr))
                            {
                                if (nBack_code == 0)
                                {
                                    // Second status change, reached only after the first one
                                    // succeeded. It reuses the same code and error variables.
                                    if (mainPanel.nhinterface_new.UploadLineStatus(4, ref nBack_code, ref strErr))
                                    {
                                        if (nBack_code == 0)
                                        {
                                            //五个量程逐一上传
                                            Hashtable htDermacateResult0 = new Hashtable();
                                            // One Hashtable per point: zero, low, mid-low,
                                            // mid-high, high. Each one is filled inside its own
                                            // try, so one bad point does not block the others.
                                            Hashtable htDermacateResult1 = new Hashtable();
                                            Hashtable htDermacateResult2 = new Hashtable();
                                            Hashtable htDermacateResult3 = new Hashtable();
                                            Hashtable htDermacateResult4 = new Hashtable();
                                            // If anything throws while this table is filled, the
                                            // table is set to null and the point is skipped at
                                            // send time without a log line. That covers a null
                                            // point, a number double.Parse rejects, or a key added
                                            // twice. The three shared fields DemarcationTime,
                                            // Operator and LineNumber use the clock and the login
                                            // at build time, not the measurement times.
                                            try
                                            {
                                                htDermacateResult0.Add("Judge", fqy_wdzero_data.Bdjg);
                                                htDermacateResult0.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                                htDermacateResult0.Add("Operator", mainPanel.nowUser.userName);
                                                htDermacateResult0.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                                htDermacateResult0.Add("EquipmentNumber", mainPanel.equipmodel.FXYBH);
                                                htDermacateResult0.Add("EquipmentModel", mainPanel.equipmodel.FXYXH);
                                                htDermacateResult0.Add("EquipmentName", "分析仪");
                                                // IsHighGas is set to the point index: 0 here, and
                                                // 1, 2, 3 and 4 in the other four tables.
                                                htDermacateResult0.Add("IsHighGas", 0);
                                                htDermacateResult0.Add("PEFMeasuredValue", fqy_wdzero_data.Pef);
                                                htDermacateResult0.Add("C3H8StandardValue", fqy_wdzero_data.C3H8);
                                                // For the zero point, the HC, CO, CO2, NO and NO2
                                                // groups are all marked skipped, with zero values
                                                // and pass flags of 1. Only O2 is judged.
                                                htDermacateResult0.Add("SkipHCJudgement", 1);
                                                htDermacateResult0.Add("HCMeasuredValue", 0);
                                                htDermacateResult0.Add("HCStandardValue", 0);
                                                htDermacateResult0.Add("HCAE", 0);
                                                htDermacateResult0.Add("HCAELimit", 0);
                                                htDermacateResult0.Add("HCAEPass", 1);
                                                htDermacateResult0.Add("HCRE", 0);
                                                htDermacateResult0.Add("HCRELimit", 0);
                                                htDermacateResult0.Add("HCREPass", 1);
                                                htDermacateResult0.Add("HCPass", 1);
                                                htDermacateResult0.Add("SkipCOJudgement", 1);
                                                htDermacateResult0.Add("COMeasuredValue", 0);
                                                htDermacateResult0.Add("COStandardValue", 0);
                                                htDermacateResult0.Add("COAE", 0);
                                                htDermacateResult0.Add("COAELimit", 0);
                                                htDermacateResult0.Add("COAEPass", 1);
                                                htDermacateResult0.Add("CORE", 0);
                                                htDermacateResult0.Add("CORELimit", 0);
                                                htDermacateResult0.Add("COREPass", 1);
                                                htDermacateResult0.Add("COPass", 1);
                                                htDermacateResult0.Add("SkipCO2Judgement", 1);
                                                htDermacateResult0.Add("CO2MeasuredValue", 0);
                                                htDermacateResult0.Add("CO2StandardValue", 0);
                                                htDermacateResult0.Add("CO2AE", 0);
                                                htDermacateResult0.Add("CO2AELimit", 0);
                                                htDermacateResult0.Add("CO2AEPass", 1);
                                                htDermacateResult0.Add("CO2RE", 0);
                                                htDermacateResult0.Add("CO2RELimit", 0);
                                                htDermacateResult0.Add("CO2REPass", 1);
                                                htDermacateResult0.Add("CO2Pass", 1);
                                                htDermacateResult0.Add("SkipNOJudgement", 1);
                                                htDermacateResult0.Add("NOMeasuredValue", 0);
                                                htDermacateResult0.Add("NOStandardValue", 0);
                                                htDermacateResult0.Add("NOAE", 0);
                                                htDermacateResult0.Add("NOAELimit", 0);
                                                htDermacateResult0.Add("NOAEPass", 1);
                                                htDermacateResult0.Add("NORE", 0);
                                                htDermacateResult0.Add("NORELimit", 0);
                                                htDermacateResult0.Add("NOREPass", 1);
                                                htDermacateResult0.Add("NOPass", 1);
                                                htDermacateResult0.Add("SkipNO2Judgement", 1);
                                                htDermacateResult0.Add("NO2MeasuredValue", 0);
                                                htDermacateResult0.Add("NO2StandardValue", 0);
                                                htDermacateResult0.Add("NO2AE", 0);
                                                htDermacateResult0.Add("NO2AELimit", 0);
                                                htDermacateResult0.Add("NO2AEPass", 1);
                                                htDermacateResult0.Add("NO2RE", 0);
                                                htDermacateResult0.Add("NO2RELimit", 0);
                                                htDermacateResult0.Add("NO2REPass", 1);
                                                htDermacateResult0.Add("NO2Pass", 1);
                                                // O2 is the only gas judged for the zero point.
                                                // Measured, standard, absolute error and its limit,
                                                // and relative error and its limit are taken as
                                                // strings straight from the data object.
                                                htDermacateResult0.Add("SkipO2Judgement", 0);
                                                htDermacateResult0.Add("O2MeasuredValue", fqy_wdzero_data.O2clz);
                                                htDermacateResult0.Add("O2StandardValue", fqy_wdzero_data.O2bz);
                                                htDermacateResult0.Add("O2AE", fqy_wdzero_data.O2abswc);
                                                htDermacateResult0.Add("O2AELimit", fqy_wdzero_data.O2absxz);
                                                // The pass flags are worked out by comparing parsed
                                                // numbers: 1 when the error does not exceed the
                                                // limit, 0 when it does. Example: O2abswc 0.05
                                                // against O2absxz 0.1 gives 1, and 0.1 against 0.1
                                                // also gives 1 because the test is strictly
                                                // greater-than. A negative error is compared as it
                                                // is, with no absolute value taken.
                                                htDermacateResult0.Add("O2AEPass", double.Parse(fqy_wdzero_data.O2abswc) > double.Parse(fqy_wdzero_data.O2absxz) ? 0 : 1);
                                                htDermacateResult0.Add("O2RE", fqy_wdzero_data.O2pc);
                                                htDermacateResult0.Add("O2RELimit", fqy_wdzero_data.O2relxz);
                                                htDermacateResult0.Add("O2REPass", double.Parse(fqy_wdzero_data.O2pc) > double.Parse(fqy_wdzero_data.O2relxz) ? 0 : 1);
                                                // O2Pass is the stored per-gas verdict O2pd. It is
                                                // not worked out from the two flags just above.
                                                htDermacateResult0.Add("O2Pass", fqy_wdzero_data.O2pd);
                                            }
                                            catch
                                            {
                                                // If any step throws, the partly filled table is
                                                // dropped, and the null test before sending skips
                                                // this point.
                                                htDermacateResult0 = null;
                                            }

                                            try
                                            {
                                                // Low-point table. Judge is Bdjg as stored, whereas
                                                // several other branches turn it into 0 or 1 first.
                                                htDermacateResult1.Add("Judge", fqy_wdlow_data.Bdjg);
                                                htDermacateResult1.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                                htDermacateResult1.Add("Operator", mainPanel.nowUser.userName);
                                                htDermacateResult1.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                                htDermacateResult1.Add("EquipmentNumber", mainPanel.equipmodel.FXYBH);
                                                htDermacateResult1.Add("EquipmentModel", mainPanel.equipmodel.FXYXH);
                                                htDermacateResult1.Add("EquipmentName", "分析仪");
                                                htDermacateResult1.Add("IsHighGas", 1);
                                                htDermacateResult1.Add("PEFMeasuredValue", fqy_wdlow_data.Pef);
                                                htDermacateResult1.Add("C3H8StandardValue", fqy_wdlow_data.C3H8);
                                                // For the gas points, HC, CO, CO2 and NO are judged
                                                // using the stored values and the derived flags.
                                                // This is the reverse of the zero point, where those
                                                // gases were skipped.
                                                htDermacateResult1.Add("SkipHCJudgement", 0);
                                                htDermacateResult1.Add("HCMeasuredValue", fqy_wdlow_data.Hcclz);
                                                htDermacateResult1.Add("HCStandardValue", fqy_wdlow_data.Hcbz);
                                                htDermacateResult1.Add("HCAE", fqy_wdlow_data.Hcabswc);
                                                htDermacateResult1.Add("HCAELimit", fqy_wdlow_data.Hcabsxz);
                                                // Same rule as for O2 on the zero point. Example:
                                                // Hcabswc 12 against Hcabsxz 10 gives 0.
                                                htDermacateResult1.Add("HCAEPass", double.Parse(fqy_wdlow_data.Hcabswc) > double.Parse(fqy_wdlow_data.Hcabsxz) ? 0 : 1);
                                                htDermacateResult1.Add("HCRE", fqy_wdlow_data.Hcpc);
                                                htDermacateResult1.Add("HCRELimit", fqy_wdlow_data.Hcrelxz);
                                                htDermacateResult1.Add("HCREPass", double.Parse(fqy_wdlow_data.Hcpc) > double.Parse(fqy_wdlow_data.Hcrelxz) ? 0 : 1);
                                                htDermacateResult1.Add("HCPass", fqy_wdlow_data.Hcpd);
                                                htDermacateResult1.Add("SkipCOJudgement", 0);
                                                htDermacateResult1.Add("COMeasuredValue", fqy_wdlow_data.Coclz);
                                                htDermacateResult1.Add("COStandardValue", fqy_wdlow_data.Cobz);
                                                htDermacateResult1.Add("COAE", fqy_wdlow_data.Coabswc);
                                                htDermacateResult1.Add("COAELimit", fqy_wdlow_data.Coabsxz);
                                                htDermacateResult1.Add("COAEPass", double.Parse(fqy_wdlow_data.Coabswc) > double.Parse(fqy_wdlow_data.Coabsxz) ? 0 : 1);
                                                htDermacateResult1.Add("CORE", fqy_wdlow_data.Copc);
                                                htDermacateResult1.Add("CORELimit", fqy_wdlow_data.Corelxz);
                                                htDermacateResult1.Add("COREPass", double.Parse(fqy_wdlow_data.Copc) > double.Parse(fqy_wdlow_data.Corelxz) ? 0 : 1);
                                                htDermacateResult1.Add("COPass", fqy_wdlow_data.Copd);
                                                htDermacateResult1.Add("SkipCO2Judgement", 0);
                                                htDermacateResult1.Add("CO2MeasuredValue", fqy_wdlow_data.Co2clz);
                                                htDermacateResult1.Add("CO2StandardValue", fqy_wdlow_data.Co2bz);
                                                htDermacateResult1.Add("CO2AE", fqy_wdlow_data.Co2abswc);
                                                htDermacateResult1.Add("CO2AELimit", fqy_wdlow_data.Co2absxz);
                                                htDermacateResult1.Add("CO2AEPass", double.Parse(fqy_wdlow_data.Co2abswc) > double.Parse(fqy_wdlow_data.Co2absxz) ? 0 : 1);
                                                htDermacateResult1.Add("CO2RE", fqy_wdlow_data.Co2pc);
                                                htDermacateResult1.Add("CO2RELimit", fqy_wdlow_data.Co2relxz);
                                                htDermacateResult1.Add("CO2REPass", double.Parse(fqy_wdlow_data.Co2pc) > double.Parse(fqy_wdlow_data.Co2relxz) ? 0 : 1);
                                                htDermacateResult1.Add("CO2Pass", fqy_wdlow_data.Co2pd);
                                                htDermacateResult1.Add("SkipNOJudgement", 0);
                                                htDermacateResult1.Add("NOMeasuredValue", fqy_wdlow_data.Noclz);
                                                htDermacateResult1.Add("NOStandardValue", fqy_wdlow_data.Nobz);
                                                htDermacateResult1.Add("NOAE", fqy_wdlow_data.Noabswc);
                                                htDermacateResult1.Add("NOAELimit", fqy_wdlow_data.Noabsxz);
                                                htDermacateResult1.Add("NOAEPass", double.Parse(fqy_wdlow_data.Noabswc) > double.Parse(fqy_wdlow_data.Noabsxz) ? 0 : 1);
                                                htDermacateResult1.Add("NORE", fqy_wdlow_data.Nopc);
                                                htDermacateResult1.Add("NORELimit", fqy_wdlow_data.Norelxz);
                                                htDermacateResult1.Add("NOREPass", double.Parse(fqy_wdlow_data.Nopc) > double.Parse(fqy_wdlow_data.Norelxz) ? 0 : 1);
                                                htDermacateResult1.Add("NOPass", fqy_wdlow_data.Nopd);
                                                // NO2 is judged only when LX is not "0". With LX
                                                // "0", the NO2 group is filled with zeros and pass
                                                // flags, like a skipped gas. Any other LX value,
                                                // null included, takes the else branch and parses
                                                // the NO2 error fields, which throws if they are not
                                                // numeric.
                                                if (fqy_wdlow_data.LX == "0")
                                                {
                                                    htDermacateResult1.Add("SkipNO2Judgement", 1);
                                                    htDermacateResult1.Add("NO2MeasuredValue", 0);
                                                    htDermacateResult1.Add("NO2StandardValue", 0);
                                                    htDermacateResult1.Add("NO2AE", 0);
                                                    htDermacateResult1.Add("NO2AELimit", 0);
                                                    htDermacateResult1.Add("NO2AEPass", 1);
                                                    htDermacateResult1.Add("NO2RE", 0);
                                                    htDermacateResult1.Add("NO2RELimit", 0);
                                                    htDermacateResult1.Add("NO2REPass", 1);
                                                    htDermacateResult1.Add("NO2Pass", 1);
                                                }
                                                else
                                                {
                                                    htDermacateResult1.Add("SkipNO2Judgement", 0);
                                                    htDermacateResult1.Add("NO2MeasuredValue", fqy_wdlow_data.No2clz);
                                                    htDermacateResult1.Add("NO2StandardValue", fqy_wdlow_data.No2bz);
                                                    htDermacateResult1.Add("NO2AE", fqy_wdlow_data.No2abswc);
                                                    htDermacateResult1.Add("NO2AELimit", fqy_wdlow_data.No2absxz);
                                                    htDermacateResult1.Add("NO2AEPass", double.Parse(fqy_wdlow_data.No2abswc) > double.Parse(fqy_wdlow_data.No2absxz) ? 0 : 1);
                                                    htDermacateResult1.Add("NO2RE", fqy_wdlow_data.No2pc);
                                                    htDermacateResult1.Add("NO2RELimit", fqy_wdlow_data.No2relxz);
                                                    htDermacateResult1.Add("NO2REPass", double.Parse(fqy_wdlow_data.No2pc) > double.Parse(fqy_wdlow_data.No2relxz) ? 0 : 1);
                                                    htDermacateResult1.Add("NO2Pass", fqy_wdlow_data.No2pd);
                                                }
                                                // O2 is skipped for the gas points. In this skipped
                                                // group O2AEPass is 0 while O2REPass and O2Pass are
                                                // 1.
                                                htDermacateResult1.Add("SkipO2Judgement", 1);
                                                htDermacateResult1.Add("O2MeasuredValue", 0);
                                                htDermacateResult1.Add("O2StandardValue", 0);
                                                htDermacateResult1.Add("O2AE", 0);
                                                htDermacateResult1.Add("O2AELimit", 0);
                                                htDermacateResult1.Add("O2AEPass", 0);
                                                htDermacateResult1.Add("O2RE", 0);
                                                htDermacateResult1.Add("O2RELimit", 0);
                                                htDermacateResult1.Add("O2REPass", 1);
                                                htDermacateResult1.Add("O2Pass", 1);
                                            }
                                            catch
                                            {
                                                // A failed low table becomes null and is not sent.
                                                // The other points are not affected.
                                                htDermacateResult1 = null;
                                            }
                                            try
                                            {
                                                // Mid-low table, IsHighGas 2. The layout and the
                                                // derived values are the same as in the low table.
                                                htDermacateResult2.Add("Judge", fqy_wdmidlow_data.Bdjg);
                                                htDermacateResult2.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                                htDermacateResult2.Add("Operator", mainPanel.nowUser.userName);
                                                htDermacateResult2.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                                htDermacateResult2.Add("EquipmentNumber", mainPanel.equipmodel.FXYBH);
                                                htDermacateResult2.Add("EquipmentModel", mainPanel.equipmodel.FXYXH);
                                                htDermacateResult2.Add("EquipmentName", "分析仪");
                                                htDermacateResult2.Add("IsHighGas", 2);
                                                htDermacateResult2.Add("PEFMeasuredValue", fqy_wdmidlow_data.Pef);
                                                htDermacateResult2.Add("C3H8StandardValue", fqy_wdmidlow_data.C3H8);
                                                htDermacateResult2.Add("SkipHCJudgement", 0);
                                                htDermacateResult2.Add("HCMeasuredValue", fqy_wdmidlow_data.Hcclz);
                                                htDermacateResult2.Add("HCStandardValue", fqy_wdmidlow_data.Hcbz);
                                                htDermacateResult2.Add("HCAE", fqy_wdmidlow_data.Hcabswc);
                                                htDermacateResult2.Add("HCAELimit", fqy_wdmidlow_data.Hcabsxz);
                                                htDermacateResult2.Add("HCAEPass", double.Parse(fqy_wdmidlow_data.Hcabswc) > double.Parse(fqy_wdmidlow_data.Hcabsxz) ? 0 : 1);
                                                htDermacateResult2.Add("HCRE", fqy_wdmidlow_data.Hcpc);
                                                htDermacateResult2.Add("HCRELimit", fqy_wdmidlow_data.Hcrelxz);
                                                htDermacateResult2.Add("HCREPass", double.Parse(fqy_wdmidlow_data.Hcpc) > double.Parse(fqy_wdmidlow_data.Hcrelxz) ? 0 : 1);
                                                htDermacateResult2.Add("HCPass", fqy_wdmidlow_data.Hcpd);
                                                htDermacateResult2.Add("SkipCOJudgement", 0);
                                                htDermacateResult2.Add("COMeasuredValue", fqy_wdmidlow_data.Coclz);
                                                htDermacateResult2.Add("COStandardValue", fqy_wdmidlow_data.Cobz);
                                                htDermacateResult2.Add("COAE", fqy_wdmidlow_data.Coabswc);
                                                htDermacateResult2.Add("COAELimit", fqy_wdmidlow_data.Coabsxz);
                                                htDermacateResult2.Add("COAEPass", double.Parse(fqy_wdmidlow_data.Coabswc) > double.Parse(fqy_wdmidlow_data.Coabsxz) ? 0 : 1);
                                                htDermacateResult2.Add("CORE", fqy_wdmidlow_data.Copc);
                                                htDermacateResult2.Add("CORELimit", fqy_wdmidlow_data.Corelxz);
                                                htDermacateResult2.Add("COREPass", double.Parse(fqy_wdmidlow_data.Copc) > double.Parse(fqy_wdmidlow_data.Corelxz) ? 0 : 1);
                                                htDermacateResult2.Add("COPass", fqy_wdmidlow_data.Copd);
                                                htDermacateResult2.Add("SkipCO2Judgement", 0);
                                                htDermacateResult2.Add("CO2MeasuredValue", fqy_wdmidlow_data.Co2clz);
                                                htDermacateResult2.Add("CO2StandardValue", fqy_wdmidlow_data.Co2bz);
                                                htDermacateResult2.Add("CO2AE", fqy_wdmidlow_data.Co2abswc);
                                                htDermacateResult2.Add("CO2AELimit", fqy_wdmidlow_data.Co2absxz);
                                                htDermacateResult2.Add("CO2AEPass", double.Parse(fqy_wdmidlow_data.Co2abswc) > double.Parse(fqy_wdmidlow_data.Co2absxz) ? 0 : 1);
                                                htDermacateResult2.Add("CO2RE", fqy_wdmidlow_data.Co2pc);
                                                htDermacateResult2.Add("CO2RELimit", fqy_wdmidlow_data.Co2relxz);
                                                htDermacateResult2.Add("CO2REPass", double.Parse(fqy_wdmidlow_data.Co2pc) > double.Parse(fqy_wdmidlow_data.Co2relxz) ? 0 : 1);
                                                htDermacateResult2.Add("CO2Pass", fqy_wdmidlow_data.Co2pd);
                                                htDermacateResult2.Add("SkipNOJudgement", 0);
                                                htDermacateResult2.Add("NOMeasuredValue", fqy_wdmidlow_data.Noclz);
                                                htDermacateResult2.Add("NOStandardValue", fqy_wdmidlow_data.Nobz);
                                                htDermacateResult2.Add("NOAE", fqy_wdmidlow_data.Noabswc);
                                                htDermacateResult2.Add("NOAELimit", fqy_wdmidlow_data.Noabsxz);
                                                htDermacateResult2.Add("NOAEPass", double.Parse(fqy_wdmidlow_data.Noabswc) > double.Parse(fqy_wdmidlow_data.Noabsxz) ? 0 : 1);
                                                htDermacateResult2.Add("NORE", fqy_wdmidlow_data.Nopc);
                                                htDermacateResult2.Add("NORELimit", fqy_wdmidlow_data.Norelxz);
                                                htDermacateResult2.Add("NOREPass", double.Parse(fqy_wdmidlow_data.Nopc) > double.Parse(fqy_wdmidlow_data.Norelxz) ? 0 : 1);
                                                htDermacateResult2.Add("NOPass", fqy_wdmidlow_data.Nopd);
                                                // Same LX rule for NO2 as for the low point, read
                                                // from fqy_wdmidlow_data.
                                                if (fqy_wdmidlow_data.LX == "0")
                                                {
                                                    htDermacateResult2.Add("SkipNO2Judgement", 1);
                                                    htDermacateResult2.Add("NO2MeasuredValue", 0);
                                                    htDermacateResult2.Add("NO2StandardValue", 0);
                                                    htDermacateResult2.Add("NO2AE", 0);
                                                    htDermacateResult2.Add("NO2AELimit", 0);
                                                    htDermacateResult2.Add("NO2AEPass", 1);
                                                    htDermacateResult2.Add("NO2RE", 0);
                                                    htDermacateResult2.Add("NO2RELimit", 0);
                                                    htDermacateResult2.Add("NO2REPass", 1);
                                                    htDermacateResult2.Add("NO2Pass", 1);
                                                }
                                                else
                                                {
                                                    htDermacateResult2.Add("SkipNO2Judgement", 0);
                                                    htDermacateResult2.Add("NO2MeasuredValue", fqy_wdmidlow_data.No2clz);
                                                    htDermacateResult2.Add("NO2StandardValue", fqy_wdmidlow_data.No2bz);
                                                    htDermacateResult2.Add("NO2AE", fqy_wdmidlow_data.No2abswc);
                                                    htDermacateResult2.Add("NO2AELimit", fqy_wdmidlow_data.No2absxz);
                                                    htDermacateResult2.Add("NO2AEPass", double.Parse(fqy_wdmidlow_data.No2abswc) > double.Parse(fqy_wdmidlow_data.No2absxz) ? 0 : 1);
                                                    htDermacateResult2.Add("NO2RE", fqy_wdmidlow_data.No2pc);
                                                    htDermacateResult2.Add("NO2RELimit", fqy_wdmidlow_data.No2relxz);
                                                    htDermacateResult2.Add("NO2REPass", double.Parse(fqy_wdmidlow_data.No2pc) > double.Parse(fqy_wdmidlow_data.No2relxz) ? 0 : 1);
                                                    htDermacateResult2.Add("NO2Pass", fqy_wdmidlow_data.No2pd);
                                                }
                                                htDermacateResult2.Add("SkipO2Judgement", 1);
                                                htDermacateResult2.Add("O2MeasuredValue", 0);
                                                htDermacateResult2.Add("O2StandardValue", 0);
                                                htDermacateResult2.Add("O2AE", 0);
                                                htDermacateResult2.Add("O2AELimit", 0);
                                                htDermacateResult2.Add("O2AEPass", 0);
                                                htDermacateResult2.Add("O2RE", 0);
                                                htDermacateResult2.Add("O2RELimit", 0);
                                                htDermacateResult2.Add("O2REPass", 1);
                                                htDermacateResult2.Add("O2Pass", 1);
                                            }
                                            catch
                                            {
                                                // A failed mid-low table is dropped on its own.
                                                htDermacateResult2 = null;
                                            }
                                            try
                                            {
                                                // Mid-high table, IsHighGas 3.
                                                htDermacateResult3.Add("Judge", fqy_wdmidhigh_data.Bdjg);
                                                htDermacateResult3.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                                htDermacateResult3.Add("Operator", mainPanel.nowUser.userName);
                                                htDermacateResult3.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                                htDermacateResult3.Add("EquipmentNumber", mainPanel.equipmodel.FXYBH);
                                                htDermacateResult3.Add("EquipmentModel", mainPanel.equipmodel.FXYXH);
                                                htDermacateResult3.Add("EquipmentName", "分析仪");
                                                htDermacateResult3.Add("IsHighGas", 3);
                                                htDermacateResult3.Add("PEFMeasuredValue", fqy_wdmidhigh_data.Pef);
                                                htDermacateResult3.Add("C3H8StandardValue", fqy_wdmidhigh_data.C3H8);
                                                htDermacateResult3.Add("SkipHCJudgement", 0);
                                                htDermacateResult3.Add("HCMeasuredValue", fqy_wdmidhigh_data.Hcclz);
                                                htDermacateResult3.Add("HCStandardValue", fqy_wdmidhigh_data.Hcbz);
                                                htDermacateResult3.Add("HCAE", fqy_wdmidhigh_data.Hcabswc);
                                                htDermacateResult3.Add("HCAELimit", fqy_wdmidhigh_data.Hcabsxz);
                                                htDermacateResult3.Add("HCAEPass", double.Parse(fqy_wdmidhigh_data.Hcabswc) > double.Parse(fqy_wdmidhigh_data.Hcabsxz) ? 0 : 1);
                                                htDermacateResult3.Add("HCRE", fqy_wdmidhigh_data.Hcpc);
                                                htDermacateResult3.Add("HCRELimit", fqy_wdmidhigh_data.Hcrelxz);
                                                htDermacateResult3.Add("HCREPass", double.Parse(fqy_wdmidhigh_data.Hcpc) > double.Parse(fqy_wdmidhigh_data.Hcrelxz) ? 0 : 1);
                                                htDermacateResult3.Add("HCPass", fqy_wdmidhigh_data.Hcpd);
                                                htDermacateResult3.Add("SkipCOJudgement", 0);
                                                htDermacateResult3.Add("COMeasuredValue", fqy_wdmidhigh_data.Coclz);
                                                htDermacateResult3.Add("COStandardValue", fqy_wdmidhigh_data.Cobz);
                                                htDermacateResult3.Add("COAE", fqy_wdmidhigh_data.Coabswc);
                                                htDermacateResult3.Add("COAELimit", fqy_wdmidhigh_data.Coabsxz);
                                                htDermacateResult3.Add("COAEPass", double.Parse(fqy_wdmidhigh_data.Coabswc) > double.Parse(fqy_wdmidhigh_data.Coabsxz) ? 0 : 1);
                                                htDermacateResult3.Add("CORE", fqy_wdmidhigh_data.Copc);
                                                htDermacateResult3.Add("CORELimit", fqy_wdmidhigh_data.Corelxz);
                                                htDermacateResult3.Add("COREPass", double.Parse(fqy_wdmidhigh_data.Copc) > double.Parse(fqy_wdmidhigh_data.Corelxz) ? 0 : 1);
                                                htDermacateResult3.Add("COPass", fqy_wdmidhigh_data.Copd);
                                                htDermacateResult3.Add("SkipCO2Judgement", 0);
                                                htDermacateResult3.Add("CO2MeasuredValue", fqy_wdmidhigh_data.Co2clz);
                                                htDermacateResult3.Add("CO2StandardValue", fqy_wdmidhigh_data.Co2bz);
                                                htDermacateResult3.Add("CO2AE", fqy_wdmidhigh_data.Co2abswc);
                                                htDermacateResult3.Add("CO2AELimit", fqy_wdmidhigh_data.Co2absxz);
                                                htDermacateResult3.Add("CO2AEPass", double.Parse(fqy_wdmidhigh_data.Co2abswc) > double.Parse(fqy_wdmidhigh_data.Co2absxz) ? 0 : 1);
                                                htDermacateResult3.Add("CO2RE", fqy_wdmidhigh_data.Co2pc);
                                                htDermacateResult3.Add("CO2RELimit", fqy_wdmidhigh_data.Co2relxz);
                                                htDermacateResult3.Add("CO2REPass", double.Parse(fqy_wdmidhigh_data.Co2pc) > double.Parse(fqy_wdmidhigh_data.Co2relxz) ? 0 : 1);
                                                htDermacateResult3.Add("CO2Pass", fqy_wdmidhigh_data.Co2pd);
                                                htDermacateResult3.Add("SkipNOJudgement", 0);
                                                htDermacateResult3.Add("NOMeasuredValue", fqy_wdmidhigh_data.Noclz);
                                                htDermacateResult3.Add("NOStandardValue", fqy_wdmidhigh_data.Nobz);
                                                htDermacateResult3.Add("NOAE", fqy_wdmidhigh_data.Noabswc);
                                                htDermacateResult3.Add("NOAELimit", fqy_wdmidhigh_data.Noabsxz);
                                                htDermacateResult3.Add("NOAEPass", double.Parse(fqy_wdmidhigh_data.Noabswc) > double.Parse(fqy_wdmidhigh_data.Noabsxz) ? 0 : 1);
                                                htDermacateResult3.Add("NORE", fqy_wdmidhigh_data.Nopc);
                                                htDermacateResult3.Add("NORELimit", fqy_wdmidhigh_data.Norelxz);
                                                htDermacateResult3.Add("NOREPass", double.Parse(fqy_wdmidhigh_data.Nopc) > double.Parse(fqy_wdmidhigh_data.Norelxz) ? 0 : 1);
                                                htDermacateResult3.Add("NOPass", fqy_wdmidhigh_data.Nopd);
                                                // Same LX rule, read from fqy_wdmidhigh_data.
                                                if (fqy_wdmidhigh_data.LX == "0")
                                                {
                                                    htDermacateResult3.Add("SkipNO2Judgement", 1);
                                                    htDermacateResult3.Add("NO2MeasuredValue", 0);
                                                    htDermacateResult3.Add("NO2StandardValue", 0);
                                                    htDermacateResult3.Add("NO2AE", 0);
                                                    htDermacateResult3.Add("NO2AELimit", 0);
                                                    htDermacateResult3.Add("NO2AEPass", 1);
                                                    htDermacateResult3.Add("NO2RE", 0);
                                                    htDermacateResult3.Add("NO2RELimit", 0);
                                                    htDermacateResult3.Add("NO2REPass", 1);
                                                    htDermacateResult3.Add("NO2Pass", 1);
                                                }
                                                else
                                                {
                                                    htDermacateResult3.Add("SkipNO2Judgement", 0);
                                                    htDermacateResult3.Add("NO2MeasuredValue", fqy_wdmidhigh_data.No2clz);
                                                    htDermacateResult3.Add("NO2StandardValue", fqy_wdmidhigh_data.No2bz);
                                                    htDermacateResult3.Add("NO2AE", fqy_wdmidhigh_data.No2abswc);
                                                    htDermacateResult3.Add("NO2AELimit", fqy_wdmidhigh_data.No2absxz);
                                                    htDermacateResult3.Add("NO2AEPass", double.Parse(fqy_wdmidhigh_data.No2abswc) > double.Parse(fqy_wdmidhigh_data.No2absxz) ? 0 : 1);
                                                    htDermacateResult3.Add("NO2RE", fqy_wdmidhigh_data.No2pc);
                                                    htDermacateResult3.Add("NO2RELimit", fqy_wdmidhigh_data.No2relxz);
                                                    htDermacateResult3.Add("NO2REPass", double.Parse(fqy_wdmidhigh_data.No2pc) > double.Parse(fqy_wdmidhigh_data.No2relxz) ? 0 : 1);
                                                    htDermacateResult3.Add("NO2Pass", fqy_wdmidhigh_data.No2pd);
                                                }
                                                htDermacateResult3.Add("SkipO2Judgement", 1);
                                                htDermacateResult3.Add("O2MeasuredValue", 0);
                                                htDermacateResult3.Add("O2StandardValue", 0);
                                                htDermacateResult3.Add("O2AE", 0);
                                                htDermacateResult3.Add("O2AELimit", 0);
                                                htDermacateResult3.Add("O2AEPass", 0);
                                                htDermacateResult3.Add("O2RE", 0);
                                                htDermacateResult3.Add("O2RELimit", 0);
                                                htDermacateResult3.Add("O2REPass", 1);
                                                htDermacateResult3.Add("O2Pass", 1);
                                            }
                                            catch
                                            {
                                                // A failed mid-high table is dropped on its own.
                                                htDermacateResult3 = null;
                                            }
                                            try
                                            {
                                                // High table, IsHighGas 4.
                                                htDermacateResult4.Add("Judge", fqy_wdhigh_data.Bdjg);
                                                htDermacateResult4.Add("DemarcationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                                htDermacateResult4.Add("Operator", mainPanel.nowUser.userName);
                                                htDermacateResult4.Add("LineNumber", mainPanel.nhwebinf.lineid);
                                                htDermacateResult4.Add("EquipmentNumber", mainPanel.equipmodel.FXYBH);
                                                htDermacateResult4.Add("EquipmentModel", mainPanel.equipmodel.FXYXH);
                                                htDermacateResult4.Add("EquipmentName", "分析仪");
                                                htDermacateResult4.Add("IsHighGas", 4);
                                                htDermacateResult4.Add("PEFMeasuredValue", fqy_wdhigh_data.Pef);
                                                htDermacateResult4.Add("C3H8StandardValue", fqy_wdhigh_data.C3H8);
                                                htDermacateResult4.Add("SkipHCJudgement", 0);
                                                htDermacateResult4.Add("HCMeasuredValue", fqy_wdhigh_data.Hcclz);
                                                htDermacateResult4.Add("HCStandardValue", fqy_wdhigh_data.Hcbz);
                                                htDermacateResult4.Add("HCAE", fqy_wdhigh_data.Hcabswc);
                                                htDermacateResult4.Add("HCAELimit", fqy_wdhigh_data.Hcabsxz);
                                                htDermacateResult4.Add("HCAEPass", double.Parse(fqy_wdhigh_data.Hcabswc) > double.Parse(fqy_wdhigh_data.Hcabsxz) ? 0 : 1);
                                                htDermacateResult4.Add("HCRE", fqy_wdhigh_data.Hcpc);
                                                htDermacateResult4.Add("HCRELimit", fqy_wdhigh_data.Hcrelxz);
                                                htDermacateResult4.Add("HCREPass", double.Parse(fqy_wdhigh_data.Hcpc) > double.Parse(fqy_wdhigh_data.Hcrelxz) ? 0 : 1);
                                                htDermacateResult4.Add("HCPass", fqy_wdhigh_data.Hcpd);
                                                htDermacateResult4.Add("SkipCOJudgement", 0);
                                                htDermacateResult4.Add("COMeasuredValue", fqy_wdhigh_data.Coclz);
                                                htDermacateResult4.Add("COStandardValue", fqy_wdhigh_data.Cobz);
                                                htDermacateResult4.Add("COAE", fqy_wdhigh_data.Coabswc);
                                                htDermacateResult4.Add("COAELimit", fqy_wdhigh_data.Coabsxz);
                                                htDermacateResult4.Add("COAEPass", double.Parse(fqy_wdhigh_data.Coabswc) > double.Parse(fqy_wdhigh_data.Coabsxz) ? 0 : 1);
                                                htDermacateResult4.Add("CORE", fqy_wdhigh_data.Copc);
                                                htDermacateResult4.Add("CORELimit", fqy_wdhigh_data.Corelxz);
                                                htDermacateResult4.Add("COREPass", double.Parse(fqy_wdhigh_data.Copc) > double.Parse(fqy_wdhigh_data.Corelxz) ? 0 : 1);
                                                htDermacateResult4.Add("COPass", fqy_wdhigh_data.Copd);
                                                htDermacateResult4.Add("SkipCO2Judgement", 0);
                                                htDermacateResult4.Add("CO2MeasuredValue", fqy_wdhigh_data.Co2clz);
                                                htDermacateResult4.Add("CO2StandardValue", fqy_wdhigh_data.Co2bz);
                                                htDermacateResult4.Add("CO2AE", fqy_wdhigh_data.Co2abswc);
                                                htDermacateResult4.Add("CO2AELimit", fqy_wdhigh_data.Co2absxz);
                                                htDermacateResult4.Add("CO2AEPass", double.Parse(fqy_wdhigh_data.Co2abswc) > double.Parse(fqy_wdhigh_data.Co2absxz) ? 0 : 1);
                                                htDermacateResult4.Add("CO2RE", fqy_wdhigh_data.Co2pc);
                                                htDermacateResult4.Add("CO2RELimit", fqy_wdhigh_data.Co2relxz);
                                                htDermacateResult4.Add("CO2REPass", double.Parse(fqy_wdhigh_data.Co2pc) > double.Parse(fqy_wdhigh_data.Co2relxz) ? 0 : 1);
                                                htDermacateResult4.Add("CO2Pass", fqy_wdhigh_data.Co2pd);
                                                htDermacateResult4.Add("SkipNOJudgement", 0);
                                                htDermacateResult4.Add("NOMeasuredValue", fqy_wdhigh_data.Noclz);
                                                htDermacateResult4.Add("NOStandardValue", fqy_wdhigh_data.Nobz);
                                                htDermacateResult4.Add("NOAE", fqy_wdhigh_data.Noabswc);
                                                htDermacateResult4.Add("NOAELimit", fqy_wdhigh_data.Noabsxz);
                                                htDermacateResult4.Add("NOAEPass", double.Parse(fqy_wdhigh_data.Noabswc) > double.Parse(fqy_wdhigh_data.Noabsxz) ? 0 : 1);
                                                htDermacateResult4.Add("NORE", fqy_wdhigh_data.Nopc);
                                                htDermacateResult4.Add("NORELimit", fqy_wdhigh_data.Norelxz);
                                                htDermacateResult4.Add("NOREPass", double.Parse(fqy_wdhigh_data.Nopc) > double.Parse(fqy_wdhigh_data.Norelxz) ? 0 : 1);
                                                htDermacateResult4.Add("NOPass", fqy_wdhigh_data.Nopd);
                                                // Same LX rule, read from fqy_wdhigh_data.
                                                if (fqy_wdhigh_data.LX == "0")
                                                {
                                                    htDermacateResult4.Add("SkipNO2Judgement", 1);
                                                    htDermacateResult4.Add("NO2MeasuredValue", 0);
                                                    htDermacateResult4.Add("NO2StandardValue", 0);
                                                    htDermacateResult4.Add("NO2AE", 0);
                                                    htDermacateResult4.Add("NO2AELimit", 0);
                                                    htDermacateResult4.Add("NO2AEPass", 1);
                                                    htDermacateResult4.Add("NO2RE", 0);
                                                    htDermacateResult4.Add("NO2RELimit", 0);
                                                    htDermacateResult4.Add("NO2REPass", 1);
                                                    htDermacateResult4.Add("NO2Pass", 1);
                                                }
                                                else
                                                {
                                                    htDermacateResult4.Add("SkipNO2Judgement", 0);
                                                    htDermacateResult4.Add("NO2MeasuredValue", fqy_wdhigh_data.No2clz);
                                                    htDermacateResult4.Add("NO2StandardValue", fqy_wdhigh_data.No2bz);
                                                    htDermacateResult4.Add("NO2AE", fqy_wdhigh_data.No2abswc);
                                                    htDermacateResult4.Add("NO2AELimit", fqy_wdhigh_data.No2absxz);
                                                    htDermacateResult4.Add("NO2AEPass", double.Parse(fqy_wdhigh_data.No2abswc) > double.Parse(fqy_wdhigh_data.No2absxz) ? 0 : 1);
                                                    htDermacateResult4.Add("NO2RE", fqy_wdhigh_data.No2pc);
                                                    htDermacateResult4.Add("NO2RELimit", fqy_wdhigh_data.No2relxz);
                                                    htDermacateResult4.Add("NO2REPass", double.Parse(fqy_wdhigh_data.No2pc) > double.Parse(fqy_wdhigh_data.No2relxz) ? 0 : 1);
                                                    htDermacateResult4.Add("NO2Pass", fqy_wdhigh_data.No2pd);
                                                }
                                                htDermacateResult4.Add("SkipO2Judgement", 1);
                                                htDermacateResult4.Add("O2MeasuredValue", 0);
                                                htDermacateResult4.Add("O2StandardValue", 0);
                                                htDermacateResult4.Add("O2AE", 0);
                                                htDermacateResult4.Add("O2AELimit", 0);
                                                htDermacateResult4.Add("O2AEPass", 0);
                                                htDermacateResult4.Add("O2RE", 0);
                                                htDermacateResult4.Add("O2RELimit", 0);
                                                htDermacateResult4.Add("O2REPass", 1);
                                                htDermacateResult4.Add("O2Pass", 1);
                                            }
                                            catch
                                            {
                                                // A failed high table is dropped on its own.
                                                htDermacateResult4 = null;
                                            }
                                            // nSendBack_code starts at 1 and is shared by all five
                                            // sends.
                                            int nSendBack_code = 1;
                                            string strSendErr = "";

                                            if (htDermacateResult0 != null)
                                            {
                                                // Every point is sent with the literal 9. A send
                                                // counts as failed when it returns false or leaves
                                                // nSendBack_code at 1. Failures are only logged, and
                                                // the next point is still tried. Any other code
                                                // value, 2 for example, counts as success here.
                                                if (!mainPanel.nhinterface_new.SendDermacateResult(9, htDermacateResult0, ref nSendBack_code, ref strSendErr) || nSendBack_code == 1)
                                                    INIIO.saveLogInf("南华联网New分析仪五点检查(零气)上传失败：Back_Code:" + nSendBack_code.ToString() + "|ErrorInf:" + strSendErr);
                                            }
                                            // Low point. A null table, from a failed build, is
                                            // skipped with no log.
                                            if (htDermacateResult1 != null)
                                            {
                                                if (!mainPanel.nhinterface_new.SendDermacateResult(9, htDermacateResult1, ref nSendBack_code, ref strSendErr) || nSendBack_code == 1)
                                                    INIIO.saveLogInf("南华联网New分析仪五点检查(低气)上传失败：Back_Code:" + nSendBack_code.ToString() + "|ErrorInf:" + strSendErr);
                                            }
                                            if (htDermacateResult2 != null)
                                            {
                                                if (!mainPanel.nhinterface_new.SendDermacateResult(9, htDermacateResult2, ref nSendBack_code, ref strSendErr) || nSendBack_code == 1)
                                                    INIIO.saveLogInf("南华联网New分析仪五点检查(中低气)上传失败：Back_Code:" + nSendBack_code.ToString() + "|ErrorInf:" + strSendErr);
                                            }
                                            if (htDermacateResult3 != null)
                                            {
                                                if (!mainPanel.nhinterface_new.SendDermacateResult(9, htDermacateResult3, ref nSendBack_code, ref strSendErr) || nSendBack_code == 1)
                                                    INIIO.saveLogInf("南华联网New分析仪五点检查(中高气)上传失败：Back_Code:" + nSendBack_code.ToString() + "|ErrorInf:" + strSendErr);
                                            }
                                            if (htDermacateResult4 != null)
                                            {
                                                if (!mainPanel.nhinterface_new.SendDermacateResult(9, htDermacateResult4, ref nSendBack_code, ref strSendErr) || nSendBack_code == 1)
                                                    INIIO.saveLogInf("南华联网New分析仪五点检查(高气)上传失败：Back_Code:" + nSendBack_code.ToString() + "|ErrorInf:" + strSendErr);
                                            }
                                            // After the sends, UploadLineStatus is called with 1
                                            // and then 3, whatever the individual sends returned.
                                            // A failure here only shows a message box, and nothing
                                            // is retried.
                                            if (mainPanel.nhinterface_new.UploadLineStatus(1, ref nBack_code, ref strErr))
                                            {
                                                if (nBack_code == 0)
                                                {
                                                    // A false return or a non-zero code both count as
                                                    // failure of the second call.
                                                    if (!mainPanel.nhinterface_new.UploadLineStatus(3, ref nBack_code, ref strErr) || nBack_code != 0)
                                                        MessageBox.Show("检测线标定状态发送分析仪五点检查数据完成后、恢复检测线自检状态失败\r\n" +
                                                            "若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                                }
                                                else
                                                {
                                                    // The first closing call returned true but left a
                                                    // non-zero code, so the second call is not made.
                                                    MessageBox.Show("检测线标定状态发送分析仪五点检查数据完成后、恢复检测线空闲状态失败\r\n" +
                                                        "若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                                }
                                            }
                                            else
                                            {
                                                // The first closing call returned false.
                                                MessageBox.Show("检测线标定状态发送分析仪五点检查数据完成后、恢复检测线空闲状态失败\r\n" +
                                                    "若要进行其他自检项目，请先正常流程退出自检界面后重新自检！");
                                            }
                                        }
                                        else
                                        {
                                            // The second opening call returned true but left a
                                            // non-zero code. No point has been sent.
                                            MessageBox.Show("进入检测线标定状态失败，无法发送分析仪五点检查数据，请退出自检界面后重试！");
                                        }
                                    }
                                    else
                                    {
                                        // The second opening call returned false. No point has
                                        // been sent.
                                        MessageBox.Show("进入检测线标定状态失败，无法发送分析仪五点检查数据，请退出自检界面后重试！");
                                    }
                                }
                                else
                                {
                                    // The first opening call returned true with a non-zero code.
                                    // The sequence stops before any table is built.
                                    MessageBox.Show("发送分析仪五点检查前退出自检状态失败，请退出自检界面后重试！");
                                }
                            }
                            else
                            {
                                // The first opening call returned false.
                                MessageBox.Show("发送分析仪五点检查前退出自检状态失败，请退出自检界面后重试！");
                            }
                        }
                        else if (mainPanel.NetMode == "龙游联网")
                        {
                            // All five points go into one list and are sent in a single
                            // UploadSelfCheckData call, so one failure reports the whole batch.
                            // Every field is read without a null test; a null point throws into
                            // the outer catch, and nothing is uploaded.
                            List<Hashtable> htfresultdata = new List<Hashtable>();
                            Hashtable quanlidata0 = new Hashtable();
                            Hashtable quanlidata1 = new Hashtable();
                            Hashtable quanlidata2 = new Hashtable();
                            Hashtable quanlidata3 = new Hashtable();
                            Hashtable quanlidata4 = new Hashtable();
                            quanlidata0.Add("typecode", "1");
                            quanlidata0.Add("stationcode", mainPanel.stationid);
                            quanlidata0.Add("testline", mainPanel.lineid);
                            // The device code is the part of FXYBH before the first underscore:
                            // "A12_3" gives "A12", and a value with no underscore is used whole.
                            quanlidata0.Add("testdevicecode", mainPanel.equipmodel.FXYBH.Split('_')[0]);
                            quanlidata0.Add("testdevicetype", "2");
                            quanlidata0.Add("testdevicename", "五气分析仪");
                            quanlidata0.Add("opcode", "25");
                            quanlidata0.Add("operator", mainPanel.nowUser.userName);
                            // The user id is looked up through outlookdal.getUserID once per
                            // table, so the same user name is looked up five times.
                            quanlidata0.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                            quanlidata0.Add("optime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            quanlidata0.Add("opstime", fqy_wdzero_data.Starttime);
                            quanlidata0.Add("opetime", fqy_wdzero_data.Endtime);
                            // Here only "不合格" and "0" map to "0". Any other Bdjg, including an
                            // empty string or null, becomes "1". That is the opposite default from
                            // the branches that test for the pass literal.
                            quanlidata0.Add("result", fqy_wdzero_data.Bdjg == "不合格" || fqy_wdzero_data.Bdjg == "0" ? "0" : "1");
                            quanlidata0.Add("memo", "");
                            // extnum runs from 1 to 5, zero to high. extn01 to extn11 hold C3H8,
                            // the CO, CO2, NO and O2 standards, the HC, CO, CO2, NO and O2
                            // measured values, and PEF. The start and end times are passed as the
                            // stored strings, not reformatted.
                            quanlidata0.Add("extnum", "1");
                            quanlidata0.Add("extn01", fqy_wdzero_data.C3H8);
                            quanlidata0.Add("extn02", fqy_wdzero_data.Cobz);
                            quanlidata0.Add("extn03", fqy_wdzero_data.Co2bz);
                            quanlidata0.Add("extn04", fqy_wdzero_data.Nobz);
                            quanlidata0.Add("extn05", fqy_wdzero_data.O2bz);
                            quanlidata0.Add("extn06", fqy_wdzero_data.Hcclz);
                            quanlidata0.Add("extn07", fqy_wdzero_data.Coclz);
                            quanlidata0.Add("extn08", fqy_wdzero_data.Co2clz);
                            quanlidata0.Add("extn09", fqy_wdzero_data.Noclz);
                            quanlidata0.Add("extn10", fqy_wdzero_data.O2clz);
                            quanlidata0.Add("extn11", fqy_wdzero_data.Pef);
                            quanlidata1.Add("typecode", "1");
                            quanlidata1.Add("stationcode", mainPanel.stationid);
                            quanlidata1.Add("testline", mainPanel.lineid);
                            quanlidata1.Add("testdevicecode", mainPanel.equipmodel.FXYBH.Split('_')[0]);
                            quanlidata1.Add("testdevicetype", "2");
                            quanlidata1.Add("testdevicename", "五气分析仪");
                            quanlidata1.Add("opcode", "25");
                            quanlidata1.Add("operator", mainPanel.nowUser.userName);
                            quanlidata1.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                            quanlidata1.Add("optime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            quanlidata1.Add("opstime", fqy_wdlow_data.Starttime);
                            quanlidata1.Add("opetime", fqy_wdlow_data.Endtime);
                            quanlidata1.Add("result", fqy_wdlow_data.Bdjg == "不合格" || fqy_wdlow_data.Bdjg == "0" ? "0" : "1");
                            quanlidata1.Add("memo", "");
                            quanlidata1.Add("extnum", "2");
                            quanlidata1.Add("extn01", fqy_wdlow_data.C3H8);
                            quanlidata1.Add("extn02", fqy_wdlow_data.Cobz);
                            quanlidata1.Add("extn03", fqy_wdlow_data.Co2bz);
                            quanlidata1.Add("extn04", fqy_wdlow_data.Nobz);
                            quanlidata1.Add("extn05", fqy_wdlow_data.O2bz);
                            quanlidata1.Add("extn06", fqy_wdlow_data.Hcclz);
                            quanlidata1.Add("extn07", fqy_wdlow_data.Coclz);
                            quanlidata1.Add("extn08", fqy_wdlow_data.Co2clz);
                            quanlidata1.Add("extn09", fqy_wdlow_data.Noclz);
                            quanlidata1.Add("extn10", fqy_wdlow_data.O2clz);
                            quanlidata1.Add("extn11", fqy_wdlow_data.Pef);
                            quanlidata2.Add("typecode", "1");
                            quanlidata2.Add("stationcode", mainPanel.stationid);
                            quanlidata2.Add("testline", mainPanel.lineid);
                            quanlidata2.Add("testdevicecode", mainPanel.equipmodel.FXYBH.Split('_')[0]);
                            quanlidata2.Add("testdevicetype", "2");
                            quanlidata2.Add("testdevicename", "五气分析仪");
                            quanlidata2.Add("opcode", "25");
                            quanlidata2.Add("operator", mainPanel.nowUser.userName);
                            quanlidata2.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                            quanlidata2.Add("optime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            quanlidata2.Add("opstime", fqy_wdmidlow_data.Starttime);
                            quanlidata2.Add("opetime", fqy_wdmidlow_data.Endtime);
                            quanlidata2.Add("result", fqy_wdmidlow_data.Bdjg == "不合格" || fqy_wdmidlow_data.Bdjg == "0" ? "0" : "1");
                            quanlidata2.Add("memo", "");
                            quanlidata2.Add("extnum", "3");
                            quanlidata2.Add("extn01", fqy_wdmidlow_data.C3H8);
                            quanlidata2.Add("extn02", fqy_wdmidlow_data.Cobz);
                            quanlidata2.Add("extn03", fqy_wdmidlow_data.Co2bz);
                            quanlidata2.Add("extn04", fqy_wdmidlow_data.Nobz);
                            quanlidata2.Add("extn05", fqy_wdmidlow_data.O2bz);
                            quanlidata2.Add("extn06", fqy_wdmidlow_data.Hcclz);
                            quanlidata2.Add("extn07", fqy_wdmidlow_data.Coclz);
                            quanlidata2.Add("extn08", fqy_wdmidlow_data.Co2clz);
                            quanlidata2.Add("extn09", fqy_wdmidlow_data.Noclz);
                            quanlidata2.Add("extn10", fqy_wdmidlow_data.O2clz);
                            quanlidata2.Add("extn11", fqy_wdmidlow_data.Pef);
                            quanlidata3.Add("typecode", "1");
                            quanlidata3.Add("stationcode", mainPanel.stationid);
                            quanlidata3.Add("testline", mainPanel.lineid);
                            quanlidata3.Add("testdevicecode", mainPanel.equipmodel.FXYBH.Split('_')[0]);
                            quanlidata3.Add("testdevicetype", "2");
                            quanlidata3.Add("testdevicename", "五气分析仪");
                            quanlidata3.Add("opcode", "25");
                            quanlidata3.Add("operator", mainPanel.nowUser.userName);
                            quanlidata3.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                            quanlidata3.Add("optime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            quanlidata3.Add("opstime", fqy_wdmidhigh_data.Starttime);
                            quanlidata3.Add("opetime", fqy_wdmidhigh_data.Endtime);
                            quanlidata3.Add("result", fqy_wdmidhigh_data.Bdjg == "不合格" || fqy_wdmidhigh_data.Bdjg == "0" ? "0" : "1");
                            quanlidata3.Add("memo", "");
                            quanlidata3.Add("extnum", "4");
                            quanlidata3.Add("extn01", fqy_wdmidhigh_data.C3H8);
                            quanlidata3.Add("extn02", fqy_wdmidhigh_data.Cobz);
                            quanlidata3.Add("extn03", fqy_wdmidhigh_data.Co2bz);
                            quanlidata3.Add("extn04", fqy_wdmidhigh_data.Nobz);
                            quanlidata3.Add("extn05", fqy_wdmidhigh_data.O2bz);
                            quanlidata3.Add("extn06", fqy_wdmidhigh_data.Hcclz);
                            quanlidata3.Add("extn07", fqy_wdmidhigh_data.Coclz);
                            quanlidata3.Add("extn08", fqy_wdmidhigh_data.Co2clz);
                            quanlidata3.Add("extn09", fqy_wdmidhigh_data.Noclz);
                            quanlidata3.Add("extn10", fqy_wdmidhigh_data.O2clz);
                            quanlidata3.Add("extn11", fqy_wdmidhigh_data.Pef);
                            quanlidata4.Add("typecode", "1");
                            quanlidata4.Add("stationcode", mainPanel.stationid);
                            quanlidata4.Add("testline", mainPanel.lineid);
                            quanlidata4.Add("testdevicecode", mainPanel.equipmodel.FXYBH.Split('_')[0]);
                            quanlidata4.Add("testdevicetype", "2");
                            quanlidata4.Add("testdevicename", "五气分析仪");
                            quanlidata4.Add("opcode", "25");
                            quanlidata4.Add("operator", mainPanel.nowUser.userName);
                            quanlidata4.Add("operatorid", mainPanel.outlookdal.getUserID(mainPanel.nowUser.userName));
                            quanlidata4.Add("optime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            quanlidata4.Add("opstime", fqy_wdhigh_data.Starttime);
                            quanlidata4.Add("opetime", fqy_wdhigh_data.Endtime);
                            quanlidata4.Add("result", fqy_wdhigh_data.Bdjg == "不合格" || fqy_wdhigh_data.Bdjg == "0" ? "0" : "1");
                            quanlidata4.Add("memo", "");
                            quanlidata4.Add("extnum", "5");
                            quanlidata4.Add("extn01", fqy_wdhigh_data.C3H8);
                            quanlidata4.Add("extn02", fqy_wdhigh_data.Cobz);
                            quanlidata4.Add("extn03", fqy_wdhigh_data.Co2bz);
                            quanlidata4.Add("extn04", fqy_wdhigh_data.Nobz);
                            quanlidata4.Add("extn05", fqy_wdhigh_data.O2bz);
                            quanlidata4.Add("extn06", fqy_wdhigh_data.Hcclz);
                            quanlidata4.Add("extn07", fqy_wdhigh_data.Coclz);
                            quanlidata4.Add("extn08", fqy_wdhigh_data.Co2clz);
                            quanlidata4.Add("extn09", fqy_wdhigh_data.Noclz);
                            quanlidata4.Add("extn10", fqy_wdhigh_data.O2clz);
                            quanlidata4.Add("extn11", fqy_wdhigh_data.Pef);
                            // The list order decides the order sent: zero, low, mid-low, mid-high,
                            // high.
                            htfresultdata.Add(quanlidata0);
                            htfresultdata.Add(quanlidata1);
                            htfresultdata.Add(quanlidata2);
                            htfresultdata.Add(quanlidata3);
                            htfresultdata.Add(quanlidata4);
                            string code = "";
                            string msg = "";
                            // A false return logs and shows msg; a true return only logs. code and
                            // msg are logged in both cases.
                            if (!mainPanel.lanvora_control.UploadSelfCheckData(htfresultdata, ref code, ref msg))
                            {
                                INIIO.saveLogInf("龙游联网废气仪单点低气自检上传失败：code:" + code + "|ErrorInf:" + msg);
                                MessageBox.Show("废气仪单点低气自检上传失败：" + msg);
                            }
                            else
                            {
                                INIIO.saveLogInf("龙游联网废气仪单点低气自检上传成功：code:" + code + "|ErrorInf:" + msg);
                            }
                        }
                        else if (mainPanel.NetMode == "星盾联网")
                        {
                            // Each of the five points is built and uploaded in its own try. A bad
                            // value in one point is logged with its message, and the next point
                            // still goes. The order is low, mid-low, mid-high, high, then zero.
                            // Station and line come from hnhywebinf, not from mainPanel.stationid
                            // and lineid.
                            try
                            {
                                string errStr = "";
                                Hashtable rec = new Hashtable();
                                rec.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                rec.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                rec.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                // lx is an integer: 1 for low up to 4 for high, and 5 for zero.
                                // jckssj is Starttime reformatted as yyyyMMddHHmmss. jcrq is
                                // today's date, not the measurement date.
                                rec.Add("lx", 1);
                                rec.Add("jckssj", DateTime.Parse(fqy_wdlow_data.Starttime).ToString("yyyyMMddHHmmss"));
                                rec.Add("c3h8", fqy_wdlow_data.C3H8);
                                rec.Add("co", fqy_wdlow_data.Cobz);
                                rec.Add("co2", fqy_wdlow_data.Co2bz);
                                rec.Add("no", fqy_wdlow_data.Nobz);
                                rec.Add("no2", fqy_wdlow_data.No2bz);
                                rec.Add("o2", fqy_wdlow_data.O2bz);
                                rec.Add("hcjcjg", fqy_wdlow_data.Hcclz);
                                rec.Add("cojcjg", fqy_wdlow_data.Coclz);
                                rec.Add("co2jcjg", fqy_wdlow_data.Co2clz);
                                rec.Add("nojcjg", fqy_wdlow_data.Noclz);
                                rec.Add("no2jcjg", fqy_wdlow_data.No2clz);
                                rec.Add("o2jcjg", fqy_wdlow_data.O2clz);
                                rec.Add("pef", fqy_wdlow_data.Pef);
                                // Same default as the previous branch: only the fail literal or
                                // "0" gives "0", and any other value gives "1".
                                rec.Add("jcjg", fqy_wdlow_data.Bdjg == "不合格" || fqy_wdlow_data.Bdjg == "0" ? "0" : "1");
                                rec.Add("jcry", mainPanel.nowUser.userName);
                                // Only a false return is logged; success writes nothing. The type
                                // tag "FQYWD" is the same for all five points.
                                if (!mainPanel.hninterface.UploadZjBdLogs20200516(rec, "FQYWD", ref errStr))
                                    INIIO.saveLogInf("衡阳联网发送废气仪五点低气失败：" + errStr);

                            }
                            catch (Exception ex_a)
                            {
                                INIIO.saveLogInf("衡阳联网发送废气仪五点低气检查出错：" + ex_a.Message);
                            }

                            try
                            {
                                string errStr = "";
                                Hashtable rec = new Hashtable();
                                rec.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                rec.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                rec.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                // Mid-low, lx 2. A null fqy_wdmidlow_data throws on the first
                                // property read and is logged by this block's catch.
                                rec.Add("lx", 2);
                                rec.Add("jckssj", DateTime.Parse(fqy_wdmidlow_data.Starttime).ToString("yyyyMMddHHmmss"));
                                rec.Add("c3h8", fqy_wdmidlow_data.C3H8);
                                rec.Add("co", fqy_wdmidlow_data.Cobz);
                                rec.Add("co2", fqy_wdmidlow_data.Co2bz);
                                rec.Add("no", fqy_wdmidlow_data.Nobz);
                                rec.Add("no2", fqy_wdmidlow_data.No2bz);
                                rec.Add("o2", fqy_wdmidlow_data.O2bz);
                                rec.Add("hcjcjg", fqy_wdmidlow_data.Hcclz);
                                rec.Add("cojcjg", fqy_wdmidlow_data.Coclz);
                                rec.Add("co2jcjg", fqy_wdmidlow_data.Co2clz);
                                rec.Add("nojcjg", fqy_wdmidlow_data.Noclz);
                                rec.Add("no2jcjg", fqy_wdmidlow_data.No2clz);
                                rec.Add("o2jcjg", fqy_wdmidlow_data.O2clz);
                                rec.Add("pef", fqy_wdmidlow_data.Pef);
                                rec.Add("jcjg", fqy_wdmidlow_data.Bdjg == "不合格" || fqy_wdmidlow_data.Bdjg == "0" ? "0" : "1");
                                rec.Add("jcry", mainPanel.nowUser.userName);
                                if (!mainPanel.hninterface.UploadZjBdLogs20200516(rec, "FQYWD", ref errStr))
                                    INIIO.saveLogInf("衡阳联网发送废气仪五点中低气失败：" + errStr);

                            }
                            catch (Exception ex_a)
                            {
                                INIIO.saveLogInf("衡阳联网发送废气仪五点中低气检查出错：" + ex_a.Message);
                            }

                            try
                            {
                                string errStr = "";
                                Hashtable rec = new Hashtable();
                                rec.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                rec.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                rec.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                // Mid-high, lx 3.
                                rec.Add("lx", 3);
                                rec.Add("jckssj", DateTime.Parse(fqy_wdmidhigh_data.Starttime).ToString("yyyyMMddHHmmss"));
                                rec.Add("c3h8", fqy_wdmidhigh_data.C3H8);
                                rec.Add("co", fqy_wdmidhigh_data.Cobz);
                                rec.Add("co2", fqy_wdmidhigh_data.Co2bz);
                                rec.Add("no", fqy_wdmidhigh_data.Nobz);
                                rec.Add("no2", fqy_wdmidhigh_data.No2bz);
                                rec.Add("o2", fqy_wdmidhigh_data.O2bz);
                                rec.Add("hcjcjg", fqy_wdmidhigh_data.Hcclz);
                                rec.Add("cojcjg", fqy_wdmidhigh_data.Coclz);
                                rec.Add("co2jcjg", fqy_wdmidhigh_data.Co2clz);
                                rec.Add("nojcjg", fqy_wdmidhigh_data.Noclz);
                                rec.Add("no2jcjg", fqy_wdmidhigh_data.No2clz);
                                rec.Add("o2jcjg", fqy_wdmidhigh_data.O2clz);
                                rec.Add("pef", fqy_wdmidhigh_data.Pef);
                                rec.Add("jcjg", fqy_wdmidhigh_data.Bdjg == "不合格" || fqy_wdmidhigh_data.Bdjg == "0" ? "0" : "1");
                                rec.Add("jcry", mainPanel.nowUser.userName);
                                if (!mainPanel.hninterface.UploadZjBdLogs20200516(rec, "FQYWD", ref errStr))
                                    INIIO.saveLogInf("衡阳联网发送废气仪中高气五点失败：" + errStr);
                            }
                            catch (Exception ex_a)
                            {
                                INIIO.saveLogInf("衡阳联网发送废气仪五点中高气检查出错：" + ex_a.Message);
                            }

                            try
                            {
                                string errStr = "";
                                Hashtable rec = new Hashtable();
                                rec.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                rec.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                rec.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                // High, lx 4.
                                rec.Add("lx", 4);
                                rec.Add("jckssj", DateTime.Parse(fqy_wdhigh_data.Starttime).ToString("yyyyMMddHHmmss"));
                                rec.Add("c3h8", fqy_wdhigh_data.C3H8);
                                rec.Add("co", fqy_wdhigh_data.Cobz);
                                rec.Add("co2", fqy_wdhigh_data.Co2bz);
                                rec.Add("no", fqy_wdhigh_data.Nobz);
                                rec.Add("no2", fqy_wdhigh_data.No2bz);
                                rec.Add("o2", fqy_wdhigh_data.O2bz);
                                rec.Add("hcjcjg", fqy_wdhigh_data.Hcclz);
                                rec.Add("cojcjg", fqy_wdhigh_data.Coclz);
                                rec.Add("co2jcjg", fqy_wdhigh_data.Co2clz);
                                rec.Add("nojcjg", fqy_wdhigh_data.Noclz);
                                rec.Add("no2jcjg", fqy_wdhigh_data.No2clz);
                                rec.Add("o2jcjg", fqy_wdhigh_data.O2clz);
                                rec.Add("pef", fqy_wdhigh_data.Pef);
                                rec.Add("jcjg", fqy_wdhigh_data.Bdjg == "不合格" || fqy_wdhigh_data.Bdjg == "0" ? "0" : "1");
                                rec.Add("jcry", mainPanel.nowUser.userName);
                                if (!mainPanel.hninterface.UploadZjBdLogs20200516(rec, "FQYWD", ref errStr))
                                    INIIO.saveLogInf("衡阳联网发送废气仪五点高气失败：" + errStr);
                            }
                            catch (Exception ex_a)
                            {
                                INIIO.saveLogInf("衡阳联网发送废气仪五点高气检查出错：" + ex_a.Message);
                            }

                            try
                            {
                                string errStr = "";
                                Hashtable rec = new Hashtable();
                                rec.Add("tsNo", mainPanel.hnhywebinf.stationid);
                                rec.Add("testLineNo", mainPanel.hnhywebinf.lineid);
                                rec.Add("jcrq", DateTime.Now.ToString("yyyyMMdd"));
                                // Zero point last, lx 5. Its standards and measured values come
                                // from fqy_wdzero_data like the other points' fields.
                                rec.Add("lx", 5);
                                rec.Add("jckssj", DateTime.Parse(fqy_wdzero_data.Starttime).ToString("yyyyMMddHHmmss"));
                                rec.Add("c3h8", fqy_wdzero_data.C3H8);
                                rec.Add("co", fqy_wdzero_data.Cobz);
                                rec.Add("co2", fqy_wdzero_data.Co2bz);
                                rec.Add("no", fqy_wdzero_data.Nobz);
                                rec.Add("no2", fqy_wdzero_data.No2bz);
                                rec.Add("o2", fqy_wdzero_data.O2bz);
                                rec.Add("hcjcjg", fqy_wdzero_data.Hcclz);
                                rec.Add("cojcjg", fqy_wdzero_data.Coclz);
                                rec.Add("co2jcjg", fqy_wdzero_data.Co2clz);
                                rec.Add("nojcjg", fqy_wdzero_data.Noclz);
                                rec.Add("no2jcjg", fqy_wdzero_data.No2clz);
                                rec.Add("o2jcjg", fqy_wdzero_data.O2clz);
                                rec.Add("pef", fqy_wdzero_data.Pef);
                                rec.Add("jcjg", fqy_wdzero_data.Bdjg == "不合格" || fqy_wdzero_data.Bdjg == "0" ? "0" : "1");
                                rec.Add("jcry", mainPanel.nowUser.userName);
                                if (!mainPanel.hninterface.UploadZjBdLogs20200516(rec, "FQYWD", ref errStr))
                                    INIIO.saveLogInf("衡阳联网发送废气仪五点零气失败：" + errStr);
                            }
                            catch (Exception ex_a)
                            {
                                INIIO.saveLogInf("衡阳联网发送废气仪五点零气检查出错：" + ex_a.Message);
                            }
                        }
                        else if(mainPanel.NetMode == "安车联网")
                        {
                            // Each non-null point is tagged by overwriting its LX field before it
                            // is sent: "5" for zero and "1" to "4" for low to high. The write
                            // changes the form's data object, so anything that reads LX afterwards
                            // sees the new value.
                            if (fqy_wdzero_data != null)
                            {
                                fqy_wdzero_data.LX = "5";
                                // The call receives the tag "FQYWD", the point, its per-second
                                // table and the user name. Success means a true return with
                                // ancheCode "1". A true return with any other code, or a false
                                // return, shows a message box and logs ancheMsg, and the next
                                // point is still tried.
                                if (mainPanel.anche.SendSelfCheck("FQYWD", fqy_wdzero_data, dataseconds_fqywd_z, mainPanel.nowUser.userName, ref ancheCode, ref ancheMsg))
                                {
                                    if (ancheCode == "1")
                                        INIIO.saveLogInf("安车联网2022废气仪五点检查(零气)上传成功");
                                    else
                                    {
                                        MessageBox.Show("安车联网2022废气仪五点检查(零气)上传失败：" + ancheMsg);
                                        INIIO.saveLogInf("安车联网2022废气仪五点检查(零气)上传失败：" + ancheMsg);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("安车联网2022废气仪五点检查(零气)上传失败：" + ancheMsg);
                                    INIIO.saveLogInf("安车联网2022废气仪五点检查(零气)上传失败：" + ancheMsg);
                                }
                            }
                            // Low point, LX set to "1", sent with dataseconds_fqywd_l.
                            if (fqy_wdlow_data != null)
                            {
                                fqy_wdlow_data.LX = "1";
                                if (mainPanel.anche.SendSelfCheck("FQYWD", fqy_wdlow_data, dataseconds_fqywd_l , mainPanel.nowUser.userName, ref ancheCode, ref ancheMsg))
                                {
                                    if (ancheCode == "1")
                                        INIIO.saveLogInf("安车联网2022废气仪五点检查(低气)上传成功");
                                    else
                                    {
                                        MessageBox.Show("安车联网2022废气仪五点检查(低气)上传失败：" + ancheMsg);
                                        INIIO.saveLogInf("安车联网2022废气仪五点检查(低气)上传失败：" + ancheMsg);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("安车联网2022废气仪五点检查(低气)上传失败：" + ancheMsg);
                                    INIIO.saveLogInf("安车联网2022废气仪五点检查(低气)上传失败：" + ancheMsg);
                                }
                            }
                            // Mid-low point, LX "2", sent with dataseconds_fqywd_ml.
                            if (fqy_wdmidlow_data != null)
                            {
                                fqy_wdmidlow_data.LX = "2";
                                if (mainPanel.anche.SendSelfCheck("FQYWD", fqy_wdmidlow_data, dataseconds_fqywd_ml, mainPanel.nowUser.userName, ref ancheCode, ref ancheMsg))
                                {
                                    if (ancheCode == "1")
                                        INIIO.saveLogInf("安车联网2022废气仪五点检查(中低气)上传成功");
                                    else
                                    {
                                        MessageBox.Show("安车联网2022废气仪五点检查(中低气)上传失败：" + ancheMsg);
                                        INIIO.saveLogInf("安车联网2022废气仪五点检查(中低气)上传失败：" + ancheMsg);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("安车联网2022废气仪五点检查(中低气)上传失败：" + ancheMsg);
                                    INIIO.saveLogInf("安车联网2022废气仪五点检查(中低气)上传失败：" + ancheMsg);
                                }
                            }
                            // Mid-high point, LX "3".
                            if (fqy_wdmidhigh_data != null)
                            {
                                fqy_wdmidhigh_data.LX = "3";
                                if (mainPanel.anche.SendSelfCheck("FQYWD", fqy_wdmidhigh_data, dataseconds_fqywd_mh, mainPanel.nowUser.userName, ref ancheCode, ref ancheMsg))
                                {
                                    if (ancheCode == "1")
                                        INIIO.saveLogInf("安车联网2022废气仪五点检查(中高气)上传成功");
                                    else
                                    {
                                        MessageBox.Show("安车联网2022废气仪五点检查(中高气)上传失败：" + ancheMsg);
                                        INIIO.saveLogInf("安车联网2022废气仪五点检查(中高气)上传失败：" + ancheMsg);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("安车联网2022废气仪五点检查(中高气)上传失败：" + ancheMsg);
                                    INIIO.saveLogInf("安车联网2022废气仪五点检查(中高气)上传失败：" + ancheMsg);
                                }
                            }
                            // High point, LX "4". This is the last upload of the branch.
                            if (fqy_wdhigh_data != null)
                            {
                                fqy_wdhigh_data.LX = "4";
                                if (mainPanel.anche.SendSelfCheck("FQYWD", fqy_wdhigh_data, dataseconds_fqywd_h, mainPanel.nowUser.userName, ref ancheCode, ref ancheMsg))
                                {
                                    if (ancheCode == "1")
                                        INIIO.saveLogInf("安车联网2022废气仪五点检查(高气)上传成功");
                                    else
                                    {
                                        MessageBox.Show("安车联网2022废气仪五点检查(高气)上传失败：" + ancheMsg);
                                        INIIO.saveLogInf("安车联网2022废气仪五点检查(高气)上传失败：" + ancheMsg);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("安车联网2022废气仪五点检查(高气)上传失败：" + ancheMsg);
                                    INIIO.saveLogInf("安车联网2022废气仪五点检查(高气)上传失败：" + ancheMsg);
                                }
                            }
                        }
                    }

                    // The success text is set whether or not the uploads above worked. Upload
                    // outcomes appear only in logs and message boxes.
                    Msg = "废气仪五点检查数据保存成功！\r\n";
                }
                else
                {
                    // Set when any of the five ids was not positive. Nothing after the saves has
                    // run.
                    Msg = "废气仪五点检查数据保存失败！\r\n";
                }
                // True even after the failure text, so the bool only says that no exception
                // escaped.
                return true;
            }
            catch
            {
                // Msg is not assigned on this path. It keeps the value the caller passed in.
                return false;
            }
        }
    }
}
