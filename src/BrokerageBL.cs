/*
 * Business logic for the Brokerage master that passes row lookup, blank-row creation, save,
 * delete, key listing and lookup-view queries to an IDEMasterDALExtended. CreateDALInstance builds
 * a new MFDEMasterDALFactory on each call and requests the extended DAL for MFDEMasters.Brokerage.
 * As a result, every public method works with its own DAL object, and the class keeps only the
 * data library. SaveMaster validates before it saves, and exceptions from the factory or the DAL
 * propagate unchanged through the rethrowing catch blocks.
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
    public class BrokerageBL
    {
        /// <summary>
        /// Supplied by the constructor and read each time CreateDALInstance builds a factory.
        /// </summary>
        private DataLib dataLibrary = null;
        #region constructor
        ///<summary>
        ///Constructor
        ///</summary>
        ///
        public BrokerageBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        ///<summary>
        ///To get Master Row
        ///</summary>

        #endregion
 
        public DataRow GetMasterRow(object brokCommID)
        {
            IDEMasterDALExtended iMFDEMasterDALExtended = null;
            try
            {
                // Each call creates a new DAL object rather than reusing one from an earlier call.
                iMFDEMasterDALExtended = CreateDALInstance();
                return iMFDEMasterDALExtended.GetMasterRow(brokCommID);
            }
            catch
            {
                // A bare throw; rethrows the original exception with its stack trace intact.
                throw;
            }
            finally
            {
                iMFDEMasterDALExtended = null;
            }
        }

        ///<summary>
        ///To get a NewRow
        ///</summary>
        public DataRow GetMasterRow()
        {
            IDEMasterDALExtended iMFDEMasterDALExtended = null;
            DataTable dataTable = null;
            DataRow newRow = null;
            try
            {
                if (newRow == null)
                {
                    iMFDEMasterDALExtended = CreateDALInstance();
                    // Passing a null key to the DAL's GetMasterRow is how a blank Brokerage row is
                    // obtained.
                    newRow = iMFDEMasterDALExtended.GetMasterRow(null);
                }
                else
                {
                    dataTable = newRow.Table;
                    newRow = dataTable.NewRow();
                }
                return newRow;
            }
            catch
            {
                throw;
            }
            finally
            {
                iMFDEMasterDALExtended = null;
                dataTable = null;
            }
        }

        ///<summary>
        ///To delete the row containing primary key passed as parameter
        ///</summary>

        public bool DeleteMaster(object brokCommID)
        {
            IDEMasterDALExtended iMFDEMasterDALExtended = null;
            try
            {
                iMFDEMasterDALExtended = CreateDALInstance();
                // The bool result comes straight from the DAL's DeleteMaster.
                return iMFDEMasterDALExtended.DeleteMaster(brokCommID);
            }
            catch
            {                
                throw;
            }
            finally
            {
                iMFDEMasterDALExtended = null;
            }
        }
        
        ///<summary>
        ///To save the row 
        ///</summary>
        public bool SaveMaster(DataRow brokerageRow)
        {
            IDEMasterDALExtended iMFDEMasterDALExtended = null;
            try
            {
                iMFDEMasterDALExtended = CreateDALInstance();
                // ValidateMaster runs on every row before the save. If it throws, SaveMaster is
                // not called.
                iMFDEMasterDALExtended.ValidateMaster(brokerageRow);
                return iMFDEMasterDALExtended.SaveMaster(brokerageRow);
            }
            catch
            {
                throw;
            }
            finally
            {
                iMFDEMasterDALExtended = null;
            }
        }
        
        ///<summary>
        ///To get the list all primary key column values
        ///</summary>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDALExtended iMFDEMasterDALExtended = null;
            try
            {
                iMFDEMasterDALExtended = CreateDALInstance();
                // The sort column is passed through unchanged, and the result table comes from the
                // DAL as is.
                return iMFDEMasterDALExtended.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                iMFDEMasterDALExtended = null;
            }
        }
        
        /// <summary>
        /// Only Brokerage exposes this lookup query here. The caller's DBParameters go unchanged to
        /// the extended DAL, and its DataSet is returned as is. The DAL defines which parameters
        /// are expected.
        /// </summary>
        public DataSet GetLookUpViewData(DBParameters parameters)
        {
            IDEMasterDALExtended iMFDEMasterDALExtended = null;
            try
            {
                iMFDEMasterDALExtended = CreateDALInstance();
                return iMFDEMasterDALExtended.GetLookUpViewData(parameters);
            }
            catch
            {
                throw;
            }
            finally
            {
                iMFDEMasterDALExtended = null;
            }
        }

        ///<summary>
        ///To get an instance or handle of the dataAccess object - MFDEMaster           
        ///</summary>

        private IDEMasterDALExtended CreateDALInstance()
        {
            IDEMasterDALExtended iMFDEMasterDALExtended = null;
            MFDEMasterDALFactory dalFactory = null;
            try
            {
                // A new factory is built over the stored data library every time this runs.
                dalFactory = new MFDEMasterDALFactory(this.dataLibrary);
                // The extended variant is requested because this class uses ValidateMaster and
                // GetLookUpViewData from that interface.
                iMFDEMasterDALExtended = dalFactory.GetMFDEMasterDALExtended(MFDEMasters.Brokerage);
            }
            catch
            {
                throw;
            }
            finally
            {
                dalFactory = null;
            }
            return iMFDEMasterDALExtended;
        }

    }
}
