using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// The language numbers of ecCore.LangID (CCaptions.CAPTION_*) under the names the setup,
    /// maintenance and wizard dialogs use for them. Spanish and Italian have the numbers of
    /// ecCore.ELanguages. The names without a caption language of their own (the native, standard
    /// German and katakana variants) match no LangID.
    /// </summary>
    internal static class LanguageID
    {
        public const int ENGLISH = CCaptions.CAPTION_ENGLISH;
        public const int GERMAN = CCaptions.CAPTION_GERMAN;
        public const int FRENCH = CCaptions.CAPTION_FRENCH;
        public const int SPANISH = (int)ecCore.ELanguages.SPANISH;
    }

    internal static class ELangID
    {
        public const int Japanese = CCaptions.CAPTION_JAPANESE;
        public const int German = CCaptions.CAPTION_GERMAN;
        public const int French = CCaptions.CAPTION_FRENCH;
        public const int Spanish = (int)ecCore.ELanguages.SPANISH;
        public const int Italian = (int)ecCore.ELanguages.ITALIAN;
    }

    internal static class ELanguage
    {
        public const int eEnglish = CCaptions.CAPTION_ENGLISH;
        public const int eGerman = CCaptions.CAPTION_GERMAN;
        public const int eSpanish = (int)ecCore.ELanguages.SPANISH;
        public const int Swedish = CCaptions.CAPTION_SWEDISH;
    }

    internal static class ecLanguages
    {
        public const int ecEnglish = CCaptions.CAPTION_ENGLISH;
        public const int ecJapanese = CCaptions.CAPTION_JAPANESE;
        public const int ecGerman = CCaptions.CAPTION_GERMAN;
        public const int ecNative = -1;
        public const int ecGermanStd = -2;
        public const int ecJapaneseKatakana = -3;
    }
}
