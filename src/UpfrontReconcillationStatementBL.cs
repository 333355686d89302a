using System.Data;
using Bralerio.AppServices.DataAccess;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    // ///////////////////////////////////////////////////////////////
    // //Class Name :: UpfrontReconcillationStatementBL
    // //Class Category :: Business Logic
    // //Purpose :: Upfront Reconcillation Statement creation and deletion.
    // //Module :: MF DEMaster 
    // ///////////////////////////////////////////////////////////////
    
    /// <summary>
    /// This class handles the Upfront Reconcillation Statement.
    /// </summary>
    public class UpfrontReconcillationStatementBL
    {
        //------- Class Level Variables ------// 
        private DataLib dataLibrary = null;
        public UpfrontReconcillationStatementBL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        //------- Class Level Variables ------// 

        #region Public Method

        /// <summary>
        /// This method is used to Get Master Key Data.		
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDALNew dal = null;
            try
            {
                dal = CreateDALInstance();                
                return dal.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// This method is used to Get Master Row.		
        /// </summary>	
        /// <param name="statementID">*Key Value Row</param>
        /// <returns>Master Row</returns>
        public DataRow GetMasterRow(object statementID)
        {
            IDEMasterDALNew dal = null;
            try
            {
                dal = CreateDALInstance();             
                return dal.GetMasterRow(statementID);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }    

        }

        /// <summary>
        /// This method is used to Get Master Row.		
        /// </summary>		
        /// <returns>Master Row</returns>
        public DataRow GetMasterRow()
        {
            IDEMasterDALNew dal = null;
            DataTable dt = null;
            DataRow row = null;
            try
            {
                // row is a local that starts as null, so a new handler is always created.
                if (row == null)
                {
                    dal = CreateDALInstance();
                    row = dal.GetMasterRow(null);
                }
                else
                {
                    dt = row.Table;
                    row = dt.NewRow();
                }
                return row;
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
                dt = null;
            }
        }
        #endregion Public Method
        
        /// <summary>
        /// This method is used to Save Master.		
        /// </summary>	
        /// <param name="upfrontReconcillationRow">ROW OBJECT</param>
        /// <returns>bool</returns>
        public bool SaveMaster(DataRow upfrontReconcillationRow)
        {
            IDEMasterDALNew dal = null;
            try
            {
                dal = CreateDALInstance();
                return dal.SaveMaster(upfrontReconcillationRow);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        ///  This method is used to Delete Master.
        /// </summary>
        /// <param name="deleteParameters">*Primary Key Value Row of Master to be deleted</param>
        /// <returns>bool</returns>
        public bool DeleteMaster(object deleteParameters)
        {
            IDEMasterDALNew dal = null;
            try
            {
                dal = CreateDALInstance();
                return dal.DeleteMaster(deleteParameters);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null; 
            }
        }

     
        #region Private Method

        /// <summary>
        /// This method is used to CreateDALInstance.
        /// </summary>
        /// <returns>IDEMasterDALNew</returns>
        private IDEMasterDALNew CreateDALInstance()
        {
            IDEMasterDALNew _dal = null;
            MFDEMasterDALFactory objectFactory = null;
            try
            {
                objectFactory = new MFDEMasterDALFactory(dataLibrary);
                _dal = objectFactory.GetMFDEMasterDALNew(Shared.VMGold.MF.MFDEMasters.UpfrontReconcillationStatement);
            }
            catch
            {
                throw;
            }
            finally
            {
                objectFactory = null;
            }
            return _dal;
        }
        #endregion Private Method        
    }
}
