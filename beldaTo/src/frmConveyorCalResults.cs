/*
 * Shows a conveyor's calibration results in a dialog; the caller must set Conveyor and AppMain
 * before showing it, because the load handler reads both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beldaTo
{
	internal partial class frmConveyorCalResults
	{
        #region " Public data "
        public ecCore AppMain;
        public CConveyor Conveyor;
        #endregion

		//Form constructor
		public frmConveyorCalResults()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void frmConveyorCalResults_Load(object sender, EventArgs e)
		{
			this.CancelButton = btnClose;
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			// Runs after LoadCaptions so that this title, filled in with the conveyor number,
			// replaces the designer's title.
			Text = string.Format(beldaNor.CCaptions.GetCaption(3817), Conveyor.ConveyorNumber);
			beldaNor.Utils.MyPerformScaling(this);
			// Centers after scaling so that the final size is used.
			AppMain.CenterOnMainForm(this);
		}

		private void picResults_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
		}
	}
}
