namespace beldaTo
{
    /// <summary>
    /// Result codes of the IDE's calls; every other value is an error number of the controller or
    /// of the process server.
    /// </summary>
    internal static class CErrorCodes
    {
        public const int NoError = 0;
    }
}
