/*
 * Declares what a project document offers for finding text, reading lines, selecting and
 * replacing; because the ref parameters are read and written back, callers must assign them first.
 */
namespace beldaTo
{
    interface IProjectDoc
    {
        bool Find(string findText, ref int lineIndex, ref int colIndex, bool onlyIfOpen, bool userFind, bool wholeWord, bool matchCase);
        void GetCurrLineCol(ref int lineNumber, ref int colNumber);
        void GetSelectLinesCols(ref int selStartLine, ref int selStartCol, ref int selEndLine, ref int selEndCol);
        string GetLine(int lineNumber);
        /// <summary>
        /// Replace takes no position, so where it applies is left to the implementation's own
        /// state.
        /// </summary>
        void Replace(string replaceText);
        void Unselect();
        void Activate();
        int DocType { get; }
        int DocIndex { get; set; }
        string FileName { get; }
        string SelectedText { get; }
    }
}
