/*
 * Checks the shared rules of the master classes against the test database. A blank required column
 * refuses the save with a single error naming it. Bonus and Dividend check only rows not yet
 * saved. An unknown key reads as null and deletes nothing.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.Shared.DataAccess;
using Xunit;
using AppException = Bralerio.AppServices.Exception.Exception;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF.Tests
{
    /// <summary>
    /// The rules the masters' saves, reads and deletes rest on.
    /// </summary>
    public class MasterRuleTests
    {
        private static readonly DataLib dataLib = TestDatabase.DataLib;

        [Fact]
        public void EmptyRequiredColumn_RefusesTheSave_WithAnErrorNamingIt()
        {
            AgencyBL agency = new AgencyBL(dataLib);
            DataRow missing = agency.GetMasterRow();
            AppException refused = Assert.Throws<AppException>(() => agency.SaveMaster(missing));
            Assert.Equal("Name", Assert.Single(refused.Errors).Field);
            Assert.Contains("Name", refused.Message);
            // The key is still DBNull, so the refused save inserted nothing.
            Assert.Equal(DBNull.Value, missing["AgencyID"]);

            ULIPFundBLMI ulipFund = new ULIPFundBLMI(dataLib);
            DataRow blank = ulipFund.GetMasterRow();
            blank["Name"] = "   ";
            refused = Assert.Throws<AppException>(() => ulipFund.SaveMaster(blank));
            Assert.Equal("Enter valid Name.", Assert.Single(refused.Errors).Message);
            // The whitespace-only name must not have reached the table either.
            Assert.DoesNotContain(ulipFund.GetMasterKeyData("Name").Rows.Cast<DataRow>(), row => row["Name"].Equals("   "));
        }

        [Fact]
        public void BonusAndDividend_ValidateNewRowsOnly()
        {
            BonusBL bonus = new BonusBL(dataLib);
            DividendBL dividend = new DividendBL(dataLib);
            ValidatesNewRowsOnly("BonuID", bonus.GetMasterRow, bonus.SaveMaster, bonus.GetMasterRow);
            ValidatesNewRowsOnly("DiviID", dividend.GetMasterRow, dividend.SaveMaster, dividend.GetMasterRow);
        }

        /// <summary>
        /// A new row with no name is refused; a saved row whose name is then blanked saves as it is.
        /// </summary>
        private static void ValidatesNewRowsOnly(string keyColumn, Func<DataRow> newRow, Func<DataRow, bool> save, Func<object, DataRow> read)
        {
            // A fresh row has no Name, so this save is expected to be refused.
            Assert.Throws<AppException>(() => save(newRow()));

            DataRow row = newRow();
            row["Name"] = TestDatabase.UniqueName();
            save(row);
            // The row now carries the key the first save wrote into it, so this second save takes
            // the update path.
            row["Name"] = "";
            Assert.True(save(row));
            Assert.Equal("", read(row[keyColumn])["Name"]);
        }

        [Fact]
        public void UnknownKey_ReadsAsNull_AndDeletesNothing()
        {
            DistributorBL distributor = new DistributorBL(dataLib);

            // -1 serves as a key no distributor row holds. The read finds no row, and the delete's
            // RETURNING gives none.
            Assert.Null(distributor.GetMasterRow(-1));
            Assert.False(distributor.DeleteMaster(-1));
        }
    }
}
