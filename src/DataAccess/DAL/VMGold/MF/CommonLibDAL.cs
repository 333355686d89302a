using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MF;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.MF
{
    /// <summary>
    /// Data access for the tables that every mutual-fund plan shares.
    /// </summary>
    public class CommonLibDAL : ICommonLibDAL
    {
        private DataLib dataLibrary = null;

        #region Constructor

        /// <summary>
        /// A null DataLib stands for the default connection.
        /// </summary>
        public CommonLibDAL(DataLib dataLib)
        {
            this.dataLibrary = dataLib ?? new DataLib();
        }

        #endregion

        public DataTable GetHoliday()
        {
            return this.dataLibrary.LoadTable("SELECT \"HoliDate\", \"FundID\" FROM \"Holiday\"");
        }
    }
}
