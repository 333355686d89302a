using System;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Moves a plan's execution date past the days a fund does not trade.
    /// </summary>
    public class NextExecutionDate
    {
        DataLib dataLibrary = null;

        #region Constructor

        public NextExecutionDate(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #endregion Constructor

        /// <summary>
        /// Returns the first date on or after the given one that is not a holiday of the fund (a
        /// row of holidays for that fund, or with no FundID, for every fund). When skipWeekends is
        /// true, Saturdays and Sundays are passed over as well.
        /// </summary>
        public DateTime CheckDate(DateTime executionDate, int fundID, DataTable holidays, bool skipWeekends)
        {
            while ((skipWeekends && (executionDate.DayOfWeek == DayOfWeek.Saturday || executionDate.DayOfWeek == DayOfWeek.Sunday)) || IsHoliday(executionDate, fundID, holidays))
            {
                executionDate = executionDate.AddDays(1);
            }

            return executionDate;
        }

        private bool IsHoliday(DateTime date, int fundID, DataTable holidays)
        {
            foreach (DataRow holiday in holidays.Rows)
            {
                if (Convert.ToDateTime(holiday["HoliDate"]).Date == date.Date && (holiday["FundID"] == DBNull.Value || Convert.ToInt32(holiday["FundID"]) == fundID))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
