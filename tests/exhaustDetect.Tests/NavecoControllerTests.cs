/*
 * Tests NavecoController against the NAVECOVEHICLE table, which maps engine types to CALID values.
 * Rows are added, the cached list is reloaded with refreshList, then read, updated and matched,
 * and a delete is attempted. The constructor empties the table, so each test starts with no rows.
 */
using System.Linq;
using SYS_DAL;
using Xunit;

namespace exhaustDetect.Tests
{
    /// <summary>
    /// 发动机型号与CALID对照表，连接 scripts/db.sh 启动的 MariaDB
    /// </summary>
    [Collection("workdir")]
    public class NavecoControllerTests
    {
        public NavecoControllerTests()
        {
            TestDir.Enter();
            DBHelperSQL.ExecuteNonQuery("delete from NAVECOVEHICLE");
        }

        [Fact]
        public void EngineTypesAreStoredReadBackUpdatedAndMatched()
        {
            NavecoController controller = new NavecoController();
            Assert.True(controller.Add(new NavecoModel { VehicleType = "WP10.336E53", Calid = "CAL-A" }));
            // The quote in this CALID checks that such a value is stored and read back unchanged.
            Assert.True(controller.Add(new NavecoModel { VehicleType = "D30TCIE1", Calid = "O'CAL" }));
            // _navecolist changes only when refreshList reloads it, so it is called after each
            // change; rows come back in the order they were added.
            controller.refreshList();
            Assert.Equal(new[] { "WP10.336E53", "D30TCIE1" }, controller._navecolist.Select(x => x.VehicleType));
            Assert.Equal("O'CAL", controller.GetNavecoVehicleModel("D30TCIE1").Calid);

            NavecoModel first = controller.GetNavecoVehicleModel("WP10.336E53");
            first.Calid = "CAL-B";
            Assert.True(controller.Update(first));
            controller.refreshList();
            Assert.Equal("CAL-B", controller.GetNavecoVehicleModel("WP10.336E53").Calid);

            string engine = "X", post = "CAL-B", other = "Y";
            // True when one of the three ref values equals the stored CALID, and that value is
            // swapped into the first ref: X,CAL-B,Y becomes CAL-B,X,Y, and X,Y,CAL-B becomes
            // CAL-B,Y,X.
            Assert.True(controller.MathCalidByEngineType("WP10.336E53", ref engine, ref post, ref other));
            Assert.Equal(new[] { "CAL-B", "X", "Y" }, new[] { engine, post, other });
            engine = "X"; post = "Y"; other = "CAL-B";
            Assert.True(controller.MathCalidByEngineType("WP10.336E53", ref engine, ref post, ref other));
            Assert.Equal(new[] { "CAL-B", "Y", "X" }, new[] { engine, post, other });
            engine = "X"; post = "Y"; other = "Z";
            // No ref value matching, or an engine type missing from the list, gives false.
            Assert.False(controller.MathCalidByEngineType("WP10.336E53", ref engine, ref post, ref other));
            Assert.False(controller.MathCalidByEngineType("UNKNOWN", ref engine, ref post, ref other));
        }

        [Fact]
        public void DeleteIsRefusedByMariaDbAsWrittenInTSql()
        {
            NavecoController controller = new NavecoController();
            controller.Add(new NavecoModel { VehicleType = "WP10", Calid = "CAL-A" });
            controller.refreshList();
            // Delete of the only row returns false, and the row is still there after a reload.
            Assert.False(controller.Delete(controller._navecolist[0].Id));
            controller.refreshList();
            Assert.Single(controller._navecolist);
        }
    }
}
