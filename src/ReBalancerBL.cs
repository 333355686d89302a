/*
 * Reads and saves rebalancer master rows through a DAL that the MF factory creates for the
 * vmgMFMASTER_REBALANCER entry, using the DataLib passed to the constructor. GetMasterRow rethrows
 * failures unchanged. SaveMaster rethrows application exceptions and wraps system exceptions in an
 * application exception with a fixed message prefix.
 */
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class ReBalancerBL
    {
        DataLib dataLibrary = null;
        private IDEMasterDALExtended ideMasterDALExtended = null;
        #region Constructor

        public ReBalancerBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #endregion Constructor


        public DataRow GetMasterRow(object ReBalancer)
        {
            IDEMasterDAL ideMasterDal = null;
            try
            {
                ideMasterDal = CreateDALInstance();
                return ideMasterDal.GetMasterRow(ReBalancer);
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
        /// A new factory and DAL are built per call and nothing is cached, so the two public
        /// methods never share a DAL instance.
        /// </summary>
        private IDEMasterDAL CreateDALInstance()
        {
            IDEMasterDAL ideMasterDal = null;
            MFDEMasterDALFactory deDALFactory = null;
            try
            {
                deDALFactory = new MFDEMasterDALFactory(dataLibrary);
                ideMasterDal = deDALFactory.GetMFDEMasterDAL(MFDEMasters.vmgMFMASTER_REBALANCER);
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
        
        /// <summary>
        /// The row goes straight to the DAL's SaveMaster. No separate validation call is made here,
        /// unlike the NAV entry and rider classes.
        /// </summary>
        public bool SaveMaster(DataRow AgencyRow)
        {
            IDEMasterDAL ideMasterDal = null;
            try
            {
                ideMasterDal = CreateDALInstance();
                return ideMasterDal.SaveMaster(AgencyRow);
            }
            catch (Bralerio.AppServices.Exception.Exception exp)
            {
                throw exp;
            }
            catch (System.SystemException sysExp)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.AgencyBL.SaveMaster()" + sysExp.Message, sysExp);
            }
        }
    }
}
