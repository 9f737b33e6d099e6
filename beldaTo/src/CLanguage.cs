namespace beldaTo
{
    /// <summary>
    /// The language numbers ecCore.LangID holds, as constants for the dialogs that adjust their
    /// layout per language. Caption files exist for 0 to 5.
    /// </summary>
    internal class CLanguage
    {
        public const int ENGLISH = 0;
        public const int JAPANESE = 1;
        public const int GERMAN = 2;
        public const int FRENCH = 3;
        public const int CHINESE_T = 4;
        public const int CHINESE_S = 5;
        public const int SPANISH = 6;
        public const int KOREAN = 7;
        public const int ITALIAN = 8;
        public const int HUNGARIAN = 9;
        public const int POLISH = 10;
    }
}
