/*
 * Saves SIPs through SIPBL on the test database and checks the transaction and end dates stored
 * with them. There is one case per frequency, plus the date and installment rules that refuse a
 * save. NewSip fills a blank row with the dates, frequency, SIP day, installment count and SipVali
 * "0". Each test then saves the row and reads it back by the key the save wrote into it.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using Bralerio.Shared.DataAccess;
using Xunit;
using AppException = Bralerio.AppServices.Exception.Exception;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF.Tests
{
    /// <summary>
    /// SIPs saved through SIPBL and read back with the dates the save worked out.
    /// </summary>
    public class SIPTests
    {
        private readonly SIPBL sip = new SIPBL(TestDatabase.DataLib);

        /// <summary>
        /// Parses exact yyyy-MM-dd text with the invariant culture, so results do not depend on the
        /// machine's locale; STPTests and SWPTests import this method.
        /// </summary>
        internal static DateTime Date(string text)
        {
            return DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private DataRow NewSip(string regiDate, string starDate, string tranDate, string frequency, int? sipDay, int installments)
        {
            DataRow row = sip.GetMasterRow();
            row["RegiDate"] = Date(regiDate);
            row["StarDate"] = Date(starDate);
            row["SIPTranDate"] = Date(tranDate);
            // A null frequency or SIP day is stored as DBNull; the theory cases with null exercise
            // this.
            row["Frequency"] = (object)frequency ?? DBNull.Value;
            row["SIPDay"] = (object)sipDay ?? DBNull.Value;
            row["NoOfInst"] = installments;
            row["SipVali"] = "0";
            return row;
        }

        [Fact]
        public void MonthlySip_IsStoredWithItsTransactionAndEndDates_ListedFoundAndDeleted()
        {
            // Joined on the registration date, 1 Jan; SIP day 5 moves the start on from 31 Jan to 5 Feb.
            DataRow row = NewSip("2026-01-01", "2026-01-10", "2026-01-10", "M", 5, 12);
            Assert.True(sip.SaveMaster(row));

            DataRow stored = sip.GetMasterRow(row["SIPID"]);
            Assert.Equal(Date("2026-02-05"), stored["SIPTranDate"]);
            // Twelve installments from 5 Feb 2026 end eleven months later, on 5 Jan 2027.
            Assert.Equal(Date("2027-01-05"), stored["EndDate"]);
            Assert.Contains(sip.GetMasterKeyData("SIPID").Rows.Cast<DataRow>(), key => key["SIPID"].Equals(row["SIPID"]));
            // Filtering by key and frequency together must find exactly this row.
            Assert.Single(sip.GetLookUpViewData(new DBParameters { { "SIPID", row["SIPID"] }, { "Frequency", "M" } }).Tables[0].Rows);
            Assert.True(sip.DeleteMaster(row["SIPID"]));
            Assert.Null(sip.GetMasterRow(row["SIPID"]));
        }

        /// <summary>
        /// Each case gives frequency, start, SIP day, second SIP day, installments, expected
        /// transaction date and expected end date. The end is the first transaction date plus one
        /// period per remaining installment. Q with 4 runs 5 May, Aug, Nov, then 5 Feb 2027. F with
        /// 4 adds three times 14 days, 10 Jan to 21 Feb. W with 5 adds four weeks to 7 Feb. D with
        /// 10 counts calendar days, 5 to 14 Feb, weekends included. S with days 10 and 20 pays
        /// twice a month, so 24 installments end on 20 Dec.
        /// </summary>
        [Theory]
        [InlineData("Q", "2026-01-10", 5, null, 4, "2026-05-05", "2027-02-05")]
        [InlineData("H", "2026-01-10", 5, null, 3, "2026-08-05", "2027-08-05")]
        [InlineData("Y", "2026-01-10", 5, null, 3, "2027-02-05", "2029-02-05")]
        [InlineData("D", "2026-01-10", 5, null, 10, "2026-02-05", "2026-02-14")]
        [InlineData("F", "2026-01-10", 10, null, 4, "2026-01-10", "2026-02-21")]
        [InlineData("W", "2026-01-10", null, null, 5, "2026-01-10", "2026-02-07")]
        [InlineData(null, "2026-01-10", null, null, 3, "2026-01-10", "2026-03-10")]
        // From 1 Mar, SIP day 31 falls on 1 Mar itself, standing for 31 Feb.
        [InlineData("M", "2026-01-30", 31, null, 3, "2026-03-01", "2026-05-01")]
        [InlineData("S", "2026-01-10", 10, 20, 24, "2026-01-10", "2026-12-20")]
        // SIP day 31: February lacks it, and June too, so the 1st of the next month stands for it.
        [InlineData("T", "2026-01-10", 10, 31, 4, "2026-01-10", "2026-03-01")]
        [InlineData("T", "2026-04-10", 10, 31, 6, "2026-04-10", "2026-07-01")]
        // Started in April, which lacks SIP day 31: the months count from April, and May has the 31st.
        [InlineData("T", "2026-04-10", 10, 31, 4, "2026-04-10", "2026-05-31")]
        public void EachFrequency_GivesItsTransactionAndEndDates(string frequency, string start, int? sipDay, int? sipDay2, int installments, string tranDate, string endDate)
        {
            // Registration, start and transaction dates all equal the start, so the start is never
            // more than 90 days after registration in these cases.
            DataRow row = NewSip(start, start, start, frequency, sipDay, installments);
            row["SIPDay2"] = (object)sipDay2 ?? DBNull.Value;
            // The save's return value is not asserted here; only the stored dates are.
            sip.SaveMaster(row);

            DataRow stored = sip.GetMasterRow(row["SIPID"]);
            Assert.Equal(Date(tranDate), stored["SIPTranDate"]);
            Assert.Equal(Date(endDate), stored["EndDate"]);
        }

        [Fact]
        public void StartMoreThan90DaysAfterRegistration_IsTheTransactionDate()
        {
            // The start, 15 Apr, is 104 days after registration on 1 Jan. The given transaction
            // date of 15 Jan is expected to be replaced by the start.
            DataRow row = NewSip("2026-01-01", "2026-04-15", "2026-01-15", "M", 15, 3);
            sip.SaveMaster(row);

            DataRow stored = sip.GetMasterRow(row["SIPID"]);
            Assert.Equal(Date("2026-04-15"), stored["SIPTranDate"]);
            // Three monthly installments from 15 Apr end on 15 Jun.
            Assert.Equal(Date("2026-06-15"), stored["EndDate"]);
        }

        [Fact]
        public void RowFromTheSipBrowser_KeepsItsOwnEndDate()
        {
            DataRow row = NewSip("2026-01-10", "2026-01-10", "2026-01-10", "M", 10, 12);
            // The extra column is not part of the table, and SaveMaster writes only the table's
            // own columns. So the flag is seen by SIPBL but is never sent to the database.
            row.Table.Columns.Add("IsCalledFromSIPBrowser", typeof(bool));
            row["IsCalledFromSIPBrowser"] = true;
            row["EndDate"] = Date("2026-06-30");
            Assert.True(sip.SaveMaster(row));

            // The end date set on the row is stored, instead of one worked out from 12 monthly
            // installments.
            Assert.Equal(Date("2026-06-30"), sip.GetMasterRow(row["SIPID"])["EndDate"]);
        }

        [Fact]
        public void TooManyInstallmentsOrALateCeaseDate_AreRefused()
        {
            // One hundred yearly installments are expected to be refused, with the error on
            // NoOfInst.
            DataRow tooLong = NewSip("2026-01-10", "2026-01-10", "2026-01-10", "Y", 10, 100);
            AppException refused = Assert.Throws<AppException>(() => sip.SaveMaster(tooLong));
            Assert.Equal("NoOfInst", Assert.Single(refused.Errors).Field);
            Assert.Contains("Enter valid Installments.", refused.Message);

            DataRow lateCease = NewSip("2026-01-10", "2026-01-10", "2026-01-10", "M", 10, 3);
            // Three monthly installments from 10 Jan end on 10 Mar, and a cease date one day later
            // is refused.
            lateCease["CeasDate"] = Date("2026-03-11");
            refused = Assert.Throws<AppException>(() => sip.SaveMaster(lateCease));
            Assert.Equal("CeasDate", Assert.Single(refused.Errors).Field);
            Assert.Contains("Enter valid Cease Date.", refused.Message);

            // Both keys are still DBNull, so neither refused save inserted a row.
            Assert.Equal(DBNull.Value, tooLong["SIPID"]);
            Assert.Equal(DBNull.Value, lateCease["SIPID"]);
        }
    }
}
