using Bralerio.AppServices.DataAccess.DAL.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MF;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF
{
    /// <summary>
    /// Hands out the data-access object of the tables that every plan shares.
    /// </summary>
    public class CommonLibDALFactory
    {
        private DataLib dataLibrary = null;

        #region Constructor

        public CommonLibDALFactory(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #endregion

        public ICommonLibDAL GetCommonLibDAL()
        {
            return new CommonLibDAL(this.dataLibrary);
        }
    }
}
