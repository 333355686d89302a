/*
 * Wraps the CommissionBill master in a business layer that forwards key listing, row lookup,
 * blank-row creation, validated saves and deletes to an extended master DAL obtained from
 * MIDEMasterDALFactory. CreateDALInstance fills the DAL field the first time any public method
 * runs, and every later call on the same instance reuses it. The parameterless GetMasterRow keeps
 * the last blank row it handed out in a field and makes further blank rows from that row's table.
 * Application exceptions are rethrown, and SystemException errors are wrapped in the application's
 * Exception along with the method name.
 */
using System;
using System.Data;
using Bralerio.AppServices.Exception;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class CommissionBillBLMI
    {
        #region member variables

        /// <summary>
        /// Null until CreateDALInstance first runs. After that it is the single DAL that all public
        /// methods on this instance share.
        /// </summary>
        private IDEMasterDALExtended ideMasterDALExtended = null;
        /// <summary>
        /// Passed to MIDEMasterDALFactory. It remains null if the parameterless constructor was
        /// used.
        /// </summary>
        private DataLib dataLibrary = null;

           //DataRow Instance
        private DataRow commBillNewRow = null;
        #endregion


       #region Constructor
        
        /// <summary>
        /// Does not set dataLibrary, so a later DAL creation receives null for it.
        /// </summary>
        public CommissionBillBLMI()
		{
		}
		/// <summary>
		/// Stores the data library only. DAL creation is deferred to the first public call.
		/// </summary>
		public CommissionBillBLMI(DataLib dataLib)
		{
			this.dataLibrary = dataLib;
		}

        #endregion

        #region IDEMaster Members
        /// <summary>
        /// To fetch master key data 
        /// </summary>
        /// <param name="sortColumn"></param>
        /// <returns>DataTable</returns>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            try
            {
                // Ensures the shared DAL field is filled before it is used on the next line.
                this.CreateDALInstance();
                return ideMasterDALExtended.GetMasterKeyData(sortColumn);
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (System.SystemException systemException)
            {
                // The original SystemException becomes the inner exception, and its message is
                // appended after the method name.
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.CommissionBillBL.GetMasterKeyData()" + systemException.Message, systemException);
            }
        }

        /// <summary>
        /// To fetch master row based on primary key column 
        /// </summary>
        /// <param name="CommBillID"></param>
        /// <returns>DataRow</returns>
        public DataRow GetMasterRow(object CommBillID)
        {
            try
            {
                this.CreateDALInstance();
                // What is returned for a key with no matching row is decided by the DAL.
                return ideMasterDALExtended.GetMasterRow(CommBillID);
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (System.SystemException systemException)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.CommissionBillBL.GetMasterRow()" + systemException.Message, systemException);
            }
        }
        
        //Create a function to return a new row with default columns
        public DataRow GetMasterRow()
        {
            DataTable commBillTable = null;
            try
            {
                // When no blank row has been handed out yet, or the DAL last returned null, a
                // fresh one is requested from the DAL using a null key.
                if (this.commBillNewRow == null)
                {
                    this.CreateDALInstance();
                    // The returned row is cached, so later calls can derive new rows from its
                    // table.
                    this.commBillNewRow = ideMasterDALExtended.GetMasterRow(null);
                }
                else
                {
                    commBillTable = this.commBillNewRow.Table;
                    // A new row from the cached row's table has the same schema and column
                    // defaults and is not added to the table. The field is then replaced, so each
                    // call returns a different row object: first from the DAL, then
                    // A.Table.NewRow(), and so on.
                    this.commBillNewRow = commBillTable.NewRow();
                }
                return this.commBillNewRow;
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (System.SystemException systemException)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION Occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.CommissionBillBL.GetMasterRow()" + systemException.Message, systemException);
            }
        }
        
        /// <summary>
        /// To save the supplied row in the DataBase
        /// </summary>
        /// <param name="commBillRow"></param>
        /// <returns>bool</returns>
        public bool SaveMaster(DataRow commBillRow)
        {
            try
            {
                CreateDALInstance();
                // Validation precedes every save. A throw from ValidateMaster means nothing is
                // saved.
                ideMasterDALExtended.ValidateMaster(commBillRow);
                return ideMasterDALExtended.SaveMaster(commBillRow);
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (System.SystemException systemException)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.CommissionBillBL.SaveMaster()" + systemException.Message, systemException);
            }
        }

        /// <summary>
        /// To delete master row based on primary key column 
        /// </summary>
        /// <param name="primaryKeyValue"></param>
        /// <returns>bool</returns>
        public bool DeleteMaster(object primaryKeyValue)
        {
            try
            {
                CreateDALInstance();
                // Returns whatever bool the DAL reports for the delete.
                return ideMasterDALExtended.DeleteMaster(primaryKeyValue);
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (System.SystemException systemException)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.CommissionBillBL.DeleteMaster()" + systemException.Message, systemException);
            }
        }

        #endregion 

        #region private methods
        //Create an local instance of DataAccess Layer
        private void CreateDALInstance()
        {
                try
                {
                    // The DAL object is created only when the field is still null, once per
                    // instance.
                    if (this.ideMasterDALExtended == null)
                    {
                        ideMasterDALExtended = MIDEMasterDALFactory.GetDEMasterDALExtended(dataLibrary, Bralerio.Shared.VMGold.MF.MIDEMaster.CommissionBill);
                    }
                }
                catch (Bralerio.AppServices.Exception.Exception exception)
                {
                    throw exception;
                }
                catch (System.Exception systemException)
                {
                    // Catches all exception types, so any failure while building the DAL reaches
                    // callers as the application's Exception.
                    throw new Bralerio.AppServices.Exception.Exception("SYSTEM exception occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.CommissionBillBL.CreateDALInstance() " + systemException.Message, systemException);
                }
        }
        #endregion
    }
}
