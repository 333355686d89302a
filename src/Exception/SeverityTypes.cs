namespace Bralerio.AppServices.Exception
{
    /// <summary>
    /// How grave an Error is.
    /// </summary>
    public enum SeverityTypes
    {
        Critical,
        EXCEPTION
    }
}
