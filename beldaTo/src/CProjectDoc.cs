namespace beldaTo
{
    /// <summary>
    /// Document types (IProjectDoc.DocType) of the project's documents.
    /// </summary>
    internal class CProjectDoc
    {
        public const int DTYPE_PROGRAM = 1;
        public const int DTYPE_RUNINC = 2;
        public const int DTYPE_POINTS = 3;
    }
}
