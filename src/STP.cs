/*
 * Computes an STP row's EndDate from its StarDate, NoOfTran count and Frequency code, rejects any
 * end date later than a fixed maximum, and passes the row to the STPMaster data-access object for
 * optional validation and then saving. Before choosing a branch, SaveMaster loads a holiday table
 * and a NextExecutionDate helper, but only the "D" branch uses them, to push the end date past
 * weekends and holidays. The row is changed in place, so the caller keeps the computed EndDate
 * even if validation or saving then throws.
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
    /// This class handles the STP.
    /// </summary>
    class STP
    {
        //------- Class Level Variables ------// 
        private DataLib dataLibrary = null;
        /// <summary>
        /// The DataLib is kept and handed to every factory and helper this class creates: the
        /// holiday DAL, the master DAL and NextExecutionDate.
        /// </summary>
        internal STP(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        //------- Class Level Variables ------// 

        #region Internal Method

        /// <summary>
        /// This method is used to Save Master.		
        /// </summary>	
        /// <param name="stpRow">ROW OBJECT</param>
        /// <returns>bool</returns>
        internal bool SaveMaster(DataRow stpRow)
        {
            ICommonLibDAL cDAL = null;
            DataTable dt = null;
            DateTime startdate, enddate, end,maxDate;
            int noofintallment;
            ErrorCollection err = null;
            IDEMasterDALNew dal = null;
            NextExecutionDate next = null;
            try
            {
                // The holiday table is fetched once and reused for every day the daily loop
                // checks.
                cDAL = CreateDALInstanceHoliDay();
                dt = cDAL.GetHoliday();
                next = new NextExecutionDate(this.dataLibrary);
                end = Convert.ToDateTime("01/01/1900");
                // Any computed EndDate later than maxDate is rejected below as a validation error.
                maxDate = Convert.ToDateTime("06/06/2079");
                err = new ErrorCollection();
                dal = CreateDALInstance();
                // StarDate is parsed from its string form, so a DBNull or unparsable value throws
                // here before any DAL call is made.
                startdate = Convert.ToDateTime(stpRow["StarDate"].ToString());
                noofintallment = Convert.ToInt32(stpRow["NoOfTran"].ToString());
                if (stpRow["Frequency"] != DBNull.Value)
                {
                    // The first transfer falls on the start date, so every branch adds count minus
                    // one intervals; for "H" each interval is 6 months, so NoOfTran 4 gives 3 × 6
                    // = 18 months after the start.
                    if (stpRow["Frequency"].ToString() == "H")
                    {
                        noofintallment = (noofintallment - 1) * 6;
                        stpRow["EndDate"] = startdate.AddMonths(noofintallment);
                    }
                    else if (stpRow["Frequency"].ToString() == "M")
                    {
                        // For NoOfTran 12, the end is 11 months after the start.
                        stpRow["EndDate"] = startdate.AddMonths(noofintallment-1);
                    }
                    else if (stpRow["Frequency"].ToString() == "Q")
                    {
                        // Each interval is 3 months, so NoOfTran 5 gives 12 months.
                        noofintallment = (noofintallment - 1) * 3;
                        stpRow["EndDate"] = startdate.AddMonths(noofintallment);
                    }
                    else if (stpRow["Frequency"].ToString() == "Y")
                    {
                        stpRow["EndDate"] = startdate.AddYears(noofintallment - 1);                      
                    }
                    else if (stpRow["Frequency"].ToString() == "D")
                    {
                        // For the daily plan, the end starts at count minus one calendar days and
                        // is then stretched by one day for each non-working day found in the
                        // window.
                        noofintallment--;
                        DateTime tmpEnd = startdate.AddDays(noofintallment) ;
                        int fundID = Convert.ToInt32(stpRow["FundIDFrom"]);

                        // The bound tmpEnd grows inside the loop, so each added day is itself
                        // checked and may extend the window again.
                        for (DateTime ttt = startdate; ttt <= tmpEnd; ttt = ttt.AddDays(1))
                        {
                            Boolean holiravivar = false;
                            DateTime ttt2 = ttt;

                            // Any change CheckDate makes to the date, for this fund and holiday
                            // table, is taken to mean the day is not a working day.
                            ttt = next.CheckDate(ttt, fundID, dt, true);

                            if (ttt != ttt2)
                            { holiravivar = true; }

                            // On a weekend or holiday the end moves out one day, and ttt is
                            // restored so the loop resumes from the day after the original date;
                            // without the reset it would carry on from the date CheckDate returned
                            // and skip the days in between.
                            if (ttt.DayOfWeek == DayOfWeek.Saturday || ttt.DayOfWeek == DayOfWeek.Sunday || holiravivar == true)
                            {
                                tmpEnd = tmpEnd.AddDays(1);
                                ttt = ttt2;
                            }
                        }
                        // For a start on a Friday with NoOfTran 3, tmpEnd begins on Sunday;
                        // Saturday and Sunday each add a day, so the end becomes Tuesday, giving
                        // Friday, Monday and Tuesday, provided CheckDate leaves those weekdays
                        // unchanged.
                        stpRow["EndDate"] = tmpEnd;
                    }
                        // fortnightly (14 days) and weekly options
                    else if (stpRow["Frequency"].ToString() == "F")
                    {
                        // For NoOfTran 3, the end is (3 − 1) × 14 = 28 days after the start.
                        noofintallment = (noofintallment - 1) * 14;
                        stpRow["EndDate"] = startdate.AddDays(noofintallment);
                    }
                    else if (stpRow["Frequency"].ToString() == "W")
                    {
                        noofintallment = (noofintallment - 1) * 7;
                        stpRow["EndDate"] = startdate.AddDays(noofintallment);
                    }
                }
                else
                {
                    // With no frequency the plan is treated as monthly, using the same NoOfTran
                    // count.
                    noofintallment = Convert.ToInt32(stpRow["NoOfTran"].ToString());
                    stpRow["EndDate"] = startdate.AddMonths(noofintallment - 1);
                }

                #region Validate End Date
                // EndDate is read back from the row, so a Frequency code matching no branch leaves
                // whatever EndDate the row already held.
                enddate = Convert.ToDateTime(stpRow["EndDate"].ToString());
                if (enddate > maxDate)
                {
                    // The error is keyed to NoOfTran because that count is what drives the end
                    // date past the limit.
                    err.Add(new Error(ErrorTypes.VALIDATION_ERROR, SeverityTypes.EXCEPTION, 0, "NoOfTran", "Enter valid No. of Transfers."));
                    throw new Bralerio.AppServices.Exception.Exception(err);
                }
                #endregion Validate End Date

                // When StpVali is "0", ValidateMaster runs before the save; any other value goes
                // straight to SaveMaster.
                if (stpRow["StpVali"].ToString() == "0")
                {
                    dal.ValidateMaster(stpRow);
                }
                return dal.SaveMaster(stpRow);
            }
            catch (Bralerio.AppServices.Exception.Exception)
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
            }
        }
        #endregion Internal Method

        #region Private Method

        /// <summary>
        /// Creates the DAL instance.
        /// </summary>
        /// <returns></returns>
        private ICommonLibDAL CreateDALInstanceHoliDay()
        {
            CommonLibDALFactory objectFactory = null;
            try
            {
            
                // This factory's common DAL supplies the holiday table used by the daily
                // calculation.
                objectFactory = new CommonLibDALFactory(this.dataLibrary);
                return objectFactory.GetCommonLibDAL();

            }
            catch
            {
                throw;
            }
            finally
            {
                objectFactory = null;
            }
        }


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
             // The STPMaster selector picks the transfer-plan handler, whereas SWP uses SWPMaster
             // with the same factory.
             _dal = objectFactory.GetMFDEMasterDALNew(Shared.VMGold.MF.MFDEMasters.STPMaster);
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
