/*
 * A SplitContainer subclass that adds nothing to the base behavior.
 */
using System.Windows.Forms;

namespace beldaNor
{
    public class ecSplitter : SplitContainer
    {
        public ecSplitter() : base()
        {
        }
    }
}
