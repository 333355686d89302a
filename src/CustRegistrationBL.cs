/*
 * Looks up a customer registration master row by key through an IDEMasterDAL that
 * CreateDALInstance gets from a new MFDEMasterDALFactory for MFDEMasters.Registration. This lookup
 * is the only operation the class exposes. Each call builds its own DAL object, and exceptions
 * pass through unchanged.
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
    public class CustRegistrationBL
    {
        private DataLib dataLibrary = null;
        #region constructor
        ///<summary>
        ///Constructor
        ///</summary>
        ///
        public CustRegistrationBL(DataLib dataLib)
        {
            // Stored for CreateDALInstance, which hands it to a new factory on every lookup.
            this.dataLibrary = dataLib;
        }

        ///<summary>
        ///To get Master Row
        ///</summary>

        #endregion
 
        public DataRow GetMasterRow(object Customer)
        {
            IDEMasterDAL iMFDEMasterDAL = null;
            try
            {
                iMFDEMasterDAL = CreateDALInstance();
                // The key is passed as object exactly as received, and the DAL decides how it is
                // matched.
                return iMFDEMasterDAL.GetMasterRow(Customer);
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
                // The Registration master is requested, so the DAL serves customer registration
                // rows.
                iMFDEMasterDAL = dalFactory.GetMFDEMasterDAL(MFDEMasters.Registration);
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
