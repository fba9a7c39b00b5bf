/*
 * Checks that UpdateTBPSConf writes only the fields it is given, reading the row back through
 * GetTBPSConf before and after the update.
 */
using System.Collections.Generic;
using System.Linq;
using dorrodor.IPD.Entity.IpdPs;
using Xunit;

namespace IPD_PS.Tests
{
    /// <summary>The rules-maintenance job: TB_PS_CONFIG read and updated through the controller.</summary>
    [Collection("db")]
    public class RulesTests
    {
        /// <summary>
        /// Single throws when the ID is absent or duplicated, so each read also checks that the row
        /// exists exactly once.
        /// </summary>
        private static TB_PS_CONFIG Read(string id)
        {
            var rows = (IList<TB_PS_CONFIG>)Db.Controller().GetTBPSConf().data;
            return rows.Single(r => r.ID == id);
        }

        [Fact]
        public void UpdateTBPSConf_ChangesOnlyGivenFields()
        {
            Db.Execute("DELETE FROM TB_PS_CONFIG WHERE ID = $1", "T-RULE");
            Db.Insert(new TB_PS_CONFIG { ID = "T-RULE", LOOP_CYC = "2", EFF_LEN = "200", EFF_WID = "200", SUB_RATE = "0.85", SUB_REM = "rule", SPLITTING_LEN = "14000" });
            try
            {
                Assert.Equal("200", Read("T-RULE").EFF_LEN);

                // EFF_LEN changes to 300, while SUB_RATE is an empty string and the other fields
                // are null; all of these are expected to keep their stored values, as the asserts
                // below check.
                var re = Db.Controller().UpdateTBPSConf(new TB_PS_CONFIG { ID = "T-RULE", EFF_LEN = "300", SUB_RATE = "" });

                Assert.Equal("1", re.code);
                TB_PS_CONFIG row = Read("T-RULE");
                Assert.Equal("300", row.EFF_LEN);
                Assert.Equal("0.85", row.SUB_RATE);
                Assert.Equal("2", row.LOOP_CYC);
                Assert.Equal("rule", row.SUB_REM);
            }
            finally
            {
                Db.Execute("DELETE FROM TB_PS_CONFIG WHERE ID = $1", "T-RULE");
            }
        }
    }
}
