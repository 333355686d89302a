/*
 * Computes a withdrawal-plan row's EndDate from StarDate, the NoOfInst count and a Frequency code,
 * rejects end dates past a fixed maximum, then hands the row to the SWPMaster data-access object
 * for optional validation and saving. Unlike STP, the daily code counts plain calendar days, with
 * no weekend or holiday adjustment. The row is updated in place, so its EndDate stays set even
 * when validation or saving throws.
 */
using System;
using Bralerio.AppServices.DataAccess;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.Exception;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// This class handles the SWP.
    /// </summary>
    class SWP
    {
        //------- Class Level Variables ------// 
        private DataLib dataLibrary = null;
        /// <summary>
        /// The DataLib is passed on to the DAL factory on every save.
        /// </summary>
        internal SWP(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        //------- Class Level Variables ------// 
        #region Internal Method

        /// <summary>
        /// This method is used to Save Master.		
        /// </summary>	
        /// <param name="swpRow">ROW OBJECT</param>
        /// <returns>bool</returns>
        internal bool SaveMaster(DataRow swpRow)
        {
            DateTime startdate, enddate, end,maxDate;
            int noofintallment;
            ErrorCollection err = null;
            IDEMasterDALNew dal = null;
            try
            {
                end = Convert.ToDateTime("01/01/1900");
                // A computed EndDate beyond this limit becomes a validation error below.
                maxDate = Convert.ToDateTime("06/06/2079");
                err = new ErrorCollection();
                dal = CreateDALInstance();
                startdate = Convert.ToDateTime(swpRow["StarDate"].ToString());
                // The count column here is NoOfInst, not NoOfTran as in STP.
                noofintallment = Convert.ToInt32(swpRow["NoOfInst"].ToString());
                if (swpRow["Frequency"] != DBNull.Value)
                {
                    if (swpRow["Frequency"].ToString() == "H")
                    {
                        // The first withdrawal is on the start date, so count minus one intervals
                        // are added; for "H", NoOfInst 3 gives 2 × 6 = 12 months.
                        noofintallment = (noofintallment - 1) * 6;
                        swpRow["EndDate"] = startdate.AddMonths(noofintallment);
                    }
                    else if (swpRow["Frequency"].ToString() == "M")
                    {
                        // For NoOfInst 6, the end is 5 months after the start.
                        swpRow["EndDate"] = startdate.AddMonths(noofintallment - 1);
                    }
                    else if (swpRow["Frequency"].ToString() == "Q")
                    {
                        // Each interval is 3 months, so NoOfInst 4 gives 9 months.
                        noofintallment = (noofintallment - 1) * 3;
                        swpRow["EndDate"] = startdate.AddMonths(noofintallment);
                    }
                    else if (swpRow["Frequency"].ToString() == "Y")
                    {
                        // For NoOfInst 1, the end equals the start.
                        swpRow["EndDate"] = startdate.AddYears(noofintallment - 1);
                    }
                    else if (swpRow["Frequency"].ToString() == "D")
                    {
                        noofintallment--;
                        // For NoOfInst 5, the end is 4 calendar days after the start, even across
                        // a weekend.
                        swpRow["EndDate"] = startdate.AddDays(noofintallment);
                    }
                    // fortnightly (14 days) and weekly options
                    else if (swpRow["Frequency"].ToString() == "F")
                    {
                        noofintallment = (noofintallment - 1) * 14;
                        // For NoOfInst 4, the end is 42 days after the start.
                        swpRow["EndDate"] = startdate.AddDays(noofintallment);
                    }
                    else if (swpRow["Frequency"].ToString() == "W")
                    {
                        noofintallment = (noofintallment - 1) * 7;
                        // For NoOfInst 4, the end is 21 days after the start.
                        swpRow["EndDate"] = startdate.AddDays(noofintallment);
                    }
                }
                else
                {
                    // With no Frequency, the row is treated as monthly.
                    noofintallment = Convert.ToInt32(swpRow["NoOfInst"].ToString());
                    swpRow["EndDate"] = startdate.AddMonths(noofintallment - 1);
                }

                #region Validate End Date
                // A Frequency code matching no branch leaves the row's existing EndDate, which is
                // parsed here.
                enddate = Convert.ToDateTime(swpRow["EndDate"].ToString());
                if(enddate > maxDate)
                {
                    // The error names the Installment field because the installment count
                    // determines the end date.
                    err.Add(new Error(ErrorTypes.VALIDATION_ERROR, SeverityTypes.EXCEPTION, 0, "Installment", "Enter valid No. of Withdrawals."));
                    throw new Bralerio.AppServices.Exception.Exception(err);
                }
                #endregion Validate End Date

                // ValidateMaster runs only when SwpVali is "0"; any other value saves directly.
                if (swpRow["SwpVali"].ToString() == "0")
                {
                    dal.ValidateMaster(swpRow);
                }
                return dal.SaveMaster(swpRow);
            }
            catch(Bralerio.AppServices.Exception.Exception)
            {
                throw;
            }
            catch
            {
                throw;
            }
            finally 
            {
                dal = null;
                err = null;
            }
        }
        #endregion Internal Method

        #region Private Method

        /// <summary>
        /// This method is used to Create DALInstance.
        /// </summary>
        /// <returns>IDEMasterDAL</returns>
        private IDEMasterDALNew CreateDALInstance()
        {
            IDEMasterDALNew _dal = null;
            MFDEMasterDALFactory objectFactory = null;
            try
            {
                objectFactory = new MFDEMasterDALFactory(dataLibrary);
                // SWPMaster selects the withdrawal-plan handler from the shared factory.
                _dal = objectFactory.GetMFDEMasterDALNew(Shared.VMGold.MF.MFDEMasters.SWPMaster);

            }
            catch
            {
                throw;
            }
            finally
            {
                objectFactory = null;
            }
            return _dal;
        }
        #endregion Private Method
    }
}
