using System.Data;
using Bralerio.AppServices.DataAccess;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    ////////////////////////////////////////////////////////////////
    //Class Name :: SubBrokCateRuleBL
    //Class Category :: Business Logic
    //Purpose ::  To Create Sub Broker Category Rule.
    //Module :: MF DEMaster 
    ////////////////////////////////////////////////////////////////
    
    /// <summary>
    /// This class handles the Sub Broker Category Rule.
    /// </summary>
    public class SubBrokCateRuleBL
    {
        //------- Class Level Variables ------// 
        private DataLib dataLibrary = null;
        public SubBrokCateRuleBL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        //------- Class Level Variables ------// 

        #region Public Method
        
        /// <summary>
        /// This method is used to Get Master Row.		
        /// </summary>	
        /// <param name="subBrokID">*Key Value Row</param>
        /// <returns>Master Row</returns>
        public DataRow GetMasterRow(object subBrokID)
        {
            IDEMasterDAL dal = null;
            try
            {
                dal = CreateDALInstance();             
                return dal.GetMasterRow(subBrokID);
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
            IDEMasterDAL dal = null;
            DataRow row = null;
            DataTable dt = null;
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


        /// <summary>
        /// This method is used to Delete Master.		
        /// </summary>	
        /// <param name="subBrokID">*Primary Key Value Row of Master to be deleted</param>
        /// <returns>bool</returns>
        public bool DeleteMaster(object subBrokID)
        {
            IDEMasterDAL dal = null;
            try
            {
                dal = CreateDALInstance();                
                return dal.DeleteMaster(subBrokID);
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
        /// This method is used to Save Master.		
        /// </summary>	
        /// <param name="subBrokRow">ROW OBJECT</param>
        /// <returns>bool</returns>
        public bool SaveMaster(DataRow subBrokRow)
        {
            IDEMasterDAL dal = null;
            try
            {
                dal = CreateDALInstance();   
                return dal.SaveMaster(subBrokRow); 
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
        /// This method is used to Get Master Key Data.		
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDAL dal = null;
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
        #endregion Public Method

        #region Private Method

        /// <summary>
        /// This method is used to CreateDALInstance.
        /// </summary>
        /// <returns>IDEMasterDAL</returns>
        private IDEMasterDAL CreateDALInstance()
        {
            IDEMasterDAL _dal = null;
            MFDEMasterDALFactory objectFactory = null;
            try
            {
                objectFactory = new MFDEMasterDALFactory(dataLibrary);
                _dal = objectFactory.GetMFDEMasterDAL(Shared.VMGold.MF.MFDEMasters.SubBrokCateRule);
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
