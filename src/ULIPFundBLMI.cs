using System;
using System.Data;
using Bralerio.AppServices.DataAccess;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    // ///////////////////////////////////////////////////////////////
    // //Class Name :: ULIPFundBLMI
    // //Purpose ::  TO manage ULIPFundBLMI data
    // //Module :: DEMaster
    // ///////////////////////////////////////////////////////////////

    /// <summary>
    /// This class holds the methods to manage ULIPFundBLMI data
    /// </summary>
    public class ULIPFundBLMI
    {
        //------- Class Level Variables ------//     
        private IDEMasterDALExtended iDEMasterDALExtended = null;
        private DataLib dataLibrary = null;
        private DataRow ulipFundNewRow = null;

        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ULIPFundBLMI()
        {

        }//End Constructor Method

        public ULIPFundBLMI(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }//End Constructor Method
        #endregion

        #region Public Methods
        //------------- GetMasterKeyData -------------------//


        /// <summary>
        /// To get ULIPFundBLMI Master Keys
        /// </summary>
        /// <param name="sortColumn"></param>
        /// <returns>Datatable</returns>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            try
            {
                CreateDALInstance();
                return iDEMasterDALExtended.GetMasterKeyData(sortColumn);
            }
            catch (Bralerio.AppServices.Exception.Exception ce)
            {
                throw ce;
            }
            catch (SystemException se)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.ULIPFundBL.GetMasterKeyData()" + se.Message, se);
            }
        }//End of GetMasterKeyData Method


        //------------- GetMasterRow -------------------//
        /// <summary>
        /// To Get the ULIPFundMI New Master Record
        /// </summary>
        /// <returns>Datarow</returns>
        public DataRow GetMasterRow()
        {
            DataTable tbl = null;
            try
            {
                // The cached row is kept per instance, so a new instance always goes back to the
                // data layer.
                if (this.ulipFundNewRow == null)
                {
                    CreateDALInstance();
                    this.ulipFundNewRow = this.iDEMasterDALExtended.GetMasterRow(null);
                }
                else
                {
                    tbl = this.ulipFundNewRow.Table;
                    this.ulipFundNewRow = tbl.NewRow();
                }
                return this.ulipFundNewRow;
            }
            catch (Bralerio.AppServices.Exception.Exception ce)
            {
                throw ce;
            }
            catch (SystemException se)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION Occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.ULIPFundBL.GetMasterRow()" + se.Message, se);
            }
        }//End of GetMasterRow Method


        //------------- GetMasterRow -------------------//
        /// <summary>
        /// To Get the ULIPFundBLMI Master Record
        /// </summary>
        /// <param name="fundID"></param>
        /// <returns></returns>
        public DataRow GetMasterRow(object fundID)
        {
           
            try
            {
                // Creates the handler only on first use and reuses it afterwards.
                CreateDALInstance();
                return iDEMasterDALExtended.GetMasterRow(fundID);
            }
            catch (Bralerio.AppServices.Exception.Exception ce)
            {
                throw ce;
            }
            catch (SystemException se)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.ULIPFundBL.GetMasterRow()" + se.Message, se);
            }
        }//End of GetMasterRow Method
        
        //------------- SaveMaster -------------------//
        /// <summary>
        /// To Save the ULIPFundBLMI record to the database
        /// </summary>
        /// <param name="ulipFundRow"></param>
        /// <returns></returns>
        public bool SaveMaster(DataRow ulipFundRow)
        {
            
            bool isValidate = false;
            try
            {
                CreateDALInstance();
                isValidate = iDEMasterDALExtended.ValidateMaster(ulipFundRow);
                if (isValidate)
                {
                    return false;
                }
                else
                {
                    return iDEMasterDALExtended.SaveMaster(ulipFundRow);
                }
            }
            catch (Bralerio.AppServices.Exception.Exception ce)
            {
                throw ce;
            }
            catch (SystemException se)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.ULIPFundBL.SaveMaster()" + se.Message, se);
            }


        }//End of SaveMaster Method

        //------------- DeleteMaster -------------------//
        /// <summary>
        /// To Delete the ULIPFundBLMI Master Record
        /// </summary>
        /// <param name="primaryKeyValue"></param>
        /// <returns></returns>
        public bool DeleteMaster(object primaryKeyValue)
        {

            try
            {
                // Deletes by primary key through the cached handler.
                CreateDALInstance();
                return iDEMasterDALExtended.DeleteMaster(primaryKeyValue);
            }
            catch (Bralerio.AppServices.Exception.Exception ce)
            {
                throw ce;
            }
            catch (SystemException se)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.ULIPFundBL.DeleteMaster()" + se.Message, se);
            }

        }//End of DeleteMaster Method
        #endregion

        #region Private Methods
        //------------- CreateDALInstance -------------------//
        /// <summary>
        /// This method gets the IDEMasterDALExtended data handler instance for
        /// ULIPFundMI 
        /// </summary>
        private void CreateDALInstance()
        {
            try
            {
                if (iDEMasterDALExtended == null)
                {
                    // The static factory takes the data library and the MiULIPFundMaster key.
                    iDEMasterDALExtended = AppServices.DataAccess.DALFactory.VMGold.MF.MIDEMasterDALFactory.GetDEMasterDALExtended(this.dataLibrary, Shared.VMGold.MF.MIDEMaster.MiULIPFundMaster);
                    return;
                }
            }
            catch (Bralerio.AppServices.Exception.Exception ce)
            {
                throw ce;
            }
            catch (System.Exception err)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM exception occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.ULIPFundMasterCreateDALInstance() " + err.Message, err);

            }
        }//End of CreateDALInstance Method
        #endregion

    }//End of Class
}
