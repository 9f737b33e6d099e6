/*
 * MenuStrip subclass whose design-time surface is provided by MenuDesigner.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace beldaNor
{
	[
		Designer(typeof(MenuDesigner))
	]
	public class Menu : MenuStrip
	{
		public Menu() : base()
		{}
	}
}
