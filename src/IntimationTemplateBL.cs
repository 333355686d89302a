/*
 * Reads and saves intimation template master data by handing each request to a data-access object
 * that the MF master factory builds for the vwACT_INTIMATION_TEMPLATE entry. The only state kept
 * is the DataLib given to the constructor. Every public call asks CreateDALInstance for a fresh
 * DAL, calls it through IDEMasterDAL and returns that call's result, so the methods can be called
 * in any order. Failures are rethrown unchanged by the bare throw, which keeps the original stack
 * trace.
 */
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class IntimationTemplateBL
    {
        /// <summary>
        /// Passed to each new factory and never replaced here, so callers must supply it through
        /// the constructor.
        /// </summary>
        DataLib dataLibrary = null;

        #region Constructor

        public IntimationTemplateBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #endregion Constructor

        public DataTable GetMasterKeyData(string orderByColumn)
        {
            IDEMasterDALNew ideMasterDal = null;

            try
            {
                ideMasterDal = CreateDALInstance();
                // The factory returns IDEMasterDALNew, but this call goes through IDEMasterDAL, so
                // the object returned must implement IDEMasterDAL or the cast throws
                // InvalidCastException.
                return ((IDEMasterDAL)ideMasterDal).GetMasterKeyData(orderByColumn);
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

        public DataRow GetMasterRow(object intimationID)
        {
            IDEMasterDALNew ideMasterDal = null;

            try
            {
                ideMasterDal = CreateDALInstance();
                return ((IDEMasterDAL)ideMasterDal).GetMasterRow(intimationID);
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

        public bool SaveMaster(DataRow intimationTemplateRow)
        {
            IDEMasterDALNew ideMasterDal = null;

            try
            {
                ideMasterDal = CreateDALInstance();
                return ((IDEMasterDAL)ideMasterDal).SaveMaster(intimationTemplateRow);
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
        /// Builds a new factory and a new DAL on every call and caches nothing, so each public
        /// method works against its own DAL instance.
        /// </summary>
        private IDEMasterDALNew CreateDALInstance()
        {
            IDEMasterDALNew ideMasterDal = null;
            MFDEMasterDALFactory deDALFactory = null;
            try
            {
                deDALFactory = new MFDEMasterDALFactory(dataLibrary);
                ideMasterDal = deDALFactory.GetMFDEMasterDALNew(MFDEMasters.vwACT_INTIMATION_TEMPLATE);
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
}
