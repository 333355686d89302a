/*
 * Business logic for the Distributor master that forwards key listing, row lookup, blank-row
 * creation, saving and deletion to an IDEMasterDALNew. CreateDALInstance builds a new
 * MFDEMasterDALFactory from the stored data library each time and requests the DAL for
 * MFDEMasters.Distributor, so no DAL object is shared between calls. SaveMaster hands the row
 * straight to the DAL and makes no separate ValidateMaster call. Exceptions propagate unchanged
 * through the rethrowing catch blocks.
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
    public class DistributorBL
    {
        /// <summary>
        /// This is the class's only state. It is read each time CreateDALInstance builds a factory.
        /// </summary>
        private DataLib dataLibrary = null;
        #region constructor
        ///<summary>
        ///Constructor
        ///</summary>

        public DistributorBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #endregion

        #region GetMasterKeyData

        ///<summary>
        ///To get the list all primary key column values
        ///</summary>

        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDALNew iMFDEMasterDALNew = null;
            try
            {
                iMFDEMasterDALNew = CreateDALInstance();
                // The sort column reaches the DAL unchanged, and the ordering of the returned
                // table depends on the DAL.
                return iMFDEMasterDALNew.GetMasterKeyData(sortColumn);
            }
            catch
            {
                // A bare throw; keeps the original exception and its stack trace.
                throw;
            }
            finally
            {
                iMFDEMasterDALNew = null;
            }
        }

        ///<summary>
        ///To get Master Row
        ///</summary>

        public DataRow GetMasterRow(object distributorID)
        {
            IDEMasterDALNew iMFDEMasterDALNEW = null;
            try
            {
                iMFDEMasterDALNEW = CreateDALInstance();
                // The key is an object so that any key type the DAL accepts can be passed through.
                return iMFDEMasterDALNEW.GetMasterRow(distributorID);
            }
            catch
            {
                throw;
            }
            finally
            {
                iMFDEMasterDALNEW = null;
            }
        }

        ///<summary>
        ///To get a NewRow
        ///</summary>

        public DataRow GetMasterRow()
        {
            IDEMasterDALNew iMFDEMasterDALNew = null;
            DataTable dataTable = null;
            DataRow newRow = null;
            try
            {
                if (newRow == null)
                {
                    iMFDEMasterDALNew = CreateDALInstance();
                    // A blank Distributor row is obtained by asking the DAL for the row with a
                    // null key.
                    newRow = iMFDEMasterDALNew.GetMasterRow(null);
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
                iMFDEMasterDALNew = null;
                dataTable = null;
            }
        }

        ///<summary>
        ///To save the row 
        ///</summary>
        public bool SaveMaster(DataRow distributorRow)
        {
            IDEMasterDALNew iMFDEMasterDALNew = null;
            try
            {
                iMFDEMasterDALNew = CreateDALInstance();
                // The row goes to the DAL's SaveMaster as is, and the bool result is returned
                // unchanged.
                return iMFDEMasterDALNew.SaveMaster(distributorRow);
            }
            catch
            {
                throw;
            }
            finally
            {
                iMFDEMasterDALNew = null;
            }
        }

        #endregion

        ///<summary>
        ///To delete the row containing primary key passed as parameter
        ///</summary>

        public bool DeleteMaster(object primaryKeyValue)
        {
            IDEMasterDALNew iMFDEMasterDALNEW = null;
            try
            {
                iMFDEMasterDALNEW = CreateDALInstance();
                // The DAL's own delete result is returned to the caller.
                return iMFDEMasterDALNEW.DeleteMaster(primaryKeyValue);
            }
            catch
            {
                throw;
            }
            finally
            {
                iMFDEMasterDALNEW = null;
            }
        }

        ///<summary>
        ///To get an instance or handle of the dataAccess object - MFDEMaster           
        ///</summary>
        private IDEMasterDALNew CreateDALInstance()
        {
            IDEMasterDALNew iMFDEMasterDALNew = null;
            MFDEMasterDALFactory dalFactory = null;
            try
            {
                dalFactory = new MFDEMasterDALFactory(this.dataLibrary);
                // This class uses the IDEMasterDALNew variant, which the factory provides through
                // GetMFDEMasterDALNew.
                iMFDEMasterDALNew = dalFactory.GetMFDEMasterDALNew(MFDEMasters.Distributor);
            }
            catch
            {
                throw;
            }
            finally
            {
                dalFactory = null;
            }
            return iMFDEMasterDALNew;
        }

    }
}
