/*
 * Declares a delegate type taking a sender object and ClipboardChangedEventArgs.
 */
namespace beldaNor
{
    public delegate void ClipboardChangedEventHandler(object sender, ClipboardChangedEventArgs e);


}
