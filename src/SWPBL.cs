using System.Data;
using Bralerio.AppServices.DataAccess;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    // ///////////////////////////////////////////////////////////////
    // //Class Name :: SWPBL
    // //Class Category :: Business Logic
    // //Purpose :: Sales Withdrawal Plan creation and deletion.
    // //Module :: MF DEMaster 
    // ///////////////////////////////////////////////////////////////
    /// <summary>
    /// This class handles the SWP.
    /// </summary>
    public class SWPBL
    {
        //------- Class Level Variables ------// 
        private DataLib dataLibrary = null;
        public SWPBL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        //------- Class Level Variables ------// 

        #region Public Method
        
        /// <summary>
        /// This method is used to Get Master Row.		
        /// </summary>	
        /// <param name="swpID">*Key Value Row</param>
        /// <returns>Master Row</returns>
        public DataRow GetMasterRow(object swpID)
        {
            IDEMasterDALNew dal = null;
            try
            {
                dal = CreateDALInstance();
                return dal.GetMasterRow(swpID);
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
        /// <returns>DataRow</returns>
        public DataRow GetMasterRow()
        {
            IDEMasterDALNew dal = null;
            DataTable dt = null;
            DataRow row = null;
            try
            {
                // row is a local that starts as null, so the data layer is always called.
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
        /// <param name="swpID">*Primary Key Value Row of Master to be deleted</param>
        /// <returns>bool</returns>
        public bool DeleteMaster(object swpID)
        {
            IDEMasterDALNew dal = null;
            try
            {
                dal = CreateDALInstance();
                return dal.DeleteMaster(swpID);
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
        /// <param name="swpRow">ROW OBJECT</param>
        /// <returns>bool</returns>
        public bool SaveMaster(DataRow swpRow)
        {
            bool recordsSaved = false;
            SWP _swp=null;
            try
            {
                _swp = new SWP(dataLibrary);
                recordsSaved = _swp.SaveMaster(swpRow);
                return recordsSaved;
            }
            catch
            {
                throw;
            }
            finally
            {
                _swp = null;
            }
        }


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
        ///  This method is used to get LookUp View Data as dataset.	
        /// </summary>
        /// <param name="parameters">Parameters</param>
        /// <returns>DataSet</returns>
        public DataSet GetLookUpViewData(DBParameters parameters)
        {
            IDEMasterDALNew dal = null;
            try
            {
                dal = CreateDALInstance();
                return dal.GetLookUpViewData(parameters);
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
        /// <returns>IDEMasterDALNew</returns>
        private IDEMasterDALNew CreateDALInstance()
        {
            IDEMasterDALNew _dal = null;
            MFDEMasterDALFactory objectFactory = null;
            try
            {
                objectFactory = new MFDEMasterDALFactory(dataLibrary);
                _dal = objectFactory.GetMFDEMasterDALNew(Shared.VMGold.MF.MFDEMasters.SWPMaster);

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
