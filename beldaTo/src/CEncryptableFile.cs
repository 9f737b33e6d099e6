namespace beldaTo
{
    /// <summary>
    /// Kinds of project files that can be encrypted, as listed in the project properties.
    /// </summary>
    internal class CEncryptableFile
    {
        public const int PROGRAM_FILE = 1;
        public const int INCLUDE_FILE = 2;
        public const int SYSTEM_FILE = 3;
        public const int OUTPUT_FILE = 4;
        public const int VISION_FILE = 5;
        public const int VISION_GUIDE_FILE = 6;
        public const int GUI_BUILDER = 7;
    }
}
