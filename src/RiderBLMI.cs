/*
 * Wraps rider master-data access. One IDEMasterDALExtended is obtained from the MI factory for the
 * RiderExtended entry on first use and kept for the life of the object. Every public method calls
 * CreateDALInstance before forwarding and handles failures the same way: application exceptions
 * are rethrown, and system exceptions are wrapped with a message naming the method. The key-less
 * GetMasterRow fetches a blank row from the DAL once, then builds later blank rows from that row's
 * table.
 */
using System;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.Exception;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.VMGold.MF;
using System.Data;


namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class RiderBLMI
    {
        #region Private Members

        /// <summary>
        /// Shared by all public methods. It is set once by CreateDALInstance and never reset.
        /// </summary>
        private IDEMasterDALExtended ideMasterDALExtended = null;

        private DataLib dataLibrary = null;

        /// <summary>
        /// Holds the most recent blank row; it is null until the first key-less GetMasterRow call.
        /// </summary>
        private DataRow riderNewRow = null;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// dataLibrary stays null with this constructor and is handed to the factory as null on
        /// first data access.
        /// </summary>
        public RiderBLMI()
        {
            ;
        }
        public RiderBLMI(DataLib dataLib)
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
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.RiderBL.GetMasterKeyData()" + sysExp.Message, sysExp);
            }
        }

        public DataRow GetMasterRow(object RiderID)
        {
            try
            {
                CreateDALInstance();
                // Each keyed lookup goes to the DAL. Keyed rows are not cached; only the blank row
                // below is.
                return ideMasterDALExtended.GetMasterRow(RiderID);
            }
            catch (Bralerio.AppServices.Exception.Exception exp)
            {
                throw exp;
            }
            catch (System.SystemException sysExp)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.RiderBL.GetMasterRow()" + sysExp.Message, sysExp);
            }

        }

        public DataRow GetMasterRow()
        {
            DataTable dtRider = null;

            try
            {
                // Example sequence: call 1 returns the DAL's row for a null key and stores it.
                // Call 2 returns a fresh NewRow of that row's table and stores that instead, so
                // values a caller set on row 1 do not appear in row 2.
                if (this.riderNewRow == null)
                {
                    CreateDALInstance();
                    this.riderNewRow = ideMasterDALExtended.GetMasterRow(null);
                }
                else
                {
                    dtRider = this.riderNewRow.Table;
                    this.riderNewRow = dtRider.NewRow();
                }
                return this.riderNewRow;
            }
            catch (Bralerio.AppServices.Exception.Exception exp)
            {
                throw exp;
            }
            catch (System.SystemException sysExp)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION Occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.RiderBL.GetMasterRow()" + sysExp.Message, sysExp);
            }
        }

        public bool SaveMaster(DataRow riderRow)
        {
            try
            {
                CreateDALInstance();
                // The save proceeds only after ValidateMaster returns; a throw from validation
                // skips SaveMaster.
                ideMasterDALExtended.ValidateMaster(riderRow);
                return ideMasterDALExtended.SaveMaster(riderRow);
            }
            catch (Bralerio.AppServices.Exception.Exception exp)
            {
                throw exp;
            }
            catch (System.SystemException sysExp)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.RiderBL.SaveMaster()" + sysExp.Message, sysExp);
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
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.RiderBL.DeleteMaster()" + sysExp.Message, sysExp);
            }
        }

        private void CreateDALInstance()
        {
            try
            {
                // Lazy creation: once set, the field is reused, so the factory runs at most once
                // per instance unless it throws, which leaves the field null for a retry.
                if (this.ideMasterDALExtended == null)
                {
                    this.ideMasterDALExtended = MIDEMasterDALFactory.GetDEMasterDALExtended(dataLibrary, MIDEMaster.RiderExtended);
                }
            }
            catch (Bralerio.AppServices.Exception.Exception exp)
            {
                throw exp;
            }
            catch (System.Exception sysExp)
            {
                throw new Bralerio.AppServices.Exception.Exception("SYSTEM exception occured in Bralerio.AppServices.BusinessLogic.VMGold.MI.RiderBL.CreateDALInstance() " + sysExp.Message, sysExp);
            }
        }
    }
}
