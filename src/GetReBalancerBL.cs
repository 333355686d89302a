/*
 * Looks up a single ReBalancer master row by key through an IDEMasterDAL that CreateDALInstance
 * gets from a new MFDEMasterDALFactory for MFDEMasters.GetReBalancer. This lookup is the only
 * operation the class exposes. Each call builds its own DAL object, and any exception is rethrown
 * unchanged.
 */
#region using

using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.Exception;
using Bralerio.Shared;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;
#endregion

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class GetReBalancerBL
    {
        private DataLib dataLibrary = null;
        #region constructor
        ///<summary>
        ///Constructor
        ///</summary>
        ///
        public GetReBalancerBL(DataLib dataLib)
        {
            // Stored for CreateDALInstance, which passes it to a new factory on each lookup.
            this.dataLibrary = dataLib;
        }

        ///<summary>
        ///To get Master Row
        ///</summary>

        #endregion
 
        public DataRow GetMasterRow(object ReBalancer)
        {
            IDEMasterDAL iMFDEMasterDAL = null;
            try
            {
                iMFDEMasterDAL = CreateDALInstance();
                // The key is forwarded as received, and the DAL decides how it is matched.
                return iMFDEMasterDAL.GetMasterRow(ReBalancer);
            }
            catch
            {
                throw;
            }
            finally
            {
                iMFDEMasterDAL = null;
            }
        }
        ///<summary>
        ///To get an instance or handle of the dataAccess object - MFDEMaster           
        ///</summary>

        private IDEMasterDAL CreateDALInstance()
        {
            IDEMasterDAL iMFDEMasterDAL = null;
            MFDEMasterDALFactory dalFactory = null;
            try
            {
                dalFactory = new MFDEMasterDALFactory(this.dataLibrary);
                // The GetReBalancer master is requested, so the DAL serves rows for that master.
                iMFDEMasterDAL = dalFactory.GetMFDEMasterDAL(MFDEMasters.GetReBalancer);
            }
            catch
            {
                throw;
            }
            finally
            {
                dalFactory = null;
            }
            return iMFDEMasterDAL;
        }

    }
}
