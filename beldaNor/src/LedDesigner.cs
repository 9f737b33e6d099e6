/*
 * Design-time designer for a control. It offers a single SendToBack verb and passes hit testing
 * and initialisation to the base designer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace beldaNor
{
	public class LedDesigner : ControlDesigner	{
		public LedDesigner()
		{
		}
		public void Handler(object sender, EventArgs e) {
		}
		public override DesignerVerbCollection Verbs {
			get {
				DesignerVerb verb;
				DesignerVerbCollection collect = new DesignerVerbCollection();
				// The verb's handler has an empty body.
				verb = new DesignerVerb("SendToBack", new EventHandler(Handler));
				verb.Enabled = true;
				verb.Visible = true;
				collect.Add(verb);
				return collect;
			}
		}

		protected override bool GetHitTest(Point point)
		{
			return base.GetHitTest (point);
		}
		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
		}
	}
}
