using System.Collections.Generic;

namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// Column names and the values a lookup view's rows must hold in them.
    /// </summary>
    public class DBParameters : Dictionary<string, object>
    {
    }
}
