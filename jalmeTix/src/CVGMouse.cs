using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace jalmeTix
{
	/// <summary>
	/// Mouse handling of a video display: a click selects the step whose search window (or model
	/// window while the model is shown) is under the mouse, dragging moves that window or the
	/// model origin, and a click with a new step type places a new step there. While the model is
	/// shown the brush, rectangle, ellipse and eraser paint the model's don't-care pixels.
	/// Mouse positions are display pixels; they are turned into image pixels through the
	/// display's GDI scale and scroll offset.
	/// </summary>
	public class CVGMouse
	{
		public enum EMoveTypes
		{
			None = 0,
			SearchWin = 1,
			ModelWin = 2,
			ModelOrg = 3
		}

		public enum EModelEditMode
		{
			Position = 0,
			DrawWithBrush = 1,
			DrawRectangle = 2,
			DrawEllipse = 3,
			Erase = 4
		}

		/// <summary>
		/// Raised after the mouse changed a step: the property codes that changed and the step.
		/// </summary>
		public class PropsChangedEventArgs : EventArgs
		{
			public List<EVisionProps> PropCodes;
			public CVisionObject VisionObject;

			public PropsChangedEventArgs(List<EVisionProps> propCodes, CVisionObject visionObject)
			{
				PropCodes = propCodes;
				VisionObject = visionObject;
			}
		}

		public delegate void PropsChangedEventHandler(object sender, PropsChangedEventArgs e);
		public event PropsChangedEventHandler PropsChanged;

		/// <summary>
		/// Brush diameters in model pixels, chosen by BrushIndex.
		/// </summary>
		public static int[] BrushSizes = { 1, 3, 5, 9, 15 };

		public CVision Vision;
		public ctlVideoDisplay DisplayControl;
		public Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar;
		public double ModelZoom = 1.0;
		public bool ShowModel;
		public EModelEditMode ModelEditMode = EModelEditMode.Position;
		public int BrushIndex;

		private int m_activeObject;
		private EMoveTypes m_moveType = EMoveTypes.None;
		private bool m_dragging;
		private double m_lastX;
		private double m_lastY;
		private double m_downX;
		private double m_downY;
		private bool m_showSizeHandles;

		/// <summary>
		/// Step number of the selected step, 0 for none. The selected step is drawn in active
		/// design mode, the one before it goes back to design mode.
		/// </summary>
		public int ActiveObject
		{
			get { return m_activeObject; }
			set
			{
				CVisionSequence seq = CurrentSequence;
				if (seq != null && m_activeObject > 0 && seq[m_activeObject] != null)
					seq[m_activeObject].Mode = CVisionObject.EMode.Design;
				m_activeObject = value;
				if (seq != null && m_activeObject > 0 && seq[m_activeObject] != null)
				{
					seq[m_activeObject].Mode = ShowModel ? CVisionObject.EMode.ShowModel : CVisionObject.EMode.ActiveDesign;
					seq.CurrentObject = seq[m_activeObject];
				}
				m_showSizeHandles = (m_activeObject > 0);
				Redraw();
			}
		}

		public EMoveTypes MoveType
		{
			get { return m_moveType; }
		}

		public void ActivateObject(int stepNumber)
		{
			ActiveObject = stepNumber;
		}

		public void DeactivateObject()
		{
			ActiveObject = 0;
		}

		/// <summary>
		/// Clears every don't-care pixel of the model being shown.
		/// </summary>
		public void EraseAllDontCares()
		{
			byte[,] mask = (Vision != null) ? Vision.ModelDontCareMask : null;
			if (mask != null)
				Array.Clear(mask, 0, mask.Length);
			Redraw();
		}

		public void HideSizeHandles()
		{
			m_showSizeHandles = false;
		}

		public void UpdateSizeHandles()
		{
			m_showSizeHandles = (m_activeObject > 0);
			Redraw();
		}

		public void PictureVision_MouseDown(MouseButtons button, int x, int y, int handle)
		{
			CVisionSequence seq = CurrentSequence;
			CVisionObject obj;
			double ix, iy;

			if (button != MouseButtons.Left || seq == null)
				return;
			ToImage(x, y, out ix, out iy);
			m_downX = m_lastX = ix;
			m_downY = m_lastY = iy;
			m_moveType = EMoveTypes.None;

			if (ShowModel)
			{
				if (ModelEditMode != EModelEditMode.Position)
				{
					m_dragging = true;
					PaintDontCares(ix, iy, ix, iy, false);
					return;
				}
				obj = seq.CurrentObject;
				if (obj != null && obj.HasModelWindow)
				{
					m_moveType = EMoveTypes.ModelOrg;
					m_dragging = true;
				}
				return;
			}

			// The active step is tested first so a step lying on top of others stays grabbed.
			obj = (m_activeObject > 0) ? seq[m_activeObject] : null;
			if (obj == null || !HitTest(obj, x, y))
			{
				obj = null;
				for (int i = seq.Objects.Count; i >= 1; i--)
				{
					if (HitTest(seq[i], x, y))
					{
						obj = seq[i];
						break;
					}
				}
			}
			if (obj == null)
			{
				ActiveObject = 0;
				return;
			}
			if (obj.StepNumber != m_activeObject)
				ActiveObject = obj.StepNumber;
			m_moveType = (obj.HasModelWindow && obj.ModelWin.MouseHitTest(x, y, Gdi.XOffset, Gdi.YOffset, Gdi.XScale, Gdi.YScale)) ? EMoveTypes.ModelWin : EMoveTypes.SearchWin;
			m_dragging = true;
		}

		public void PictureVision_MouseMove(MouseButtons button, int x, int y)
		{
			CVisionSequence seq = CurrentSequence;
			CVisionObject obj;
			double ix, iy;
			int dx, dy;

			ToImage(x, y, out ix, out iy);
			if (StatusBar != null && StatusBar.Panels.Count > 1)
				StatusBar.Panels[1].Text = string.Format("{0}, {1}", (int)ix, (int)iy);
			if (!m_dragging || seq == null || button != MouseButtons.Left)
				return;

			if (ShowModel && ModelEditMode == EModelEditMode.DrawWithBrush || ShowModel && ModelEditMode == EModelEditMode.Erase)
			{
				PaintDontCares(ix, iy, ix, iy, false);
				m_lastX = ix;
				m_lastY = iy;
				return;
			}
			obj = (m_moveType == EMoveTypes.ModelOrg) ? seq.CurrentObject : (m_activeObject > 0 ? seq[m_activeObject] : null);
			if (obj == null)
				return;
			dx = (int)Math.Round(ix - m_lastX);
			dy = (int)Math.Round(iy - m_lastY);
			if (dx == 0 && dy == 0)
				return;
			switch (m_moveType)
			{
				case EMoveTypes.SearchWin:
					obj.SearchWin.Left += dx;
					obj.SearchWin.Top += dy;
					break;
				case EMoveTypes.ModelWin:
					obj.ModelWin.Left += dx;
					obj.ModelWin.Top += dy;
					break;
				case EMoveTypes.ModelOrg:
					obj.ModelOrgX += dx;
					obj.ModelOrgY += dy;
					break;
			}
			m_lastX += dx;
			m_lastY += dy;
			Redraw();
		}

		/// <summary>
		/// Ends a drag and stores the moved window in the step; with newObjectType a new step of
		/// that type is made with its search window centred where the mouse was released.
		/// </summary>
		public void PictureVision_MouseUp(MouseButtons button, int x, int y, EObjectTypes newObjectType, int handle)
		{
			CVisionSequence seq = CurrentSequence;
			CVisionObject obj = null;
			List<EVisionProps> codes = new List<EVisionProps>();
			double ix, iy;

			ToImage(x, y, out ix, out iy);
			if (seq == null)
			{
				m_dragging = false;
				return;
			}
			if (newObjectType != EObjectTypes.None)
			{
				obj = seq.CreateObject("", newObjectType, 0);
				obj.SearchWin.Left = (int)ix - obj.SearchWin.Width / 2;
				obj.SearchWin.Top = (int)iy - obj.SearchWin.Height / 2;
				obj.UpdateSearchWin();
				ActiveObject = obj.StepNumber;
			}
			else if (m_dragging)
			{
				if (ShowModel && ModelEditMode != EModelEditMode.Position)
				{
					if (ModelEditMode == EModelEditMode.DrawRectangle || ModelEditMode == EModelEditMode.DrawEllipse)
						PaintDontCares(m_downX, m_downY, ix, iy, true);
				}
				else
				{
					obj = (m_moveType == EMoveTypes.ModelOrg) ? seq.CurrentObject : (m_activeObject > 0 ? seq[m_activeObject] : null);
					if (obj != null)
					{
						switch (m_moveType)
						{
							case EMoveTypes.SearchWin:
								obj.UpdateSearchWin();
								codes.Add(EVisionProps.VP_SWLEFT);
								codes.Add(EVisionProps.VP_SWTOP);
								break;
							case EMoveTypes.ModelWin:
								obj.UpdateModelWin();
								codes.Add(EVisionProps.VP_MWLEFT);
								codes.Add(EVisionProps.VP_MWTOP);
								break;
							case EMoveTypes.ModelOrg:
								codes.Add(EVisionProps.VP_MODELORGX);
								codes.Add(EVisionProps.VP_MODELORGY);
								break;
						}
					}
				}
			}
			m_dragging = false;
			// A new step is listed and selected by the window that placed it.
			if (obj != null && PropsChanged != null && newObjectType == EObjectTypes.None)
				PropsChanged(this, new PropsChangedEventArgs(codes, obj));
			Redraw();
		}

		public void PictureVision_MouseLeave()
		{
			if (StatusBar != null && StatusBar.Panels.Count > 1)
				StatusBar.Panels[1].Text = "";
		}

		private CVisionSequence CurrentSequence
		{
			get
			{
				if (DisplayControl != null && DisplayControl.CurrentSequence != null)
					return DisplayControl.CurrentSequence;
				return (Vision != null) ? Vision.CurrentSequence : null;
			}
		}

		private CVisGDI Gdi
		{
			get { return DisplayControl.GDI; }
		}

		private bool HitTest(CVisionObject obj, int x, int y)
		{
			CVisWindow win = obj.SearchWin;
			if (win.MouseHitTest(x, y, Gdi.XOffset, Gdi.YOffset, Gdi.XScale, Gdi.YScale))
				return true;
			return obj.HasModelWindow && obj.ModelWin.MouseHitTest(x, y, Gdi.XOffset, Gdi.YOffset, Gdi.XScale, Gdi.YScale);
		}

		/// <summary>
		/// Display pixel to image pixel (or model pixel while the model is shown).
		/// </summary>
		private void ToImage(int x, int y, out double ix, out double iy)
		{
			double xScale = 1.0, yScale = 1.0;
			int xOffset = 0, yOffset = 0;
			if (DisplayControl != null)
			{
				xScale = Gdi.XScale;
				yScale = Gdi.YScale;
				xOffset = Gdi.XOffset;
				yOffset = Gdi.YOffset;
			}
			if (ShowModel && ModelZoom > 0.0)
			{
				xScale = yScale = ModelZoom;
			}
			ix = (x + xOffset) / (xScale > 0.0 ? xScale : 1.0);
			iy = (y + yOffset) / (yScale > 0.0 ? yScale : 1.0);
		}

		/// <summary>
		/// Sets (brush, rectangle, ellipse) or clears (eraser) the don't-care pixels of the model:
		/// a brush spot at (x2, y2), or with shape the rectangle or ellipse from (x1, y1) to
		/// (x2, y2).
		/// </summary>
		private void PaintDontCares(double x1, double y1, double x2, double y2, bool shape)
		{
			byte[,] mask = (Vision != null) ? Vision.ModelDontCareMask : null;
			int left, top, right, bottom, r;
			byte value = (byte)((ModelEditMode == EModelEditMode.Erase) ? 0 : 1);

			if (mask == null)
				return;
			if (shape)
			{
				left = (int)Math.Min(x1, x2);
				right = (int)Math.Max(x1, x2);
				top = (int)Math.Min(y1, y2);
				bottom = (int)Math.Max(y1, y2);
			}
			else
			{
				r = BrushSizes[Math.Max(0, Math.Min(BrushIndex, BrushSizes.Length - 1))] / 2;
				left = (int)x2 - r;
				right = (int)x2 + r;
				top = (int)y2 - r;
				bottom = (int)y2 + r;
			}
			double cx = (left + right) / 2.0, cy = (top + bottom) / 2.0;
			double rx = Math.Max(0.5, (right - left) / 2.0), ry = Math.Max(0.5, (bottom - top) / 2.0);
			for (int y = Math.Max(0, top); y <= Math.Min(bottom, mask.GetLength(0) - 1); y++)
			{
				for (int x = Math.Max(0, left); x <= Math.Min(right, mask.GetLength(1) - 1); x++)
				{
					if (ModelEditMode == EModelEditMode.DrawRectangle || (x - cx) * (x - cx) / (rx * rx) + (y - cy) * (y - cy) / (ry * ry) <= 1.0)
						mask[y, x] = value;
				}
			}
			Redraw();
		}

		private void Redraw()
		{
			if (DisplayControl != null)
				DisplayControl.NewVideoReady = true;
		}
	}
}
