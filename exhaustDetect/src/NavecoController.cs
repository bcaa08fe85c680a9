/*
 * Caches the rows of the NAVECOVEHICLE table as NavecoModel objects and checks OBD-read CALIDs
 * against the cached record for an engine type. GetNavecoVehicleModel and MathCalidByEngineType
 * read only the in-memory _navecolist, so they find nothing until refreshList has run. Add, Update
 * and Delete write straight to the table through DBHelperSQL and leave the list as it is, so
 * refreshList must run again before their changes become visible. Database errors are caught:
 * refreshList logs them, and the write methods return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SYS_DAL;
using Newtonsoft.Json.Linq;
using SYS_MODEL;

namespace exhaustDetect
{
    public class NavecoModel
    {
        public int Id { get; set; }
        public string VehicleType { get; set; }
        public string Calid { get; set; }
    }

    public class NavecoController
    {

        public List<NavecoModel> _navecolist = new List<NavecoModel>();

        public NavecoController()
        { }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, and turns
        /// null into an empty string. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        public void refreshList()
        {
            // The list is cleared before the query runs. A failed read therefore leaves it empty
            // or holding only the rows parsed before the failure.
            _navecolist.Clear();
            string sqlStr = "";
            sqlStr = "select * from NAVECOVEHICLE";
            DataTable dt = null;
            try
            {

                dt = DBHelperSQL.GetDataTable(sqlStr, CommandType.Text);
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // int.Parse throws on a non-numeric Id. The catch below turns this into a
                        // log line and keeps the rows already added.
                        _navecolist.Add(new NavecoModel
                        {
                            Id = int.Parse(dr["Id"].ToString()),
                            VehicleType = dr["VehicleType"].ToString(),
                            Calid = dr["Calid"].ToString()
                        });
                    }
                    Console.WriteLine("read naveco vehicle List:");
                    _navecolist.ForEach(x => Console.WriteLine("Id:{0},VhielceType:{1},Calid:{2}",x.Id,x.VehicleType,x.Calid));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("exception occur:"+ex.Message);
            }
        }

        public NavecoModel GetNavecoVehicleModel(string engineType)
        {
            // The match is exact and case-sensitive. When several rows share a VehicleType, the
            // first one loaded wins. The result is null when nothing matches.
            NavecoModel ret = _navecolist.Where(x => x.VehicleType == engineType).FirstOrDefault();
            return ret;
        }

        public bool Add(NavecoModel model)
        {
            try
            {
                string sqlstr = string.Format("insert into NAVECOVEHICLE (VehicleType,Calid) values('{0}','{1}')", EscapeSql(model.VehicleType), EscapeSql(model.Calid));
                // The result comes straight from ExecuteNonQuery. Any exception thrown while
                // building or running the statement gives false.
                if (DBHelperSQL.ExecuteNonQuery(sqlstr))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool Update(NavecoModel model)
        {
            try
            {
                // Id is an int, so it is formatted without escaping.
                string sqlstr = string.Format("update NAVECOVEHICLE set VehicleType='{0}', Calid='{1}' where Id='{2}'", EscapeSql(model.VehicleType), EscapeSql(model.Calid), model.Id);
                if (DBHelperSQL.ExecuteNonQuery(sqlstr))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool Delete(int id)
        {
            try
            {
                string sqlstr = string.Format("delete NAVECOVEHICLE where Id ='{0}'",id);
                if (DBHelperSQL.ExecuteNonQuery(sqlstr))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the engine, post-treatment and other CALIDs with the record's Calid, in that
        /// order, and returns true on the first match. When the match is not enginecalid, that
        /// value is swapped with enginecalid, so enginecalid ends up holding the matching CALID.
        /// Example: engine "A", post "B" and record "B" give enginecalid "B", postcalid "A" and
        /// true. If there is no record or no match, it returns false and leaves all arguments
        /// unchanged.
        /// </summary>
        public bool MathCalidByEngineType(string engineType,ref string enginecalid,ref string postcalid,ref string othercalid)
        {
            NavecoModel model = GetNavecoVehicleModel(engineType);
            if(model==null)
            {
                Console.WriteLine("未匹配到该发动机型号的记录");
                return false;
            }
            string temp = "";
            if(enginecalid==model.Calid)
            {
                Console.WriteLine("OBD读取发动机CALID与记录表一致");
                return true;
            }
            else if(postcalid==model.Calid)
            {
                temp = enginecalid;
                Console.WriteLine("OBD读取后处理装置CALID与记录表一致");
                enginecalid = postcalid;
                postcalid = temp;
                return true;
            }
            else if(othercalid==model.Calid)
            {
                temp = enginecalid;
                Console.WriteLine("OBD读取其他CALID与记录表一致");
                enginecalid = othercalid;
                othercalid = temp;
                return true;
            }
            else
            {
                Console.WriteLine("OBD读取到的CALID与记录表均不一致");
                return false;
            }
        }
    }
}
