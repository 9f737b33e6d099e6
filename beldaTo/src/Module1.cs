namespace beldaTo
{
    /// <summary>
    /// Module-wide flags of the IDE.
    /// </summary>
    internal static partial class Module1
    {
        /// <summary>
        /// Set once the main menus have been built, so that InitMenus run again (on a language
        /// switch) only updates the tools it created the first time.
        /// </summary>
        public static bool EC_ACTIVEX_ONLY;
    }
}
