/*
 * Exposes Dividend master operations (row lookup, blank-row creation, deletion, saving and key
 * listing), each delegated to an IDEMasterDAL that CreateDALInstance gets from a new
 * MFDEMasterDALFactory for MFDEMasters.Dividend. Only the data library is kept between calls, and
 * every public method builds its own DAL object. SaveMaster runs ValidateMaster only when the
 * row's DiviID column is DBNull. Exceptions are rethrown with throw;, so callers see the original
 * exception.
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
    public class DividendBL
    {
        /// <summary>
        /// Held for CreateDALInstance, which passes it to a new factory on every call.
        /// </summary>
        private DataLib dataLibrary = null;
        #region constructor
        ///<summary>
        ///Constructor
        ///</summary>
        ///
        public DividendBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        ///<summary>
        ///To get Master Row
        ///</summary>

        #endregion
 
        public DataRow GetMasterRow(object dividendID)
        {
            IDEMasterDAL iMFDEMasterDAL = null;
            try
            {
                // A fresh DAL object is built for this lookup. Nothing is cached between calls.
                iMFDEMasterDAL = CreateDALInstance();
                return iMFDEMasterDAL.GetMasterRow(dividendID);
            }
            catch
            {
                // Rethrows the original exception without wrapping it.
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
            DataRow newRow = null;
            DataTable dataTable = null;
            try
            {
                if (newRow == null)
                {
                    iMFDEMasterDAL = CreateDALInstance();
                    // The blank row comes from the DAL's GetMasterRow when it is given a null key.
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

        public bool DeleteMaster(object dividendID)
        {
            IDEMasterDAL iMFDEMasterDAL = null;
            try
            {
                iMFDEMasterDAL = CreateDALInstance();
                // The bool result comes directly from the DAL's DeleteMaster.
                return iMFDEMasterDAL.DeleteMaster(dividendID);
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
        public bool SaveMaster(DataRow dividendRow)
        {
            IDEMasterDAL iMFDEMasterDAL = null;
            try
            {
                iMFDEMasterDAL = CreateDALInstance();
                // Reading DiviID throws ArgumentException if the row has no such column. A DBNull
                // value sends the row through ValidateMaster before saving, while a row that
                // already holds an id skips validation. For example, DiviID = DBNull is validated,
                // while DiviID = 12 is saved directly.
                if (dividendRow["DiviID"] == System.DBNull.Value)
                {
                    // A throw from validation prevents the save below.
                    iMFDEMasterDAL.ValidateMaster(dividendRow);
                    return iMFDEMasterDAL.SaveMaster(dividendRow);
                }
                else
                {
                    return iMFDEMasterDAL.SaveMaster(dividendRow);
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
                // The sort column is forwarded unchanged, and the DAL decides the ordering.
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
                // A new factory is built over the stored data library and asked for the Dividend
                // master DAL.
                iMFDEMasterDAL = dalFactory.GetMFDEMasterDAL(MFDEMasters.Dividend);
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
