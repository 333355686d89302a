/*
 * Saves STPs through STPBL and checks the end date stored for each frequency. It also covers the
 * daily case that passes over weekends and holidays, the limit on transfers, and what StpVali
 * changes about validation. NewStp fills a blank row with start date, frequency, transfer count,
 * source fund and StpVali "0". AddHoliday writes Holiday rows straight through DataLib.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.Shared.DataAccess;
using Npgsql;
using Xunit;
using AppException = Bralerio.AppServices.Exception.Exception;
using static Bralerio.AppServices.BusinessLogic.VMGold.MF.Tests.SIPTests;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF.Tests
{
    /// <summary>
    /// STPs saved through STPBL and read back with the end date the save worked out.
    /// </summary>
    public class STPTests
    {
        private readonly STPBL stp = new STPBL(TestDatabase.DataLib);

        private DataRow NewStp(string starDate, string frequency, int transfers, int fundID)
        {
            DataRow row = stp.GetMasterRow();
            row["StarDate"] = Date(starDate);
            row["Frequency"] = (object)frequency ?? DBNull.Value;
            row["NoOfTran"] = transfers;
            row["FundIDFrom"] = fundID;
            row["StpVali"] = "0";
            return row;
        }

        private static void AddHoliday(string date, int? fundID)
        {
            // FundID may be null; the daily test expects such a holiday to hold for every fund.
            TestDatabase.DataLib.LoadTable("INSERT INTO \"Holiday\" (\"HoliDate\", \"FundID\") VALUES ($1, $2) RETURNING \"HoliDate\"", Date(date), fundID);
        }

        [Fact]
        public void MonthlyStp_IsStoredWithItsEndDate_ListedFoundAndDeleted()
        {
            // Two monthly transfers from 31 Jan end on 28 Feb. The missing 31st falls back to the
            // month's last day, where the SIP cases move to the 1st of the next month.
            DataRow row = NewStp("2026-01-31", "M", 2, 1);
            Assert.True(stp.SaveMaster(row));

            Assert.Equal(Date("2026-02-28"), stp.GetMasterRow(row["STPID"])["EndDate"]);
            Assert.Contains(stp.GetMasterKeyData("StarDate").Rows.Cast<DataRow>(), key => key["STPID"].Equals(row["STPID"]));
            Assert.Single(stp.GetLookUpViewData(new DBParameters { { "STPID", row["STPID"] } }).Tables[0].Rows);
            Assert.True(stp.DeleteMaster(row["STPID"]));
            Assert.Null(stp.GetMasterRow(row["STPID"]));
        }

        /// <summary>
        /// All cases start on 10 Jan 2026. H with 4 transfers adds three half-years, ending 10 Jul
        /// 2027. F with 3 adds 28 days, ending 7 Feb. W with 4 adds 21 days, ending 31 Jan. A null
        /// frequency counts months, so 3 transfers end on 10 Mar.
        /// </summary>
        [Theory]
        [InlineData("H", 4, "2027-07-10")]
        [InlineData("Q", 3, "2026-07-10")]
        [InlineData("Y", 2, "2027-01-10")]
        [InlineData("F", 3, "2026-02-07")]
        [InlineData("W", 4, "2026-01-31")]
        [InlineData(null, 3, "2026-03-10")]
        public void EachFrequency_GivesItsEndDate(string frequency, int transfers, string endDate)
        {
            DataRow row = NewStp("2026-01-10", frequency, transfers, 1);
            stp.SaveMaster(row);

            Assert.Equal(Date(endDate), stp.GetMasterRow(row["STPID"])["EndDate"]);
        }

        [Fact]
        public void DailyStp_PassesWeekendsAndTheFundsHolidays()
        {
            // 15 Dec is this fund's holiday and 16 Dec has no fund, so both are expected to be
            // passed over.
            AddHoliday("2026-12-15", 7001);
            AddHoliday("2026-12-16", null);
            AddHoliday("2026-12-17", 7002);

            // Fri 11, Mon 14, Thu 17 (another fund's holiday), Fri 18, Mon 21.
            DataRow row = NewStp("2026-12-11", "D", 5, 7001);
            stp.SaveMaster(row);

            Assert.Equal(Date("2026-12-21"), stp.GetMasterRow(row["STPID"])["EndDate"]);
        }

        [Fact]
        public void TooManyTransfers_AreRefused()
        {
            // Sixty yearly transfers are expected to be refused on NoOfTran before anything is
            // inserted.
            DataRow row = NewStp("2026-01-10", "Y", 60, 1);

            AppException refused = Assert.Throws<AppException>(() => stp.SaveMaster(row));
            Assert.Equal("NoOfTran", Assert.Single(refused.Errors).Field);
            Assert.Equal(DBNull.Value, row["STPID"]);
        }

        [Fact]
        public void StpVali0_ValidatesBeforeTheSave_AnotherValueGoesStraightToTheDatabase()
        {
            DataRow row = NewStp("2026-01-10", "M", 2, 1);
            // FundIDFrom is cleared, so a required value is missing.
            row["FundIDFrom"] = DBNull.Value;

            AppException refused = Assert.Throws<AppException>(() => stp.SaveMaster(row));
            Assert.Equal("FundIDFrom", Assert.Single(refused.Errors).Field);

            row["StpVali"] = "1";
            // With StpVali 1 the application check is skipped and PostgreSQL rejects the row
            // itself; 23502 is its not-null violation code.
            Assert.Equal("23502", Assert.Throws<PostgresException>(() => stp.SaveMaster(row)).SqlState);
        }
    }
}
