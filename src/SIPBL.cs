/*
 * Saves, reads and deletes SIP master rows through a DAL that the MF factory builds for the
 * VwACT_SIP entry. SIPBL forwards reads, lookups and deletes straight to a fresh DAL per call.
 * Saves go to the internal SIP class, which derives the joining, start and end dates from the
 * row's dates, frequency and installment count, checks the end and cease dates, optionally runs
 * DAL validation, and then saves. The row passed in is changed in place: SIPTranDate is
 * overwritten, and so is EndDate unless the row's table has an IsCalledFromSIPBrowser column.
 */
using System;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.Exception;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class SIPBL
    {
        #region Constructor

        /// <summary>
        /// Given to every factory and to the SIP helper; the class keeps no other state.
        /// </summary>
        DataLib dataLibrary = null;

        public SIPBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #endregion Constructor

        public DataRow GetMasterRow(object sipID)
        {
            IDEMasterDALNew ideMasterDal = null;

            try
            {
                ideMasterDal = CreateDALInstance();
                return ideMasterDal.GetMasterRow(sipID);
            }
            catch
            {
                // The bare throw rethrows with the original stack trace, so callers see the DAL's
                // own exception.
                throw;
            }
            finally
            {
                ideMasterDal = null;
            }
        }

        public DataRow GetMasterRow()
        {
            IDEMasterDALNew ideMasterDal = null;
            DataTable sipTbl = null;
            DataRow sipRow = null;

            try
            {
                if (sipRow == null)
                {
                    ideMasterDal = CreateDALInstance();
                    // Asks a newly built DAL for the row of a null key and returns it.
                    sipRow = ideMasterDal.GetMasterRow(null);
                }
                else
                {
                    sipTbl = sipRow.Table;
                    sipRow = sipTbl.NewRow();
                }

                return sipRow;
            }
            catch
            {
                throw;
            }
            finally
            {
                ideMasterDal = null;
                sipTbl = null;
            }
        }

        public bool DeleteMaster(object sipID)
        {
            IDEMasterDALNew ideMasterDal = null;

            try
            {
                ideMasterDal = CreateDALInstance();
                return ideMasterDal.DeleteMaster(sipID);
            }
            catch
            {
                throw;
            }
            finally
            {
                ideMasterDal = null;
            }
        }

        public bool SaveMaster(DataRow sipRow)
        {
            SIP sipBL = null;

            try
            {
                // Saving goes through SIP, which rewrites date columns before any check. The row
                // therefore stays modified even when a later check throws.
                sipBL = new SIP(this.dataLibrary);
                return sipBL.SaveMaster(sipRow);
            }
            catch
            {
                throw;
            }

        }

        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDALNew ideMasterDal = null;

            try
            {
                ideMasterDal = CreateDALInstance();
                return ideMasterDal.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                ideMasterDal = null;
            }
        }

        public DataSet GetLookUpViewData(DBParameters parameters)
        {
            IDEMasterDALNew ideMasterDal = null;

            try
            {
                ideMasterDal = CreateDALInstance();
                // The parameters are passed to the DAL unchanged; this class adds no filtering.
                return ideMasterDal.GetLookUpViewData(parameters);
            }
            catch
            {
                throw;
            }
            finally
            {
                ideMasterDal = null;
            }
        }

        #region Factory Methods

        /// <summary>
        /// Same entry as the SIP helper's factory method. A new factory and DAL are built on every
        /// call.
        /// </summary>
        private IDEMasterDALNew CreateDALInstance()
        {
            IDEMasterDALNew ideMasterDal = null;
            MFDEMasterDALFactory deDALFactory = null;
            try
            {
                deDALFactory = new MFDEMasterDALFactory(dataLibrary);
                ideMasterDal = deDALFactory.GetMFDEMasterDALNew(MFDEMasters.VwACT_SIP);
            }
            catch
            {
                throw;
            }
            finally
            {
                deDALFactory = null;
            }

            return ideMasterDal;
        }

        #endregion Factory Methods
    }

    #region SIPExtendedBL

    /// <summary>
    /// Holds the date derivation and checks used by SIPBL.SaveMaster, with its own factory method
    /// for the same VwACT_SIP entry.
    /// </summary>
    internal class SIP
    {
        DataLib dataLibrary = null;

        #region Constructor

        internal SIP(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #endregion Constructor

        /// <summary>
        /// The row must have StarDate, RegiDate, SIPTranDate, NoOfInst, SIPDay, Frequency, EndDate,
        /// CeasDate and SipVali columns, or the DataRow indexer throws ArgumentException. StarDate,
        /// SIPTranDate and NoOfInst must hold convertible values, because a null turns into an
        /// empty string that Convert rejects with FormatException.
        /// </summary>
        internal bool SaveMaster(DataRow sipRow)
        {
            DateTime convertedStartDate;
            DateTime convertedEndDate;
            DateTime convertedCeaseDate;
            DateTime joiningDate;
            DateTime maxEndDate;
            int installmentCount;

            ErrorCollection errorCollection = null;
            IDEMasterDALNew ideMasterDal = null;
            CommonLibBL commonLibBL = null;
            // Replaced only when the start date is recalculated from the SIP day below.
            DateTime dtMinimum = new DateTime(1900, 1, 1);

            try
            {
                // Convert.ToDateTime parses with the current culture. These literals read the same
                // in day-first and month-first order.
                convertedStartDate = Convert.ToDateTime("01/01/1900");
                convertedEndDate = Convert.ToDateTime("01/01/1900");
                // Upper bound for a computed EndDate; a later end date rejects the installment
                // count.
                maxEndDate = Convert.ToDateTime("06/06/2099");
                joiningDate = Convert.ToDateTime("01/01/1900");
                errorCollection = new ErrorCollection();
                ideMasterDal = CreateDALInstance();

                #region Joining Date

                // StarDate is the joining date whenever RegiDate is null or blank.
                joiningDate = Convert.ToDateTime(sipRow["StarDate"].ToString());

                if (sipRow["RegiDate"] != DBNull.Value)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(sipRow["RegiDate"])))
                    {
                        // Example: RegiDate 1 Jan 2024 and StarDate 15 Apr 2024 are 105 days
                        // apart, so StarDate becomes the joining date and also overwrites
                        // SIPTranDate. With StarDate 10 Feb 2024 the gap is 40 days, so RegiDate
                        // is the joining date and SIPTranDate is kept. A StarDate before RegiDate
                        // gives a negative gap and also selects RegiDate.
                        if ((Convert.ToDateTime(sipRow["StarDate"].ToString()).Date - Convert.ToDateTime(sipRow["RegiDate"].ToString()).Date).Days > 90)
                        {
                            joiningDate = Convert.ToDateTime(sipRow["StarDate"].ToString());
                            sipRow["SIPTranDate"] = joiningDate;
                        }
                        else
                        {
                            joiningDate = Convert.ToDateTime(sipRow["RegiDate"].ToString());
                        }
                    }
                }
                #endregion

                commonLibBL = new CommonLibBL(dataLibrary);

                convertedStartDate = Convert.ToDateTime(sipRow["SIPTranDate"].ToString());
                // NoOfInst is read once here. Several frequency branches below overwrite
                // installmentCount with a day or month offset.
                installmentCount = Convert.ToInt32(sipRow["NoOfInst"].ToString());

                if (sipRow["SIPDay"] != DBNull.Value)
                {
                    // Recalculation happens only when SIPDay is set, the frequency is not S, and
                    // SIPDay differs from the joining day. Otherwise SIPTranDate keeps the value
                    // read above.
                    if (sipRow["Frequency"].ToString() != "S")
                    {
                        if (Convert.ToInt32(sipRow["SIPDay"]) != Convert.ToInt32(joiningDate.Day))
                        {
                            // The joining date is first moved forward by AddFrequencyMonths.
                            // CommonLibBL.GetSIPStartDate then gives the start date from that
                            // point, the SIP day and the frequency. Example: joining 10 Mar 2024
                            // with frequency M gives dtMinimum 9 Apr 2024.
                            dtMinimum = AddFrequencyMonths(joiningDate, Convert.ToChar(sipRow["Frequency"]));
                            convertedStartDate = commonLibBL.GetSIPStartDate(dtMinimum, Convert.ToInt32(sipRow["SIPDay"]), Convert.ToChar(sipRow["Frequency"]));
                        }
                    }
                }

                // Written back unconditionally, so SIPTranDate holds the start date that the
                // EndDate calculation below uses.
                sipRow["SIPTranDate"] = convertedStartDate;

                // When the table has an IsCalledFromSIPBrowser column, the stored EndDate is used
                // as it is and the 2099 limit is not checked; only the cease-date check applies.
                if (!(sipRow.Table.Columns.Contains("IsCalledFromSIPBrowser")))
                {
                    if (sipRow["Frequency"] != DBNull.Value)
                    {
                        // Each branch places the last installment n-1 periods after the start.
                        // Example with start 5 Jan 2024 and 12 installments: monthly ends 5 Dec
                        // 2024, quarterly (33 months) 5 Oct 2026, half-yearly (66 months) 5 Jul
                        // 2029, yearly 5 Jan 2035. A frequency code matched by no branch leaves
                        // EndDate as stored.
                        if (sipRow["Frequency"].ToString() == "H")//Half Yearly
                        {
                            installmentCount = ((installmentCount - 1) * 6);
                            sipRow["EndDate"] = convertedStartDate.AddMonths(installmentCount);
                        }
                        else if (sipRow["Frequency"].ToString() == "M")//Monthly
                        {
                            sipRow["EndDate"] = convertedStartDate.AddMonths(installmentCount - 1);
                        }
                        else if (sipRow["Frequency"].ToString() == "Q")//Quartely
                        {
                            installmentCount = ((installmentCount - 1) * 3);
                            sipRow["EndDate"] = convertedStartDate.AddMonths(installmentCount);
                        }
                        else if (sipRow["Frequency"].ToString() == "Y")//Yearly
                        {
                            sipRow["EndDate"] = convertedStartDate.AddYears(installmentCount - 1);
                        }
                        else if (sipRow["Frequency"].ToString() == "D")//Daily
                        {
                            // Day-based branches, with the same start and 12 installments: daily
                            // adds 11 days to reach 16 Jan 2024, fortnightly adds 154 days to
                            // reach 7 Jun 2024, and weekly adds 77 days to reach 22 Mar 2024.
                            installmentCount = (installmentCount - 1);
                            sipRow["EndDate"] = convertedStartDate.AddDays((double)installmentCount);
                        }
                        else if (sipRow["Frequency"].ToString() == "F")//Fortnightly
                        {
                            installmentCount = ((installmentCount - 1) * 14);
                            sipRow["EndDate"] = convertedStartDate.AddDays((double)installmentCount);
                        }
                        else if (sipRow["Frequency"].ToString() == "W")//Weekly
                        {
                            installmentCount = ((installmentCount - 1) * 7);
                            sipRow["EndDate"] = convertedStartDate.AddDays((double)installmentCount);
                        }
                        else if (sipRow["Frequency"].ToString() == "S" || sipRow["Frequency"].ToString() == "T")
                        {
                            // S and T spread installments over several SIP days a month, and the
                            // end date falls on the largest SIP day. Example: start 12 Mar 2024,
                            // SIPDay 5, SIPDay2 20, others null, 12 installments gives noOfsipDay
                            // 2, maxsipday 20, months 12/2-1 = 5, so EndDate is 20 Aug 2024.
                            // Integer division drops any remainder, so 13 installments give the
                            // same date.
                            int noOfsipDay = GetNoofSipDayInMonth(sipRow);
                            int maxsipday = GetMaxSipDayInMonth(sipRow);
                            int months = 0;
                            int yr = convertedStartDate.Year;
                            int mth = convertedStartDate.Month;
                            DateTime newEndDate = new DateTime(1900, 1, 1);
                            //Done for 29,30,31 SIPDay
                            try
                            {
                                // Throws ArgumentOutOfRangeException when the start month has no
                                // such day, for example 30 in February, and control passes to the
                                // catch below.
                                newEndDate = new DateTime(yr, mth, maxsipday);

                                months = ((installmentCount / noOfsipDay) - 1);

                                newEndDate = newEndDate.AddMonths(months);

                                // AddMonths clamps to the last day of the month. A day of 29, 30
                                // or 31 that does not exist there is moved to the 1st of the next
                                // month. For example, 31 Jan plus 1 month is clamped to 28 Feb,
                                // which becomes 1 Mar in a non-leap year.
                                if (newEndDate.Month == 2)
                                {
                                    if (maxsipday == 29)
                                    {
                                        if (!DateTime.IsLeapYear(newEndDate.Year))
                                            newEndDate = new DateTime(newEndDate.Year, 3, 1);
                                    }
                                    else if (maxsipday == 30 || maxsipday == 31)
                                    {
                                        newEndDate = new DateTime(newEndDate.Year, 3, 1);
                                    }
                                }
                                else if (newEndDate.Month == 4 || newEndDate.Month == 6 || newEndDate.Month == 9 || newEndDate.Month == 11)
                                {
                                    // Only 30-day months reach this branch. November moves to 1
                                    // December, so Month + 1 never exceeds 12.
                                    if (maxsipday == 31)
                                        newEndDate = new DateTime(newEndDate.Year, newEndDate.Month + 1, 1);
                                }
                                sipRow["EndDate"] = newEndDate;
                            }
                            catch
                            {
                                // Builds a valid date in or just after the start month. In
                                // February a SIP day of 30 or 31, or 29 in a common year, becomes
                                // 1 March. In a 30-day month a SIP day of 31 becomes the 1st of
                                // the next month.
                                if (mth == 2)
                                {
                                    if (maxsipday == 29)
                                    {
                                        if (!DateTime.IsLeapYear(yr))
                                            newEndDate = new DateTime(yr, 3, 1);
                                        else
                                            newEndDate = new DateTime(yr, mth, maxsipday);
                                    }
                                    else if (maxsipday == 30 || maxsipday == 31)
                                    {
                                        newEndDate = new DateTime(yr, 3, 1);
                                    }
                                    else
                                        newEndDate = new DateTime(yr, mth, maxsipday);
                                }
                                else if (mth == 4 || mth == 6 || mth == 9 || mth == 11)
                                {
                                    if (maxsipday == 31)
                                        newEndDate = new DateTime(yr, mth + 1, 1);
                                }

                                // The adjusted date, the 1st of the next month, stands for the SIP
                                // day of the start month: the months count from the start month,
                                // the SIP day is put back (clamped as AddMonths does), and the
                                // end-of-month rule from the try block is applied again.
                                months = ((installmentCount / noOfsipDay) - 1);

                                // Example: start 10 Feb 2023, maxsipday 30, six installments, one
                                // SIP day. The constructor fails and the catch sets 1 Mar 2023.
                                // With months at 5, AddMonths(4) gives 1 Jul 2023 and AddDays(29)
                                // gives 30 Jul 2023. July needs no further shift.
                                newEndDate = newEndDate.AddMonths(months - 1);
                                newEndDate = newEndDate.AddDays(Math.Min(maxsipday, DateTime.DaysInMonth(newEndDate.Year, newEndDate.Month)) - 1);

                                if (newEndDate.Month == 2)
                                {
                                    if (maxsipday == 29)
                                    {
                                        if (!DateTime.IsLeapYear(newEndDate.Year))
                                            newEndDate = new DateTime(newEndDate.Year, 3, 1);
                                    }
                                    else if (maxsipday == 30 || maxsipday == 31)
                                    {
                                        newEndDate = new DateTime(newEndDate.Year, 3, 1);
                                    }
                                }
                                else if (newEndDate.Month == 4 || newEndDate.Month == 6 || newEndDate.Month == 9 || newEndDate.Month == 11)
                                {
                                    if (maxsipday == 31)
                                        newEndDate = new DateTime(newEndDate.Year, newEndDate.Month + 1, 1);
                                }

                                sipRow["EndDate"] = newEndDate;
                            }
                        }

                    }
                    else
                    {
                        installmentCount = Convert.ToInt32(sipRow["NoOfInst"].ToString());
                        sipRow["EndDate"] = convertedStartDate.AddMonths(installmentCount - 1);
                    }

                    // Read back from the row so the checks below use the EndDate just written, or
                    // the stored one when the frequency matched no branch.
                    convertedEndDate = Convert.ToDateTime(sipRow["EndDate"].ToString());

                    // Example: monthly from 5 Jan 2024 with 1000 installments ends 5 Apr 2107,
                    // which is after 6 Jun 2099. A validation error keyed to NoOfInst is thrown,
                    // and nothing is saved.
                    if (convertedEndDate > maxEndDate)
                    {
                        errorCollection.Add(new Error(ErrorTypes.Validation, SeverityTypes.Critical, 0, "NoOfInst", "Enter valid Installments."));
                        throw new Exception.Exception(errorCollection);
                    }
                }
                else
                {
                    convertedEndDate = Convert.ToDateTime(sipRow["EndDate"]);
                }

                if (sipRow["CeasDate"] != DBNull.Value)
                {
                    convertedCeaseDate = Convert.ToDateTime(sipRow["CeasDate"].ToString());
                    // A cease date after the end date is rejected with an error keyed to CeasDate.
                    // A cease date equal to the end date passes.
                    if (convertedCeaseDate > convertedEndDate)
                    {
                        errorCollection.Add(new Error(ErrorTypes.Validation, SeverityTypes.Critical, 0, "CeasDate", "Enter valid Cease Date."));
                        throw new Exception.Exception(errorCollection);
                    }
                }

                // Only a SipVali value of "0" triggers DAL validation. Any other value, including
                // null, which becomes an empty string, goes straight to the save.
                if (sipRow["SipVali"].ToString() == "0")
                {
                    ideMasterDal.ValidateMaster(sipRow);
                }
                return ideMasterDal.SaveMaster(sipRow);
            }
            catch (Exception.Exception exp)
            {
                throw;
            }
            catch
            {
                throw;
            }
            finally
            {
                ideMasterDal = null;
            }
        }

        /// <summary>
        /// Moves the joining date forward one period before the start-date recalculation. D keeps
        /// the date; M, S and T add 30 days rather than a calendar month; Q, H and Y add 3, 6 and
        /// 12 months. Any other code, such as F or W, returns 1 Jan 1900. Example: 31 Jan 2024 with
        /// M gives 1 Mar 2024.
        /// </summary>
        private DateTime AddFrequencyMonths(DateTime planStartDate, char frequency)
        {
            DateTime configuredTime = new DateTime(1900, 1, 1);
            try
            {
                switch (frequency)
                {
                    case 'D':
                        configuredTime = planStartDate;
                        break;
                    case 'M':
                    case 'S':
                    case 'T':
                        configuredTime = planStartDate.AddDays(30);
                        break;
                    case 'Q':
                        configuredTime = planStartDate.AddMonths(3);
                        break;
                    case 'H':
                        configuredTime = planStartDate.AddMonths(6);
                        break;
                    case 'Y':
                        configuredTime = planStartDate.AddMonths(12);
                        break;
                }
            }
            catch
            {
                throw;
            }

            return configuredTime;
        }

        /// <summary>
        /// Counts SIPDay as one day in every case, then adds one for each of SIPDay2 to SIPDay6
        /// that holds a positive value. The result is between 1 and 6, and 1 for a null row, so the
        /// division in SaveMaster never divides by zero. Example: SIPDay2 20, SIPDay3 0 and the
        /// rest null give 2.
        /// </summary>
        private int GetNoofSipDayInMonth(DataRow sipRow)
        {
            int iCount = 1;
            try
            {
                if (sipRow != null)
                {
                    for (int i = 1; i <= 6; i++)
                    {
                        if (i != 1)
                        {
                            if (sipRow["SIPDay" + i] != DBNull.Value)
                            {
                                if (Convert.ToInt32(sipRow["SIPDay" + i]) > 0)
                                {
                                    iCount++;
                                }
                            }
                        }
                    }
                }

                return iCount;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the largest of SIPDay and every non-null SIPDay2 to SIPDay6; unlike the count
        /// above, it includes zero and negative values. A null SIPDay makes Convert.ToInt32 throw
        /// InvalidCastException, and a null row returns 0. Example: SIPDay 5 and SIPDay2 28 give
        /// 28.
        /// </summary>
        private int GetMaxSipDayInMonth(DataRow sipRow)
        {
            int iMaxSIPDay = 0;
            List<int> sipDayList = null;

            try
            {
                if (sipRow != null)
                {
                    sipDayList = new List<int>();

                    for (int i = 1; i <= 6; i++)
                    {
                        if (i != 1)
                        {
                            if (sipRow["SIPDay" + i] != DBNull.Value)
                            {
                                sipDayList.Add(Convert.ToInt32(sipRow["SIPDay" + i]));
                            }
                        }
                        else
                            sipDayList.Add(Convert.ToInt32(sipRow["SIPDay"]));
                    }

                    //max of list  
                    iMaxSIPDay = sipDayList.Max();
                }

                return iMaxSIPDay;
            }
            catch
            {
                throw;
            }
        }


        #region Factory Methods

        /// <summary>
        /// Uses the same VwACT_SIP entry as SIPBL's factory method. The DAL is built anew for each
        /// save.
        /// </summary>
        private IDEMasterDALNew CreateDALInstance()
        {
            IDEMasterDALNew ideMasterDal = null;
            MFDEMasterDALFactory deDALFactory = null;
            try
            {
                deDALFactory = new MFDEMasterDALFactory(dataLibrary);
                ideMasterDal = deDALFactory.GetMFDEMasterDALNew(MFDEMasters.VwACT_SIP);
            }
            catch
            {
                throw;
            }
            finally
            {
                deDALFactory = null;
            }

            return ideMasterDal;
        }
        #endregion Factory Methods
    }
    #endregion SIPExtendedBL
}
