/*
 * Gives callers master-data access for NAV entries through one IDEMasterDALExtended. The MI
 * factory builds it for the NAVEntryExtended entry on first use, and the instance then keeps it.
 * Each public method first calls CreateDALInstance and then forwards to the DAL. Application
 * exceptions are rethrown; system exceptions are wrapped in an application exception whose message
 * names the method. The parameterless GetMasterRow keeps the last blank row it handed out and uses
 * that row's table to make the next one, so the DAL is asked for the schema only once per
 * instance.
 */
using System;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.Exception;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class NAVEntryBLMI
    {
        #region Private Members

        /// <summary>
        /// Null until the first call that needs data access, then reused by every public method for
        /// the life of the object.
        /// </summary>
        private IDEMasterDALExtended ideMasterDALExtended = null;

        private DataLib dataLibrary = null;

        /// <summary>
        /// Last blank row handed out by GetMasterRow(). Its Table supplies the columns for the next
        /// blank row.
        /// </summary>
        private DataRow NAVEntryNewRow = null;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// With this constructor dataLibrary stays null, and that null is what the factory receives
        /// on first data access.
        /// </summary>
        public NAVEntryBLMI()
        {
            ;
        }
        public NAVEntryBLMI(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }

        #endregion Constructor

        public DataTable GetMasterKeyData(string sortColumn)
        {
            try
            {
                CreateDALInstance();
                return ideMasterDALExtended.GetMasterKeyData(sortColumn);
            }
            catch (Bralerio.AppServices.Exception.Exception exp)
            {
                throw exp;
            }
            catch (System.SystemException sysExp)
            {
                // Only SystemException subclasses are wrapped. Any other exception type that is
                // not the application exception leaves this method unchanged.
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.NAVEntryBL.GetMasterKeyData()" + sysExp.Message, sysExp);
            }
        }

        public DataRow GetMasterRow(object NAVEntryID)
        {
            try
            {
                CreateDALInstance();
                return ideMasterDALExtended.GetMasterRow(NAVEntryID);
            }
            catch (Bralerio.AppServices.Exception.Exception exp)
            {
                throw exp;
            }
            catch (System.SystemException sysExp)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.NAVEntryBL.GetMasterRow()" + sysExp.Message, sysExp);
            }

        }

        public DataRow GetMasterRow()
        {
            DataTable dtNAVEntry = null;

            try
            {
                // On the first call the DAL is asked for the row of a null key, and the result is
                // cached. Later calls skip the DAL entirely.
                if (this.NAVEntryNewRow == null)
                {
                    CreateDALInstance();
                    this.NAVEntryNewRow = ideMasterDALExtended.GetMasterRow(null);
                }
                else
                {
                    dtNAVEntry = this.NAVEntryNewRow.Table;
                    // DataTable.NewRow returns a detached row with the table's columns and default
                    // values, not yet added to the table. The field then points at this new row,
                    // so each call yields a distinct row.
                    this.NAVEntryNewRow = dtNAVEntry.NewRow();
                }
                return this.NAVEntryNewRow;
            }
            catch (Bralerio.AppServices.Exception.Exception exp)
            {
                throw exp;
            }
            catch (System.SystemException sysExp)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION Occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.NAVEntryBL.GetMasterRow()" + sysExp.Message, sysExp);
            }
        }

        public bool SaveMaster(DataRow NAVEntryRow)
        {
            try
            {
                CreateDALInstance();
                // Validation runs before the save. If ValidateMaster throws, SaveMaster is never
                // reached and the exception goes to the handlers below.
                ideMasterDALExtended.ValidateMaster(NAVEntryRow);
                return ideMasterDALExtended.SaveMaster(NAVEntryRow);
            }
            catch (Bralerio.AppServices.Exception.Exception exp)
            {
                throw exp;
            }
            catch (System.SystemException sysExp)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.NAVEntryBL.SaveMaster()" + sysExp.Message, sysExp);
            }
        }

        public bool DeleteMaster(object primaryKeyValue)
        {
            try
            {
                CreateDALInstance();
                return ideMasterDALExtended.DeleteMaster(primaryKeyValue);
            }
            catch (Bralerio.AppServices.Exception.Exception exp)
            {
                throw exp;
            }
            catch (System.SystemException sysExp)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.NAVEntryBL.DeleteMaster()" + sysExp.Message, sysExp);
            }
        }

        private void CreateDALInstance()
        {
            try
            {
                // The factory runs only while the field is null. If it throws, the field stays
                // null and the next public call tries again.
                if (this.ideMasterDALExtended == null)
                {
                    this.ideMasterDALExtended = MIDEMasterDALFactory.GetDEMasterDALExtended(dataLibrary, MIDEMaster.NAVEntryExtended);
                }
            }
            catch (Bralerio.AppServices.Exception.Exception exp)
            {
                throw exp;
            }
            catch (System.Exception sysExp)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM exception occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.NAVEntryBL.CreateDALInstance() " + sysExp.Message, sysExp);
            }
        }
    }
}
