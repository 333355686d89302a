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
            Assert.Equal(DBNull.Value, missing["AgencyID"]);

            ULIPFundBLMI ulipFund = new ULIPFundBLMI(dataLib);
            DataRow blank = ulipFund.GetMasterRow();
            blank["Name"] = "   ";
            refused = Assert.Throws<AppException>(() => ulipFund.SaveMaster(blank));
            Assert.Equal("Enter valid Name.", Assert.Single(refused.Errors).Message);
            Assert.DoesNotContain(ulipFund.GetMasterKeyData("Name").Rows.Cast<DataRow>(), row => row["Name"].Equals("   "));
        }

        [Fact]
        public void BonusAndDividend_ValidateNewRowsOnly()
        {
            BonusBL bonus = new BonusBL(dataLib);
            DividendBL dividend = new DividendBL(dataLib);
            Assert.Throws<AppException>(() => bonus.SaveMaster(bonus.GetMasterRow()));
            Assert.Throws<AppException>(() => dividend.SaveMaster(dividend.GetMasterRow()));

            DataRow bonusRow = bonus.GetMasterRow();
            bonusRow["Name"] = TestDatabase.UniqueName();
            bonus.SaveMaster(bonusRow);
            bonusRow["Name"] = "";
            Assert.True(bonus.SaveMaster(bonusRow));
            Assert.Equal("", bonus.GetMasterRow(bonusRow["BonuID"])["Name"]);

            DataRow dividendRow = dividend.GetMasterRow();
            dividendRow["Name"] = TestDatabase.UniqueName();
            dividend.SaveMaster(dividendRow);
            dividendRow["Name"] = "";
            Assert.True(dividend.SaveMaster(dividendRow));
            Assert.Equal("", dividend.GetMasterRow(dividendRow["DiviID"])["Name"]);
        }

        [Fact]
        public void UnknownKey_ReadsAsNull_AndDeletesNothing()
        {
            DistributorBL distributor = new DistributorBL(dataLib);

            Assert.Null(distributor.GetMasterRow(-1));
            Assert.False(distributor.DeleteMaster(-1));
        }
    }
}
