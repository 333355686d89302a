/*
 * Gives callers read, create, save and delete access to Agency master records by forwarding each
 * call to an extended master data-access object that MIDEMasterDALFactory builds for the Agency
 * master. Every public method first calls CreateDALInstance, which creates that object once per
 * instance and keeps it in a field, so later calls reuse it. The parameterless GetMasterRow hands
 * out blank rows: it fetches the first one from the data layer and derives later ones from that
 * row's table. Errors of the application's own Exception type are rethrown, and SystemException
 * errors are wrapped in that type with a message naming the method.
 */
using System;
using System.Data;
using Bralerio.AppServices.Exception;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class AgencyBL
    {
        #region member variables

        /// <summary>
        /// Created lazily by CreateDALInstance and shared by every public method. It stays null
        /// until the first call on this instance.
        /// </summary>
        private IDEMasterDALExtended ideMasterDALExtended = null;
        /// <summary>
        /// Handed to the factory when the DAL is first created. It is null when the parameterless
        /// constructor was used.
        /// </summary>
        private DataLib dataLibrary = null;

           //DataRow Instance
        private DataRow AgencyNewRow = null;
        #endregion


       #region Constructor
        
        /// <summary>
        /// Leaves dataLibrary null, so the factory later receives null as its data library.
        /// </summary>
        public AgencyBL()
		{
		}
		/// <summary>
		/// Only stores the data library. The DAL itself is not built until the first public method
		/// call.
		/// </summary>
		public AgencyBL(DataLib dataLib)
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
                // Must run before the field is read, because the DAL field is null until
                // CreateDALInstance first succeeds on this instance.
                this.CreateDALInstance();
                // The sort column is passed through unchanged. The contents and ordering of the
                // returned table come from the DAL.
                return ideMasterDALExtended.GetMasterKeyData(sortColumn);
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (System.SystemException systemException)
            {
                // A SystemException is turned into the application's Exception, with the method
                // name placed before the original message and the original kept as the inner
                // exception. Exceptions of any type that matches neither catch clause pass through
                // unwrapped.
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.AgencyBL.GetMasterKeyData()" + systemException.Message, systemException);
            }
        }

        /// <summary>
        /// To fetch master row based on primary key column 
        /// </summary>
        /// <param name="AgencyID"></param>
        /// <returns>DataRow</returns>
        public DataRow GetMasterRow(object AgencyID)
        {
            try
            {
                this.CreateDALInstance();
                // The key is typed as object, so whatever key type the DAL accepts can be passed.
                // What comes back when no row matches is up to the DAL.
                return ideMasterDALExtended.GetMasterRow(AgencyID);
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (System.SystemException systemException)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.AgencyBL.GetMasterRow()" + systemException.Message, systemException);
            }
        }
        
        //Create a function to return a new row with default columns
        public DataRow GetMasterRow()
        {
            DataTable AgencyTable = null;
            try
            {
                // On the first call no row is cached yet, so the DAL is asked for a row with a
                // null key. That row is the blank row this method hands out.
                if (this.AgencyNewRow == null)
                {
                    this.CreateDALInstance();
                    // If the DAL returns null, the field stays null and the next call goes to the
                    // DAL again.
                    this.AgencyNewRow = ideMasterDALExtended.GetMasterRow(null);
                }
                else
                {
                    AgencyTable = this.AgencyNewRow.Table;
                    // Later calls build a new row from the cached row's table, with the same
                    // columns and column defaults, without another DAL call; the row is not added
                    // to the table. For example, call one returns row A from the DAL, call two
                    // returns B = A.Table.NewRow(), and call three returns C from that same table.
                    this.AgencyNewRow = AgencyTable.NewRow();
                }
                return this.AgencyNewRow;
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (System.SystemException systemException)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION Occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.AgencyBL.GetMasterRow()" + systemException.Message, systemException);
            }
        }
        
        /// <summary>
        /// To save the supplied row in the DataBase
        /// </summary>
        /// <param name="AgencyRow"></param>
        /// <returns>bool</returns>
        public bool SaveMaster(DataRow AgencyRow)
        {
            try
            {
                CreateDALInstance();
                // Validation runs before every save. If ValidateMaster throws, SaveMaster is never
                // reached.
                ideMasterDALExtended.ValidateMaster(AgencyRow);
                return ideMasterDALExtended.SaveMaster(AgencyRow);
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (System.SystemException systemException)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.AgencyBL.SaveMaster()" + systemException.Message, systemException);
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
                // The bool result comes straight from the DAL's DeleteMaster.
                return ideMasterDALExtended.DeleteMaster(primaryKeyValue);
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (System.SystemException systemException)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.AgencyBL.DeleteMaster()" + systemException.Message, systemException);
            }
        }

        #endregion 

        #region private methods
        //Create an local instance of DataAccess Layer
        private void CreateDALInstance()
        {
                try
                {
                    // The null check means the DAL is built once per instance, and every later
                    // call returns immediately.
                    if (this.ideMasterDALExtended == null)
                    {
                        ideMasterDALExtended = MIDEMasterDALFactory.GetDEMasterDALExtended(dataLibrary, Bralerio.Shared.VMGold.MF.MIDEMaster.Agency);
                    }
                }
                catch (Bralerio.AppServices.Exception.Exception exception)
                {
                    throw exception;
                }
                catch (System.Exception systemException)
                {
                    // This clause catches every exception type, not only SystemException, so a
                    // factory failure always reaches callers as the application's Exception.
                    throw new Bralerio.AppServices.Exception.Exception("SYSTEM exception occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.AgencyBL.CreateDALInstance() " + systemException.Message, systemException);
                }
        }
        #endregion
    }
}
