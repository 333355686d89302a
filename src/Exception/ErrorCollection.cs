using System.Collections.ObjectModel;

namespace Bralerio.AppServices.Exception
{
    /// <summary>
    /// The errors found in one row, handed on together in an Exception.
    /// </summary>
    public class ErrorCollection : Collection<Error>
    {
    }
}
