using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold
{
    /// <summary>
    /// Data access for one master or plan table, with its lookup view.
    /// </summary>
    public interface IDEMasterDALNew
    {
        DataTable GetMasterKeyData(string sortColumn);

        DataRow GetMasterRow(object primaryKeyValue);

        bool SaveMaster(DataRow masterRow);

        bool DeleteMaster(object primaryKeyValue);

        bool ValidateMaster(DataRow masterRow);

        DataSet GetLookUpViewData(DBParameters parameters);
    }
}
