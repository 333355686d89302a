using Bralerio.AppServices.DataAccess.DAL.VMGold;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;

namespace Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF
{
    /// <summary>
    /// Hands out the extended data-access object of a master, bound to the table its member names.
    /// </summary>
    public static class MIDEMasterDALFactory
    {
        public static IDEMasterDALExtended GetDEMasterDALExtended(DataLib dataLib, MIDEMaster master)
        {
            return new DEMasterDAL(dataLib, master.ToString());
        }
    }
}
