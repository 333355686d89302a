/*
 * Handles FundClass master rows, passing row lookup, blank-row creation, deletion, validated saves
 * and key listing to an IDEMasterDAL. CreateDALInstance builds a new MFDEMasterDALFactory from the
 * stored data library each time and requests the DAL for MFDEMasters.FundClass, so no DAL object
 * is kept between calls. Every save is preceded by ValidateMaster. Exceptions from the factory or
 * the DAL reach the caller unchanged.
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
    public class FundClassBL
    {
        /// <summary>
        /// This is the class's only state. CreateDALInstance reads it on every call.
        /// </summary>
        private DataLib dataLibrary = null;
        #region constructor

        public FundClassBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #endregion

        #region GetMasterRow
        ///<summary>
        ///To get Master Row
        ///</summary>

        public DataRow GetMasterRow(object fundClassID)
        {
            IDEMasterDAL iMFDEMasterDAL = null;
            try
            {
                // A new DAL object is created for this lookup rather than reused.
                iMFDEMasterDAL = CreateDALInstance();
                return iMFDEMasterDAL.GetMasterRow(fundClassID);
            }
            catch
            {
                // A bare throw; keeps the original exception and stack trace.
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
                    // A blank FundClass row is requested from the DAL by passing a null key.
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

        #endregion

        ///<summary>
        ///To delete the row containing primary key passed as parameter
        ///</summary>

        public bool DeleteMaster(object fundClassID)
        {

            IDEMasterDAL iMFDEMasterDAL = null;
            try
            {
                iMFDEMasterDAL = CreateDALInstance();
                // The bool result comes straight from the DAL's DeleteMaster.
                return iMFDEMasterDAL.DeleteMaster(fundClassID);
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
        public bool SaveMaster(DataRow fundClassRow)
        {

            IDEMasterDAL iMFDEMasterDAL = null;
            try
            {
                iMFDEMasterDAL = CreateDALInstance();
                // Validation runs on every row before saving. If it throws, SaveMaster is not
                // reached.
                iMFDEMasterDAL.ValidateMaster(fundClassRow);
                return iMFDEMasterDAL.SaveMaster(fundClassRow);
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
                // The factory is asked for the plain IDEMasterDAL for the FundClass master.
                iMFDEMasterDAL = dalFactory.GetMFDEMasterDAL(MFDEMasters.FundClass);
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
