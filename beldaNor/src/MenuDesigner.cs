/*
 * Supplies design-time handling for Menu. Once initialized, MenuDesigner registers an adorner with
 * the designer's BehaviorService and places a MenuGlyph on it. The glyph tracks the control's
 * rectangle in the adorner window, paints the text "File" there and shows the default cursor over
 * it. Its MenuBehavior passes mouse down and up straight to the base Behavior. Dispose removes the
 * adorner again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

namespace beldaNor
{
	#region MenuBehavior

	class MenuBehavior : Behavior
	{
		public MenuBehavior(
			IDesigner designer)
		{
			m_designer = designer;
			// Throws InvalidCastException if the designed component is not a Control.
			m_control = (Control)designer.Component;
		}
		
		public override bool OnMouseDown(
			Glyph g,
			MouseButtons button,
			Point mouseLoc)
		{
			return base.OnMouseDown(g, button, mouseLoc);
		}

		public override bool OnMouseUp(
			Glyph g,
			MouseButtons button)
		{
			return base.OnMouseUp(g, button);
		}

		private IDesigner m_designer;
		private Control m_control;
		private TextBox m_textBox;
	}

	#endregion

	#region MenuGlyph

	class MenuGlyph : Glyph
	{
		private BehaviorService m_behaviorService;
		private Control m_control;

		public MenuGlyph(
			BehaviorService behaviorService,
			IDesigner designer,
			Control control) : base(new MenuBehavior(designer))
		{
			m_behaviorService = behaviorService;
			m_control = control;
		}

		public override Rectangle Bounds
		{
			// Recomputed on every call, so the glyph follows the control when it moves or resizes
			// on the design surface.
			get { return m_behaviorService.ControlRectInAdornerWindow(m_control); }
		}

		public override Cursor GetHitTest(
			Point p)
		{
			Rectangle bounds = this.Bounds;
			if (bounds.Contains(p))
				return Cursors.Default;
			// Returning null means the glyph does not claim points outside the control, leaving
			// them to other glyphs.
			return null;
		}

		public override void Paint(
			PaintEventArgs pe)
		{
			PointF point;
			Rectangle bounds = this.Bounds;
			// Text starts 4 pixels right of and 2 pixels below the control's top-left corner,
			// drawn in the control's font.
			point = new PointF(bounds.Left + 4, bounds.Top + 2);
			pe.Graphics.DrawString("File", m_control.Font, Brushes.Black, point);
		}
	}

	#endregion

	#region MenuDesigner

	public class MenuDesigner : ControlDesigner
	{
		private Adorner m_menuAdorner;
		private IComponentChangeService m_componentChangeService;
		private ISelectionService m_selectionChangeService;
		private BehaviorService m_behaviorService;

		public MenuDesigner()
		{
		}

		public override DesignerVerbCollection Verbs
		{
			// A new empty collection each time, so no designer verbs appear for the menu.
			get {return new DesignerVerbCollection();}
		}

		protected override bool GetHitTest(
			Point point)
		{
			return base.GetHitTest(point);
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			// Must follow base.Initialize, which sets up the Control that the glyph is built
			// around.
			InitializeServices();
		}

		protected override void Dispose(bool disposing)
		{
			// Setting m_menuAdorner to null keeps a second Dispose from removing it again.
			if (disposing && m_behaviorService != null && m_menuAdorner != null)
			{
				m_behaviorService.Adorners.Remove(m_menuAdorner);
				m_menuAdorner = null;
			}
			base.Dispose(disposing);
		}

		private void InitializeServices()
		{
			m_componentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			m_selectionChangeService = (ISelectionService)GetService(typeof(ISelectionService));
			m_behaviorService = (BehaviorService)GetService(typeof(BehaviorService));

			m_menuAdorner = new Adorner();
			// GetService returns null when no BehaviorService exists, and this line then throws.
			m_behaviorService.Adorners.Add(m_menuAdorner);
			m_menuAdorner.Glyphs.Add(new MenuGlyph(m_behaviorService, this, this.Control));
		}
	}

	#endregion
}
