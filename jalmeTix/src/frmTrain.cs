/*
 * Lets the user edit and teach the vision objects of one sequence on a dedicated video display,
 * with the form's lifetime driven by a polling loop. Load resolves the sequence and step from the
 * public fields, sets the title and lays out the controls. Shown makes picVision the primary
 * display, puts objects into design or hidden mode, then loops on Vision.Update and message
 * pumping until m_close is set by OK, Cancel or closing. Afterwards it restores the primary
 * display and each object's Hidden flag, then hands m_result to DialogResult. Mouse events are
 * forwarded to Vision.Mouse, which keeps the teach button in step with the active object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using beldaNor;

namespace jalmeTix
{
	internal partial class frmTrain : System.Windows.Forms.Form
	{
        /// <summary>
        /// These public fields must be set before the form loads, because Load and Shown read them;
        /// Vision in particular is dereferenced without a null check.
        /// </summary>
        public CVision Vision = null;
		/// <summary>
		/// Bit 1 allows the teach button to be shown; bit 2 hides the model windows of correlation,
		/// polar and geometric objects while editing.
		/// </summary>
		public int Flags = 0;
		public int OwnerHwnd = 0;
        public int SeqNumber = 0;
		/// <summary>
		/// Zero edits the whole sequence, with every object in design mode and the first one
		/// active; any other value shows only that object.
		/// </summary>
		public int StepNumber = 0;
        /// <summary>
        /// Ends the loop in frmTrain_Shown; set by OK, Cancel and FormClosing.
        /// </summary>
        private bool m_close = false;
        private CVisionObject m_object = null;
        /// <summary>
        /// Copied to DialogResult once the loop ends; Load sets it to Cancel, so closing the window
        /// without OK yields Cancel.
        /// </summary>
        private DialogResult m_result = DialogResult.None;
        private CVisionSequence m_sequence = null;

        public frmTrain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Undoes the NoShowModelWin = true that Shown applies under flag bit 2; only OK and Cancel
        /// call this, not FormClosing.
        /// </summary>
        private void RestoreModelWins()
        {
            CVisionObject vobj = null;

            if ((this.Flags & 2) != 0)
            {
                for (int i = 1; i <= this.m_sequence.Objects.Count; i++)
                {
                    vobj = this.m_sequence[i];
                    if (vobj.ObjectType == EObjectTypes.V_CORR ||
                        vobj.ObjectType == EObjectTypes.V_POLAR ||
                        vobj.ObjectType == EObjectTypes.V_GEO)
                    {
                        vobj.NoShowModelWin = false;
                    }
                }
            }
        }
        /// <summary>
        /// Step 0 is mapped to object 1, matching the object Shown activates in that case. Without
        /// flag bit 1 the button keeps its designer default of hidden. Model-based objects get
        /// caption 3442, while blob objects and binarize image operations get caption 3443.
        /// </summary>
        private void UpdateTeachButton(int stepNumber)
        {
            CVisionObject vobj = null;

            if (stepNumber == 0)
            {
                stepNumber = 1;
            }
            vobj = this.m_sequence[stepNumber];
            if ((this.Flags & 1) != 0)
            {
                switch (vobj.ObjectType)
                {
                    case EObjectTypes.V_CORR:
                    case EObjectTypes.V_POLAR:
                    case EObjectTypes.V_CAL:
                    case EObjectTypes.V_GEO:
                        btnTeach.Visible = true;
                        btnTeach.Text = CCaptions.GetCaption(3442);
                        break;
                    case EObjectTypes.V_BLOB:
                        btnTeach.Visible = true;
                        btnTeach.Text = CCaptions.GetCaption(3443);        
                        break;
                    case EObjectTypes.V_IMAGEOP:
                        if (((CImageOp)vobj).Operation == CVisionObject.EOperation.Binarize)
                        {
                            btnTeach.Visible = true;
                            btnTeach.Text = CCaptions.GetCaption(3443);
                        }
                        else
                        {
                            btnTeach.Visible = false;
                        }
                        break;
                    default:
                        btnTeach.Visible = false;
                        break;
                }
            }
        }
        /// <summary>
        /// Does not close the form directly; setting m_close lets the loop in frmTrain_Shown finish
        /// its cleanup and assign DialogResult.
        /// </summary>
        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            this.RestoreModelWins();
            m_result = DialogResult.Cancel;
            this.m_close = true;
        }
        private void btnOK_Click(System.Object sender, System.EventArgs e)
        {
            this.RestoreModelWins();
            m_result = DialogResult.OK;
            this.m_close = true;
        }
        /// <summary>
        /// Teaches the active object, choosing a dialog, histogram or teach window by object type.
        /// The sequence is snapshotted first, and the object that was active beforehand is
        /// reactivated at the end.
        /// </summary>
        private void btnTeachModel_Click(System.Object sender, System.EventArgs e)
        {
            CVisionObject vobj = null;
            int mode = 0;
            frmTeachModel dlg = null;
            frmTeachModel dlgPC = null;
            int savedActiveObject = this.Vision.Mouse.ActiveObject;

            vobj = this.m_sequence[this.Vision.Mouse.ActiveObject];
            m_sequence.Snapshot();
            switch (vobj.ObjectType)
            {
                case EObjectTypes.V_CORR: //correlation
                    // The options dialog is offered only for a trained model with don't-cares on
                    // RC71-capable cameras; adding samples is disabled here. If the dialog is not
                    // confirmed with OK, Teach is not called.
                    if (m_sequence.CameraSupportedVersions.RC71 == true &&
                        vobj.ModelOK == true && vobj.HasDontCares == true)
                    {
                        dlgPC = new frmTeachModel(this.Vision, vobj);
                        dlgPC.AddSampleEnabled = false;
						dlgPC.KeepDontCaresEnabled = true;
                        dlgPC.ShowDialog();
                        if (dlgPC.DialogResult == DialogResult.OK)
                        {
                            mode = vobj.Teach(dlgPC.AddSample, dlgPC.KeepDontCares);
                        }
                    }
                    else
                    {
                        mode = vobj.Teach(false, false);
                    }
                    break;
                case EObjectTypes.V_BLOB:
                    this.Vision.ShowHistogram(vobj, this);
                    break;
                case EObjectTypes.V_POLAR:
                    mode = vobj.Teach(false, false);
                    break;
                case EObjectTypes.V_IMAGEOP:
                    if (((CImageOp)vobj).Operation == CVisionObject.EOperation.ColorFilter)
                    {
                        vobj.ShowTeachWindow();
                    }
                    else
                    {
                        this.Vision.ShowHistogram(vobj, this);
                    }
                    break;
                case EObjectTypes.V_CAL:
                case EObjectTypes.V_OCR:
                    vobj.ShowTeachWindow();
                    break;
                case EObjectTypes.V_GEO:
                    // For geometric models the dialog allows adding samples, and offers keeping
                    // don't-cares only when the model has them.
                    if (this.m_sequence.CameraSupportedVersions.RC71 == true &&
                        vobj.ModelOK == true)
                    {
                        dlg = new frmTeachModel(this.Vision, vobj);
                        dlg.AddSampleEnabled = true;
                        dlg.KeepDontCaresEnabled = vobj.HasDontCares;
                        dlg.ShowDialog();
                        if (dlg.DialogResult == DialogResult.OK)
                        {
                            mode = vobj.Teach(dlg.AddSample, dlg.KeepDontCares);
                        }
                    }
                    else
                    {
                        mode = vobj.Teach(false, false);
                    }
                    break;
                default:
                    mode = vobj.Teach();
                    break;
            }
            this.Vision.ShowLive = true;
            this.Vision.Mouse.ActivateObject(savedActiveObject);
        }
        private void frmTrain_Load(object sender, System.EventArgs e)
        {
            string name = null;

            // Captions are loaded before the title and button texts are used below.
            CCaptions.LoadCaptions(this.Controls);

            this.m_result = DialogResult.Cancel;
            this.m_sequence = Vision[this.SeqNumber];
            this.m_object = this.m_sequence[this.StepNumber];

            // When the indexer yields no object for the step, the title names the sequence
            // instead.
            if (null == this.m_object)
            {
                //no object specified -- edit the current sequence
                name = this.m_sequence.Name;
            }
            else
            {
                if (!string.IsNullOrEmpty(this.m_object.Caption))
                {
                    name = this.m_object.Caption;
                }
                else
                {
                    name = this.m_object.Name;
                }
            }
            // Caption 1643 is a format string that receives the object or sequence name as {0}.
            this.Text = string.Format(CCaptions.GetCaption(1643), name);
            this.Vision.Zoom = -1;
            Utils.MyPerformScaling(this);
            // With the designer sizes (picVision at Left 4, Width 640), Width is 652, so OK sits
            // at 326 - 80 - 12 = 234 and Cancel at 338. Teach is right-aligned to the video edge
            // at 644 - 112 = 532. Scaling runs first, so the real values may differ.
            Width = this.picVision.Left + this.picVision.Width +
                8;
            this.btnOK.Left = (Width / 2 - this.btnOK.Width) - 12;
            this.btnCancel.Left = (Width / 2) + 12;
            this.btnTeach.Left = (this.picVision.Left + this.picVision.Width) - this.btnTeach.Width;
            // Display-to-video ratios for overlay graphics; a 640-wide display over 1280-wide
            // video gives an XScale of 0.5.
            double xmag = Convert.ToDouble(this.picVision.DisplayWidth) / Convert.ToDouble(this.picVision.VideoWidth);
            double ymag = Convert.ToDouble(this.picVision.DisplayHeight) / Convert.ToDouble(this.picVision.VideoHeight);
            this.picVision.GDI.XScale = xmag;
            this.picVision.GDI.YScale = ymag;
            this.picVision.Mouse.UpdateSizeHandles();

            if (this.OwnerHwnd != 0)
            {
                // Index -8 is the Win32 GWL_HWNDPARENT slot, which makes OwnerHwnd this form's
                // owner window.
                Utils.SetWindowLong((int)this.Handle, -8, this.OwnerHwnd);
            }
            this.CenterToScreen();
        }
        private void frmTrain_Shown(object sender, System.EventArgs e)
        {
            int id;
            int count;
            CVisionObject vobj = null;
            int activeObject = 0;
            bool[] vobjHiddenSave = null;

            //use a video that doesn't overlap
            this.Vision.VideoDisplays.Add(this.picVision);
            // The current primary display is saved so it can be restored after the loop; picVision
            // then becomes the primary.
            this.Vision.VideoDisplays.SavePrimary();
            this.Vision.VideoDisplays.Primary = this.picVision;
            this.picVision.RuntimeGraphicsOnly = false;
            this.picVision.CurrentSequence = this.m_sequence;
            this.picVision.GraphicsEnabled = true;
            this.picVision.VideoEnabled = true;
            count = m_sequence.Objects.Count;
            if ((this.Flags & 2) != 0)
            {
                for (int i = 1; i <= count; i++)
                {
                    vobj = m_sequence[i];
                    if (vobj.ObjectType == EObjectTypes.V_CORR ||
                        vobj.ObjectType == EObjectTypes.V_POLAR ||
                        vobj.ObjectType == EObjectTypes.V_GEO)
                    {
                        vobj.NoShowModelWin = true;
                    }
                }
            }
            this.picVision.CurrentCamera = this.m_sequence.Camera;
            this.picVision.Mouse.ActiveObject = 0;
            // Sized count + 1 so it can be indexed 1-based like the sequence; element 0 is unused.
            vobjHiddenSave = new bool[count + 1];
            for (int i = 1; i <= count; i++)
            {
                vobj = m_sequence[i];
                vobjHiddenSave[i] = vobj.Hidden;
                // && binds tighter than ||. With StepNumber 3 and five objects, object 3 is shown,
                // in design mode and active, while 1, 2, 4 and 5 are hidden with NoPaint. With
                // StepNumber 0, all five are shown in design mode and object 1 is active.
                if (this.StepNumber == 0 && i == 1 ||
                    i == this.StepNumber)
                {
                    vobj.Mode = CVisionObject.EMode.Design;
                    activeObject = i;
                    vobj.Hidden = false;
                }
                else if (this.StepNumber == 0)
                {
                    vobj.Mode = CVisionObject.EMode.Design;
                    vobj.Hidden = false;
                }
                else
                {
                    vobj.Hidden = true;
                    vobj.Mode = CVisionObject.EMode.NoPaint;
                }
            }
            this.picVision.Mouse.ActivateObject(activeObject);
            this.UpdateTeachButton(activeObject);
            this.picVision.ShowLive = true;
            this.m_close = false;
            Utils.SetCursor(Cursors.Default);
            // The handler does not return until the dialog is finished; MyDoEvents lets button
            // clicks and closing events run and set m_close.
            do
            {
                this.Vision.Update();

                Utils.MyDoEvents(); //yield
            } while (!(this.m_close));
            // Only the display set-up and Hidden flags are restored here; each object's Mode stays
            // as set above.
            this.Vision.VideoDisplays.RestorePrimary();
            this.Vision.VideoDisplays.Remove(this.picVision.ID);
            for (int i = 1; i <= count; i++)
            {
                vobj = m_sequence[i];
                vobj.Hidden = vobjHiddenSave[i];
            }
            // For a form shown with ShowDialog, assigning DialogResult closes it.
            this.DialogResult = this.m_result;
        }
        /// <summary>
        /// Leaves m_result unchanged, so a close without OK reports the Cancel value set in Load.
        /// </summary>
        private void frmTrain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.m_close = true;
        }
        private void picVision_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Coordinates are in picVision client pixels; Vision.Mouse handles selection and
            // resizing.
            this.Vision.Mouse.PictureVision_MouseDown(e.Button,
                e.X, e.Y, 0);
        }
        private void picVision_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Vision.Mouse.PictureVision_MouseMove(e.Button, e.X, e.Y);
        }
        private void picVision_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Vision.Mouse.PictureVision_MouseUp(e.Button, e.X, e.Y,
                EObjectTypes.None, 0);
            // A mouse-up can change the active object, so the teach button is refreshed for it.
            this.UpdateTeachButton(this.Vision.Mouse.ActiveObject);
        }
        private void picVision_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // When live video is off, the stored image is repainted so the display is not left
            // blank.
            if (! this.Vision.ShowLive)
            {
                this.Vision.PaintImage();
            }
        }
	}
}
