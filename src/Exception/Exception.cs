using System.Linq;

namespace Bralerio.AppServices.Exception
{
    /// <summary>
    /// The application's exception: it wraps a system error, or carries the errors that refused a
    /// row, each named with its field in the message.
    /// </summary>
    public class Exception : System.Exception
    {
        #region Constructor

        public Exception(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        public Exception(ErrorCollection errors)
            : base(string.Join(" ", errors.Select(error => error.Field + ": " + error.Message)))
        {
            this.Errors = errors;
        }

        #endregion

        public ErrorCollection Errors { get; private set; }
    }
}
