/*
 * Runs a preferences dialog in which a tree on the left picks one of nine wizard-style tab pages,
 * and each page edits one section of AppMain.Preferences. On Load the form adjusts its layout for
 * the current UI language, fills the robot list and the tree, then copies every section into the
 * controls through the Load methods while m_loading stops DataChanged from marking the page dirty.
 * Any later edit sets m_dataChanged and enables Apply and Restore; while that flag is set,
 * changing the tree node or the tab, or closing the form, is cancelled with a message. Apply,
 * Restore, Defaults, Help and the font buttons act only on the selected tab, dispatching on its
 * index (0 Workspace, 1 Editor, 2 and 3 Robot Manager, 4 Run Window, 5 Command Window, 6 GUI
 * Builder, 7 Language, 8 Simulator) to the matching Save, Load or Defaults method. Load and Save
 * read or write a whole preferences file through AppMain.Preferences.
 */
using System;
using System.Collections.Generic;
using beldaNor;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinTabControl;

#pragma warning disable 0169
#pragma warning disable 0219
#pragma warning disable 0162
#pragma warning disable 0219
namespace beldaTo
{
    partial class frmPreferences : Form
    {
        /// <summary>
        /// Leaves InitialTreeItem null, so no page is preselected unless the caller assigns a key
        /// before showing the form.
        /// </summary>
        public frmPreferences()
        {
            InitialTreeItem = null;

            InitializeComponent();
        }
        /// <summary>
        /// Must be assigned before the form loads, because frmPreferences_Load and every Load, Save
        /// and Defaults method read through it.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// Key of a tree node that Load selects as its last step; AfterSelect then shows the tab
        /// with the same key. The lookup searches only top-level nodes, so a child key such as
        /// RobotMgrGeneral finds nothing.
        /// </summary>
        public string InitialTreeItem;
        /// <summary>
        /// Working copies of the command, editor and run window fonts. The font button and the
        /// Defaults methods change only these copies; the Save method of the matching tab writes
        /// them into AppMain.Preferences.
        /// </summary>
        private CMyFont m_cmdWindowFont;
        /// <summary>
        /// Dirty flag for the page on screen. While it is true, IsApplyRestoreNeeded blocks tab
        /// changes, tree changes and closing. Apply or Restore clears it.
        /// </summary>
        private bool m_dataChanged;
        private CMyFont m_editFont;
        /// <summary>
        /// Top-button index (0 to 3) for each robot, indexed by robot number starting at 1, so slot
        /// 0 is never used. The array holds unsaved choices for every robot until the Jogging page
        /// is applied.
        /// </summary>
        private int[] m_jogButtonOrientations;
        /// <summary>
        /// While true, DataChanged ignores the change events that programmatic control updates
        /// raise.
        /// </summary>
        private bool m_loading;
        /// <summary>
        /// Robot number of the entry chosen in cmbRobot, taken from its SListItem value; it is the
        /// slot of m_jogButtonOrientations that the top-button combo reads and writes.
        /// </summary>
        private int m_robotNumber;
        /// <summary>
        /// Set in Load to AppMain.Robots.Count, or to 1 when that count is zero, so it is at least
        /// 1 afterwards.
        /// </summary>
        private int m_robotCount;
        private CMyFont m_runWindowFont;
        /// <summary>
        /// Resets the Command Window page to preserve its contents and to use the editor's default
        /// font. It marks the page dirty only when at least one value actually differs.
        /// </summary>
        private void CmdWindowDefaults()
        {
            bool boolSet;
            CMyFont defaults;
            CMyFont src;
            bool changeMade;

            boolSet = true;
            changeMade = false;
            if (chkCommandWindowPreserveContents.Checked != boolSet)
            {
                chkCommandWindowPreserveContents.Checked = true;
                changeMade = true;
            }
            // The font is compared by value against the editor default. A change of the font
            // alone, of the check box alone, or of both leads to exactly one DataChanged call.
            if (!m_cmdWindowFont.HasSameValues(AppMain.Preferences.Editor.DefaultFont))
            {
                src = AppMain.Preferences.Editor.DefaultFont;
                defaults = m_cmdWindowFont;
                defaults.Bold = src.Bold;
                defaults.Name = src.Name;
                defaults.Size = src.Size;
                UpdateFontLabel(m_cmdWindowFont, lblCommandWindowFont);
                DataChanged(this, null);
            }
            else
            {
                if (changeMade)
                {
                    DataChanged(this, null);
                }
            }
        }
        /// <summary>
        /// Shared handler for user edits, also called directly with (this, null); it ignores its
        /// arguments. When m_loading is set, it does nothing, so control changes made while loading
        /// never dirty the page.
        /// </summary>
        private void DataChanged(object sender, EventArgs e)
        {
            if (!m_loading)
            {
                m_dataChanged = true;
                btnApply.Enabled = true;
                btnRestore.Enabled = true;
            }
        }
        /// <summary>
        /// Resets the Editor page to its default font, all five feature check boxes on, syntax help
        /// above the line, and 4 tab stops.
        /// </summary>
        private void EditorDefaults()
        {
            m_editFont.Name = AppMain.Preferences.Editor.DefaultFont.Name;
            m_editFont.Bold = AppMain.Preferences.Editor.DefaultFont.Bold;
            m_editFont.Size = AppMain.Preferences.Editor.DefaultFont.Size;
            chkAutoIndent.Checked = true;
            chkAutoEndConstruct.Checked = true;
            chkMarginIndicators.Checked = true;
            chkFunctionSeparators.Checked = true;
            chkSyntaxHelp.Checked = true;
            optSyntaxAbove.Checked = true;
            txtTabStops.Text = "4";
            UpdateFontLabel(m_editFont, lblEditFont);
            // Apply and Restore are enabled here even when nothing changed. m_dataChanged is set
            // only through handlers that the assignments above raise: CheckedChanged on
            // chkSyntaxHelp and optSyntaxAbove, and TextChanged on txtTabStops, each only when its
            // value actually changes.
            btnApply.Enabled = true;
            btnRestore.Enabled = true;
        }
        /// <summary>
        /// Maps the checked language option to its numeric ID in the same order SetGUILangID uses.
        /// For example, German checked returns 2.
        /// </summary>
        private int GetSelectedLangID()
        {
            if (optLangEnglish.Checked)
            {
                return 0;
            }
            else if (optLangJapanese.Checked)
            {
                return 1;
            }
            else if (optLangGerman.Checked)
            {
                return 2;
            }
            else if (optLangFrench.Checked)
            {
                return 3;
            }
            else
            {
                // Reached for Chinese (Simplified), and also when no language option is checked;
                // both cases return 5.
                return (optLangChineseTrad.Checked ? 4 : 5);
            }
        }
        /// <summary>
        /// Resets the GUI Builder page to snap lines with an 8 by 8 pixel grid.
        /// </summary>
        private void GUIBuilderDefaults()
        {
            optSnapLines.Checked = true;
            txtGridHeight.Text = "8";
            txtGridWidth.Text = "8";
            // Called by hand because setting Checked does not raise Click. This disables the grid
            // fields to match snap-lines mode and marks the page dirty.
            optSnap_Click(optSnapLines, null);
        }
        /// <summary>
        /// Adds one node per page, keyed with the same strings as the tab keys, so AfterSelect can
        /// find the tab by name. Captions come from CCaptions.
        /// </summary>
        private void InitTree()
        {
            TreeNode nod;
            treePreferences.Nodes.Add("Workspace", CCaptions.GetCaption(1475));
            treePreferences.Nodes.Add("Editor", CCaptions.GetCaption(1476));
            // Load sets m_robotCount to at least 1 before calling this method, so the Robot
            // Manager group and its two children are added even when AppMain.Robots is empty.
            if (m_robotCount > 0)
            {
                // This parent node has no tab of its own; AfterSelect sends it to the General
                // page.
                nod = treePreferences.Nodes.Add("RobotMgr", CCaptions.GetCaption(1477));
                nod.Nodes.Add("RobotMgrGeneral", CCaptions.GetCaption(1478));
                nod.Nodes.Add("RobotMgrJogging", CCaptions.GetCaption(1479));
            }
            treePreferences.Nodes.Add("RunWindow", CCaptions.GetCaption(1480));
            treePreferences.Nodes.Add("CommandWindow", CCaptions.GetCaption(1481));
            // The GUI Builder and Simulator nodes appear only when those features are enabled.
            // Their tab pages still exist, but the tree cannot reach them.
            if (AppMain.GUIBuilder.Enabled)
            {
                treePreferences.Nodes.Add("GUIBuilder", CCaptions.GetCaption(3293));
            }
            if (AppMain.Simulator.Enabled)
            {
                treePreferences.Nodes.Add("Simulator", CCaptions.GetCaption(453));
            }
            treePreferences.Nodes.Add("Language", CCaptions.GetCaption(1482));
        }
        /// <summary>
        /// Warns with caption 321 and returns true when the page holds unapplied edits; each caller
        /// cancels its pending action on true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsApplyRestoreNeeded()
        {
            if (m_dataChanged)
            {
                Utils.MsgBox(CCaptions.GetCaption(321), MessageBoxIcon.Exclamation);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Marks the page dirty only when the checked language differs from DefaultLangID, because
        /// SetGUILangID sets Checked, which raises none of the Click handlers.
        /// </summary>
        private void LanguageDefaults()
        {
            int defLangID;

            defLangID = AppMain.Preferences.Language.DefaultLangID;
            if (GetSelectedLangID() != defLangID)
            {
                SetGUILangID(defLangID);
                DataChanged(this, null);
            }
        }
        /// <summary>
        /// Copies every preference section into the controls. The previous m_loading value is saved
        /// and put back afterwards: a call from Load keeps it true, and a call from btnLoad_Click
        /// returns it to false.
        /// </summary>
        private void LoadAll()
        {
            bool loadingSave;

            loadingSave = m_loading;
            m_loading = true;

            LoadWorkspacePrefs();
            LoadEditPrefs();
            // Same robot-count gate as InitTree, so these loads run in every call once Load has
            // set m_robotCount.
            if (m_robotCount > 0)
            {
                LoadRobotMgrGeneralPrefs();
                // Passing true copies the saved orientation of every robot into
                // m_jogButtonOrientations, replacing any unsaved choices.
                LoadRobotMgrJogPrefs(true);
            }
            LoadRunWindowPrefs();
            LoadCmdWindowPrefs();
            if (AppMain.GUIBuilder.Enabled)
            {
                LoadGUIBuilderPrefs();
            }
            LoadLanguagePrefs();
            // Loaded whether or not the simulator is enabled, unlike the GUI Builder section
            // above.
            LoadSimulatorPrefs();

            m_loading = loadingSave;
        }
        /// <summary>
        /// Takes Bold, Name and Size from the saved command-window font into m_cmdWindowFont
        /// through tempFont2, then shows m_cmdWindowFont on its label.
        /// </summary>
        private void LoadCmdWindowPrefs()
        {
            CMyFont tempFont;
            tempFont = AppMain.Preferences.CmdWindow.Font;
            CMyFont tempFont2;
            tempFont2 = m_cmdWindowFont;
            tempFont2.Bold = tempFont.Bold;
            tempFont2.Name = tempFont.Name;
            tempFont2.Size = tempFont.Size;
            chkCommandWindowPreserveContents.Checked = AppMain.Preferences.CmdWindow.PreserveContents;
            UpdateFontLabel(m_cmdWindowFont, lblCommandWindowFont);
        }
        /// <summary>
        /// Fills the Editor page from AppMain.Preferences.Editor. When called from Restore, the
        /// CheckedChanged and TextChanged handlers can fire; btnRestore_Click clears the dirty flag
        /// afterwards.
        /// </summary>
        private void LoadEditPrefs()
        {
            CMyFont tempFont;
            tempFont = AppMain.Preferences.Editor.Font;
            CMyFont tempFont2;
            tempFont2 = m_editFont;
            tempFont2.Bold = tempFont.Bold;
            tempFont2.Name = tempFont.Name;
            tempFont2.Size = tempFont.Size;
            chkAutoIndent.Checked = AppMain.Preferences.Editor.AutoIndent;
            chkAutoEndConstruct.Checked = AppMain.Preferences.Editor.AutoEndConstruct;
            chkMarginIndicators.Checked = AppMain.Preferences.Editor.MarginIndicators;
            chkFunctionSeparators.Checked = AppMain.Preferences.Editor.FunctionSeparators;
            chkSyntaxHelp.Checked = AppMain.Preferences.Editor.SyntaxHelp;
            // Exactly one of the two syntax-help radio buttons is checked here, so SaveEditPrefs
            // can read the placement from optSyntaxBelow alone.
            if (AppMain.Preferences.Editor.SyntaxHelpBelowLine)
            {
                optSyntaxBelow.Checked = true;
            }
            else
            {
                optSyntaxAbove.Checked = true;
            }
            int tabStops = AppMain.Preferences.Editor.TabStops;
            txtTabStops.Text = tabStops.ToString();
            UpdateFontLabel(m_editFont, lblEditFont);
        }
        /// <summary>
        /// Loads the snap mode and grid size. On an initial load with LangID 3, it also moves the
        /// grid controls right and down.
        /// </summary>
        private void LoadGUIBuilderPrefs()
        {
            int txtTemp;
            // The move is gated on m_loading, so Restore, which runs with m_loading false, does
            // not shift the controls a second time.
            if (m_loading && ecCore.LangID == 3)
            {
                optSnapLines.Left = 150;
                optSnapToGrid.Left = 150;
                optSnapToGrid.Top = optSnapLines.Top + 16;
                lblGridHeight.Top = lblGridHeight.Top + 12;
                lblGridWidth.Top = lblGridWidth.Top + 12;
                txtGridHeight.Top = txtGridHeight.Top + 12;
                txtGridWidth.Top = txtGridWidth.Top + 12;
                lblGridHeightPixels.Top = lblGridHeightPixels.Top + 12;
                lblGridWidthPixels.Top = lblGridWidthPixels.Top + 12;
                txtGridHeight.Left = 130;
                txtGridWidth.Left = 130;
                lblGridHeightPixels.Left = 171;
                lblGridWidthPixels.Left = 171;
            }
            // A value of true means snap-to-grid mode; only in that mode are the grid size fields
            // enabled.
            bool tempSet = !AppMain.Preferences.GUIBuilder.SnapToLines;
            if (tempSet)
            {
                optSnapToGrid.Checked = true;
            }
            else
            {
                optSnapLines.Checked = true;
            }
            // optSnap_Click also calls DataChanged. During LoadAll that call is suppressed; during
            // Restore, btnRestore_Click clears the flag once this method returns.
            optSnap_Click(this, null);
            lblGridHeight.Enabled = tempSet;
            lblGridWidth.Enabled = tempSet;
            txtGridHeight.Enabled = tempSet;
            txtGridWidth.Enabled = tempSet;
            lblGridHeightPixels.Enabled = tempSet;
            lblGridWidthPixels.Enabled = tempSet;
            // Together with the digit-only KeyPress filter, this limits typed grid sizes to at
            // most two digits.
            txtGridHeight.MaxLength = 2;
            txtGridWidth.MaxLength = 2;
            txtTemp = AppMain.Preferences.GUIBuilder.GridHeight;
            txtGridHeight.Text = txtTemp.ToString();
            txtTemp = AppMain.Preferences.GUIBuilder.GridWidth;
            txtGridWidth.Text = txtTemp.ToString();
        }
        /// <summary>
        /// Disables each language option whose caption file (the ecCore path plus ".dat") is
        /// missing, then checks the saved language. Options are never re-enabled here, so a file
        /// added later takes effect only when the form is created again.
        /// </summary>
        private void LoadLanguagePrefs()
        {
            if (!File.Exists(ecCore.CaptionFileEnglish + ".dat"))
            {
                optLangEnglish.Enabled = false;
            }
            if (!File.Exists(ecCore.CaptionFileJapanese + ".dat"))
            {
                optLangJapanese.Enabled = false;
            }
            if (!File.Exists(ecCore.CaptionFileGerman + ".dat"))
            {
                optLangGerman.Enabled = false;
            }
            if (!File.Exists(ecCore.CaptionFileFrench + ".dat"))
            {
                optLangFrench.Enabled = false;
            }
            if (!File.Exists(ecCore.CaptionFileChineseTrad + ".dat"))
            {
                optLangChineseTrad.Enabled = false;
            }
            if (!File.Exists(ecCore.CaptionFileChineseSimp + ".dat"))
            {
                optLangChineseSimp.Enabled = false;
            }
            // An ID outside 0 to 5 leaves the language options as they are.
            SetGUILangID(AppMain.Preferences.Language.LangID);
        }
        /// <summary>
        /// Copies the saved run-window font and the three run options into the working copy and the
        /// controls.
        /// </summary>
        private void LoadRunWindowPrefs()
        {
            CMyFont tempFont;
            tempFont = AppMain.Preferences.RunWindow.Font;
            CMyFont tempFont2;
            tempFont2 = m_runWindowFont;
            tempFont2.Bold = tempFont.Bold;
            tempFont2.Name = tempFont.Name;
            tempFont2.Size = tempFont.Size;
            chkAllowMultipleStarts.Checked = AppMain.Preferences.RunWindow.AllowMultipleStarts;
            chkRunConfirmStart.Checked = AppMain.Preferences.RunWindow.ConfirmStart;
            chkRunClearOnStart.Checked = AppMain.Preferences.RunWindow.ClearOnStart;
            UpdateFontLabel(m_runWindowFont, lblRunFont);
        }
        /// <summary>
        /// Display mode 0 selects the MDI window; any other value selects the dialog.
        /// </summary>
        private void LoadRobotMgrGeneralPrefs()
        {
            if (AppMain.Preferences.RobotMgr.DisplayMode == 0)
            {
                optMDIWindow.Checked = true;
            }
            else
            {
                optDialog.Checked = true;
            }
            // The result is false when DialogOnly is true, and then both display options are
            // disabled so the user cannot change the mode.
            bool tempSet = ((AppMain.Preferences.RobotMgr.DialogOnly == true) ? (byte)0 : (byte)1) != 0;
            optMDIWindow.Enabled = tempSet;
            optDialog.Enabled = tempSet;
        }
        /// <summary>
        /// Shows the jog options and the top-button choice for m_robotNumber. With restore true, it
        /// first reloads every robot's orientation from the saved preferences; with false, it shows
        /// the unsaved value already held for that robot.
        /// </summary>
        private void LoadRobotMgrJogPrefs([MarshalAs(UnmanagedType.U1)] bool restore)
        {
            chkConfirmTeach.Checked = AppMain.Preferences.RobotMgr.ConfirmTeach;
            chkEnableMotionCmds.Checked = AppMain.Preferences.RobotMgr.EnableMotionCommands;
            chkPromptNewPointInfo.Checked = AppMain.Preferences.RobotMgr.PromptNewPointInfo;
            // The item order -Y, -X, +Y, +X must match the index cases in
            // cmbTopButton_SelectedIndexChanged and btnJog_Click.
            cmbTopButton.Items.Clear();
            cmbTopButton.Items.Add("-Y");
            cmbTopButton.Items.Add("-X");
            cmbTopButton.Items.Add("+Y");
            cmbTopButton.Items.Add("+X");
            // Converts from the 0-based preference array to the 1-based local array. With two
            // robots saved as {0, 3}, slots 1 and 2 receive 0 and 3.
            if (restore)
            {
                for (int i = 1; i <= AppMain.Robots.Count; i++)
                {
                    m_jogButtonOrientations[i] = AppMain.Preferences.RobotMgr.m_jogButtonOrientation[i - 1];
                }
            }
            // Setting the index raises cmbTopButton_SelectedIndexChanged, which relabels the four
            // jog buttons. Continuing the example, robot 2 with index 3 gets Up +X, Down -X, Left
            // +Y and Right -Y.
            cmbTopButton.SelectedIndex = m_jogButtonOrientations[m_robotNumber];
        }
        /// <summary>
        /// Display mode 0 checks the MDI option; any other value checks the modeless option.
        /// </summary>
        private void LoadSimulatorPrefs()
        {
            if (AppMain.Preferences.Simulator.DisplayMode == 0)
            {
                optSimMDI.Checked = true;
                return;
            }
            optSimModeless.Checked = true;
        }
        /// <summary>
        /// Session start modes 0, 1 and 2 map to the three radio buttons; any other value leaves
        /// them unchanged.
        /// </summary>
        private void LoadWorkspacePrefs()
        {
            switch (AppMain.Preferences.Workspace.SessionStartMode)
            {
                case 0:
                    {
                        optNoOpenLast.Checked = true;
                        break;
                    }
                case 1:
                    {
                        optOpenLastPrograms.Checked = true;
                        break;
                    }
                case 2:
                    {
                        optOpenLastAll.Checked = true;
                        break;
                    }
            }
            chkAutoSave.Checked = AppMain.Preferences.Workspace.AutoFileSave;
            chkStopCompile.Checked = AppMain.Preferences.Workspace.StopCompileAfterOneError;
            chkShowShutdown.Checked = AppMain.Preferences.Workspace.ShowShutdownDialog;
            chkTipOfDay.Checked = AppMain.Preferences.Workspace.ShowTipOfDay;
        }
        /// <summary>
        /// Serves both Robot Manager pages: it resets the MDI display, all three jog options on,
        /// and top button -Y. It marks the page dirty once if anything differed.
        /// </summary>
        private void RobotMgrDefaults()
        {
            bool defaultSet = false;
            if (!optMDIWindow.Checked)
            {
                optMDIWindow.Checked = true;
                defaultSet = true;
            }
            if (!chkConfirmTeach.Checked)
            {
                chkConfirmTeach.Checked = true;
                defaultSet = true;
            }
            if (!chkEnableMotionCmds.Checked)
            {
                chkEnableMotionCmds.Checked = true;
                defaultSet = true;
            }
            if (!chkPromptNewPointInfo.Checked)
            {
                chkPromptNewPointInfo.Checked = true;
                defaultSet = true;
            }
            // Setting the index also raises cmbTopButton_SelectedIndexChanged, which relabels the
            // buttons, stores 0 for the current robot, and calls DataChanged itself.
            if (cmbTopButton.SelectedIndex != 0)
            {
                cmbTopButton.SelectedIndex = 0;
                DataChanged(this, null);
            }
            else
            {
                if (defaultSet)
                {
                    DataChanged(this, null);
                }
            }
        }
        /// <summary>
        /// Resets the Run Window page to single task starts, confirm start on, clear on start on,
        /// and the editor's default font. It marks the page dirty only if something differed.
        /// </summary>
        private void RunWindowDefaults()
        {
            bool boolSet;
            bool changeMade;
            boolSet = true;
            changeMade = false;
            if (chkAllowMultipleStarts.Checked)
            {
                chkAllowMultipleStarts.Checked = false;
                changeMade = true;
            }
            if (chkRunConfirmStart.Checked != boolSet)
            {
                chkRunConfirmStart.Checked = true;
                changeMade = true;
            }
            if (chkRunClearOnStart.Checked != boolSet)
            {
                chkRunClearOnStart.Checked = true;
                changeMade = true;
            }
            // The run window default font is the editor default font, the same one
            // CmdWindowDefaults uses.
            if (!m_runWindowFont.HasSameValues(AppMain.Preferences.Editor.DefaultFont))
            {
                CMyFont defaults;
                CMyFont src;
                src = AppMain.Preferences.Editor.DefaultFont;
                defaults = m_runWindowFont;
                defaults.Bold = src.Bold;
                defaults.Name = src.Name;
                defaults.Size = src.Size;
                UpdateFontLabel(m_runWindowFont, lblRunFont);
                DataChanged(this, null);
            }
            else
            {
                if (changeMade)
                {
                    DataChanged(this, null);
                }
            }
        }
        /// <summary>
        /// Writes the check box and the working font into the command-window preferences, saves
        /// them, and makes the open command window reread them. It always returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SaveCmdWindowPrefs()
        {
            AppMain.Preferences.CmdWindow.PreserveContents = chkCommandWindowPreserveContents.Checked;
            CMyFont defaults;
            CMyFont src;
            defaults = AppMain.Preferences.CmdWindow.Font;
            src = m_cmdWindowFont;
            defaults.Bold = src.Bold;
            defaults.Name = src.Name;
            defaults.Size = src.Size;
            AppMain.Preferences.CmdWindow.Save();
            AppMain.CommandWindow.UpdatePreferences();
            return true;
        }
        /// <summary>
        /// Stores the Editor page. It saves and refreshes the open program and include files only
        /// when the tab-stop count parses to 2 through 20.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SaveEditPrefs()
        {
            AppMain.Preferences.Editor.AutoIndent = chkAutoIndent.Checked;
            AppMain.Preferences.Editor.AutoEndConstruct = chkAutoEndConstruct.Checked;
            AppMain.Preferences.Editor.MarginIndicators = chkMarginIndicators.Checked;
            AppMain.Preferences.Editor.FunctionSeparators = chkFunctionSeparators.Checked;
            AppMain.Preferences.Editor.SyntaxHelp = chkSyntaxHelp.Checked;
            AppMain.Preferences.Editor.SyntaxHelpBelowLine = optSyntaxBelow.Checked;

            int tabTemp;
            // For example, "4" passes, while "1", "25" or an empty box fails. The six flags above
            // are already assigned to the preference object by then, but on failure nothing is
            // saved and no file is refreshed.
            if (int.TryParse(txtTabStops.Text, out tabTemp) && 2 <= tabTemp && tabTemp <= 20)
            {
                AppMain.Preferences.Editor.TabStops = tabTemp;
                AppMain.Preferences.Editor.Font.Copy(m_editFont);
                AppMain.Preferences.Editor.Save();
                // Every program file and include file of the project rereads the editor
                // preferences, so open editors pick up the new font and options at once.
                List<CProgramFile>.Enumerator enum0 = AppMain.Project.ProgramFiles.GetEnumerator();
                if (enum0.MoveNext())
                {
                    do
                    {
                        enum0.Current.UpdatePreferences(null);
                    } while (enum0.MoveNext());
                }
                List<CIncludeFile>.Enumerator enum2 = AppMain.Project.IncludeFiles.GetEnumerator();
                if (enum2.MoveNext())
                {
                    do
                    {
                        enum2.Current.UpdatePreferences(null);
                    } while (enum2.MoveNext());
                }
                return true;
            }
            // Caption 389 is shown and false is returned, so btnApply_Click keeps the page dirty.
            Utils.MsgBox(CCaptions.GetCaption(389));
            return false;
        }
        /// <summary>
        /// Saves the snap mode and grid size, and reopens a visible GUI Builder window so that it
        /// uses them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SaveGUIBuilderPrefs()
        {
            // The snap mode is assigned before the grid boxes are parsed, so it stays in the
            // preference object even when Apply fails.
            AppMain.Preferences.GUIBuilder.SnapToLines = optSnapLines.Checked;
            // The KeyPress filter and MaxLength 2 allow 0..99 by typing; an empty box fails to
            // parse, and Apply then reports failure without saving.
            int gridHeight;
            int gridWidth;
            if (!int.TryParse(txtGridHeight.Text, out gridHeight) || !int.TryParse(txtGridWidth.Text, out gridWidth))
            {
                return false;
            }
            AppMain.Preferences.GUIBuilder.GridHeight = gridHeight;
            AppMain.Preferences.GUIBuilder.GridWidth = gridWidth;
            AppMain.Preferences.GUIBuilder.Save();
            // Closing the window and showing it again over the main form is how a visible GUI
            // Builder picks up the new grid.
            if (AppMain.GUIBuilder.IsVisible())
            {
                AppMain.GUIBuilder.Close();
                ecCore core = AppMain;
                core.GUIBuilder.Show(core.MainForm);
            }
            return true;
        }
        /// <summary>
        /// Stores the chosen language. When the ID changes and switching is allowed, it switches
        /// the whole UI at once, queues a command to reopen this dialog on the Language page, and
        /// closes the form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SaveLanguagePrefs()
        {
            bool restartRequired;
            restartRequired = true;
            int newLangID = GetSelectedLangID();
            int oldLangID = AppMain.Preferences.Language.LangID;
            // The new ID is assigned before the comparison, so oldLangID is what allows the
            // failure path below to put back the previous value.
            AppMain.Preferences.Language.LangID = newLangID;
            if (oldLangID != AppMain.Preferences.Language.LangID)
            {
                // Reads Misc\AllowLangSwitch from the machine registry, with true as the default.
                // Only when it is true is the language switched immediately.
                if (Utils.GetMachineRegistryValue("Misc", "AllowLangSwitch", true) == restartRequired)
                {
                    Utils.SetCursor(Cursors.WaitCursor);
                    // If the switch fails, the old ID is restored and false is returned without
                    // saving. The page then stays dirty through btnApply_Click.
                    if (!AppMain.SwitchLanguage(AppMain.Preferences.Language.LangID))
                    {
                        AppMain.Preferences.Language.LangID = oldLangID;
                        return false;
                    }
                    // The PreferencesOpen command carries the Language key, so that the dialog can
                    // be opened again on this page after the switch.
                    AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.PreferencesOpen, "Language");
                    // Cleared before Close so that FormClosing does not cancel the close as
                    // unapplied.
                    m_dataChanged = false;
                    Utils.SetCursor(Cursors.Default);
                    Close();
                }
                else
                {
                    // When immediate switching is not allowed, caption 2234 is shown, but the new
                    // ID is still saved below.
                    Utils.MsgBox(CCaptions.GetCaption(2234));
                }
            }
            AppMain.Preferences.Language.Save();
            return true;
        }
        /// <summary>
        /// Copies the working font and three options into the run-window preferences, saves them,
        /// and makes the run window reread them. It always returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SaveRunWindowPrefs()
        {
            CMyFont defaults;
            CMyFont src;
            defaults = AppMain.Preferences.RunWindow.Font;
            src = m_runWindowFont;
            defaults.Bold = src.Bold;
            defaults.Name = src.Name;
            defaults.Size = src.Size;
            AppMain.Preferences.RunWindow.AllowMultipleStarts = chkAllowMultipleStarts.Checked;
            AppMain.Preferences.RunWindow.ConfirmStart = chkRunConfirmStart.Checked;
            AppMain.Preferences.RunWindow.ClearOnStart = chkRunClearOnStart.Checked;
            AppMain.Preferences.RunWindow.Save();
            AppMain.RunWindow.UpdatePreferences();
            return true;
        }
        /// <summary>
        /// Display mode 1 (dialog) also closes the Robot Manager, so its next opening uses the new
        /// mode.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SaveRobotMgrGeneralPrefs()
        {
            if (optMDIWindow.Checked)
            {
                AppMain.Preferences.RobotMgr.DisplayMode = 0;
            }
            else
            {
                AppMain.Preferences.RobotMgr.DisplayMode = 1;
                AppMain.RobotManager.Close(null, true);
            }
            AppMain.Preferences.RobotMgr.Save();
            return true;
        }
        /// <summary>
        /// Writes the orientations of every robot, not only the one shown, and then the three jog
        /// options. It notifies the Robot Manager and VisionGuide.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SaveRobotMgrJogPrefs()
        {
            // Reverses the 1-based to 0-based mapping of LoadRobotMgrJogPrefs; local slot 2 goes
            // to preference index 1.
            for (int i = 1; i <= AppMain.Robots.Count; i++)
            {
                AppMain.Preferences.RobotMgr.m_jogButtonOrientation[i - 1] = m_jogButtonOrientations[i];
            }
            AppMain.Preferences.RobotMgr.ConfirmTeach = chkConfirmTeach.Checked;
            AppMain.Preferences.RobotMgr.EnableMotionCommands = chkEnableMotionCmds.Checked;
            AppMain.Preferences.RobotMgr.PromptNewPointInfo = chkPromptNewPointInfo.Checked;
            AppMain.Preferences.RobotMgr.Save();
            AppMain.RobotManager.UpdatePreferences();
            AppMain.VisionGuide.UpdateJogPreferences();
            return true;
        }
        /// <summary>
        /// Shows caption 623 when the display mode changes, then saves. The mode is 0 for MDI and 1
        /// for modeless.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SaveSimulatorPrefs()
        {
            int newSimMode = optSimMDI.Checked ? 0 : 1;
            if (AppMain.Preferences.Simulator.DisplayMode != newSimMode)
            {
                Utils.MsgBox(CCaptions.GetCaption(623));
            }
            AppMain.Preferences.Simulator.DisplayMode = newSimMode;
            AppMain.Preferences.Simulator.Save();
            return true;
        }
        /// <summary>
        /// Saves the four workspace flags and the session start mode, and always returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SaveWorkspacePrefs()
        {
            AppMain.Preferences.Workspace.AutoFileSave = chkAutoSave.Checked;
            AppMain.Preferences.Workspace.StopCompileAfterOneError = chkStopCompile.Checked;
            AppMain.Preferences.Workspace.ShowShutdownDialog = chkShowShutdown.Checked;
            AppMain.Preferences.Workspace.ShowTipOfDay = chkTipOfDay.Checked;
            // If none of the three radio buttons is checked, SessionStartMode keeps its previous
            // value.
            if (optNoOpenLast.Checked)
            {
                AppMain.Preferences.Workspace.SessionStartMode = 0;
            }
            else if (optOpenLastPrograms.Checked)
            {
                AppMain.Preferences.Workspace.SessionStartMode = 1;
            }
            else if (optOpenLastAll.Checked)
            {
                AppMain.Preferences.Workspace.SessionStartMode = 2;
            }
            AppMain.Preferences.Workspace.Save();
            return true;
        }
        /// <summary>
        /// Inverse of GetSelectedLangID: 0 English, 1 Japanese, 2 German, 3 French, 4 Chinese
        /// (Traditional), 5 Chinese (Simplified). Other IDs change nothing.
        /// </summary>
        private void SetGUILangID(int langID)
        {
            switch (langID)
            {
                case 0:
                    {
                        optLangEnglish.Checked = true;
                        break;
                    }
                case 1:
                    {
                        optLangJapanese.Checked = true;
                        break;
                    }
                case 2:
                    {
                        optLangGerman.Checked = true;
                        break;
                    }
                case 3:
                    {
                        optLangFrench.Checked = true;
                        break;
                    }
                case 4:
                    {
                        optLangChineseTrad.Checked = true;
                        break;
                    }
                case 5:
                    {
                        optLangChineseSimp.Checked = true;
                        break;
                    }
            }
        }
        /// <summary>
        /// The simulator options are wired to CheckedChanged, so this marks the page dirty through
        /// DataChanged only when MDI was not already selected.
        /// </summary>
        private void SimulatorDefaults()
        {
            optSimMDI.Checked = true;
        }
        /// <summary>
        /// Formats the font name and size, for example "Courier New, 10 pt", as in the designer's
        /// initial label text.
        /// </summary>
        private void UpdateFontLabel(CMyFont font, Label lbl)
        {
            lbl.Text = font.Name + ", " + font.Size.ToString() + " pt";
        }
        /// <summary>
        /// Resets the Workspace page to opening the last project with all windows, auto save on,
        /// stop compile on the first error, no shutdown dialog, and tip of the day on. It marks the
        /// page dirty once if anything differed.
        /// </summary>
        private void WorkspaceDefaults()
        {
            bool defaultSet = false;
            if (!optOpenLastAll.Checked)
            {
                // This option is selected with Select rather than by setting Checked.
                optOpenLastAll.Select();
                defaultSet = true;
            }
            if (!chkAutoSave.Checked)
            {
                chkAutoSave.Checked = true;
                defaultSet = true;
            }
            if (!chkStopCompile.Checked)
            {
                chkStopCompile.Checked = true;
                defaultSet = true;
            }
            if (chkShowShutdown.Checked)
            {
                chkShowShutdown.Checked = false;
                defaultSet = true;
            }
            if (!chkTipOfDay.Checked)
            {
                chkTipOfDay.Checked = true;
                DataChanged(this, null);
            }
            else if (defaultSet)
            {
                DataChanged(this, null);
            }
        }

        #region EventHandlers

        /// <summary>
        /// Initializes the form in a fixed order: language-specific layout, robot list, tree,
        /// working fonts and orientation array, LoadAll, then scaling, centering and captions. The
        /// dirty flag is cleared only after all of these have run.
        /// </summary>
        private void frmPreferences_Load(object sender, EventArgs e)
        {
            int robotCount;
            // Set first so that every control update below, including selecting the first robot,
            // leaves the page clean.
            m_loading = true;
            btnApply.Enabled = false;
            btnRestore.Enabled = false;
            int lang = ecCore.LangID;
            // Shifting LangID by one makes LangID 1 take case 0, LangID 2 case 1, LangID 3 case 2,
            // and LangID 4 or 5 case 3. Any other LangID keeps the designer layout.
            switch (lang - 1)
            {
                case 0:
                    {
                        cmbRobot.Left = 66;
                        cmbTopButton.Left = 240;
                        cmbTopButton.Width = 44;
                        gboxJogOptions.Left = 12;
                        gboxJogOptions.Width = 294;
                        gboxJogBtnOrient.Left = 12;
                        gboxJogBtnOrient.Width = 294;
                        chkAutoSave.Left = 16;
                        chkStopCompile.Left = 16;
                        chkShowShutdown.Left = 16;
                        gboxSessionStart.Left = 16;
                        gboxSessionStart.Width = 286;
                        optNoOpenLast.Left = 16;
                        optOpenLastAll.Left = 16;
                        optOpenLastPrograms.Left = 16;
                        chkTipOfDay.Left = 16;
                        chkAutoIndent.Left = 30;
                        chkAutoEndConstruct.Left = 30;
                        chkMarginIndicators.Left = 30;
                        chkFunctionSeparators.Left = 30;
                        chkSyntaxHelp.Left = 30;
                        panSyntaxHelp.Left = 148;
                        panSyntaxHelp.Width = 164;
                        optSyntaxAbove.Left = 8;
                        optSyntaxBelow.Left = 84;
                        lblTabStops.Left = 30;
                        txtTabStops.Left = 84;
                        btnEditFont.Left = 30;
                        lblEditFont.Left = 118;
                        break;
                    }
                case 1:
                    {
                        // The tree widens by 20 pixels and everything to its right moves by 20
                        // pixels; the buttons also widen by 20, so the form grows by 40 in total.
                        treePreferences.Width += 20;
                        tabPreferences.Left += 20;
                        btnClose.Left += 20;
                        btnClose.Width += 20;
                        btnApply.Left += 20;
                        btnApply.Width += 20;
                        btnRestore.Left += 20;
                        btnRestore.Width += 20;
                        btnDefaults.Left += 20;
                        btnDefaults.Width += 20;
                        btnLoad.Left += 20;
                        btnLoad.Width += 20;
                        btnSave.Left += 20;
                        btnSave.Width += 20;
                        Width += 40;
                        lblTopButton.Left = 172;
                        lblTopButton.Top = 52;
                        cmbTopButton.Left = 176;
                        cmbTopButton.Top = 70;
                        chkAutoIndent.Left = 30;
                        chkAutoEndConstruct.Left = 30;
                        chkMarginIndicators.Left = 30;
                        chkFunctionSeparators.Left = 30;
                        chkSyntaxHelp.Left = 30;
                        lblTabStops.Left = 30;
                        txtTabStops.Left = 118;
                        btnEditFont.Left = 30;
                        lblEditFont.Left = 118;
                        optNoOpenLast.Left = 16;
                        optOpenLastAll.Left = 16;
                        optOpenLastPrograms.Left = 16;
                        chkTipOfDay.Left = 16;
                        chkAutoSave.Left = 30;
                        chkStopCompile.Left = 30;
                        chkShowShutdown.Left = 30;
                        gboxSessionStart.Left = 30;
                        gboxSessionStart.Width = 258;
                        break;
                    }
                case 2:
                    {
                        treePreferences.Width += 10;
                        tabPreferences.Left += 10;
                        btnClose.Left += 10;
                        btnApply.Left += 10;
                        btnRestore.Left += 10;
                        btnDefaults.Left += 10;
                        btnLoad.Left += 10;
                        btnSave.Left += 10;
                        Width += 10;
                        lblTopButton.Left = 172;
                        lblTopButton.Top = 52;
                        cmbTopButton.Left = 176;
                        cmbTopButton.Top = 70;
                        txtTabStops.Left = 192;
                        chkAutoSave.Left = 20;
                        chkStopCompile.Left = 20;
                        chkShowShutdown.Left = 20;
                        gboxSessionStart.Left = 20;
                        gboxSessionStart.Width = 278;
                        // Moves every control inside the Session Start group 12 pixels left to fit
                        // the narrower group box.
                        for (int i = 0; i < gboxSessionStart.Controls.Count; i++)
                        {
                            Control ctl = gboxSessionStart.Controls[i];
                            ctl.Left -= 12;
                        }
                        break;
                    }
                case 3:
                case 4:
                    {
                        Point temp = default(Point);
                        temp = lblTopButton.Location;
                        temp.Y = 52;
                        temp.X = 190;
                        lblTopButton.Location = temp;
                        temp = cmbTopButton.Location;
                        temp.Y = 70;
                        temp.X = 192;
                        cmbTopButton.Location = temp;
                        txtTabStops.Left = 156;
                        break;
                    }
            }
            string tempItem;
            // Robots are indexed from 1. Each combo item's value is its robot number, which
            // cmbRobot_SelectedIndexChanged stores in m_robotNumber.
            robotCount = AppMain.Robots.Count;
            m_robotCount = robotCount;
            if (robotCount > 0)
            {
                for (int i = 1; i <= robotCount; i++)
                {
                    CRobot tempRobot = AppMain.Robots[i];
                    if (!string.IsNullOrEmpty(tempRobot.Name))
                    {
                        // For example, robot 2 named A with model B is listed as "2, A, B"; a
                        // robot without a name is listed as "2, B".
                        tempItem = string.Format("{0}, {1}, {2}", i, tempRobot.Name, tempRobot.Model);
                    }
                    else
                    {
                        tempItem = string.Format("{0}, {1}", i, tempRobot.Model);
                    }
                    cmbRobot.Items.Add(new SListItem(tempItem, i));
                }
            }
            else
            {
                // With no robots, a single entry, robot 1, is added, so the Jogging page and
                // m_jogButtonOrientations always have one robot slot.
                m_robotCount = 1;
                cmbRobot.Items.Add(new SListItem("1", 1));
            }
            // Runs after m_robotCount is set, because the Robot Manager nodes depend on it.
            InitTree();
            m_editFont = new CMyFont();
            m_runWindowFont = new CMyFont();
            m_cmdWindowFont = new CMyFont();
            m_robotNumber = 1;
            // Size is count plus 1 so that robot numbers 1 through m_robotCount index the array
            // directly.
            m_jogButtonOrientations = new int[m_robotCount + 1];
            // The fonts and the array must exist first, because the Load methods write into them.
            LoadAll();
            if (m_robotCount > 0)
            {
                // Selecting the first robot raises cmbRobot_SelectedIndexChanged, which loads
                // robot 1's jog orientation without dirtying the page.
                cmbRobot.SelectedIndex = 0;
            }
            // Captions load after scaling and centering and replace the designer texts. The window
            // title then comes from caption 834.
            Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
            CCaptions.LoadCaptions(this.Controls);
            Text = CCaptions.GetCaption(834);
            // Both flags are cleared before the initial node is selected, so
            // treePreferences_BeforeSelect lets the selection through.
            m_loading = false;
            m_dataChanged = false;
            // A key that no top-level node has returns no node and leaves the selection unchanged.
            string sel = InitialTreeItem;
            if (sel != null)
            {
                treePreferences.SelectedNode = treePreferences.Nodes[sel];
            }
        }
        /// <summary>
        /// The tree node key names the tab to show; the parent Robot Manager node, which has no
        /// tab, is sent to RobotMgrGeneral.
        /// </summary>
        private void treePreferences_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string sel = e.Node.Name;
            if (sel == "RobotMgr")
            {
                sel = "RobotMgrGeneral";
            }
            tabPreferences.SelectedTab = tabPreferences.Tabs[sel];
        }
        /// <summary>
        /// Closing still passes through frmPreferences_FormClosing, which cancels it while the page
        /// holds unapplied edits.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Re-enables Defaults for whatever page is now shown.
        /// </summary>
        private void tabPreferences_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
        {
            btnDefaults.Enabled = true;
        }

        /// <summary>
        /// Saves only the page on screen; other pages were either applied already or could not be
        /// left while dirty.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            bool result = false;

            // The indices follow the order of the tabs added in the designer, which differs from
            // the tree order: Language is 7 and Simulator is 8.
            switch (tabPreferences.SelectedTab.Index)
            {
                case 0:
                    result = SaveWorkspacePrefs();
                    break;
                case 1:
                    result = SaveEditPrefs();
                    break;
                case 2:
                    result = SaveRobotMgrGeneralPrefs();
                    break;
                case 3:
                    result = SaveRobotMgrJogPrefs();
                    break;
                case 4:
                    result = SaveRunWindowPrefs();
                    break;
                case 5:
                    result = SaveCmdWindowPrefs();
                    break;
                case 6:
                    result = SaveGUIBuilderPrefs();
                    break;
                case 7:
                    result = SaveLanguagePrefs();
                    break;
                case 8:
                    result = SaveSimulatorPrefs();
                    break;
            }
            // Apply leaves the page dirty when the save fails, so the user stays on the page until
            // the input is fixed or the page is restored. Every Save method except SaveEditPrefs,
            // SaveGUIBuilderPrefs with an empty grid box, and SaveLanguagePrefs when switching
            // fails, returns true.
            m_dataChanged = !result;
            btnApply.Enabled = !result;
            btnRestore.Enabled = !result;
        }

        /// <summary>
        /// Resets the controls of the page on screen only; nothing is saved until Apply.
        /// </summary>
        private void btnDefaults_Click(object sender, EventArgs e)
        {

            switch (tabPreferences.SelectedTab.Index)
            {
                case 0:
                    WorkspaceDefaults();
                    break;
                case 1:
                    EditorDefaults();
                    break;
                // Both Robot Manager pages share one reset, which restores the general and jogging
                // options together.
                case 2:
                case 3:
                    RobotMgrDefaults();
                    break;
                case 4:
                    RunWindowDefaults();
                    break;
                case 5:
                    CmdWindowDefaults();
                    break;
                case 6:
                    GUIBuilderDefaults();
                    break;
                case 7:
                    LanguageDefaults();
                    break;
                case 8:
                    SimulatorDefaults();
                    break;
            }
        }

        /// <summary>
        /// Shared by the three Font buttons. The working font of the current tab seeds a font
        /// dialog limited to fixed-pitch, non-italic fonts of size 9 to 24, and a different result
        /// replaces that working font and dirties the page.
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            CMyFont defaults;
            CMyFont font;
            string fontName;
            Label lbl = null;
            font = new CMyFont();
            // Tab 1 is the Editor, tab 4 the Run Window and tab 5 the Command Window; any other
            // tab falls back to the editor font.
            switch (tabPreferences.SelectedTab.Index)
            {
                case 1:
                    defaults = m_editFont;
                    break;
                case 4:
                    defaults = m_runWindowFont;
                    break;
                case 5:
                    defaults = m_cmdWindowFont;
                    break;
                default:
                    defaults = m_editFont;
                    break;
            }
            font.Bold = defaults.Bold;
            font.Name = defaults.Name;
            font.Size = defaults.Size;
            // Only existing fixed-pitch fonts are offered, without effects, vertical fonts,
            // simulated styles or script selection.
            fontDlg.FixedPitchOnly = true;
            fontDlg.FontMustExist = true;
            fontDlg.ShowEffects = false;
            fontDlg.AllowVerticalFonts = false;
            fontDlg.AllowSimulations = false;
            fontDlg.AllowScriptChange = false;
            bool bFlag = font.Bold;
            if (bFlag)
            {
                fontName = font.Name;
                fontDlg.Font = new System.Drawing.Font(fontName, font.Size, FontStyle.Bold);
            }
            else
            {
                fontName = font.Name;
                fontDlg.Font = new System.Drawing.Font(fontName, font.Size);
            }
            // The dialog's size range is 9 to 24 points.
            fontDlg.MinSize = 9;
            fontDlg.MaxSize = 24;
            fontDlg.ShowDialog();
            // Italic is refused: the message with caption 2434 is shown and the dialog reopens
            // until a non-italic font is chosen.
            if (fontDlg.Font.Italic)
            {
                do
                {
                    Utils.MsgBox(CCaptions.GetCaption(2434));
                    fontDlg.ShowDialog();
                }
                while (fontDlg.Font.Italic);
            }
            // The name, size and bold state are compared with the values the dialog started from;
            // if all three are the same, the working font and the dirty flag are left alone.
            if (!string.Equals(fontName, fontDlg.Font.Name) || font.Size != fontDlg.Font.Size || bFlag != fontDlg.Font.Bold)
            {
                font.Name = fontDlg.Font.Name;
                font.Size = fontDlg.Font.Size;
                font.Bold = fontDlg.Font.Bold;
                switch (tabPreferences.SelectedTab.Index)
                {
                    // The Editor case sets the three fields one by one; the Run and Command Window
                    // cases use Copy.
                    case 1:
                        defaults = m_editFont;
                        defaults.Bold = font.Bold;
                        defaults.Name = font.Name;
                        defaults.Size = font.Size;
                        lbl = lblEditFont;
                        break;
                    case 4:
                        m_runWindowFont.Copy(font);
                        lbl = lblRunFont;
                        break;
                    case 5:
                        m_cmdWindowFont.Copy(font);
                        lbl = lblCommandWindowFont;
                        break;
                }
                // The label is updated from the new font, which now matches the working font of
                // this tab.
                UpdateFontLabel(font, lbl);
                DataChanged(sender, e);
            }
        }

        /// <summary>
        /// Relabels the four jog buttons for the chosen top direction, rotating a quarter turn per
        /// index. Index 1, for example, gives Up -X, Down +X, Left -Y and Right +Y; opposite
        /// buttons always carry opposite signs of the same axis.
        /// </summary>
        private void cmbTopButton_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbTopButton.SelectedIndex)
            {
                case 0:
                    {
                        btnJogUp.Text = "-Y";
                        btnJogDown.Text = "+Y";
                        btnJogLeft.Text = "+X";
                        btnJogRight.Text = "-X";
                        break;
                    }
                case 1:
                    {
                        btnJogUp.Text = "-X";
                        btnJogDown.Text = "+X";
                        btnJogLeft.Text = "-Y";
                        btnJogRight.Text = "+Y";
                        break;
                    }
                case 2:
                    {
                        btnJogUp.Text = "+Y";
                        btnJogDown.Text = "-Y";
                        btnJogLeft.Text = "-X";
                        btnJogRight.Text = "+X";
                        break;
                    }
                case 3:
                    {
                        btnJogUp.Text = "+X";
                        btnJogDown.Text = "-X";
                        btnJogLeft.Text = "+Y";
                        btnJogRight.Text = "-Y";
                        break;
                    }
            }
            // Stores the choice for the robot shown, so switching robots keeps unsaved choices per
            // robot until Apply.
            m_jogButtonOrientations[m_robotNumber] = cmbTopButton.SelectedIndex;
            DataChanged(sender, e);
        }

        /// <summary>
        /// Makes the clicked button's current label the top direction. For example, at index 0,
        /// clicking Right (-X) selects index 1, and -X moves to the Up button.
        /// </summary>
        private void btnJog_Click(object sender, EventArgs e)
        {
            Button btn;
            btn = (Button)sender;
            if (btn.Text == "-Y")
            {
                cmbTopButton.SelectedIndex = 0;
                return;
            }
            if (btn.Text == "-X")
            {
                cmbTopButton.SelectedIndex = 1;
                return;
            }
            if (btn.Text == "+Y")
            {
                cmbTopButton.SelectedIndex = 2;
                return;
            }
            if (btn.Text == "+X")
            {
                cmbTopButton.SelectedIndex = 3;
            }
        }
        /// <summary>
        /// Opens the help topic of the page on screen; an index outside 0 to 8 keeps the
        /// SetupCtrlrRS232 topic set first. The event arguments are not used.
        /// </summary>
        private void frmPreferences_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            EHelpID helpID = EHelpID.SetupCtrlrRS232;
            switch (tabPreferences.SelectedTab.Index)
            {
                case 0:
                    {
                        helpID = EHelpID.PrefsWorkspace;
                        break;
                    }
                case 1:
                    {
                        helpID = EHelpID.PrefsEditor;
                        break;
                    }
                case 2:
                    {
                        helpID = EHelpID.PrefsRobotMgrGeneral;
                        break;
                    }
                case 3:
                    {
                        helpID = EHelpID.PrefsRobotMgrJog;
                        break;
                    }
                case 4:
                    {
                        helpID = EHelpID.PrefsRunWindow;
                        break;
                    }
                case 5:
                    {
                        helpID = EHelpID.PrefsCommandWindow;
                        break;
                    }
                case 6:
                    {
                        helpID = EHelpID.PrefsGUIBuilder;
                        break;
                    }
                case 7:
                    {
                        helpID = EHelpID.PrefsLanguage;
                        break;
                    }
                case 8:
                    {
                        helpID = EHelpID.PrefsSimulator;
                        break;
                    }
            }
            AppMain.ShowHelp(helpID);
        }
        /// <summary>
        /// Cancelling stops the default help cursor mode and opens the page topic directly through
        /// the HelpRequested handler.
        /// </summary>
        private void frmPreferences_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            frmPreferences_HelpRequested(sender, null);
        }

        /// <summary>
        /// Reloads the page on screen from AppMain.Preferences, which drops unapplied edits, then
        /// clears the dirty state. The flags are cleared after the reload, because the Load methods
        /// can raise change events.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            switch (tabPreferences.SelectedTab.Index)
            {
                case 0:
                    LoadWorkspacePrefs();
                    break;
                case 1:
                    LoadEditPrefs();
                    break;
                case 2:
                    LoadRobotMgrGeneralPrefs();
                    break;
                case 3:
                    LoadRobotMgrJogPrefs(true);
                    break;
                case 4:
                    LoadRunWindowPrefs();
                    break;
                case 5:
                    LoadCmdWindowPrefs();
                    break;
                case 6:
                    LoadGUIBuilderPrefs();
                    break;
                case 7:
                    LoadLanguagePrefs();
                    break;
                case 8:
                    LoadSimulatorPrefs();
                    break;
            }
            m_dataChanged = false;
            btnApply.Enabled = false;
            btnRestore.Enabled = false;
        }

        /// <summary>
        /// Together with BeforeSelect and FormClosing, this keeps the user on a dirty page until
        /// Apply or Restore.
        /// </summary>
        private void tabPreferences_ActiveTabChanging(object sender, ActiveTabChangingEventArgs e)
        {
            if (IsApplyRestoreNeeded())
            {
                e.Cancel = true;
            }
        }

        private void frmPreferences_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsApplyRestoreNeeded())
            {
                e.Cancel = true;
            }
        }

        private void treePreferences_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (IsApplyRestoreNeeded())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Only digits and backspace reach the box; any other key is replaced with the null
        /// character and ignored.
        /// </summary>
        private void txtTabStops_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b' && !char.IsDigit(e.KeyChar))
            {
                e.KeyChar = '\0';
            }
        }

        /// <summary>
        /// Same digit-and-backspace filter as the tab stops box, shared by both grid size boxes.
        /// </summary>
        private void txtGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b' && !char.IsDigit(e.KeyChar))
            {
                e.KeyChar = '\0';
            }
        }

        /// <summary>
        /// Enables the grid size fields only in snap-to-grid mode, and marks the page dirty unless
        /// loading.
        /// </summary>
        private void optSnap_Click(object sender, EventArgs e)
        {
            bool temp = optSnapToGrid.Checked;
            lblGridHeight.Enabled = temp;
            lblGridWidth.Enabled = temp;
            txtGridHeight.Enabled = temp;
            txtGridWidth.Enabled = temp;
            lblGridHeightPixels.Enabled = temp;
            lblGridWidthPixels.Enabled = temp;
            DataChanged(this, null);
        }

        /// <summary>
        /// Shows the jog setting of the chosen robot. m_loading is forced on so that the combo
        /// update does not dirty the page, and restore is false so that unsaved choices for that
        /// robot are kept.
        /// </summary>
        private void cmbRobot_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool loadingSave = m_loading;
            m_loading = true;
            m_robotNumber = ((SListItem)cmbRobot.SelectedItem).Value;
            LoadRobotMgrJogPrefs(false);
            m_loading = loadingSave;
        }

        /// <summary>
        /// Loads a preferences file into AppMain.Preferences, reloads every page, and makes the
        /// open editors and windows reread their settings.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            CMyOpenFileDialog dlg;
            string dir;
            dlg = new CMyOpenFileDialog();
            dir = ecCore.AppConfigPath;
            if (!Directory.Exists(dir))
            {
                dir = "";
            }
            // Offers .dat files first and all files second, with captions from CCaptions; the
            // start folder is AppConfigPath, or none when that folder does not exist.
            dlg.Filter = string.Format("{0}|{1}", CCaptions.GetCaption(1452) + " (*.dat)|*.dat", CCaptions.GetCaption(3228) + " (*.*)|*.*");
            dlg.InitialDirectory = dir;
            dlg.Title = CCaptions.GetCaption(1448);
            // Nothing is reloaded when the dialog is cancelled or LoadFromFile returns false.
            if (dlg.ShowDialog() == DialogResult.OK && AppMain.Preferences.LoadFromFile(dlg.FileName))
            {
                // LoadAll runs with m_loading back at false afterwards, so btnRestore_Click
                // follows to reload the current page and clear the dirty state that the updates
                // may have set.
                LoadAll();
                btnRestore_Click(this, null);

                // Same refresh of program and include files as in SaveEditPrefs, since the loaded
                // file can change editor settings.
                List<CProgramFile>.Enumerator enum0 = AppMain.Project.ProgramFiles.GetEnumerator();
                if (enum0.MoveNext())
                {
                    do
                    {
                        enum0.Current.UpdatePreferences(null);
                    } while (enum0.MoveNext());
                }
                List<CIncludeFile>.Enumerator enum2 = AppMain.Project.IncludeFiles.GetEnumerator();
                if (enum2.MoveNext())
                {
                    do
                    {
                        enum2.Current.UpdatePreferences(null);
                    } while (enum2.MoveNext());
                }
                AppMain.CommandWindow.UpdatePreferences();
                AppMain.RunWindow.UpdatePreferences();
                AppMain.RobotManager.UpdatePreferences();
                // A visible GUI Builder is closed and shown again so that it uses the loaded grid
                // settings.
                if (AppMain.GUIBuilder.IsVisible())
                {
                    AppMain.GUIBuilder.Close();
                    ecCore core = AppMain;
                    core.GUIBuilder.Show(core.MainForm);
                }
            }
        }

        /// <summary>
        /// Writes the current AppMain.Preferences, which do not include unapplied edits on the
        /// page, to a .dat file chosen by the user.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            CMySaveFileDialog dlg;
            string dir;
            dlg = new CMySaveFileDialog();
            dir = ecCore.AppConfigPath;
            if (!Directory.Exists(dir))
            {
                dir = "";
            }
            dlg.Filter = CCaptions.GetCaption(1452) + " (*.dat)|*.dat";
            dlg.InitialDirectory = dir;
            dlg.Title = CCaptions.GetCaption(1449);
            // The save dialog proposes UserPreferences.dat in AppConfigPath, or no folder when
            // that path does not exist.
            dlg.FileName = "UserPreferences.dat";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                AppMain.Preferences.SaveToFile(dlg.FileName);
            }
        }

        /// <summary>
        /// The above/below placement options are usable only while syntax help is on; this handler
        /// also runs when the box is set from code, and DataChanged then ignores it while loading.
        /// </summary>
        private void chkSyntaxHelp_CheckedChanged(object sender, EventArgs e)
        {
            panSyntaxHelp.Enabled = chkSyntaxHelp.Checked;
            DataChanged(this, null);
        }

        #endregion
    }
}
