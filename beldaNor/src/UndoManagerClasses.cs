using System;
using System.Windows.Forms;

namespace beldaNor
{
    //Delegate
    public delegate void UndoEventHandler(Object sender, UndoEventArgs e);
}
