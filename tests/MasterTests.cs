/*
 * Runs each master class through the same life cycle on the test database. A blank row gets a
 * unique name and is saved, found in the sorted key list, read back, renamed, saved again and,
 * where the class supports it, deleted. SaveListReadUpdate takes the class's methods as delegates,
 * so one helper serves every master; passing null for keyData or delete skips that step. A few
 * classes are checked only through lookups filtered by column values, or by reading rows inserted
 * directly with TestDatabase.InsertNamed.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.Shared.DataAccess;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF.Tests
{
    /// <summary>
    /// Each master class as a caller uses it, on the database that db/start made.
    /// </summary>
    public class MasterTests
    {
        private static readonly DataLib dataLib = TestDatabase.DataLib;

        /// <summary>
        /// A new row saved, found in the key list, read back, changed and saved, deleted; returns
        /// the key of a row the caller may still look up (deleted when a delete is given).
        /// </summary>
        private static object SaveListReadUpdate(string keyColumn, Func<DataRow> newRow, Func<DataRow, bool> save, Func<string, DataTable> keyData, Func<object, DataRow> read, Func<object, bool> delete)
        {
            // A blank row must come with a DBNull key, which is what makes the first save an
            // insert.
            DataRow row = newRow();
            Assert.Equal(DBNull.Value, row[keyColumn]);
            // UniqueName keeps rows from different tests and runs from matching each other in the
            // lookups below.
            row["Name"] = TestDatabase.UniqueName();
            Assert.True(save(row));
            // The save wrote the generated key back into this same row object.
            object key = row[keyColumn];
            Assert.NotEqual(DBNull.Value, key);

            if (keyData != null)
            {
                // Sorted by Name, so the list holds both the key and the Name columns.
                DataTable keys = keyData("Name");
                Assert.Contains(keys.Rows.Cast<DataRow>(), keyRow => keyRow[keyColumn].Equals(key) && keyRow["Name"].Equals(row["Name"]));
                // The Name column must come back already in ordinal order, so the database's ORDER
                // BY has to agree with StringComparer.Ordinal for the names in the table.
                Assert.Equal(keys.Rows.Cast<DataRow>().Select(keyRow => (string)keyRow["Name"]).OrderBy(name => name, StringComparer.Ordinal), keys.Rows.Cast<DataRow>().Select(keyRow => (string)keyRow["Name"]));
            }

            // The read returns a row separate from the one saved, so changing it and saving it
            // exercises the update branch with a key from the database.
            DataRow stored = read(key);
            Assert.Equal(row["Name"], stored["Name"]);
            stored["Name"] = "changed " + row["Name"];
            Assert.True(save(stored));
            Assert.Equal("changed " + row["Name"], read(key)["Name"]);

            if (delete != null)
            {
                Assert.True(delete(key));
                // After the delete, the same key must read as null.
                Assert.Null(read(key));
            }
            // With no delete given, the row stays in the table and the caller can use this key for
            // further checks.
            return key;
        }

        [Fact]
        public void AgencyBL_WithoutDataLib_SavesListsReadsUpdatesDeletes()
        {
            // Built without a DataLib; the helper still has to save, list, read and delete through
            // it.
            AgencyBL agency = new AgencyBL();
            SaveListReadUpdate("AgencyID", agency.GetMasterRow, agency.SaveMaster, agency.GetMasterKeyData, agency.GetMasterRow, agency.DeleteMaster);
        }

        [Fact]
        public void BonusBL_SavesListsReadsUpdatesDeletes()
        {
            BonusBL bonus = new BonusBL(dataLib);
            SaveListReadUpdate("BonuID", bonus.GetMasterRow, bonus.SaveMaster, bonus.GetMasterKeyData, bonus.GetMasterRow, bonus.DeleteMaster);
        }

        [Fact]
        public void BrokerageBL_SavesListsReadsUpdatesDeletes_AndFindsItInItsLookUpView()
        {
            BrokerageBL brokerage = new BrokerageBL(dataLib);
            // No delete is passed, so the row survives for the lookup checks and is deleted at the
            // end of the test.
            object key = SaveListReadUpdate("BrokCommID", brokerage.GetMasterRow, brokerage.SaveMaster, brokerage.GetMasterKeyData, brokerage.GetMasterRow, null);
            string name = (string)brokerage.GetMasterRow(key)["Name"];

            // A one-entry DBParameters filters on Name alone, and the unique name must match
            // exactly one row, the saved one.
            DataTable found = brokerage.GetLookUpViewData(new DBParameters { { "Name", name } }).Tables[0];
            Assert.Equal(key, Assert.Single(found.Rows.Cast<DataRow>())["BrokCommID"]);
            // Empty parameters give no filter, so the whole table comes back and must include the
            // row.
            Assert.Contains(brokerage.GetLookUpViewData(new DBParameters()).Tables[0].Rows.Cast<DataRow>(), row => row["BrokCommID"].Equals(key));

            Assert.True(brokerage.DeleteMaster(key));
        }

        [Fact]
        public void CommissionBillBLMI_SavesListsReadsUpdatesDeletes()
        {
            CommissionBillBLMI commissionBill = new CommissionBillBLMI(dataLib);
            SaveListReadUpdate("CommBillID", commissionBill.GetMasterRow, commissionBill.SaveMaster, commissionBill.GetMasterKeyData, commissionBill.GetMasterRow, commissionBill.DeleteMaster);
        }

        [Fact]
        public void DistributorBL_SavesListsReadsUpdatesDeletes()
        {
            DistributorBL distributor = new DistributorBL(dataLib);
            SaveListReadUpdate("DistributorID", distributor.GetMasterRow, distributor.SaveMaster, distributor.GetMasterKeyData, distributor.GetMasterRow, distributor.DeleteMaster);
        }

        [Fact]
        public void DividendBL_SavesListsReadsUpdatesDeletes()
        {
            DividendBL dividend = new DividendBL(dataLib);
            SaveListReadUpdate("DiviID", dividend.GetMasterRow, dividend.SaveMaster, dividend.GetMasterKeyData, dividend.GetMasterRow, dividend.DeleteMaster);
        }

        [Fact]
        public void FolioAlertBL_SavesListsReadsUpdatesDeletes_AndFindsItInItsLookUpView()
        {
            FolioAlertBL folioAlert = new FolioAlertBL(dataLib);
            object key = SaveListReadUpdate("FolioAlertID", folioAlert.GetMasterRow, folioAlert.SaveMaster, folioAlert.GetMasterKeyData, folioAlert.GetMasterRow, null);
            string name = (string)folioAlert.GetMasterRow(key)["Name"];

            // Both entries are joined with AND. The same name paired with key -1 then matches
            // nothing.
            DataTable found = folioAlert.GetLookUpViewData(new DBParameters { { "Name", name }, { "FolioAlertID", key } }).Tables[0];
            Assert.Equal(name, Assert.Single(found.Rows.Cast<DataRow>())["Name"]);
            Assert.Empty(folioAlert.GetLookUpViewData(new DBParameters { { "Name", name }, { "FolioAlertID", -1 } }).Tables[0].Rows);

            Assert.True(folioAlert.DeleteMaster(key));
        }

        [Fact]
        public void FundClassBL_SavesListsReadsUpdatesDeletes()
        {
            FundClassBL fundClass = new FundClassBL(dataLib);
            SaveListReadUpdate("FundClassID", fundClass.GetMasterRow, fundClass.SaveMaster, fundClass.GetMasterKeyData, fundClass.GetMasterRow, fundClass.DeleteMaster);
        }

        [Fact]
        public void ReBalancerBL_SavesReadsUpdates_AndGetReBalancerBLReadsTheSameRow()
        {
            ReBalancerBL reBalancer = new ReBalancerBL(dataLib);
            // GetMasterRow is called with an explicit null to get a blank row. Passing null for
            // keyData skips the key-list step.
            object key = SaveListReadUpdate("ReBalancerID", () => reBalancer.GetMasterRow(null), reBalancer.SaveMaster, null, reBalancer.GetMasterRow, null);

            // A second class reads the same key and must see the same Name.
            Assert.Equal(reBalancer.GetMasterRow(key)["Name"], new GetReBalancerBL(dataLib).GetMasterRow(key)["Name"]);
        }

        [Fact]
        public void IntimationTemplateBL_SavesListsReadsUpdates()
        {
            IntimationTemplateBL intimationTemplate = new IntimationTemplateBL(dataLib);
            // Also asks for a blank row with an explicit null. No delete is passed, so the
            // template row stays in the table.
            SaveListReadUpdate("IntimationID", () => intimationTemplate.GetMasterRow(null), intimationTemplate.SaveMaster, intimationTemplate.GetMasterKeyData, intimationTemplate.GetMasterRow, null);
        }

        [Fact]
        public void NAVEntryBLMI_SavesListsReadsUpdatesDeletes()
        {
            NAVEntryBLMI navEntry = new NAVEntryBLMI(dataLib);
            SaveListReadUpdate("NAVEntryID", navEntry.GetMasterRow, navEntry.SaveMaster, navEntry.GetMasterKeyData, navEntry.GetMasterRow, navEntry.DeleteMaster);
        }

        [Fact]
        public void RiderBLMI_SavesListsReadsUpdatesDeletes()
        {
            RiderBLMI rider = new RiderBLMI(dataLib);
            SaveListReadUpdate("RiderID", rider.GetMasterRow, rider.SaveMaster, rider.GetMasterKeyData, rider.GetMasterRow, rider.DeleteMaster);
        }

        [Fact]
        public void SubBrokCateRuleBL_SavesListsReadsUpdatesDeletes()
        {
            SubBrokCateRuleBL subBrokCateRule = new SubBrokCateRuleBL(dataLib);
            SaveListReadUpdate("SubBrokID", subBrokCateRule.GetMasterRow, subBrokCateRule.SaveMaster, subBrokCateRule.GetMasterKeyData, subBrokCateRule.GetMasterRow, subBrokCateRule.DeleteMaster);

            // The rules live in their own master's table.
            string name = TestDatabase.UniqueName();
            // InsertNamed puts a named row straight into the table and returns its key, which
            // GetMasterRow must then find.
            Assert.Equal(name, subBrokCateRule.GetMasterRow(TestDatabase.InsertNamed("SubBrokCateRule", "SubBrokID", name))["Name"]);
        }

        [Fact]
        public void ULIPFundBLMI_SavesListsReadsUpdatesDeletes()
        {
            ULIPFundBLMI ulipFund = new ULIPFundBLMI(dataLib);
            SaveListReadUpdate("FundID", ulipFund.GetMasterRow, ulipFund.SaveMaster, ulipFund.GetMasterKeyData, ulipFund.GetMasterRow, ulipFund.DeleteMaster);
        }

        [Fact]
        public void UpfrontReconcillationStatementBL_SavesListsReadsUpdatesDeletes()
        {
            UpfrontReconcillationStatementBL statement = new UpfrontReconcillationStatementBL(dataLib);
            SaveListReadUpdate("StatementID", statement.GetMasterRow, statement.SaveMaster, statement.GetMasterKeyData, statement.GetMasterRow, statement.DeleteMaster);
        }

        [Fact]
        public void CustRegistrationBL_ReadsARowOfItsTable()
        {
            string name = TestDatabase.UniqueName();
            // Only the read is exercised for this class, so the row is inserted directly into
            // Registration, keyed by CustomerID.
            object key = TestDatabase.InsertNamed("Registration", "CustomerID", name);

            Assert.Equal(name, new CustRegistrationBL(dataLib).GetMasterRow(key)["Name"]);
        }

        [Fact]
        public void SendOtpBL_ReadsARowOfItsTable()
        {
            string name = TestDatabase.UniqueName();
            // Same pattern as above, with the row inserted into VwACT_SEND_OTP and keyed by
            // SendOtpID.
            object key = TestDatabase.InsertNamed("VwACT_SEND_OTP", "SendOtpID", name);

            Assert.Equal(name, new SendOtpBL(dataLib).GetMasterRow(key)["Name"]);
        }
    }
}
