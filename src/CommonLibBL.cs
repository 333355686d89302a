using System;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Date rules that the mutual-fund plans share.
    /// </summary>
    public class CommonLibBL
    {
        DataLib dataLibrary = null;

        #region Constructor

        public CommonLibBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #endregion Constructor

        /// <summary>
        /// Returns the first date on or after minimum that falls on day sipDay of its month. In a
        /// month that lacks that day (29 to 31), the 1st of the next month stands for it, so the
        /// search starts with the month before minimum, whose stand-in may fall on minimum.
        /// </summary>
        public DateTime GetSIPStartDate(DateTime minimum, int sipDay, char frequency)
        {
            DateTime month = new DateTime(minimum.Year, minimum.Month, 1).AddMonths(-1);
            DateTime sipDate;
            do
            {
                sipDate = sipDay <= DateTime.DaysInMonth(month.Year, month.Month) ? month.AddDays(sipDay - 1) : month.AddMonths(1);
                month = month.AddMonths(1);
            }
            while (sipDate < minimum.Date);

            return sipDate;
        }
    }
}
