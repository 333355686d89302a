namespace Bralerio.AppServices.Exception
{
    /// <summary>
    /// The kinds of Error.
    /// </summary>
    public enum ErrorTypes
    {
        Validation,
        VALIDATION_ERROR
    }
}
