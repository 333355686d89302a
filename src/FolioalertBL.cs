/*
 * Business logic for the FolioAlert master that forwards key listing, row lookup, blank-row
 * creation, saving, deletion and lookup-view queries to an IDEMasterDALNew. CreateDALInstance
 * builds a new MFDEMasterDALFactory from the stored data library on every call and requests the
 * DAL for MFDEMasters.FolioAlert, so each public method works with its own DAL object. SaveMaster
 * makes no separate ValidateMaster call before handing the row to the DAL. Exceptions reach
 * callers unchanged.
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
    public class FolioAlertBL
    {
        /// <summary>
        /// This is the only field. Each factory built by CreateDALInstance receives it.
        /// </summary>
        private DataLib dataLibrary = null;
        #region constructor
        ///<summary>
        ///Constructor
        ///</summary>
        ///

        public FolioAlertBL(DataLib dataLib)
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
                // The sort column is passed through unchanged, and the returned table is the
                // DAL's.
                return iMFDEMasterDALNew.GetMasterKeyData(sortColumn);
            }
            catch
            {
                // A bare throw; rethrows the same exception with its stack trace.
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

        public DataRow GetMasterRow(object folioAlertID)
        {
            IDEMasterDALNew iMFDEMasterDALNEW = null;
            try
            {
                iMFDEMasterDALNEW = CreateDALInstance();
                // The key is forwarded as object. The DAL's GetMasterRow decides how it matches a
                // row.
                return iMFDEMasterDALNEW.GetMasterRow(folioAlertID);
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
                    // A blank FolioAlert row is obtained by requesting the row with a null key.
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
        public bool SaveMaster(DataRow folioAlertRow)
        {
            IDEMasterDALNew iMFDEMasterDALNew = null;
            try
            {
                iMFDEMasterDALNew = CreateDALInstance();
                // The row is handed to the DAL's SaveMaster as is, and its bool result is
                // returned.
                return iMFDEMasterDALNew.SaveMaster(folioAlertRow);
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
                // The DAL's delete result is returned unchanged.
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

        #region GetLookupView

        /// <summary>
        /// Sends the caller's DBParameters unchanged to the DAL's lookup-view query and returns the
        /// DataSet it produces. The DAL defines which parameters it expects.
        /// </summary>
        public DataSet GetLookUpViewData(DBParameters parameters)
        {
            IDEMasterDALNew iMFDEMasterDALNew = null;
            try
            {
                iMFDEMasterDALNew = CreateDALInstance();
                return iMFDEMasterDALNew.GetLookUpViewData(parameters);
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
        ///To get an instance or handle of the dataAccess object - MFDEMaster           
        ///</summary>
        private IDEMasterDALNew CreateDALInstance()
        {
            IDEMasterDALNew iMFDEMasterDALNew = null;
            MFDEMasterDALFactory dalFactory = null;
            try
            {
                dalFactory = new MFDEMasterDALFactory(this.dataLibrary);
                // The IDEMasterDALNew variant for the FolioAlert master is requested through
                // GetMFDEMasterDALNew.
                iMFDEMasterDALNew = dalFactory.GetMFDEMasterDALNew(MFDEMasters.FolioAlert);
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
