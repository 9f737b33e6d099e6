/*
 * Lets the user compare the open project's files on the PC with those held by the controller, and
 * choose for each file which way it should be copied. Load fetches the controller's file lists
 * through AppMain.ProjectSync, builds the bound DataTable and the grid layout, then selects the
 * first sync method. That selection's change event runs FillSyncGrid, which rebuilds the table
 * from the project, the controller lists and the enabled options. It also locks or unlocks the
 * Transfer column according to the method. Editing a Transfer cell restyles its row, and every
 * refill or edit decides again whether Start is enabled.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;
using Infragistics.Win.UltraWinGrid;
using WBProxy70Lib;

namespace beldaTo
{
    internal partial class frmProjectSync : System.Windows.Forms.Form
    {
        /// <summary>
        /// Controls created in InitializeComponent; Load relabels them through
        /// CCaptions.LoadCaptions.
        /// </summary>
        private beldaNor.ecButton btnStart;
        private beldaNor.ecButton btnClose;
        private beldaNor.ecLabel lblSyncMethod;
        private beldaNor.ecComboBox cmbSyncMethod;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgSync;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Application core supplying the project, controller, options and sync lists; the caller
        /// must set it before the form loads, since Load and FillSyncGrid use it right away.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// Backing store for dgSync, created once in InitSyncGrid and cleared and refilled by
        /// FillSyncGrid; AfterCellListCloseUp indexes it with the grid's ActiveRow.Index, so its
        /// row order is taken to match the grid rows.
        /// </summary>
        private DataTable m_dataTable;

        /// <summary>
        /// Values stored in the Transfer column and used as data values in the grid's value lists;
        /// TRANSFER_NONE is the only value that does not count toward enabling Start, and
        /// TRANSFER_SELECT marks a row still awaiting a choice.
        /// </summary>
        private static int TRANSFER_PC_TO_CTRLR = 0;
        private static int TRANSFER_CTRLR_TO_PC = 1;
        private static int TRANSFER_NONE = 2;
        private static int TRANSFER_SELECT = 3;
        /// <summary>
        /// Sync method values carried by the combo box items; 0 and 1 mean the same directions as
        /// in the TRANSFER set, but SYNC_SELECT is 2 while TRANSFER_SELECT is 3, so the two sets
        /// must not be mixed.
        /// </summary>
        private static int SYNC_PC_TO_CTRLR = 0;
        private static int SYNC_CTRLR_TO_PC = 1;
        private static int SYNC_SELECT = 2;

        /// <summary>
        /// Ranks a comparison result from Unknown (0) up to both sides being newer (4).
        /// </summary>
        public enum ESyncStatus
        {
            NewerInBoth = 4,
            NewerInPC = 3,
            NewerInController = 2,
            FilesAreSame = 1,
            Unknown = 0,
        }

        /// <summary>
        /// SpelFileInfo is typed as ValueType, so a struct stored there is boxed and must be
        /// unboxed with a cast to its exact type, as FillSyncGrid does with
        /// CController.SSpelFileInfo on the CProjectSync lists.
        /// </summary>
        public struct SControllerFile
        {
            public string FileName;
            public ValueType SpelFileInfo;
        }

        public frmProjectSync()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Releases the component container only on an explicit Dispose, not from a finalizer, then
        /// lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Close gets no Click handler here and acts as the form's CancelButton, set in Load; the
        /// help button can show only because both Minimize and Maximize boxes are off;
        /// StartPosition is Manual because Load centers the form itself.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.btnStart = new beldaNor.ecButton();
            this.btnClose = new beldaNor.ecButton();
            this.lblSyncMethod = new beldaNor.ecLabel();
            this.cmbSyncMethod = new beldaNor.ecComboBox();
            this.dgSync = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dgSync)).BeginInit();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            this.btnStart.CaptionID = 1057;
            this.btnStart.Location = new System.Drawing.Point(260, 312);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(80, 24);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "&Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(364, 312);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // lblSyncMethod
            // 
            this.lblSyncMethod.AutoSize = true;
            this.lblSyncMethod.CaptionID = 1054;
            this.lblSyncMethod.Location = new System.Drawing.Point(16, 16);
            this.lblSyncMethod.Name = "lblSyncMethod";
            this.lblSyncMethod.Size = new System.Drawing.Size(124, 13);
            this.lblSyncMethod.TabIndex = 3;
            this.lblSyncMethod.Text = "Synchronization &Method:";
            // 
            // cmbSyncMethod
            // 
            this.cmbSyncMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSyncMethod.FormattingEnabled = true;
            this.cmbSyncMethod.Location = new System.Drawing.Point(148, 12);
            this.cmbSyncMethod.Name = "cmbSyncMethod";
            this.cmbSyncMethod.Size = new System.Drawing.Size(308, 21);
            this.cmbSyncMethod.TabIndex = 4;
            this.cmbSyncMethod.SelectedIndexChanged += new System.EventHandler(this.cmbSyncMethod_SelectedIndexChanged);
            // 
            // dgSync
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgSync.DisplayLayout.Appearance = appearance1;
            this.dgSync.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgSync.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.dgSync.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgSync.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.dgSync.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgSync.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgSync.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSync.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgSync.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.dgSync.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgSync.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.dgSync.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgSync.DisplayLayout.Override.CellAppearance = appearance8;
            this.dgSync.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.dgSync.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.dgSync.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.dgSync.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.dgSync.DisplayLayout.Override.RowAppearance = appearance11;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgSync.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.dgSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgSync.Location = new System.Drawing.Point(16, 40);
            this.dgSync.Name = "dgSync";
            this.dgSync.Size = new System.Drawing.Size(676, 264);
            this.dgSync.TabIndex = 5;
            this.dgSync.Text = "ultraGrid2";
            this.dgSync.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgSync_AfterCellListCloseUp);
            this.dgSync.AfterRowActivate += new System.EventHandler(this.dgSync_AfterRowActivate);
            this.dgSync.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgSync_AfterCellUpdate);
            // 
            // frmProjectSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(707, 342);
            this.Controls.Add(this.dgSync);
            this.Controls.Add(this.cmbSyncMethod);
            this.Controls.Add(this.lblSyncMethod);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProjectSync";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Synchronize Project";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmProjectSync_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmProjectSync_HelpRequested);
            this.Load += new System.EventHandler(this.frmProjectSync_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgSync)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Rebuilds the sync table for the method chosen in the combo box. Rows are added in a
        /// fixed order: the project file, then the project .obj, then program files with their .obj
        /// files, then controller-only programs. Include files and controller-only includes follow,
        /// then point, curve and force files, the two .dat files and the option-dependent files.
        /// Each goes through AddFileToGrid with the method, a changed-since-last-build flag and a
        /// full path. Any exception is logged and shown, leaving the rows added so far.
        /// </summary>
        private void FillSyncGrid()
        {
            try
            {
                // Undoes the row colors, such as pink, that AfterCellListCloseUp gives rows after
                // a Transfer choice.
                for (int i_row = 0; i_row < this.dgSync.Rows.Count; i_row++)
                {
                    Color color = Color.White;
                    dgSync.Rows[i_row].Appearance.BackColor = color;
                }

                m_dataTable.Clear();
                // The selected item must be an SListItem as Load adds them; with nothing selected,
                // reading Value throws and the catch reports it.
                int synchMethod = ((SListItem)cmbSyncMethod.SelectedItem).Value;
                // In the fixed-direction methods the Transfer column is read-only, so each row
                // keeps the direction it was given; only the select method lets the user change
                // it.
                if (synchMethod == frmProjectSync.SYNC_PC_TO_CTRLR ||
                  synchMethod == frmProjectSync.SYNC_CTRLR_TO_PC)
                {
                    dgSync.DisplayLayout.Bands[0].Columns[2].CellActivation = Activation.Disabled;
                }
                else
                {
                    dgSync.DisplayLayout.Bands[0].Columns[2].CellActivation = Activation.AllowEdit;
                }

                // The project file and the project .obj are offered whatever the method.
                AddFileToGrid(synchMethod, false, AppMain.Project.ProjectFile);
                CProject project = AppMain.Project;
                AddFileToGrid(synchMethod, false,
                    project.ProjectDir + project.Name + ".obj");

                foreach (CProgramFile progFile in AppMain.Project.ProgramFiles)
                {
                    // Only program files marked for the controller are looked up in the
                    // controller's program list, matched by exact FileName; if the list is null or
                    // no entry matches, the changed flag stays false.
                    if (progFile.StoreInController)
                    {
                        bool isChanged = false;
                        List<CProjectSync.SControllerFile> list;
                        list = AppMain.ProjectSync.m_controllerPrograms;
                        if (list != null)
                        {
                            for (int i = 0; i < list.Count; i++)
                            {
                                if (list[i].FileName == progFile.FileName)
                                {
                                    isChanged = list[i].ChangedSinceLastBuild;
                                    break;
                                }
                            }
                        }
                        AddFileToGrid(synchMethod, isChanged, progFile.Path);
                    }

                    DataRow row = m_dataTable.NewRow();

                    // Per-program .obj files are offered only when the controller is not in
                    // MinObjFiles mode and the .obj exists on the PC.
                    if (!AppMain.Controller.MinObjFiles)
                    {
                        FileInfo pcObjFileInfo = new FileInfo(progFile.ObjPath);
                        if (pcObjFileInfo.Exists == true)
                        {
                            AddFileToGrid(synchMethod, false, progFile.ObjPath);
                        }
                    }
                }

                // Files on the controller that are not in the project only matter when data can
                // flow back to the PC, so the PC-to-controller method skips them.
                if (synchMethod != frmProjectSync.SYNC_PC_TO_CTRLR)
                {
                    List<CProjectSync.SControllerFile> file_list = AppMain.ProjectSync.m_controllerPrograms;
                    if (file_list.Count > 0)
                    {
                        for (int i = 0; i < file_list.Count; i++)
                        {
                            if (AppMain.Project.IsFileInProject(file_list[i].FileName) == false)
                            {
                                this.AddFileToGrid(synchMethod, false,
                                    AppMain.Project.ProjectDir + file_list[i].FileName);

                                // The object list is read at the same index i, treating the
                                // program and object lists as parallel; the count check skips
                                // indexes past its end, and an object row is added only when its
                                // SpelFileInfo reports it exists. Example: a program at index 2
                                // with an object list of 2 entries adds no object row.
                                if (i < AppMain.ProjectSync.m_controllerObjFiles.Count)
                                {
                                    if (((CController.SSpelFileInfo)AppMain.ProjectSync.m_controllerObjFiles[i].SpelFileInfo).exists)
                                    {
                                        List<CProjectSync.SControllerFile> obj_list = AppMain.ProjectSync.m_controllerObjFiles;
                                        this.AddFileToGrid(synchMethod, false,
                                            AppMain.Project.ProjectDir + obj_list[i].FileName);
                                    }
                                }
                            }
                        }
                    }
                }

                // Include files follow the program-file pattern, using the controller's include
                // list for the changed flag.
                foreach (CIncludeFile includeFile in AppMain.Project.IncludeFiles)
                {
                    if (includeFile.StoreInController)
                    {
                        bool isChanged = false;
                        List<CProjectSync.SControllerFile> list;
                        list = AppMain.ProjectSync.m_controllerIncludes;
                        if (list != null)
                        {
                            for (int i = 0; i < list.Count; i++)
                            {
                                if (list[i].FileName == includeFile.FileName)
                                {
                                    isChanged = list[i].ChangedSinceLastBuild;
                                    break;
                                }
                            }
                        }
                        AddFileToGrid(synchMethod, isChanged, includeFile.Path);
                    }
                }

                // Controller-only include files are offered only when the method is not PC to
                // controller, like controller-only programs.
                if (synchMethod != frmProjectSync.SYNC_PC_TO_CTRLR)
                {
                    List<CProjectSync.SControllerFile> file_list = AppMain.ProjectSync.m_controllerIncludes;
                    for (int i = 0; i < file_list.Count; i++)
                    {
                        if (file_list != null && AppMain.Project.IsFileInProject(file_list[i].FileName) == false)
                        {
                            this.AddFileToGrid(synchMethod, false,
                                AppMain.Project.ProjectDir + file_list[i].FileName);
                        }
                    }
                }

                // Point, curve and force files come from the controller lists; in PC-to-controller
                // mode each is offered only if the same name exists in the project directory.
                // Point and force files pass the controller's changed flag, while curve files
                // always pass false.
                foreach (CProjectSync.SControllerFile tp2 in AppMain.ProjectSync.m_controllerPoints)
                {
                    if (synchMethod != frmProjectSync.SYNC_PC_TO_CTRLR || ecCore.FileExists(AppMain.Project.ProjectDir + tp2.FileName))
                    {
                        AddFileToGrid(synchMethod, tp2.ChangedSinceLastBuild, AppMain.Project.ProjectDir + tp2.FileName);
                    }
                }

                foreach (CProjectSync.SControllerFile tp2 in AppMain.ProjectSync.m_controllerCurveFiles)
                {
                    if (synchMethod != frmProjectSync.SYNC_PC_TO_CTRLR || ecCore.FileExists(AppMain.Project.ProjectDir + tp2.FileName))
                    {
                        AddFileToGrid(synchMethod, false, AppMain.Project.ProjectDir + tp2.FileName);
                    }
                }

                foreach (CProjectSync.SControllerFile forceFile in AppMain.ProjectSync.m_controllerForceFiles)
                {
                    if (synchMethod != frmProjectSync.SYNC_PC_TO_CTRLR || ecCore.FileExists(AppMain.Project.ProjectDir + forceFile.FileName))
                    {
                        AddFileToGrid(synchMethod, forceFile.ChangedSinceLastBuild, AppMain.Project.ProjectDir + forceFile.FileName);
                    }
                }

                // Checking for IO file
                AddFileToGrid(synchMethod, false, AppMain.Project.ProjectDir + "IOLabels.dat");

                // Checking for User Errors
                AddFileToGrid(synchMethod, false, AppMain.Project.ProjectDir + "UserErrors.dat");

                ecCore app = AppMain;
                // Each further file belongs to a feature: .vis and .cax with VisionGuide, .cnv
                // with conveyor tracking, .gui with GUIBuilder, and .fg with ForceGuide only when
                // the controller's SupportedVersions reports RC740.
                if (app.VisionGuide.Enabled)
                {
                    CProject proj = app.Project;
                    AddFileToGrid(synchMethod, false, proj.ProjectDir + proj.Name + ".vis");
                    project = AppMain.Project;
                    AddFileToGrid(synchMethod, false,
                        project.ProjectDir + project.Name + ".cax");
                }

                app = AppMain;
                if (app.Options.IsOptionActive(EOptions.ConveyorTracking))
                {
                    project = app.Project;
                    AddFileToGrid(synchMethod, false,
                        project.ProjectDir + project.Name + ".cnv");
                }

                app = AppMain;
                if (app.Options.IsOptionActive(EOptions.GUIBuilder))
                {
                    project = app.Project;
                    AddFileToGrid(synchMethod, false,
                        project.ProjectDir + project.Name + ".gui");
                }

                app = AppMain;
                if (app.ForceGuide.Enabled)
                {
                    if (app.Controller.SupportedVersions.RC740)
                    {
                        project = app.Project;
                        AddFileToGrid(synchMethod, false,
                            project.ProjectDir + project.Name + ".fg");
                    }
                }

                // No row is active after a refill; Start is then enabled only if some new row has
                // a transfer value other than none.
                dgSync.ActiveRow = null;
                UpdateStartButton();
            }
            catch (Exception e)
            {
                ecCore.LogGUIError(e);
                Utils.MsgBox(e.Message);
            }
        }

        /// <summary>
        /// Picks the direction from which side is newer: the later timestamp wins, and equal
        /// timestamps mean no transfer. Example: PC 10:00 and controller 10:05 give a negative
        /// compare and TRANSFER_CTRLR_TO_PC (1); swapping them gives TRANSFER_PC_TO_CTRLR (0).
        /// DateTime.Compare compares ticks and ignores Kind.
        /// </summary>
        private int GetTransferMethod(DateTime pcTimeDate, DateTime controllerTimeDate)
        {
            int transfer = frmProjectSync.TRANSFER_NONE;
            int dateCompare = DateTime.Compare(pcTimeDate, controllerTimeDate);
            if (dateCompare < 0) //pcfile date is earlier
                transfer = frmProjectSync.TRANSFER_CTRLR_TO_PC;
            else if (dateCompare > 0) //pcfile date is latter
                transfer = frmProjectSync.TRANSFER_PC_TO_CTRLR;
            return transfer;
        }

        /// <summary>
        /// Creates the DataTable, binds it to dgSync and arranges the bound columns in four
        /// captioned groups: PC file and time, Transfer, controller file and time, and Status. It
        /// must run before the first FillSyncGrid, which clears m_dataTable and sets column 2's
        /// activation.
        /// </summary>
        private void InitSyncGrid()
        {
            beldaNor.Utils.InitGridAppearance(dgSync);

            // Create adapter for spel data
            m_dataTable = new DataTable("TableSync");

            // The order of these columns fixes the band column indexes used below and in
            // FillSyncGrid (2 is Transfer, 6 is FilesAreSame), so inserting or reordering columns
            // shifts them all.
            DataColumn dc1 = new DataColumn("PCFileName", typeof(string));
            m_dataTable.Columns.Add(dc1);

            DataColumn dc2 = new DataColumn("PCFileTime", typeof(string));
            m_dataTable.Columns.Add(dc2);

            DataColumn dc3 = new DataColumn("Transfer", typeof(int));
            m_dataTable.Columns.Add(dc3);

            DataColumn dc4 = new DataColumn("ControllerFileName", typeof(string));
            m_dataTable.Columns.Add(dc4);

            DataColumn dc5 = new DataColumn("ControllerFileTime", typeof(string));
            m_dataTable.Columns.Add(dc5);

            DataColumn dc6 = new DataColumn("Status", typeof(string));
            m_dataTable.Columns.Add(dc6);

            // FilesAreSame stays hidden; AfterCellListCloseUp reads it to choose the Status text
            // when a row is set to no transfer.
            DataColumn dc7 = new DataColumn("FilesAreSame", typeof(bool));
            m_dataTable.Columns.Add(dc7);

            // Binding creates the band columns that the index lookups below rely on, so it has to
            // come before them.
            dgSync.DataSource = m_dataTable;

            //set appearance of the header
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            appearance7.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            appearance8.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance8.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.dgSync.DisplayLayout.Override.HeaderAppearance = appearance7;
            this.dgSync.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.dgSync.DisplayLayout.MaxColScrollRegions = 1;
            this.dgSync.DisplayLayout.MaxRowScrollRegions = 1;

            UltraGridBand band1 = dgSync.DisplayLayout.Bands[0];
            // Per-column headers are hidden; the group headers carry the captions instead.
            band1.ColHeadersVisible = false;
            UltraGridGroup ultraGridGroup1 = band1.Groups.Add("Group1", CCaptions.GetCaption(1099));
            UltraGridGroup ultraGridGroup2 = band1.Groups.Add("Group2", CCaptions.GetCaption(1100));
            UltraGridGroup ultraGridGroup3 = band1.Groups.Add("Group3", CCaptions.GetCaption(1101));
            UltraGridGroup ultraGridGroup4 = band1.Groups.Add("Group4", CCaptions.GetCaption(1090));

            Infragistics.Win.UltraWinGrid.UltraGridColumn column;
            column = band1.Columns[0];
            column.CellAppearance = appearance8;
            column.Width = beldaNor.Utils.ScaleX(135);
            column.Header.Caption = CCaptions.GetCaption(1086); //Computer Files
            column.CellActivation = Activation.Disabled;
            ultraGridGroup1.Columns.Add(column, 0, 0);

            column = band1.Columns[1];
            column.CellAppearance = appearance8;
            column.Width = beldaNor.Utils.ScaleX(120);
            column.Header.Caption = CCaptions.GetCaption(1091); // File Time
            column.CellActivation = Activation.Disabled;
            ultraGridGroup1.Columns.Add(column, 1, 0);

            column = band1.Columns[2];
            column.CellAppearance = appearance7;
            if (ecCore.LangID == CLanguage.HUNGARIAN)
                column.Width = beldaNor.Utils.ScaleX(76);
            else
                column.Width = beldaNor.Utils.ScaleX(72);
            column.Header.Caption = CCaptions.GetCaption(1100); // Transfer
            // Three value lists are registered by name on the layout: all four choices, PC to
            // controller or none, and controller to PC or none. Their data values are the TRANSFER
            // constants and the Transfer column holds int, so a cell bound to one of these lists
            // shows the text for its stored number.
            dgSync.DisplayLayout.ValueLists.Add("TransferAll");
            dgSync.DisplayLayout.ValueLists["TransferAll"].ValueListItems.Add(
              frmProjectSync.TRANSFER_SELECT, CCaptions.GetCaption(3484));
            dgSync.DisplayLayout.ValueLists["TransferAll"].ValueListItems.Add(
              frmProjectSync.TRANSFER_PC_TO_CTRLR, "--->");
            dgSync.DisplayLayout.ValueLists["TransferAll"].ValueListItems.Add(
              frmProjectSync.TRANSFER_CTRLR_TO_PC, "<---");
            dgSync.DisplayLayout.ValueLists["TransferAll"].ValueListItems.Add(
              frmProjectSync.TRANSFER_NONE, CCaptions.GetCaption(1098)); // None
            dgSync.DisplayLayout.ValueLists.Add("TransferPC");
            dgSync.DisplayLayout.ValueLists["TransferPC"].ValueListItems.Add(
              frmProjectSync.TRANSFER_PC_TO_CTRLR, "--->");
            dgSync.DisplayLayout.ValueLists["TransferPC"].ValueListItems.Add(
               frmProjectSync.TRANSFER_NONE, CCaptions.GetCaption(1098));
            dgSync.DisplayLayout.ValueLists.Add("TransferController");
            dgSync.DisplayLayout.ValueLists["TransferController"].ValueListItems.Add(
              frmProjectSync.TRANSFER_CTRLR_TO_PC, "<---");
            dgSync.DisplayLayout.ValueLists["TransferController"].ValueListItems.Add(
              frmProjectSync.TRANSFER_NONE, CCaptions.GetCaption(1098));
            ultraGridGroup2.Columns.Add(column, 0, 0);

            column = band1.Columns[3];
            column.CellAppearance = appearance8;
            column.Width = beldaNor.Utils.ScaleX(135);
            column.Header.Caption = CCaptions.GetCaption(1086); //Computer Files
            column.CellActivation = Activation.Disabled;
            ultraGridGroup3.Columns.Add(column, 0, 0);

            column = band1.Columns[4];
            column.CellAppearance = appearance8;
            column.Width = beldaNor.Utils.ScaleX(120);
            column.Header.Caption = CCaptions.GetCaption(1091); // File Time
            column.CellActivation = Activation.Disabled;
            ultraGridGroup3.Columns.Add(column, 1, 0);

            column = band1.Columns[5];
            column.CellAppearance = appearance7;
            if (ecCore.LangID == CLanguage.HUNGARIAN)
                column.Width = beldaNor.Utils.ScaleX(70);
            else
                column.Width = beldaNor.Utils.ScaleX(74);
            column.Header.Caption = CCaptions.GetCaption(1090); // Status
            column.CellActivation = Activation.Disabled;
            ultraGridGroup4.Columns.Add(column, 1, 0);

            // FilesAreSame is hidden from view but stays in the band.
            band1.Columns[6].Hidden = true;

            dgSync.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            dgSync.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            dgSync.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;

            this.dgSync.DisplayLayout.Scrollbars = Scrollbars.Horizontal;

            // The active row and active cell share the same light yellow and black, so the edited
            // cell does not stand apart from its row.
            Color backColor = Color.LightYellow;
            this.dgSync.DisplayLayout.Override.ActiveRowAppearance.BackColor = backColor;
            Color foreColor = Color.Black;
            this.dgSync.DisplayLayout.Override.ActiveRowAppearance.ForeColor = foreColor;

            backColor = Color.LightYellow;
            this.dgSync.DisplayLayout.Override.ActiveCellAppearance.BackColor = backColor;
            foreColor = Color.Black;
            this.dgSync.DisplayLayout.Override.ActiveCellAppearance.ForeColor = foreColor;

            dgSync.DisplayLayout.Override.MinRowHeight = 25;

            this.dgSync.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
        }

        /// <summary>
        /// Enables Start when at least one row has a direction other than none, counting rows still
        /// on select; an empty table leaves it disabled. Example: Transfer values 2, 2, 3 enable
        /// it, while 2, 2, 2 disable it.
        /// </summary>
        private void UpdateStartButton()
        {
            int i;
            bool enableButton = false;
            for (i = 0; i < m_dataTable.Rows.Count; i++)
            {
                if ((int)m_dataTable.Rows[i]["Transfer"] != frmProjectSync.TRANSFER_NONE)
                {
                    enableButton = true;
                    break;
                }
            }
            btnStart.Enabled = enableButton;
        }

        /// <summary>
        /// Order matters here: the combo items must exist, the controller lists must be fetched and
        /// InitSyncGrid must create m_dataTable before SelectedIndex is set. That assignment raises
        /// SelectedIndexChanged and runs FillSyncGrid. Scaling and centering come last, once the
        /// grid has its layout.
        /// </summary>
        private void frmProjectSync_Load(object sender, System.EventArgs e)
        {
            this.AcceptButton = btnStart;
            this.CancelButton = btnClose;
            CCaptions.LoadCaptions(this.Controls);
            this.Text = CCaptions.GetCaption(975); //Synchronize Project
            // Languages not listed keep the combo's designer position and width; Polish uses a
            // larger offset when the X scale factor is not 1.
            switch (ecCore.LangID)
            {
                case CLanguage.ENGLISH:
                    {
                        this.cmbSyncMethod.Left = 90;
                        this.cmbSyncMethod.Width = 190;
                        break;
                    }
                case CLanguage.HUNGARIAN:
                    {
                        this.cmbSyncMethod.Left = 140;
                        break;
                    }
                case CLanguage.POLISH:
                    {
                        this.cmbSyncMethod.Left = (beldaNor.Utils.ScaleFactorX == 1 ? 160 : 170);
                        break;
                    }
                default:
                    break;
            }
            // The first item, SYNC_SELECT, is the one selected when the form loads.
            this.cmbSyncMethod.Items.Add(new SListItem(CCaptions.GetCaption(978), frmProjectSync.SYNC_SELECT));
            this.cmbSyncMethod.Items.Add(new SListItem(CCaptions.GetCaption(976), frmProjectSync.SYNC_PC_TO_CTRLR));
            this.cmbSyncMethod.Items.Add(new SListItem(CCaptions.GetCaption(977), frmProjectSync.SYNC_CTRLR_TO_PC));
            AppMain.ProjectSync.GetProjectSync();
            InitSyncGrid();
            //Choose the selected method as the combobox's current selection.
            cmbSyncMethod.SelectedIndex = 0;

            beldaNor.Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
            beldaNor.Utils.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Cancelling the event keeps the form out of its click-for-help cursor mode and opens the
        /// help topic directly.
        /// </summary>
        private void frmProjectSync_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            AppMain.ShowHelp(EHelpID.ProjectSync);
        }

        /// <summary>
        /// F1 opens the same topic as the title-bar help button.
        /// </summary>
        private void frmProjectSync_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppMain.ShowHelp(EHelpID.ProjectSync);
        }

        private void cmbSyncMethod_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //Selecting the Synch method has changed, so update the grid columns
            FillSyncGrid();
        }

        /// <summary>
        /// Runs when a Transfer drop-down closes. UpdateData pushes the pending cell edit into
        /// m_dataTable first; without it the row would still hold the old direction. The grid row
        /// index is used directly as the table row index.
        /// </summary>
        private void dgSync_AfterCellListCloseUp(Object sender, CellEventArgs e)
        {
            dgSync.UpdateData();
            DataRow dataRow;
            int rowIndex = this.dgSync.ActiveRow.Index;
            dataRow = m_dataTable.Rows[rowIndex];
            int transferMethod = (int)dataRow["Transfer"];
            // No transfer gives gray text, a white background, and the 'equal' status only when
            // FilesAreSame is true. Any other value gives black text and 'not equal', with a pink
            // background while the row is still on select.
            if (transferMethod == TRANSFER_NONE)
            {
                Color foreColor = Color.DarkGray;
                this.dgSync.Rows[rowIndex].Appearance.ForeColor = foreColor;
                if ((bool)dataRow["FilesAreSame"])
                {
                    dataRow["Status"] = CCaptions.GetCaption(1400); // equal
                }
                else
                {
                    dataRow["Status"] = "";
                }
                Color backColor = Color.White;
                this.dgSync.Rows[rowIndex].Appearance.BackColor = backColor;
            }
            else
            {
                Color foreColor = Color.Black;
                this.dgSync.Rows[rowIndex].Appearance.ForeColor = foreColor;
                dataRow["Status"] = CCaptions.GetCaption(1399); // not equal
                if (transferMethod == TRANSFER_SELECT)
                {
                    Color backColor = Color.Pink;
                    this.dgSync.Rows[rowIndex].Appearance.BackColor = backColor;
                }
                else
                {
                    Color backColor = Color.White;
                    this.dgSync.Rows[rowIndex].Appearance.BackColor = backColor;
                }
            }

            // Checked again after every choice so that Start follows the rows' current values.
            UpdateStartButton();
        }

        /// <summary>
        /// Handler wired in InitializeComponent with no body, so activating a row changes nothing.
        /// </summary>
        private void dgSync_AfterRowActivate(Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Handler wired in InitializeComponent with no body; the row restyling happens in
        /// AfterCellListCloseUp instead.
        /// </summary>
        private void dgSync_AfterCellUpdate(Object sender, CellEventArgs e)
        {
        }
    }
}
