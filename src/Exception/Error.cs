namespace Bralerio.AppServices.Exception
{
    /// <summary>
    /// One error found in a row: its kind, its severity, a number, the field it concerns and the
    /// message for the user.
    /// </summary>
    public class Error
    {
        #region Constructor

        public Error(ErrorTypes errorType, SeverityTypes severity, int errorNumber, string field, string message)
        {
            this.ErrorType = errorType;
            this.Severity = severity;
            this.ErrorNumber = errorNumber;
            this.Field = field;
            this.Message = message;
        }

        #endregion

        public ErrorTypes ErrorType { get; private set; }

        public SeverityTypes Severity { get; private set; }

        public int ErrorNumber { get; private set; }

        public string Field { get; private set; }

        public string Message { get; private set; }
    }
}
