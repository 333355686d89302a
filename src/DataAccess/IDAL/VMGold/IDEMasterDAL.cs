using System.Data;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold
{
    /// <summary>
    /// Data access for one master table: its key list, its rows, their saving, deleting and
    /// validation.
    /// </summary>
    public interface IDEMasterDAL
    {
        /// <summary>
        /// The key (and the sort column) of every row, ordered by the sort column.
        /// </summary>
        DataTable GetMasterKeyData(string sortColumn);

        /// <summary>
        /// The row with that key, or null when there is none; a null key gives a new, detached
        /// row with a DBNull key.
        /// </summary>
        DataRow GetMasterRow(object primaryKeyValue);

        /// <summary>
        /// Inserts a row with a DBNull key and writes its new key back, or updates the row with
        /// that key; true when a row was written.
        /// </summary>
        bool SaveMaster(DataRow masterRow);

        /// <summary>
        /// True when a row was deleted.
        /// </summary>
        bool DeleteMaster(object primaryKeyValue);

        /// <summary>
        /// Throws the application Exception naming every required column the row leaves empty;
        /// false when there is none.
        /// </summary>
        bool ValidateMaster(DataRow masterRow);
    }
}
