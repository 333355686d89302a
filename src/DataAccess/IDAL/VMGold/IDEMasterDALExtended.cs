using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold
{
    /// <summary>
    /// Data access for one master table, with its lookup view.
    /// </summary>
    public interface IDEMasterDALExtended : IDEMasterDAL
    {
        /// <summary>
        /// The rows whose columns hold each parameter's value (all rows when there are none).
        /// </summary>
        DataSet GetLookUpViewData(DBParameters parameters);
    }
}
