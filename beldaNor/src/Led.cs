/*
 * A UserControl that shows an LED image beside a text on one docked label, switching between an on
 * and an off bitmap through TurnOn. The bitmaps come either from the five built-in image list
 * entries, chosen by file name, or from an image file on disk. Each image setter rebuilds its
 * bitmap, reapplies the current state, and only then disposes the old bitmap. Mouse and
 * double-click events on the label are raised again as the control's own, so handlers attached to
 * the Led fire even though the label covers it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

namespace beldaNor
{
	[Designer (typeof (LedDesigner))]
	public class Led : UserControl
	{
		private bool m_allowStateChange;
		private string m_imageFileOn;
		private string m_imageFileOff;
		/// <summary>
		/// Bitmaps owned by the control. Each is a copy made with new Bitmap and is disposed when
		/// ImageOff or ImageOn replaces it.
		/// </summary>
		private Bitmap m_imageOn;
		private Bitmap m_imageOff;
		private int m_ioBit;
		private int m_ioType;
		private bool m_on;
		private bool m_toggleStatePending;
		private ToolTip m_toolTip;
		private string m_toolTipText;

		private Label lblLed;
		private ImageList imgList;
		private System.ComponentModel.IContainer components;

		public Led() : base ()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			lblLed.ImageAlign = ContentAlignment.MiddleLeft;
			lblLed.TextAlign = ContentAlignment.MiddleRight;
			// Set default images
			m_imageFileOff = "LedOff.ico";
			m_imageFileOn = "LedRed.ico";
			// Copies of image list entries 0 and 1. The 80 by 16 strip splits at the default
			// 16-pixel width into five images, keyed 0 to 4.
			m_imageOff = new Bitmap (imgList.Images[0]);
			m_imageOn = new Bitmap (imgList.Images[1]);
			// Set default on image
			lblLed.Image = m_imageOn;
			m_ioBit = 0;
			m_ioType = 0;
			// Matches the on image assigned to the label above, so IsOn and the shown image agree
			// from the start.
			m_on = true;
			m_toggleStatePending = false;
			m_toolTip = null;
			m_toolTipText = "";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container ();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (Led));
			this.lblLed = new System.Windows.Forms.Label ();
			this.imgList = new System.Windows.Forms.ImageList (this.components);
			this.SuspendLayout ();
			//
			// lblLed
			//
			this.lblLed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLed.ImageIndex = 1;
			this.lblLed.Location = new System.Drawing.Point (0, 0);
			this.lblLed.Name = "lblLed";
			this.lblLed.Size = new System.Drawing.Size (218, 22);
			this.lblLed.TabIndex = 0;
			this.lblLed.Text = "IOLabel";
			this.lblLed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblLed.DoubleClick += new System.EventHandler (this.lblLed_DoubleClick);
			this.lblLed.MouseDown += new System.Windows.Forms.MouseEventHandler (this.lblLed_MouseDown);
			this.lblLed.MouseUp += new System.Windows.Forms.MouseEventHandler (this.lblLed_MouseUp);
			this.lblLed.MouseHover += new System.EventHandler (this.lblLed_MouseHover);
			this.lblLed.MouseLeave += new System.EventHandler (this.lblLed_MouseLeave);
			//
			// imgList
			//
			this.imgList.Images.AddStrip(new System.Drawing.Bitmap(80, 16)); // the five LED icons, blank: no art ships with the suite
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			this.imgList.Images.SetKeyName(0, "LedNone.ico");
			this.imgList.Images.SetKeyName(1, "LedRed.ico");
			this.imgList.Images.SetKeyName(2, "LedBlue.ico");
			this.imgList.Images.SetKeyName(3, "LedGreen.ico");
			this.imgList.Images.SetKeyName(4, "LedYellow.ico");
			//
			// Led
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF (6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.lblLed);
			this.Name = "Led";
			this.Size = new System.Drawing.Size (218, 22);
			this.Load += new System.EventHandler (this.Led_Load);
			this.Resize += new System.EventHandler (this.Led_Resize);

			this.ResumeLayout (false);
		}

		public bool AllowStateChange 
		{
			get { return m_allowStateChange; } 
			set { m_allowStateChange = value; }
		}

		public BorderStyle BorderStyle
		{
			get { return lblLed.BorderStyle; }
			set { lblLed.BorderStyle = value; }
		}
		public ContentAlignment ImageAlign
		{
			get { return lblLed.ImageAlign; }
			set { lblLed.ImageAlign = value; }
		}
		public string ImageOff
		{
			get { return m_imageFileOff; }
			set 
			{
				string tempName = null;
				string path = null;
				string ext = null;
				m_imageFileOff = value;
				// The old bitmap is kept until the new one is built and shown, so lblLed never
				// points at a disposed image.
				Bitmap oldImageOff = m_imageOff;
				if (String.IsNullOrEmpty (value))
				{
					m_imageFileOff = "LedOff.ico";
				}
				Utils.SplitPath (m_imageFileOff, ref path, ref ext, ref tempName);
				// The part SplitPath returns in tempName is compared without regard to case. A
				// match picks image list entry 0 without reading any file.
				if (String.Compare (tempName, "LedOff.ico", StringComparison.OrdinalIgnoreCase) == 0)
				{
					m_imageOff = new Bitmap (imgList.Images[0]);
				}
				else if (!System.IO.File.Exists (m_imageFileOff))
				{
					// A missing file falls back to entry 0, yet m_imageFileOff keeps the given
					// name, so ImageOff returns a name that was not loaded.
					m_imageOff = new Bitmap (imgList.Images[0]);
				}
				else
				{
					m_imageOff = new Bitmap (m_imageFileOff);
				}
				// Re-applies the current state so the label shows the newly loaded bitmap before
				// the old one is disposed.
				TurnOn (m_on);
				if (oldImageOff != null)
				{
					oldImageOff.Dispose ();
				}
			}
		}
		public string ImageOn
		{
			get { return m_imageFileOn; }
			set 
			{
				string tempName = null;
				string path = null;
				string ext = null;
				m_imageFileOn = value;
				Bitmap oldImageOn = m_imageOn;
				if (String.IsNullOrEmpty (value))
				{
					m_imageFileOn = "LedRed.ico";
				}
				Utils.SplitPath (m_imageFileOn, ref path, ref ext, ref tempName);
				// Red, blue, green and yellow map to entries 1 to 4. Any other name is loaded from
				// disk if the file exists; otherwise it falls back to red.
				if (String.Compare (tempName, "LedRed.ico", StringComparison.OrdinalIgnoreCase) == 0)
				{
					m_imageOn = new Bitmap (imgList.Images[1]);
				}
				else if (String.Compare (tempName, "LedBlue.ico", StringComparison.OrdinalIgnoreCase) == 0)
				{
					m_imageOn = new Bitmap (imgList.Images[2]);
				}
				else if (String.Compare (tempName, "LedGreen.ico", StringComparison.OrdinalIgnoreCase) == 0)
				{
					m_imageOn = new Bitmap (imgList.Images[3]);
				}
				else if (String.Compare (tempName, "LedYellow.ico", StringComparison.OrdinalIgnoreCase) == 0)
				{
					m_imageOn = new Bitmap (imgList.Images[4]);
				}
				else if (!System.IO.File.Exists (m_imageFileOn))
				{
					m_imageOn = new Bitmap (imgList.Images[1]);
				}
				else
				{
					m_imageOn = new Bitmap (m_imageFileOn);
				}
				TurnOn (m_on);
				if (oldImageOn != null)
				{
					oldImageOn.Dispose ();
				}
			}
		}
		public int IOBit
		{
			get { return m_ioBit; } 
			set { m_ioBit = value; }
		}
		public int IOType
		{
			get { return m_ioType; } 
			set { m_ioType = value; }
		}
		public bool IsOn 
		{
			get { return m_on; }
		}
		public override string Text
		{
			get { return lblLed.Text; } 
			set { lblLed.Text = value; }
		}
		public ContentAlignment TextAlign
		{
			get { return lblLed.TextAlign; }
			set { lblLed.TextAlign = value; }
		}
		public bool ToggleStatePending
		{
			get { return m_toggleStatePending; } 
			set { m_toggleStatePending = value; }
		}
		public string ToolTipText
		{
			get { return m_toolTipText; } 
			set 
			{
				m_toolTipText = value;
				if (m_toolTip == null)
				{
					m_toolTip = new ToolTip ();
				}
				// The tooltip is created once and reused, so setting the text again only replaces
				// the text.
				m_toolTip.SetToolTip (lblLed, m_toolTipText);
			}
		}
		/// <summary>
		/// Swaps the label's image only when it differs, then records the state. The image setters
		/// call it with the current state to show a newly built bitmap.
		/// </summary>
		public void TurnOn ([MarshalAs (UnmanagedType.U1)] bool on)
		{
			if (on) 
			{
				if (lblLed.Image != m_imageOn)
				{
					lblLed.Image = m_imageOn;
				}
			}
			else
			{
				if (lblLed.Image != m_imageOff)
				{
					lblLed.Image = m_imageOff;
				}
			}
			m_on = on;
		}
		private void Led_Resize (object sender, EventArgs e)
		{
		}
		private void lblLed_DoubleClick (object sender, EventArgs e)
		{
			OnDoubleClick (e);
		}
		private void Led_Load (object sender, EventArgs e)
		{
		}
		private void lblLed_MouseUp (object sender, MouseEventArgs e)
		{
			OnMouseUp (e);
		}

		private void lblLed_MouseDown (object sender, MouseEventArgs e)
		{
			this.OnMouseDown (e);
		}
		private void lblLed_MouseHover (object sender, EventArgs e)
		{
			OnMouseHover (e);
		}
		private void lblLed_MouseLeave (object sender, EventArgs e)
		{
			OnMouseLeave (e);
		}

	}
}
