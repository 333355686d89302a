using Bralerio.AppServices.DataAccess.DAL.VMGold;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;

namespace Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF
{
    /// <summary>
    /// Hands out the data-access object of a mutual-fund master, bound to the table its member
    /// names.
    /// </summary>
    public class MFDEMasterDALFactory
    {
        private DataLib dataLibrary = null;

        #region Constructor

        public MFDEMasterDALFactory(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #endregion

        public IDEMasterDAL GetMFDEMasterDAL(MFDEMasters master)
        {
            return CreateDAL(master);
        }

        public IDEMasterDALExtended GetMFDEMasterDALExtended(MFDEMasters master)
        {
            return CreateDAL(master);
        }

        public IDEMasterDALNew GetMFDEMasterDALNew(MFDEMasters master)
        {
            return CreateDAL(master);
        }

        /// <summary>
        /// GetReBalancer reads the rebalancer master's own table.
        /// </summary>
        private DEMasterDAL CreateDAL(MFDEMasters master)
        {
            if (master == MFDEMasters.GetReBalancer)
            {
                master = MFDEMasters.vmgMFMASTER_REBALANCER;
            }
            return new DEMasterDAL(this.dataLibrary, master.ToString());
        }
    }
}
