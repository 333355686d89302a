/*
 * Saves SWPs through SWPBL and checks the end date stored for each frequency and the refusal of
 * too many withdrawals. NewSwp fills a blank row with start date, frequency, installment count and
 * SwpVali "0".
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.Shared.DataAccess;
using Xunit;
using AppException = Bralerio.AppServices.Exception.Exception;
using static Bralerio.AppServices.BusinessLogic.VMGold.MF.Tests.SIPTests;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF.Tests
{
    /// <summary>
    /// SWPs saved through SWPBL and read back with the end date the save worked out.
    /// </summary>
    public class SWPTests
    {
        private readonly SWPBL swp = new SWPBL(TestDatabase.DataLib);

        private DataRow NewSwp(string starDate, string frequency, int installments)
        {
            DataRow row = swp.GetMasterRow();
            row["StarDate"] = Date(starDate);
            row["Frequency"] = (object)frequency ?? DBNull.Value;
            row["NoOfInst"] = installments;
            row["SwpVali"] = "0";
            return row;
        }

        [Fact]
        public void MonthlySwp_IsStoredWithItsEndDate_ListedFoundAndDeleted()
        {
            // Three monthly withdrawals from 31 Mar end on 31 May, a month that has the 31st.
            DataRow row = NewSwp("2026-03-31", "M", 3);
            Assert.True(swp.SaveMaster(row));

            Assert.Equal(Date("2026-05-31"), swp.GetMasterRow(row["SWPID"])["EndDate"]);
            Assert.Contains(swp.GetMasterKeyData("EndDate").Rows.Cast<DataRow>(), key => key["SWPID"].Equals(row["SWPID"]));
            Assert.Single(swp.GetLookUpViewData(new DBParameters { { "SWPID", row["SWPID"] } }).Tables[0].Rows);
            Assert.True(swp.DeleteMaster(row["SWPID"]));
            Assert.Null(swp.GetMasterRow(row["SWPID"]));
        }

        /// <summary>
        /// All cases start on 10 Jan 2026. Y with 3 adds two years, ending 10 Jan 2028. D with 10
        /// counts ten calendar days, ending 19 Jan. F with 2 adds 14 days, ending 24 Jan. A null
        /// frequency counts months, so 2 withdrawals end on 10 Feb.
        /// </summary>
        [Theory]
        [InlineData("H", 3, "2027-01-10")]
        [InlineData("Q", 2, "2026-04-10")]
        [InlineData("Y", 3, "2028-01-10")]
        [InlineData("D", 10, "2026-01-19")]
        [InlineData("F", 2, "2026-01-24")]
        [InlineData("W", 4, "2026-01-31")]
        [InlineData(null, 2, "2026-02-10")]
        public void EachFrequency_GivesItsEndDate(string frequency, int installments, string endDate)
        {
            DataRow row = NewSwp("2026-01-10", frequency, installments);
            swp.SaveMaster(row);

            Assert.Equal(Date(endDate), swp.GetMasterRow(row["SWPID"])["EndDate"]);
        }

        [Fact]
        public void TooManyWithdrawals_AreRefused()
        {
            DataRow row = NewSwp("2026-01-10", "Y", 60);

            AppException refused = Assert.Throws<AppException>(() => swp.SaveMaster(row));
            // The refusal names Installment as its field, not the NoOfInst column the row sets.
            Assert.Equal("Installment", Assert.Single(refused.Errors).Field);
            Assert.Equal(DBNull.Value, row["SWPID"]);
        }
    }
}
