namespace beldaTo
{
    /// <summary>
    /// File type codes of the New File dialog and CProject.NewFileFromGUI.
    /// </summary>
    internal class CFileTypes
    {
        public const int ecProgram = 1;
        public const int ecInclude = 2;
        public const int ecPoint = 3;
        public const int ecForce = 8;
    }
}
