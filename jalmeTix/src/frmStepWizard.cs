/*
 * A modal wizard dialog that walks the user through three choices for a new step in m_vision's
 * current sequence: a vision operation, then a tool for that operation, then a name and a position
 * in the sequence. Load builds the ordered m_steps list, binds both grids, fills the operation
 * grid and shows the first page. Next and Back move m_stepIndex, select the tab that the step's
 * SStepData.TabIndex names, and call InitStepData. InitStepData rebuilds the new page from the
 * active rows of the earlier grids, so a page's contents depend on what was active when it was
 * entered. ApplyCurrentPage gates every advance and the final Finish, where a rejected name keeps
 * the dialog open. On success, btnFinish_Click copies the chosen type, name and step number into
 * the public New* fields and closes with DialogResult.OK.
 */
namespace jalmeTix
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using beldaNor;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabControl;
    using Appearance = Infragistics.Win.Appearance;

    public class frmStepWizard : Form
    {
        private ecButton btnCancel;
        private ecButton btnPrevious;
        private ecButton btnNext;
        private ecButton btnFinish;
        /// <summary>
        /// Pages are switched only from code: btnNext_Click and btnPrevious_Click select tabs by
        /// position. Position 0 is the operation page, ultraTabPageControl8, and not
        /// ultraTabPageControl1.
        /// </summary>
        private UltraTabControl tabWizard;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private ecGroupBox gboxSelectTool;
        private UltraTabPageControl ultraTabPageControl2;
        private ecGroupBox gboxConfigureStep;
        private UltraTabPageControl ultraTabPageControl3;
        private ecGroupBox gboxStep3;
        private UltraTabPageControl ultraTabPageControl4;
        private ecGroupBox gboxFinish;
        private ecLabel lblFinish;
        private UltraTabPageControl ultraTabPageControl8;
        private ecGroupBox gboxSelectOperation;
        private ecLabel lblOperation;
        private ecLabel lblToolType;
        /// <summary>
        /// Holds the per-tool icons. Its positions are the values GetImageIndex returns, and
        /// lblStepType also draws from it on the Configure page.
        /// </summary>
        private ImageList imgList16;
        private ecLabel lblStepName;
        private UltraGrid dgTool;
        private UltraGrid dgOperation;
        private ecTextBox txtStepName;
        private ecComboBox cmbInsertStep;
        private ecRadioButton optInsertStep;
        private ecRadioButton optAppendStep;
        private ecLabel lblSelectSeqLocation;
        private ecLabel lblStepType;
        private ecLabel lblStepTypeLabel;
        /// <summary>
        /// Holds the operation-row icons at positions 0 to 4. InitOperationGrid passes those
        /// positions directly, one per row, in row order.
        /// </summary>
        private ImageList imgList32;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The three New* fields are filled only when the dialog closes with DialogResult.OK.
        /// </summary>
        public string NewObjectName;
        /// <summary>
        /// Copied from m_objType, the value read from the hidden column of the tool row that was
        /// active when the Configure page opened.
        /// </summary>
        public EObjectTypes NewObjectType;
        /// <summary>
        /// 0 means append. Any other value is the 1-based number of the existing step chosen in
        /// cmbInsertStep, so it ranges from 1 to the sequence's object count.
        /// </summary>
        public int NewObjectStepNumber;
        /// <summary>
        /// Each IMGINDEX_ value equals the imgList16 position of the matching key set in
        /// InitializeComponent and the number GetImageIndex returns for that type. IMGINDEX_NONE
        /// matches the -1 returned for None.
        /// </summary>
        private static int IMGINDEX_NONE=-1;
        private static int IMGINDEX_BLOB = 0;
        private static int IMGINDEX_CORR = 1;
        private static int IMGINDEX_GEO = 2;
        private static int IMGINDEX_POLAR = 3;
        private static int IMGINDEX_ARCFINDER = 4;
        private static int IMGINDEX_LINEFINDER = 5;
        private static int IMGINDEX_BOXFINDER = 6;
        private static int IMGINDEX_CORNERFINDER = 7;
        private static int IMGINDEX_FRAME = 8;
        private static int IMGINDEX_LINE = 9;
        private static int IMGINDEX_POINT = 10;
        private static int IMGINDEX_EDGE = 11;
        private static int IMGINDEX_ARCINSP = 12;
        private static int IMGINDEX_LINEINSP = 13;
        private static int IMGINDEX_DEFECTFINDER = 14;
        private static int IMGINDEX_OCR = 15;
        private static int IMGINDEX_CODE = 16;
        private static int IMGINDEX_COLORMATCH = 17;
        private static int IMGINDEX_IMAGEOP = 18;
        private static int IMGINDEX_CONTOUR = 19;
        private static int IMGINDEX_TEXT = 20;
        /// <summary>
        /// Set each time the Configure page opens. A later Back and Next re-reads it from whichever
        /// tool row is then active.
        /// </summary>
        private EObjectTypes m_objType;
        /// <summary>
        /// Index into m_steps of the page shown. Next and Back only move it while it stays within 0
        /// to Count - 1, and Load resets it to 0.
        /// </summary>
        private int m_stepIndex;
        /// <summary>
        /// Null until Load runs. ApplyCurrentPage, InitStepData, DataChanged and the Next and Back
        /// handlers all index it, so none of them may run before Load.
        /// </summary>
        private List<SStepData> m_steps;
        /// <summary>
        /// Source of CurrentSequence, which serves the name check, default names, the existing step
        /// list for the insert combo, and the LangID layout choice.
        /// </summary>
        private CVision m_vision;

        public frmStepWizard(CVision vision)
        {
            try
            {
                // m_vision is stored before the controls are built. It is first read in Load, so a
                // null here would fail only once the form loads.
                this.m_vision = vision;
                this.InitializeComponent();
            }
            catch
            {
                // If InitializeComponent throws, the partly built form is disposed and the same
                // exception is rethrown with its stack trace.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// The container owns both ImageLists, which were created with it in InitializeComponent.
        /// Disposing it therefore releases the icon images as well.
        /// </summary>
        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Appends one row to the grid's bound DataTable and then sets an icon on that row's first
        /// cell. Tool rows take the icon from imgList16 through GetImageIndex, and operation rows
        /// take it from imgList32 by a direct index. Example: V_GEO maps to 2, the geo.ico slot of
        /// imgList16.
        /// </summary>
        private void AddGridRow(UltraGrid grid, string toolName, string toolDescript, EObjectTypes objType, int imgIndex32)
        {
            DataRow row = null;
            DataTable source = null;
            UltraGridCell cell = null;
            // The grid's DataSource must be the DataTable built in InitOperationGrid or
            // InitToolGrid. Its columns are name, description and int object type, in that order.
            source = (DataTable)grid.DataSource;
            row = source.NewRow();
            row[0] = toolName;
            row[1] = toolDescript;
            row[2] = (int)objType;
            // Adding to the bound table is what creates the grid row that the next lines read
            // back.
            source.Rows.Add(row);
            // Reading the new row by index assumes the grid rows follow the DataTable order, with
            // no sorting or filtering.
            int num = source.Rows.Count - 1;
            cell = grid.Rows[num].Cells[0];
            // Tool rows get their 16-pixel icon from the object type. Operation rows, passed as
            // None, use the imgList32 index.
            if (objType != EObjectTypes.None)
            {
                int imageIndex = this.GetImageIndex(objType);
                // Every type other than None maps to 0 or more, so this branch always sets an
                // icon. Unlisted types get slot 0.
                if (imageIndex >= 0)
                {
                    cell.Appearance.Image = this.imgList16.Images[imageIndex];
                }
            }
            else if (imgIndex32 >= 0)
            {
                // Operation rows pass 0 to 4 here. A negative index, which the EObjectTypes
                // overload supplies when given None, leaves the cell without an icon.
                cell.Appearance.Image = this.imgList32.Images[imgIndex32];
            }
        }

        /// <summary>
        /// Used for tool rows. Passing -1 means the imgList32 branch is never used when a real
        /// object type is given.
        /// </summary>
        private void AddGridRow(UltraGrid grid, string toolName, string toolDescript, EObjectTypes objType)
        {
            this.AddGridRow(grid, toolName, toolDescript, objType, -1);
        }

        /// <summary>
        /// Used for operation rows. Passing None routes the row into the imgList32 branch with the
        /// given index.
        /// </summary>
        private void AddGridRow(UltraGrid grid, string toolName, string toolDescript, int imgIndex32)
        {
            this.AddGridRow(grid, toolName, toolDescript, EObjectTypes.None, imgIndex32);
        }

        /// <summary>
        /// Marks the page at m_stepIndex complete and reports whether the wizard may leave it. It
        /// returns false only when the Configure page's name is rejected, and both btnNext_Click
        /// and btnFinish_Click stop when that happens. Any other step, including one not listed
        /// below, returns true.
        /// </summary>
        private bool ApplyCurrentPage()
        {
            // The step is read at the current index, so callers must call this before they change
            // m_stepIndex, as btnNext_Click does.
            ESteps step = this.m_steps[this.m_stepIndex].Step;
            if (step == ESteps.Configure)
            {
                // A nonzero result rejects the name. The page is then not marked complete, and the
                // caller does not move on.
                if (this.m_vision.CurrentSequence.CheckNewObjectName(this.txtStepName.Text, true) != 0)
                {
                    return false;
                }
                this.m_steps[this.m_stepIndex].Complete = true;
            }
            else if ((step == ESteps.OperationType) || (step == ESteps.ToolType))
            {
                this.m_steps[this.m_stepIndex].Complete = true;
            }
            return true;
        }

        /// <summary>
        /// Results are positions in imgList16. They match its SetKeyName order in
        /// InitializeComponent and the IMGINDEX_ fields, so reordering the image list means
        /// changing all three. None gives -1, so AddGridRow sets no icon. V_SEQ, V_CAL and any
        /// unlisted type fall through to 0, the first icon.
        /// </summary>
        private int GetImageIndex(EObjectTypes objType)
        {
            switch (objType)
            {
                case EObjectTypes.None:
                    return -1;
                case EObjectTypes.V_CORR:
                    return 1;
                case EObjectTypes.V_BLOB:
                    return 0;
                case EObjectTypes.V_EDGE:
                    return 11;
                case EObjectTypes.V_POLAR:
                    return 3;
                case EObjectTypes.V_LINE:
                    return 9;
                case EObjectTypes.V_POINT:
                    return 10;
                case EObjectTypes.V_FRAME:
                    return 8;
                case EObjectTypes.V_IMAGEOP:
                    return 18;
                case EObjectTypes.V_OCR:
                    return 15;
                case EObjectTypes.V_CODE:
                    return 16;
                case EObjectTypes.V_GEO:
                    return 2;
                case EObjectTypes.V_SEQ:
                case EObjectTypes.V_CAL:
                    break;
                case EObjectTypes.V_COLORMATCH:
                    return 17;
                case EObjectTypes.V_LINEFINDER:
                    return 5;
                case EObjectTypes.V_ARCFINDER:
                    return 4;
                case EObjectTypes.V_DEFECTFINDER:
                    return 14;
                case EObjectTypes.V_LINEINSPECTOR:
                    return 13;
                case EObjectTypes.V_ARCINSPECTOR:
                    return 12;
                case EObjectTypes.V_BOXFINDER:
                    return 6;
                case EObjectTypes.V_CORNERFINDER:
                    return 7;
                case EObjectTypes.V_CONTOUR:
                    return 19;
                case EObjectTypes.V_TEXT:
                    return 20;
            }
            return 0;
        }

        /// <summary>
        /// Builds all controls, the five wizard tabs and both image lists, and wires the event
        /// handlers. It runs from the constructor, before Load. Tabs are added in the order Page0,
        /// Page1, Page2, Page3, Finish, and SStepData.TabIndex values index that order, so
        /// reordering the tab array changes which page each step shows. Every page but the
        /// operation page starts at -10000, -10000, off-screen, until the tab control shows it.
        /// </summary>
        private void InitializeComponent()
        {
            UltraTab[] ultraTabArray = new UltraTab[] { new UltraTab(), new UltraTab(), new UltraTab(), new UltraTab(), new UltraTab() };
            Appearance appearance = null;
            Appearance appearance2 = null;
            Appearance appearance3 = null;
            Appearance appearance4 = null;
            Appearance appearance5 = null;
            Appearance appearance6 = null;
            Appearance appearance7 = null;
            Appearance appearance8 = null;
            Appearance appearance9 = null;
            Appearance appearance10 = null;
            Appearance appearance11 = null;
            Appearance appearance12 = null;
            Appearance appearance13 = null;
            Appearance appearance14 = null;
            Appearance appearance15 = null;
            Appearance appearance16 = null;
            Appearance appearance17 = null;
            Appearance appearance18 = null;
            Appearance appearance19 = null;
            Appearance appearance20 = null;
            Appearance appearance21 = null;
            Appearance appearance22 = null;
            Appearance appearance23 = null;
            Appearance appearance24 = null;
            ComponentResourceManager manager = null;
            this.components = new Container();
            appearance = new Appearance();
            appearance2 = new Appearance();
            appearance3 = new Appearance();
            appearance4 = new Appearance();
            appearance14 = new Appearance();
            appearance16 = new Appearance();
            appearance17 = new Appearance();
            appearance23 = new Appearance();
            appearance12 = new Appearance();
            appearance9 = new Appearance();
            appearance21 = new Appearance();
            appearance7 = new Appearance();
            appearance6 = new Appearance();
            appearance11 = new Appearance();
            appearance5 = new Appearance();
            appearance20 = new Appearance();
            appearance19 = new Appearance();
            appearance18 = new Appearance();
            appearance15 = new Appearance();
            appearance13 = new Appearance();
            appearance8 = new Appearance();
            appearance10 = new Appearance();
            appearance22 = new Appearance();
            appearance24 = new Appearance();
            manager = new ComponentResourceManager(typeof(frmStepWizard));
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.ultraTabPageControl8 = new UltraTabPageControl();
            this.gboxSelectOperation = new ecGroupBox();
            this.dgOperation = new UltraGrid();
            this.lblOperation = new ecLabel();
            this.ultraTabPageControl1 = new UltraTabPageControl();
            this.gboxSelectTool = new ecGroupBox();
            this.dgTool = new UltraGrid();
            this.lblToolType = new ecLabel();
            this.ultraTabPageControl2 = new UltraTabPageControl();
            this.gboxConfigureStep = new ecGroupBox();
            this.lblStepType = new ecLabel();
            this.imgList16 = new ImageList(this.components);
            this.lblStepTypeLabel = new ecLabel();
            this.cmbInsertStep = new ecComboBox();
            this.optInsertStep = new ecRadioButton();
            this.optAppendStep = new ecRadioButton();
            this.lblSelectSeqLocation = new ecLabel();
            this.txtStepName = new ecTextBox();
            this.lblStepName = new ecLabel();
            this.ultraTabPageControl3 = new UltraTabPageControl();
            this.gboxStep3 = new ecGroupBox();
            this.ultraTabPageControl4 = new UltraTabPageControl();
            this.gboxFinish = new ecGroupBox();
            this.lblFinish = new ecLabel();
            this.btnCancel = new ecButton();
            this.btnPrevious = new ecButton();
            this.btnNext = new ecButton();
            this.btnFinish = new ecButton();
            this.tabWizard = new UltraTabControl();
            this.imgList32 = new ImageList(this.components);
            this.ultraTabPageControl8.SuspendLayout();
            this.gboxSelectOperation.SuspendLayout();
            ((ISupportInitialize)this.dgOperation).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            this.gboxSelectTool.SuspendLayout();
            ((ISupportInitialize)this.dgTool).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxConfigureStep.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxFinish.SuspendLayout();
            ((ISupportInitialize)this.tabWizard).BeginInit();
            this.tabWizard.SuspendLayout();
            base.SuspendLayout();
            this.ultraTabPageControl8.Controls.Add(this.gboxSelectOperation);
            this.ultraTabPageControl8.Location = new Point(0, 0);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new Size(0x200, 0x11c);
            this.gboxSelectOperation.Controls.Add(this.dgOperation);
            this.gboxSelectOperation.Controls.Add(this.lblOperation);
            this.gboxSelectOperation.Location = new Point(0, 0);
            this.gboxSelectOperation.Name = "gboxSelectOperation";
            this.gboxSelectOperation.Size = new Size(0x1fc, 0x11c);
            this.gboxSelectOperation.TabIndex = 0;
            this.gboxSelectOperation.TabStop = false;
            this.gboxSelectOperation.Text = "Step 1: Select vision operation type";
            appearance.BackColor = SystemColors.Window;
            appearance.BorderColor = SystemColors.InactiveCaption;
            this.dgOperation.DisplayLayout.Appearance = appearance;
            this.dgOperation.DisplayLayout.BorderStyle = UIElementBorderStyle.None;
            this.dgOperation.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance2.BackColor = SystemColors.ActiveBorder;
            appearance2.BackColor2 = SystemColors.ControlDark;
            appearance2.BackGradientStyle = GradientStyle.Vertical;
            appearance2.BorderColor = SystemColors.Window;
            this.dgOperation.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = SystemColors.GrayText;
            this.dgOperation.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.dgOperation.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            this.dgOperation.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance4.BackColor = SystemColors.ControlLightLight;
            appearance4.BackColor2 = SystemColors.Control;
            appearance4.BackGradientStyle = GradientStyle.Horizontal;
            appearance4.ForeColor = SystemColors.GrayText;
            this.dgOperation.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            appearance14.BackColor = SystemColors.Window;
            appearance14.ForeColor = SystemColors.ControlText;
            this.dgOperation.DisplayLayout.Override.ActiveCellAppearance = appearance14;
            appearance16.BackColor = SystemColors.Highlight;
            appearance16.ForeColor = SystemColors.HighlightText;
            this.dgOperation.DisplayLayout.Override.ActiveRowAppearance = appearance16;
            this.dgOperation.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            this.dgOperation.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            appearance17.BackColor = SystemColors.Window;
            this.dgOperation.DisplayLayout.Override.CardAreaAppearance = appearance17;
            appearance23.BorderColor = Color.Silver;
            appearance23.TextTrimming = TextTrimming.EllipsisCharacter;
            this.dgOperation.DisplayLayout.Override.CellAppearance = appearance23;
            this.dgOperation.DisplayLayout.Override.CellPadding = 0;
            appearance12.BackColor = SystemColors.Control;
            appearance12.BackColor2 = SystemColors.ControlDark;
            appearance12.BackGradientAlignment = GradientAlignment.Element;
            appearance12.BackGradientStyle = GradientStyle.Horizontal;
            appearance12.BorderColor = SystemColors.Window;
            this.dgOperation.DisplayLayout.Override.GroupByRowAppearance = appearance12;
            appearance9.TextHAlignAsString = "Left";
            this.dgOperation.DisplayLayout.Override.HeaderAppearance = appearance9;
            this.dgOperation.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance21.BackColor = SystemColors.Window;
            appearance21.BorderColor = Color.Silver;
            this.dgOperation.DisplayLayout.Override.RowAppearance = appearance21;
            appearance7.BackColor = SystemColors.ControlLight;
            this.dgOperation.DisplayLayout.Override.TemplateAddRowAppearance = appearance7;
            this.dgOperation.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.dgOperation.Location = new Point(0x20, 0x34);
            this.dgOperation.Name = "dgOperation";
            this.dgOperation.Size = new Size(0x1b8, 0xcc);
            this.dgOperation.TabIndex = 0x11;
            this.dgOperation.Text = "ultraGrid2";
            this.lblOperation.AutoSize = true;
            this.lblOperation.CaptionID = 0x1377;
            this.lblOperation.Location = new Point(0x1c, 0x20);
            this.lblOperation.Name = "lblOperation";
            this.lblOperation.Size = new Size(0xf3, 13);
            this.lblOperation.TabIndex = 0;
            this.lblOperation.Text = "Select the type of vision operation you want to do:";
            this.ultraTabPageControl1.Controls.Add(this.gboxSelectTool);
            this.ultraTabPageControl1.Location = new Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new Size(0x200, 0x11c);
            this.gboxSelectTool.Controls.Add(this.dgTool);
            this.gboxSelectTool.Controls.Add(this.lblToolType);
            this.gboxSelectTool.Location = new Point(0, 0);
            this.gboxSelectTool.Name = "gboxSelectTool";
            this.gboxSelectTool.Size = new Size(0x1fc, 0x11c);
            this.gboxSelectTool.TabIndex = 0;
            this.gboxSelectTool.TabStop = false;
            this.gboxSelectTool.Text = "Step 2:  Select tool for locating parts";
            appearance10.BackColor = SystemColors.Window;
            appearance10.BorderColor = SystemColors.InactiveCaption;
            this.dgTool.DisplayLayout.Appearance = appearance10;
            this.dgTool.DisplayLayout.BorderStyle = UIElementBorderStyle.None;
            this.dgTool.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance13.BackColor = SystemColors.ActiveBorder;
            appearance13.BackColor2 = SystemColors.ControlDark;
            appearance13.BackGradientStyle = GradientStyle.Vertical;
            appearance13.BorderColor = SystemColors.Window;
            this.dgTool.DisplayLayout.GroupByBox.Appearance = appearance13;
            appearance15.ForeColor = SystemColors.GrayText;
            this.dgTool.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.dgTool.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            this.dgTool.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance18.BackColor = SystemColors.ControlLightLight;
            appearance18.BackColor2 = SystemColors.Control;
            appearance18.BackGradientStyle = GradientStyle.Horizontal;
            appearance18.ForeColor = SystemColors.GrayText;
            this.dgTool.DisplayLayout.GroupByBox.PromptAppearance = appearance18;
            appearance19.BackColor = SystemColors.Window;
            appearance19.ForeColor = SystemColors.ControlText;
            this.dgTool.DisplayLayout.Override.ActiveCellAppearance = appearance19;
            appearance20.BackColor = SystemColors.Highlight;
            appearance20.ForeColor = SystemColors.HighlightText;
            this.dgTool.DisplayLayout.Override.ActiveRowAppearance = appearance20;
            this.dgTool.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            this.dgTool.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            appearance5.BackColor = SystemColors.Window;
            this.dgTool.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance11.BorderColor = Color.Silver;
            appearance11.TextTrimming = TextTrimming.EllipsisCharacter;
            this.dgTool.DisplayLayout.Override.CellAppearance = appearance11;
            this.dgTool.DisplayLayout.Override.CellPadding = 0;
            appearance6.BackColor = SystemColors.Control;
            appearance6.BackColor2 = SystemColors.ControlDark;
            appearance6.BackGradientAlignment = GradientAlignment.Element;
            appearance6.BackGradientStyle = GradientStyle.Horizontal;
            appearance6.BorderColor = SystemColors.Window;
            this.dgTool.DisplayLayout.Override.GroupByRowAppearance = appearance6;
            appearance22.TextHAlignAsString = "Left";
            this.dgTool.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.dgTool.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance8.BackColor = SystemColors.Window;
            appearance8.BorderColor = Color.Silver;
            this.dgTool.DisplayLayout.Override.RowAppearance = appearance8;
            appearance24.BackColor = SystemColors.ControlLight;
            this.dgTool.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.dgTool.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.dgTool.Location = new Point(0x20, 0x34);
            this.dgTool.Name = "dgTool";
            this.dgTool.Size = new Size(440, 0xcc);
            this.dgTool.TabIndex = 0x10;
            this.dgTool.Text = "ultraGrid2";
            this.lblToolType.AutoSize = true;
            this.lblToolType.CaptionID = 0x1378;
            this.lblToolType.Location = new Point(0x1c, 0x20);
            this.lblToolType.Name = "lblToolType";
            this.lblToolType.Size = new Size(0xf4, 13);
            this.lblToolType.TabIndex = 1;
            this.lblToolType.Text = "Select the type of tool to use for locating the parts:";
            this.ultraTabPageControl2.Controls.Add(this.gboxConfigureStep);
            this.ultraTabPageControl2.Location = new Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new Size(0x200, 0x11c);
            this.gboxConfigureStep.Controls.Add(this.lblStepType);
            this.gboxConfigureStep.Controls.Add(this.lblStepTypeLabel);
            this.gboxConfigureStep.Controls.Add(this.cmbInsertStep);
            this.gboxConfigureStep.Controls.Add(this.optInsertStep);
            this.gboxConfigureStep.Controls.Add(this.optAppendStep);
            this.gboxConfigureStep.Controls.Add(this.lblSelectSeqLocation);
            this.gboxConfigureStep.Controls.Add(this.txtStepName);
            this.gboxConfigureStep.Controls.Add(this.lblStepName);
            this.gboxConfigureStep.Location = new Point(0, 0);
            this.gboxConfigureStep.Name = "gboxConfigureStep";
            this.gboxConfigureStep.Size = new Size(0x1fc, 0x11c);
            this.gboxConfigureStep.TabIndex = 0;
            this.gboxConfigureStep.TabStop = false;
            this.gboxConfigureStep.Text = "Step 2:  Configure new step";
            this.lblStepType.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblStepType.ImageIndex = 0;
            this.lblStepType.ImageList = this.imgList16;
            this.lblStepType.Location = new Point(140, 0x22);
            this.lblStepType.Name = "lblStepType";
            this.lblStepType.Size = new Size(0x90, 0x1c);
            this.lblStepType.TabIndex = 12;
            this.lblStepType.Text = "      Blob";
            this.lblStepType.TextAlign = ContentAlignment.MiddleLeft;
            // The icon strip is absent: one blank placeholder per key named below.
            for (int i = 0; i < 21; i++)
                this.imgList16.Images.Add(new Bitmap(this.imgList16.ImageSize.Width, this.imgList16.ImageSize.Height));
            this.imgList16.TransparentColor = Color.Transparent;
            this.imgList16.Images.SetKeyName(0, "blob.ico");
            this.imgList16.Images.SetKeyName(1, "corr.ico");
            this.imgList16.Images.SetKeyName(2, "geo.ico");
            this.imgList16.Images.SetKeyName(3, "polar.ico");
            this.imgList16.Images.SetKeyName(4, "arcFind.ico");
            this.imgList16.Images.SetKeyName(5, "lineFind.ico");
            this.imgList16.Images.SetKeyName(6, "boxFind.ico");
            this.imgList16.Images.SetKeyName(7, "cornerFind.ico");
            this.imgList16.Images.SetKeyName(8, "frame.ico");
            this.imgList16.Images.SetKeyName(9, "line.ico");
            this.imgList16.Images.SetKeyName(10, "point.ico");
            this.imgList16.Images.SetKeyName(11, "edge.ico");
            this.imgList16.Images.SetKeyName(12, "arcInsp.ico");
            this.imgList16.Images.SetKeyName(13, "lineInsp.ico");
            this.imgList16.Images.SetKeyName(14, "defectFind.ico");
            this.imgList16.Images.SetKeyName(15, "ocr.ico");
            this.imgList16.Images.SetKeyName(0x10, "code.ico");
            this.imgList16.Images.SetKeyName(0x11, "colorMatch.ico");
            this.imgList16.Images.SetKeyName(0x12, "imgOp.ico");
            this.imgList16.Images.SetKeyName(0x13, "contour.ico");
            this.imgList16.Images.SetKeyName(20, "text.ico");
            this.lblStepTypeLabel.AutoSize = true;
            this.lblStepTypeLabel.CaptionID = 0x1379;
            this.lblStepTypeLabel.Location = new Point(80, 40);
            this.lblStepTypeLabel.Name = "lblStepTypeLabel";
            this.lblStepTypeLabel.Size = new Size(0x3b, 13);
            this.lblStepTypeLabel.TabIndex = 11;
            this.lblStepTypeLabel.Text = "Step Type:";
            this.cmbInsertStep.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbInsertStep.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbInsertStep.Enabled = false;
            this.cmbInsertStep.FormattingEnabled = true;
            this.cmbInsertStep.IgnoreSelectionChange = false;
            this.cmbInsertStep.Location = new Point(0xec, 0xac);
            this.cmbInsertStep.Name = "cmbInsertStep";
            this.cmbInsertStep.Size = new Size(160, 0x15);
            this.cmbInsertStep.TabIndex = 10;
            this.optInsertStep.AutoSize = true;
            this.optInsertStep.CaptionID = 0x137d;
            this.optInsertStep.Location = new Point(120, 0xac);
            this.optInsertStep.Name = "optInsertStep";
            this.optInsertStep.Size = new Size(110, 0x11);
            this.optInsertStep.TabIndex = 9;
            this.optInsertStep.Text = "Insert before step:";
            this.optInsertStep.UseVisualStyleBackColor = true;
            this.optInsertStep.CheckedChanged += new EventHandler(this.optInsertStep_CheckedChanged);
            this.optAppendStep.AutoSize = true;
            this.optAppendStep.CaptionID = 0x137c;
            this.optAppendStep.Checked = true;
            this.optAppendStep.Location = new Point(120, 0x88);
            this.optAppendStep.Name = "optAppendStep";
            this.optAppendStep.Size = new Size(0x9d, 0x11);
            this.optAppendStep.TabIndex = 8;
            this.optAppendStep.TabStop = true;
            this.optAppendStep.Text = "Append to end of sequence";
            this.optAppendStep.UseVisualStyleBackColor = true;
            this.optAppendStep.CheckedChanged += new EventHandler(this.optAppendStep_CheckedChanged);
            this.lblSelectSeqLocation.AutoSize = true;
            this.lblSelectSeqLocation.CaptionID = 0x137b;
            this.lblSelectSeqLocation.Location = new Point(0x4c, 0x6c);
            this.lblSelectSeqLocation.Name = "lblSelectSeqLocation";
            this.lblSelectSeqLocation.Size = new Size(0x8d, 13);
            this.lblSelectSeqLocation.TabIndex = 7;
            this.lblSelectSeqLocation.Text = "Select location in sequence:";
            this.txtStepName.IgnoreChange = false;
            this.txtStepName.Location = new Point(240, 0x48);
            this.txtStepName.Name = "txtStepName";
            this.txtStepName.Size = new Size(0x9c, 20);
            this.txtStepName.TabIndex = 6;
            this.txtStepName.TextChanged += new EventHandler(this.txtStepName_TextChanged);
            this.txtStepName.KeyPress += new KeyPressEventHandler(this.txtStepName_KeyPress);
            this.lblStepName.AutoSize = true;
            this.lblStepName.CaptionID = 0x137a;
            this.lblStepName.Location = new Point(0x4c, 0x4c);
            this.lblStepName.Name = "lblStepName";
            this.lblStepName.Size = new Size(0xa1, 13);
            this.lblStepName.TabIndex = 5;
            this.lblStepName.Text = "Enter the name for the new step:";
            this.ultraTabPageControl3.Controls.Add(this.gboxStep3);
            this.ultraTabPageControl3.Location = new Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new Size(0x200, 0x11c);
            this.gboxStep3.CaptionID = 0xaf9;
            this.gboxStep3.Location = new Point(0, 0);
            this.gboxStep3.Name = "gboxStep3";
            this.gboxStep3.Size = new Size(0x1fc, 0x11c);
            this.gboxStep3.TabIndex = 1;
            this.gboxStep3.TabStop = false;
            this.gboxStep3.Text = "Step 3:";
            this.ultraTabPageControl4.Controls.Add(this.gboxFinish);
            this.ultraTabPageControl4.Location = new Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new Size(0x200, 0x11c);
            this.gboxFinish.CaptionID = 0x764;
            this.gboxFinish.Controls.Add(this.lblFinish);
            this.gboxFinish.Location = new Point(0, 0);
            this.gboxFinish.Name = "gboxFinish";
            this.gboxFinish.Size = new Size(0x1fc, 0x11c);
            this.gboxFinish.TabIndex = 0;
            this.gboxFinish.TabStop = false;
            this.gboxFinish.Text = "Finish";
            this.lblFinish.Location = new Point(0x44, 0xe4);
            this.lblFinish.Name = "lblFinish";
            this.lblFinish.Size = new Size(0x170, 0x30);
            this.lblFinish.TabIndex = 5;
            this.lblFinish.Text = "Click Finish to save the new step or click Cancel";
            this.lblFinish.TextAlign = ContentAlignment.TopCenter;
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new Point(0x74, 0x130);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 0x18);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnPrevious.CaptionID = 0x355;
            this.btnPrevious.Enabled = false;
            this.btnPrevious.Location = new Point(0xe8, 0x130);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new Size(80, 0x18);
            this.btnPrevious.TabIndex = 6;
            this.btnPrevious.Text = "< Back";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            this.btnNext.CaptionID = 0x356;
            this.btnNext.Enabled = false;
            this.btnNext.Location = new Point(0x148, 0x130);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(80, 0x18);
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnFinish.CaptionID = 0x4b7;
            this.btnFinish.Enabled = false;
            this.btnFinish.Location = new Point(0x1b4, 0x130);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new Size(80, 0x18);
            this.btnFinish.TabIndex = 8;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new EventHandler(this.btnFinish_Click);
            this.tabWizard.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabWizard.Controls.Add(this.ultraTabPageControl1);
            this.tabWizard.Controls.Add(this.ultraTabPageControl2);
            this.tabWizard.Controls.Add(this.ultraTabPageControl3);
            this.tabWizard.Controls.Add(this.ultraTabPageControl4);
            this.tabWizard.Controls.Add(this.ultraTabPageControl8);
            this.tabWizard.Location = new Point(5, 4);
            this.tabWizard.Name = "tabWizard";
            this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabWizard.Size = new Size(0x200, 0x11c);
            this.tabWizard.Style = UltraTabControlStyle.Wizard;
            this.tabWizard.TabIndex = 9;
            UltraTab ultraTab = ultraTabArray[0];
            ultraTab.Key = "Page0";
            ultraTab.TabPage = this.ultraTabPageControl8;
            ultraTab.Text = "Page0";
            UltraTab tab2 = ultraTabArray[1];
            tab2.Key = "Page1";
            tab2.TabPage = this.ultraTabPageControl1;
            tab2.Text = "Page1";
            UltraTab tab3 = ultraTabArray[2];
            tab3.Key = "Page2";
            tab3.TabPage = this.ultraTabPageControl2;
            tab3.Text = "Page2";
            UltraTab tab4 = ultraTabArray[3];
            tab4.Key = "Page3";
            tab4.TabPage = this.ultraTabPageControl3;
            tab4.Text = "Page3";
            UltraTab tab5 = ultraTabArray[4];
            tab5.Key = "Finish";
            tab5.TabPage = this.ultraTabPageControl4;
            tab5.Text = "Finish";
            this.tabWizard.Tabs.AddRange(ultraTabArray);
            this.tabWizard.SelectedTabChanged += new SelectedTabChangedEventHandler(this.tabWizard_SelectedTabChanged);
            this.ultraTabSharedControlsPage1.Location = new Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new Size(0x200, 0x11c);
            // The icon strip is absent: one blank placeholder per key named below.
            for (int i = 0; i < 5; i++)
                this.imgList32.Images.Add(new Bitmap(this.imgList32.ImageSize.Width, this.imgList32.ImageSize.Height));
            this.imgList32.TransparentColor = Color.Transparent;
            this.imgList32.Images.SetKeyName(0, "Locate.ico");
            this.imgList32.Images.SetKeyName(1, "Count.ico");
            this.imgList32.Images.SetKeyName(2, "Inspect.ico");
            this.imgList32.Images.SetKeyName(3, "Read.ico");
            this.imgList32.Images.SetKeyName(4, "Image.ico");
            this.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(0x20a, 0x153);
            base.Controls.Add(this.tabWizard);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnPrevious);
            base.Controls.Add(this.btnNext);
            base.Controls.Add(this.btnFinish);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.HelpButton = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmStepWizard";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Step Wizard";
            this.HelpButtonClicked += new CancelEventHandler(this.frmStepWizard_HelpButtonClicked);
            base.Load += new EventHandler(this.frmStepWizard_Load);
            base.HelpRequested += new HelpEventHandler(this.frmStepWizard_HelpRequested);
            this.ultraTabPageControl8.ResumeLayout(false);
            this.gboxSelectOperation.ResumeLayout(false);
            this.gboxSelectOperation.PerformLayout();
            ((ISupportInitialize)this.dgOperation).EndInit();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.gboxSelectTool.ResumeLayout(false);
            this.gboxSelectTool.PerformLayout();
            ((ISupportInitialize)this.dgTool).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxConfigureStep.ResumeLayout(false);
            this.gboxConfigureStep.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxFinish.ResumeLayout(false);
            ((ISupportInitialize)this.tabWizard).EndInit();
            this.tabWizard.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Binds a three-column table (operation, description, hidden int type) to dgOperation,
        /// configures the band and adds five operation rows. The rows' order gives the
        /// ActiveRow.Index values 0 to 4 that InitStepData's ToolType switch maps to tool lists, so
        /// a row added, removed or moved here must be matched there.
        /// </summary>
        private void InitOperationGrid()
        {
            UltraGridColumn column = null;
            DataColumn column2 = null;
            DataTable t = null;
            Appearance appearance = null;
            Appearance headerAppearance = null;
            UltraGridBand band = null;
            headerAppearance = new Appearance();
            appearance = new Appearance();
            Utils.InitGridAppearance(this.dgOperation);
            headerAppearance.TextHAlign = HAlign.Center;
            headerAppearance.TextVAlign = VAlign.Middle;
            appearance.TextHAlign = HAlign.Left;
            appearance.TextVAlign = VAlign.Middle;
            t = new DataTable("Table");
            column2 = new DataColumn("Operation", typeof(string));
            t.Columns.Add(column2);
            column2 = new DataColumn("Description", typeof(string));
            t.Columns.Add(column2);
            column2 = new DataColumn("ObjectType", typeof(int));
            t.Columns.Add(column2);
            // Bands[0] and its columns exist only after DataSource is set, so this must come
            // first.
            this.dgOperation.DataSource = t;
            band = this.dgOperation.DisplayLayout.Bands[0];
            column = band.Columns[0];
            // Widths are in pixels. Cells are disabled so that a click only makes a row active and
            // no text can be edited.
            column.Width = 100;
            column.CellAppearance = appearance;
            column.CellActivation = Activation.Disabled;
            column.Header.Caption = CCaptions.GetCaption(0x1372);
            column = band.Columns[1];
            column.Width = 120;
            column.CellAppearance = appearance;
            column.CellActivation = Activation.Disabled;
            column.Header.Caption = CCaptions.GetCaption(0x1374);
            column.CellMultiLine = DefaultableBoolean.True;
            column.CellDisplayStyle = CellDisplayStyle.FormattedText;
            // This column is hidden but is read back as the chosen object type when the Configure
            // page opens.
            column = band.Columns[2];
            column.Hidden = true;
            // Rows are fixed at 40 (0x28) pixels. RowSizing.Fixed below stops the user from
            // resizing them, and the multiline description wraps within that height.
            this.dgOperation.DisplayLayout.Override.DefaultRowHeight = 0x28;
            this.dgOperation.DisplayLayout.Override.HeaderAppearance = headerAppearance;
            this.dgOperation.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
            this.dgOperation.DisplayLayout.MaxColScrollRegions = 1;
            this.dgOperation.DisplayLayout.MaxRowScrollRegions = 1;
            this.dgOperation.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            this.dgOperation.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            this.dgOperation.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            // With no selection and disabled cells, the user's choice is held only by ActiveRow,
            // which InitStepData reads.
            this.dgOperation.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            this.dgOperation.DisplayLayout.Override.SelectTypeRow = SelectType.None;
            this.dgOperation.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            this.dgOperation.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
            // ExtendLastColumn widens the last visible column to fill the grid. Column 2 is
            // hidden, so the description column takes the spare width.
            this.dgOperation.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            this.dgOperation.DisplayLayout.Scrollbars = Scrollbars.Automatic;
            this.dgOperation.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            // Literal 0 converts implicitly to any enum, so it also fits the EObjectTypes
            // overload. The int overload wins as the exact match, which makes these last arguments
            // indices into imgList32 (Locate, Count, Inspect, Read, Image), not object types.
            this.AddGridRow(this.dgOperation, CCaptions.GetCaption(0x1343), CCaptions.GetCaption(0x1348), 0);
            this.AddGridRow(this.dgOperation, CCaptions.GetCaption(0x1344), CCaptions.GetCaption(0x1349), 1);
            this.AddGridRow(this.dgOperation, CCaptions.GetCaption(0x1345), CCaptions.GetCaption(0x134a), 2);
            this.AddGridRow(this.dgOperation, CCaptions.GetCaption(0x1346), CCaptions.GetCaption(0x134b), 3);
            this.AddGridRow(this.dgOperation, CCaptions.GetCaption(0x1347), CCaptions.GetCaption(0x134c), 4);
        }

        /// <summary>
        /// Binds the same three-column layout to dgTool but adds no rows. InitStepData clears and
        /// refills the rows each time the tool page opens, according to the chosen operation.
        /// </summary>
        private void InitToolGrid()
        {
            UltraGridColumn column = null;
            DataColumn column2 = null;
            DataTable t = null;
            Appearance appearance = null;
            Appearance headerAppearance = null;
            UltraGridBand band = null;
            headerAppearance = new Appearance();
            appearance = new Appearance();
            Utils.InitGridAppearance(this.dgTool);
            headerAppearance.TextHAlign = HAlign.Center;
            headerAppearance.TextVAlign = VAlign.Middle;
            appearance.TextHAlign = HAlign.Left;
            appearance.TextVAlign = VAlign.Middle;
            t = new DataTable("Table");
            column2 = new DataColumn("Tool", typeof(string));
            t.Columns.Add(column2);
            column2 = new DataColumn("Description", typeof(string));
            t.Columns.Add(column2);
            column2 = new DataColumn("ObjectType", typeof(int));
            t.Columns.Add(column2);
            // As with dgOperation, the table is bound before Bands[0] is read, because the band's
            // columns come from the bound table.
            this.dgTool.DataSource = t;
            band = this.dgTool.DisplayLayout.Bands[0];
            column = band.Columns[0];
            column.Width = 120;
            column.CellAppearance = appearance;
            column.CellActivation = Activation.Disabled;
            column.Header.Caption = CCaptions.GetCaption(0x1373);
            column = band.Columns[1];
            column.Width = 120;
            column.CellAppearance = appearance;
            column.CellActivation = Activation.Disabled;
            column.Header.Caption = CCaptions.GetCaption(0x1374);
            column.CellMultiLine = DefaultableBoolean.True;
            column.CellDisplayStyle = CellDisplayStyle.FormattedText;
            column = band.Columns[2];
            column.Hidden = true;
            this.dgTool.DisplayLayout.Override.DefaultRowHeight = 0x28;
            this.dgTool.DisplayLayout.Override.HeaderAppearance = headerAppearance;
            this.dgTool.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
            this.dgTool.DisplayLayout.MaxColScrollRegions = 1;
            this.dgTool.DisplayLayout.MaxRowScrollRegions = 1;
            this.dgTool.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            this.dgTool.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            this.dgTool.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            this.dgTool.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            this.dgTool.DisplayLayout.Override.SelectTypeRow = SelectType.None;
            this.dgTool.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            this.dgTool.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
            this.dgTool.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            this.dgTool.DisplayLayout.Scrollbars = Scrollbars.Automatic;
            this.dgTool.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
        }

        /// <summary>
        /// Loads the page at m_stepIndex from choices made on earlier pages and sets Next, Back and
        /// Finish for it. It is called from Load and after each Next or Back, once the tab has been
        /// switched, so it always sees the new index.
        /// </summary>
        private void InitStepData()
        {
            // Step numbers shown in the group box captions are 1-based, so the tool page shows 2.
            int num = this.m_stepIndex + 1;
            switch (this.m_steps[this.m_stepIndex].Step)
            {
                case ESteps.OperationType:
                    // The caption is a format string whose placeholder receives the 1-based step
                    // number.
                    this.gboxSelectOperation.Text = string.Format(CCaptions.GetCaption(0x137e), num);
                    this.btnNext.Enabled = true;
                    // Back is off on the first page, and btnNext_Click turns it on after each
                    // advance.
                    this.btnPrevious.Enabled = false;
                    this.btnFinish.Enabled = false;
                    break;

                case ESteps.ToolType:
                {
                    ((DataTable)this.dgTool.DataSource).Rows.Clear();
                    // The active row's position in dgOperation picks the tool list, so these cases
                    // must follow the row order added in InitOperationGrid. An operation row must
                    // be active here; a null ActiveRow throws.
                    int index = this.dgOperation.ActiveRow.Index;
                    switch (index)
                    {
                        case 0:
                            this.gboxSelectTool.Text = string.Format(CCaptions.GetCaption(0x137f), num);
                            this.lblToolType.Text = CCaptions.GetCaption(0x1378);
                            this.AddGridRow(this.dgTool, "Geometric", CCaptions.GetCaption(0x134d), EObjectTypes.V_GEO);
                            this.AddGridRow(this.dgTool, "Correlation", CCaptions.GetCaption(0x134e), EObjectTypes.V_CORR);
                            this.AddGridRow(this.dgTool, "Blob", CCaptions.GetCaption(0x134f), EObjectTypes.V_BLOB);
                            this.AddGridRow(this.dgTool, "Edge", CCaptions.GetCaption(0x1350), EObjectTypes.V_EDGE);
                            this.AddGridRow(this.dgTool, "Polar", CCaptions.GetCaption(0x1351), EObjectTypes.V_POLAR);
                            this.AddGridRow(this.dgTool, "ArcFinder", CCaptions.GetCaption(0x1352), EObjectTypes.V_ARCFINDER);
                            this.AddGridRow(this.dgTool, "LineFinder", CCaptions.GetCaption(0x1353), EObjectTypes.V_LINEFINDER);
                            // BoxFinder and CornerFinder are listed only when their registry check
                            // returns true. The later rows then shift position, which is harmless
                            // because Configure reads the type from column 2 and not from the row
                            // index.
                            if (Utils.GetMachineRegistryValue("Vision", "EnableBoxFinder", true))
                            {
                                this.AddGridRow(this.dgTool, "BoxFinder", CCaptions.GetCaption(0x1354), EObjectTypes.V_BOXFINDER);
                            }
                            if (Utils.GetMachineRegistryValue("Vision", "EnableCornerFinder", true))
                            {
                                this.AddGridRow(this.dgTool, "CornerFinder", CCaptions.GetCaption(0x1355), EObjectTypes.V_CORNERFINDER);
                            }
                            this.AddGridRow(this.dgTool, "Frame", CCaptions.GetCaption(0x1356), EObjectTypes.V_FRAME);
                            this.AddGridRow(this.dgTool, "Line", CCaptions.GetCaption(0x1357), EObjectTypes.V_LINE);
                            this.AddGridRow(this.dgTool, "Point", CCaptions.GetCaption(0x1358), EObjectTypes.V_POINT);
                            this.AddGridRow(this.dgTool, "Contour", CCaptions.GetCaption(0x15b4), EObjectTypes.V_CONTOUR);
                            break;

                        case 1:
                            this.gboxSelectTool.Text = string.Format(CCaptions.GetCaption(0x1380), num);
                            this.lblToolType.Text = CCaptions.GetCaption(0x1386);
                            this.AddGridRow(this.dgTool, "Blob", CCaptions.GetCaption(0x1359), EObjectTypes.V_BLOB);
                            this.AddGridRow(this.dgTool, "Geometric", CCaptions.GetCaption(0x135a), EObjectTypes.V_GEO);
                            this.AddGridRow(this.dgTool, "Correlation", CCaptions.GetCaption(0x135b), EObjectTypes.V_CORR);
                            break;

                        case 2:
                            this.gboxSelectTool.Text = string.Format(CCaptions.GetCaption(0x1381), num);
                            this.lblToolType.Text = CCaptions.GetCaption(0x1387);
                            this.AddGridRow(this.dgTool, "Blob", CCaptions.GetCaption(0x135c), EObjectTypes.V_BLOB);
                            this.AddGridRow(this.dgTool, "DefectFinder", CCaptions.GetCaption(0x135d), EObjectTypes.V_DEFECTFINDER);
                            this.AddGridRow(this.dgTool, "ArcInspector", CCaptions.GetCaption(0x135e), EObjectTypes.V_ARCINSPECTOR);
                            this.AddGridRow(this.dgTool, "LineInspector", CCaptions.GetCaption(0x135f), EObjectTypes.V_LINEINSPECTOR);
                            this.AddGridRow(this.dgTool, "ColorMatch", CCaptions.GetCaption(0x1360), EObjectTypes.V_COLORMATCH);
                            this.AddGridRow(this.dgTool, "Line", CCaptions.GetCaption(0x1361), EObjectTypes.V_LINE);
                            break;

                        case 3:
                            this.gboxSelectTool.Text = string.Format(CCaptions.GetCaption(0x1382), num);
                            this.lblToolType.Text = CCaptions.GetCaption(0x1388);
                            this.AddGridRow(this.dgTool, "CodeReader", CCaptions.GetCaption(0x1362), EObjectTypes.V_CODE);
                            this.AddGridRow(this.dgTool, "OCR", CCaptions.GetCaption(0x1363), EObjectTypes.V_OCR);
                            break;

                        case 4:
                            this.gboxSelectTool.Text = string.Format(CCaptions.GetCaption(0x1383), num);
                            this.lblToolType.Text = CCaptions.GetCaption(0x1389);
                            this.AddGridRow(this.dgTool, "ImageOp", CCaptions.GetCaption(0x1364), EObjectTypes.V_IMAGEOP);
                            this.AddGridRow(this.dgTool, "Text", CCaptions.GetCaption(0x15b5), EObjectTypes.V_TEXT);
                            break;
                    }
                    // Finish stays off on this page because the name has not been set yet. It is
                    // turned on from the Configure page.
                    this.btnNext.Enabled = true;
                    this.btnFinish.Enabled = false;
                    break;
                }
                case ESteps.Configure:
                {
                    this.gboxConfigureStep.Text = string.Format(CCaptions.GetCaption(0x1384), num);
                    // Column 2 holds the type boxed as int by AddGridRow. Unboxing that straight
                    // to EObjectTypes works only while the enum's underlying type is int. A tool
                    // row must be active here.
                    this.m_objType = (EObjectTypes) this.dgTool.ActiveRow.Cells[2].Value;
                    // The leading spaces leave room for the icon drawn at the left of lblStepType.
                    this.lblStepType.Text = "      " + CVisionObject.GetObjectTypeName(this.m_objType);
                    this.lblStepType.ImageIndex = this.GetImageIndex(this.m_objType);
                    // Assigning Text raises txtStepName_TextChanged, which sets Finish. The check
                    // at the end of this case sets the same state again explicitly.
                    this.txtStepName.Text = this.m_vision.CurrentSequence.MakeDefaultObjName(this.m_objType);
                    // The list is rebuilt on each visit, so returning to this page through Back
                    // and Next does not duplicate entries and reflects the current sequence.
                    this.cmbInsertStep.Items.Clear();
                    // With an empty sequence only appending is possible, so the insert option and
                    // combo stay disabled.
                    if (this.m_vision.CurrentSequence.Objects.Count == 0)
                    {
                        this.optInsertStep.Enabled = false;
                        this.cmbInsertStep.Enabled = false;
                    }
                    else
                    {
                        this.optInsertStep.Enabled = true;
                        // This keeps the combo in step with the radio buttons when the page is
                        // shown again.
                        this.cmbInsertStep.Enabled = this.optInsertStep.Checked;
                        int num2 = 1;
                        // Example: a sequence with 3 objects gives 3 entries for steps 1, 2 and 3.
                        // Choosing the third entry later yields NewObjectStepNumber 3.
                        while (num2 <= this.m_vision.CurrentSequence.Objects.Count)
                        {
                            // The loop passes 1 to Count to the sequence indexer, so combo item
                            // order matches step numbers starting at 1.
                            this.cmbInsertStep.Items.Add(string.Format(CCaptions.GetCaption(0x1385), num2, this.m_vision.CurrentSequence[num2].Name));
                            num2++;
                        }
                        // Preselecting the first entry keeps SelectedIndex off -1. btnFinish_Click
                        // then gets a valid step number whenever insert is chosen.
                        this.cmbInsertStep.SelectedIndex = 0;
                    }
                    // Configure is the last step, so Next is off.
                    this.btnNext.Enabled = false;
                    // Finish starts enabled only if the default name is nonempty.
                    // txtStepName_TextChanged keeps it in sync as the user edits.
                    byte num5 = (this.txtStepName.Text.Length > 0) ? ((byte) 1) : ((byte) 0);
                    this.btnFinish.Enabled = num5 != 0;
                    break;
                }
                // This page has no data to load. It only enables Back and Finish and disables
                // Next.
                case ESteps.Finish:
                    this.btnNext.Enabled = false;
                    this.btnPrevious.Enabled = true;
                    this.btnFinish.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Load makes this button the form's CancelButton, so pressing Esc also ends here, with the
        /// New* fields left unset.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Finishes the wizard from the current page, which with the steps built in Load is
        /// Configure, the only page where Finish is enabled. It validates, then copies the type,
        /// name and position into the New* fields before closing.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            // The name is checked again here. A name rejected by CheckNewObjectName leaves the
            // dialog open with the result fields unset.
            if (this.ApplyCurrentPage())
            {
                this.NewObjectType = this.m_objType;
                this.NewObjectName = this.txtStepName.Text;
                // Insert is honoured only while its radio button is checked. Append is checked by
                // default, so it is the default result.
                if (this.optInsertStep.Checked)
                {
                    // Combo entries were built from step 1 upward, so entry i means step i + 1.
                    // Picking the first entry gives 1.
                    this.NewObjectStepNumber = this.cmbInsertStep.SelectedIndex + 1;
                }
                else
                {
                    // 0 tells the caller to append at the end of the sequence.
                    this.NewObjectStepNumber = 0;
                }
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // With the three steps built in Load, Next moves on only from OperationType and
            // ToolType. Configure is the last page and is left through Finish.
            if ((this.m_steps.Count == 1) || (this.m_stepIndex < (this.m_steps.Count - 1)))
            {
                if (this.ApplyCurrentPage())
                {
                    this.m_stepIndex++;
                    // After any successful advance the index is at least 1, so there is always a
                    // page to go back to.
                    this.btnPrevious.Enabled = true;
                    // SStepData.TabIndex selects the tab by position. 0 is Page0, whose page is
                    // ultraTabPageControl8, followed by Page1 and Page2.
                    this.tabWizard.SelectedTab = this.tabWizard.Tabs[this.m_steps[this.m_stepIndex].TabIndex];
                    // InitStepData runs after the tab change. It therefore reads the new step and
                    // the row that was active in the previous page's grid.
                    this.InitStepData();
                }
            }
        }

        /// <summary>
        /// Going back does not call ApplyCurrentPage, so an unaccepted name on Configure never
        /// blocks it. Returning to index 0 leaves Back disabled, because InitStepData's
        /// OperationType case turns it off.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (this.m_stepIndex > 0)
            {
                this.m_stepIndex--;
                // Re-entering the tool page through InitStepData clears and refills dgTool from
                // the operation row that is still active.
                this.tabWizard.SelectedTab = this.tabWizard.Tabs[this.m_steps[this.m_stepIndex].TabIndex];
                this.InitStepData();
            }
        }

        /// <summary>
        /// Turns Next on only while the page shown is OperationType or ToolType. It reads m_steps,
        /// so it can run only after Load has built the list.
        /// </summary>
        private void DataChanged(object sender, EventArgs e)
        {
            ESteps step = this.m_steps[this.m_stepIndex].Step;
            if ((step >= ESteps.OperationType) && (step <= ESteps.ToolType))
            {
                this.btnNext.Enabled = true;
            }
        }

        /// <summary>
        /// With disposing true, the component container is released first and the Form base
        /// afterward. The false path skips the managed components and lets the base class do its
        /// own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block ensures the Form is disposed even if disposing a component
                // throws.
                try
                {
                    this.DisposeComponents();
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

        private void frmStepWizard_HelpButtonClicked(object sender, CancelEventArgs e)
        {
        }

        private void frmStepWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
        }

        /// <summary>
        /// Prepares the dialog on first show: captions, language-dependent positions, the step
        /// list, both grids and the first page. The order matters, because InitStepData reads
        /// m_steps and the operation grid, and both must exist before it runs.
        /// </summary>
        private void frmStepWizard_Load(object sender, EventArgs e)
        {
            CCaptions.LoadCaptions(this.Controls);
            this.Text = CCaptions.GetCaption(0x117c);
            this.CancelButton = this.btnCancel;
            // For LangID 1, the name box moves from 240 to 246 and the combo from 236 to 246,
            // while both radio buttons move from 120 to 90. Other values keep the
            // InitializeComponent positions.
            if (this.m_vision.LangID == 1)
            {
                this.txtStepName.Left = 0xf6;
                this.cmbInsertStep.Left = 0xf6;
                this.optAppendStep.Left = 90;
                this.optInsertStep.Left = 90;
            }
            // The list is rebuilt here rather than in the constructor, so it is in place before
            // InitStepData first indexes it.
            this.m_stepIndex = 0;
            this.m_steps = new List<SStepData>();
            // The second argument is the position of the tab shown for the step.
            this.m_steps.Add(new SStepData(ESteps.OperationType, 0));
            this.m_steps.Add(new SStepData(ESteps.ToolType, 1));
            this.m_steps.Add(new SStepData(ESteps.Configure, 2));
            // Names are limited to 16 characters.
            this.txtStepName.MaxLength = 0x10;
            this.InitOperationGrid();
            this.InitToolGrid();
            this.InitStepData();
            // Append is checked by default, so the combo starts disabled.
            this.cmbInsertStep.Enabled = false;
            Utils.MyPerformScaling(this);
            // StartPosition is Manual, so this call is what places the form over its parent.
            this.CenterToParent();
        }

        private void tabWizard_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
        }

        private void txtStepName_KeyPress(object sender, KeyPressEventArgs e)
        {
            string str = null;
            int num = e.KeyChar;
            // Shifting by 3 makes this test let KeyChar 3, 8, 22 and 24 through unfiltered. These
            // are Ctrl+C, Backspace, Ctrl+V and Ctrl+X. Every other key must be a letter, a digit
            // or an underscore.
            num-=3;
            if (((num != 0) && (num != 5)) && ((num != 0x13) && (num != 0x15)))
            {
                char keyChar = e.KeyChar;
                str = keyChar.ToString();
                // Example: 'a', '7' and '_' pass, while a space, '-' or '.' is replaced with '\0'.
                if (!(char.IsLetterOrDigit(e.KeyChar) || (str == "_")))
                {
                    // A rejected key is replaced with '\0' instead of being typed.
                    e.KeyChar='\0';
                }
            }
        }

        /// <summary>
        /// Finish follows the name: empty text disables it and any character enables it. Whether
        /// the name is acceptable is checked only when Finish is clicked.
        /// </summary>
        private void txtStepName_TextChanged(object sender, EventArgs e)
        {
            byte num = (this.txtStepName.Text.Length > 0) ? ((byte) 1) : ((byte) 0);
            this.btnFinish.Enabled = num != 0;
        }

        private void optAppendStep_CheckedChanged(object sender, EventArgs e)
        {
            // The combo is enabled exactly when append is not checked.
            // optInsertStep_CheckedChanged sets the same state from the other radio button.
            byte num = this.optAppendStep.Checked ? ((byte) 0) : ((byte) 1);
            // Together with optInsertStep_CheckedChanged, this keeps the combo enabled only while
            // insert is selected. Moving the selection between the two radio buttons fires both
            // handlers, and they set the same state.
            this.cmbInsertStep.Enabled = num != 0;
        }

        private void optInsertStep_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbInsertStep.Enabled = this.optInsertStep.Checked;
        }

        /// <summary>
        /// This must stay a class. ApplyCurrentPage assigns Complete through the List indexer,
        /// which with a struct would return a copy and not compile.
        /// </summary>
        private class SStepData
        {
            /// <summary>
            /// The page kind. It drives the switches in ApplyCurrentPage and InitStepData.
            /// </summary>
            public frmStepWizard.ESteps Step;
            /// <summary>
            /// Starts false and is set only by ApplyCurrentPage when the page is accepted. Going
            /// back does not clear it.
            /// </summary>
            public bool Complete;
            /// <summary>
            /// Position in tabWizard.Tabs of the page for this step. It is not a keyboard tab
            /// order.
            /// </summary>
            public int TabIndex;

            public SStepData(frmStepWizard.ESteps step, int tabIndex)
            {
                this.Step = step;
                this.Complete = false;
                this.TabIndex = tabIndex;
            }
        }

        /// <summary>
        /// DataChanged tests OperationType..ToolType as a range, so these values must keep their
        /// numeric order.
        /// </summary>
        private enum ESteps
        {
            /// <summary>
            /// Values start at 1, so the default value 0 matches no step.
            /// </summary>
            OperationType=1,
            ToolType=2,
            Configure=3,
            Finish=4
        }
    }
}
