/*
 * Disposes the control: when disposing from code, `_Dispose` releases the designer's component
 * container, and the base disposal still runs if that throws.
 */
using System.Windows.Forms;

namespace beldaNor
{
    public partial class ecGraph : System.Windows.Forms.UserControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    _Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
