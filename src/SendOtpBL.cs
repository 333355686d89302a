/*
 * Fetches a single send-OTP row by key through a DAL that the MF factory creates for the
 * VwACT_SEND_OTP entry, using the DataLib given to the constructor. Failures are rethrown
 * unchanged.
 */
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class SendOtpBL
    {
        DataLib dataLibrary = null;
        #region Constructor

        public SendOtpBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #endregion Constructor


        public DataRow GetMasterRow(object SendOtp)
        {
            IDEMasterDAL ideMasterDal = null;
            try
            {
                ideMasterDal = CreateDALInstance();
                return ideMasterDal.GetMasterRow(SendOtp);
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
        /// No DAL is cached. Each GetMasterRow call builds its own factory and DAL, so the key
        /// passed in is the only input that varies between calls.
        /// </summary>
        private IDEMasterDAL CreateDALInstance()
        {
            IDEMasterDAL ideMasterDal = null;
            MFDEMasterDALFactory deDALFactory = null;
            try
            {
                deDALFactory = new MFDEMasterDALFactory(dataLibrary);
                ideMasterDal = deDALFactory.GetMFDEMasterDAL(MFDEMasters.VwACT_SEND_OTP);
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
