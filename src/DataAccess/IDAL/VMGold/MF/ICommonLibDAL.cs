using System.Data;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.MF
{
    /// <summary>
    /// Data access for the tables that every mutual-fund plan shares.
    /// </summary>
    public interface ICommonLibDAL
    {
        /// <summary>
        /// Every row of the Holiday table: HoliDate and FundID (DBNull for a holiday of every fund).
        /// </summary>
        DataTable GetHoliday();
    }
}
