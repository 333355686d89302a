/*
 * Offers read, create, save and delete operations for Bonus master rows, each delegated to an
 * IDEMasterDAL that CreateDALInstance gets from a new MFDEMasterDALFactory for MFDEMasters.Bonus.
 * No DAL object is kept between calls, so every public method builds its own from the stored data
 * library. SaveMaster validates only those rows whose BonuID column is DBNull. Exceptions from the
 * factory or the DAL reach the caller unchanged, because each catch block rethrows with throw;.
 */
#region using

using System;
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
    public class BonusBL
    {
        /// <summary>
        /// This is the only state the class holds. It is handed to a new factory on every DAL
        /// request.
        /// </summary>
        private DataLib dataLibrary = null;
        #region constructor
        ///<summary>
        ///Constructor
        ///</summary>
        ///
        public BonusBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        ///<summary>
        ///To get Master Row
        ///</summary>

        #endregion
 
        public DataRow GetMasterRow(object bonusID)
        {
            IDEMasterDAL iMFDEMasterDAL = null;
            try
            {
                // Each call gets a fresh DAL object, so no DAL state carries over between calls.
                iMFDEMasterDAL = CreateDALInstance();
                return iMFDEMasterDAL.GetMasterRow(bonusID);
            }
            catch
            {
                // A bare throw; rethrows the same exception and keeps its original stack trace.
                throw;
            }
            finally
            {
                iMFDEMasterDAL = null;
            }
        }

        ///<summary>
        ///To get a NewRow
        ///</summary>
        public DataRow GetMasterRow()
        {
            IDEMasterDAL iMFDEMasterDAL = null;
            DataTable dataTable = null;
            DataRow newRow = null;
            try
            {
                if (newRow == null)
                {
                    iMFDEMasterDAL = CreateDALInstance();
                    // A blank row is obtained by asking the DAL for the row with a null key.
                    newRow = iMFDEMasterDAL.GetMasterRow(null);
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
                iMFDEMasterDAL = null;
                dataTable = null;
            }
        }

        ///<summary>
        ///To delete the row containing primary key passed as parameter
        ///</summary>

        public bool DeleteMaster(object bounsID)
        {
            IDEMasterDAL iMFDEMasterDAL = null;
            try
            {
                iMFDEMasterDAL = CreateDALInstance();
                // The bool result comes straight from the DAL's DeleteMaster.
                return iMFDEMasterDAL.DeleteMaster(bounsID);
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
        ///To save the row 
        ///</summary>
        public bool SaveMaster(DataRow bonusRow)
        {
            IDEMasterDAL iMFDEMasterDAL = null;
            try
            {
                iMFDEMasterDAL = CreateDALInstance();
                // The row must have a BonuID column, or the indexer throws ArgumentException
                // before anything is saved. A row whose BonuID is DBNull goes through
                // ValidateMaster first; a row that already has a value is saved directly. For
                // example, BonuID = DBNull is validated, while BonuID = 7 is not.
                if (bonusRow["BonuID"] == System.DBNull.Value)
                {
                    // If validation throws, the save below is skipped.
                    iMFDEMasterDAL.ValidateMaster(bonusRow);
                    return iMFDEMasterDAL.SaveMaster(bonusRow);
                }
                else
                {
                    return iMFDEMasterDAL.SaveMaster(bonusRow);
                }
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
        ///To get the list all primary key column values
        ///</summary>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDAL iMFDEMasterDAL = null;
            try
            {
                iMFDEMasterDAL = CreateDALInstance();
                // The sort column goes to the DAL unchanged, and the DAL decides the ordering.
                return iMFDEMasterDAL.GetMasterKeyData(sortColumn);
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
                // Each call builds a new factory over the stored data library and requests the
                // Bonus master DAL from it.
                iMFDEMasterDAL = dalFactory.GetMFDEMasterDAL(MFDEMasters.Bonus);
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
