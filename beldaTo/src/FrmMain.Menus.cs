/*
 * Sets up the main window's menus and toolbars. It picks toolbar and dock styles from the theme
 * state and builds the project-explorer context menu. It then fills the Manuals, ControllerManuals
 * and RobotManuals submenus with one button per manual that ManualExists reports. Next it looks up
 * each top-level menu in tbarMgrMain by key, sets its caption, and passes every item with two
 * numbers to InitMenuItem. Finally it sets visibility and enabled state on root tools from feature
 * flags, replaces two built-in customization strings and a toolbar caption, and calls
 * UpdateConnectionToolbarButtons. Module1.EC_ACTIVEX_ONLY is read for the manual buttons and set
 * to true once they are added, so any later call runs with the flag set.
 */
using System.IO;

namespace beldaTo
{
	internal partial class frmMain : System.Windows.Forms.Form
	{

        // ---
        // InitMenus

        /// <summary>
        /// Initializes the menu bars and toolbar buttons.
        /// </summary>
        private void InitMenus()
        {
            // Make sure menu bar is not right aligned.
            tbarMgrMain.RightAlignedMenus = Infragistics.Win.DefaultableBoolean.False;

            // Apply a non-flat style to toolbars if visual styles are
            // not active.
            if (!beldaNor.Utils.IsThemeActive())
            {
                // Only reached when beldaNor.Utils.IsThemeActive returns false; with a theme
                // active, both managers keep whatever style they already had.
                tbarMgrMain.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2000;
                // The dock manager is styled in the same unthemed branch, so toolbars and docked
                // panes change together.
                dockMgrMain.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2005;
            }
                
            // Create and initialize the "Project Explorer" context menu.
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuPrjEx =
                new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PrjExContext");

            // The popup is registered in the manager's root Tools collection only while the flag
            // is false. Once InitMenus has set the flag to true, a repeated call creates a fresh
            // PopupMenuTool but does not register it.
            if (!Module1.EC_ACTIVEX_ONLY)
                tbarMgrMain.Tools.Add(menuPrjEx);

            // Each context-menu button passes the negated flag as its last argument, so the first
            // call passes true and any call after the flag is set passes false. This holds for
            // every AddOrUpdateMenuButton call in this method.
            beldaNor.Utils.AddOrUpdateMenuButton(
                tbarMgrMain, menuPrjEx, "prjExNew",
                494, (! Module1.EC_ACTIVEX_ONLY));
            beldaNor.Utils.AddOrUpdateMenuButton(
                tbarMgrMain, menuPrjEx, "prjExOpen",
                510, (! Module1.EC_ACTIVEX_ONLY));
            beldaNor.Utils.AddOrUpdateMenuButton(
                tbarMgrMain, menuPrjEx, "prjExRename",
                504, (! Module1.EC_ACTIVEX_ONLY));
            beldaNor.Utils.AddOrUpdateMenuButton(
                tbarMgrMain, menuPrjEx, "prjExRemove",
                498, (! Module1.EC_ACTIVEX_ONLY));
            // These five buttons are added without any ManualExists check, unlike the
            // documentation buttons below.
            beldaNor.Utils.AddOrUpdateMenuButton(
                tbarMgrMain, menuPrjEx, "prjExDelete",
                495, (! Module1.EC_ACTIVEX_ONLY));

            // Create and initialize MAIN MENU.

            // Get references to submenu items (as opposed to using global
            // variables).

            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuManuals =
                (Infragistics.Win.UltraWinToolbars.PopupMenuTool)
                    tbarMgrMain.Tools["Manuals"];

            // Each lookup uses an explicit cast, so a root tool under this key that is not a
            // PopupMenuTool throws InvalidCastException here.
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuControllerManuals =
                (Infragistics.Win.UltraWinToolbars.PopupMenuTool)
                    tbarMgrMain.Tools["ControllerManuals"];

            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuRobotManuals =
                (Infragistics.Win.UltraWinToolbars.PopupMenuTool)
                    tbarMgrMain.Tools["RobotManuals"];

            // Both submenus are passed to InitMenuItem with 0 as the second number, the same
            // pattern used for plain menu items that take a single number.
            InitMenuItem(menuControllerManuals,
                5047, 0);
            InitMenuItem(menuRobotManuals,
                2485, 0);

            // Add documentation.

            if (ManualExists(2008))
            {
                // Each documentation block checks one number with ManualExists and passes a
                // different number to the button. For example, 2008 is checked here but 2003 goes
                // to AddOrUpdateMenuButton. When adding a manual, both numbers must be kept paired
                // inside one block.
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsUserGuide",
                    2003, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            // When ManualExists returns false, nothing is added for that manual. A missing manual
            // simply leaves no button, and there is no placeholder or disabled entry.
            if (ManualExists(2009))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsSpelRef",
                    2004, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(1357))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsRemoteExt",
                    1356, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(2010))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsVGSoftware",
                    2005, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(3663))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsVGHardware",
                    3662, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(2011))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsVisionGuideRef",
                    2006, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(2012))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsVBGuide",
                    2007, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(3439))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsGUIBuilder",
                    3438, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            // This block and the ones that follow keep the same check-then-add shape. Changing one
            // block's button key alone leaves its ManualExists check untouched.
            if (ManualExists(5778))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsForceGuide",
                    5777,
                    !Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(5780))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsForceGuideRef",
                    5779, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(3104))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsTP1",
                    3103, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(2757))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsTP2",
                    2756, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(4235))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsTP3",
                    4234, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(2596))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsPG",
                    2591, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(2777))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuManuals,
                    "HelpManualsFBUS",
                    2776, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            // Controller Manuals

            if (ManualExists(3224))
            {
                // From here the buttons go into the ControllerManuals submenu instead of Manuals,
                // so the second argument selects the parent popup while tbarMgrMain stays the
                // owning manager.
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain,
                    menuControllerManuals, "HelpManualsRC700Safety",
                    3223, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(2483))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain,
                    menuControllerManuals, "HelpManualsRC700",
                    2482, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(3471))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain,
                    menuControllerManuals, "HelpManualsRC700DU",
                    3470, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(2730))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain,
                    menuControllerManuals, "HelpManualsRC90Safety",
                    2729, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            // Each safety manual has its own check, so a system can show a safety entry without
            // the matching main manual or the reverse.
            if (ManualExists(5801))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain,
                    menuControllerManuals, "HelpManualsRC90BSafety",
                    5800, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(2728))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain,
                    menuControllerManuals, "HelpManualsRC90",
                    2727, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(5046))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain,
                    menuControllerManuals, "HelpManualsT3Safety",
                    5045, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            // Robot Manuals

            if (ManualExists(3437))
            {
                // The remaining blocks target the RobotManuals submenu obtained earlier by key. A
                // missing key there would fail at the cast, before any button is added.
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManC4",
                    3436, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(4233))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManC8",
                    4232, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(3720))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManH4",
                    3719, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(3716))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManLS",
                    3715, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(5810))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManLS6",
                    5809, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(5799))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManLS10",
                    5798, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(3982))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManLS20",
                    3981, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(3445))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManG1",
                    3444, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(3390))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManG3",
                    3389, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(3255))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManG6",
                    3254, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            // A single button key covers two model names here and is gated by the one ManualExists
            // check.
            if (ManualExists(3270))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManG10_G20",
                    3269, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(4365))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManN2",
                    4364, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(825))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManN6",
                    824, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(3392))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManRS",
                    3391, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(5044))
            {
                // This button is placed in the robot-manuals popup even though its key starts with
                // HelpManuals. The popup argument, not the key, decides placement.
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, menuRobotManuals,
                    "HelpManualsT3",
                    5043, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            if (ManualExists(2598))
            {
                beldaNor.Utils.AddOrUpdateMenuButton(tbarMgrMain, 
                    menuRobotManuals, "HelpRobManX5",
                    2597, 
                    ! Module1.EC_ACTIVEX_ONLY);
            }

            // Complete the Manuals menu.
            menuManuals.SharedProps.Visible = 
                (menuManuals.Tools.Count > 0);

            // Supress this code from being called again.
            Module1.EC_ACTIVEX_ONLY = true;

            // Update the other items in the Main Menu.

            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuFile =
                (Infragistics.Win.UltraWinToolbars.PopupMenuTool)
                tbarMgrMain.Tools["File"];
            // Each top-level menu caption comes from beldaNor.CCaptions.GetCaption with a number,
            // not from a literal string. Changing a menu caption means changing the number passed
            // here.
            menuFile.SharedProps.Caption = beldaNor.CCaptions.GetCaption(
                47);

            // Menu items are fetched from the File popup's own Tools collection, so the key must
            // exist as an instance inside that menu, not only in tbarMgrMain.Tools.
            InitMenuItem(menuFile.Tools["FileNew"], 48,
                782);
            InitMenuItem(menuFile.Tools["FileOpen"], 49,
                783);
            InitMenuItem(menuFile.Tools["FileClose"], 50,
                1776);
            // Many items pass 0 as the second number, while toolbar-backed items such as FileNew
            // pass a nonzero one.
            InitMenuItem(menuFile.Tools["FileDelete"], 74, 0);
            InitMenuItem(menuFile.Tools["FileExit"], 56, 0);
            InitMenuItem(menuFile.Tools["FileLogOut"], 70, 0);
            InitMenuItem(menuFile.Tools["FileSave"], 51,
                1844);
            InitMenuItem(menuFile.Tools["FileSaveAs"], 99, 0);
            InitMenuItem(menuFile.Tools["FilePrint"], 55,
                785);
            InitMenuItem(menuFile.Tools["FileRename"], 53, 0);
            InitMenuItem(menuFile.Tools["FileRestore"], 52, 0);
            InitMenuItem(menuFile.Tools["FileImport"], 54, 0);
            // FileSaveAll is initialized here even though it is disabled further down. The number
            // passed here and the Enabled state are separate settings.
            InitMenuItem(menuFile.Tools["FileSaveAll"], 3687,
                3688);

            // The Edit menu repeats the File pattern: cast the popup, set its caption, then
            // initialize each child by key.
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuEdit =
                (Infragistics.Win.UltraWinToolbars.PopupMenuTool)
                    tbarMgrMain.Tools["Edit"];
            menuEdit.SharedProps.Caption = beldaNor.CCaptions.GetCaption(
                57);

            InitMenuItem(menuEdit.Tools["EditCommentBlock"], 2602,
                2604);
            InitMenuItem(menuEdit.Tools["EditCopy"], 60,
                787);
            InitMenuItem(menuEdit.Tools["EditCut"], 59,
                786);
            InitMenuItem(menuEdit.Tools["EditFind"], 62,
                1779);
            InitMenuItem(menuEdit.Tools["EditFindNext"], 63,
                1780);
            InitMenuItem(menuEdit.Tools["EditGoToDef"], 2608,
                2610);
            InitMenuItem(menuEdit.Tools["EditReplace"], 64,
                1781);
            InitMenuItem(menuEdit.Tools["EditIndent"], 101,
                1782);
            InitMenuItem(menuEdit.Tools["EditOutdent"], 102,
                1783);
            InitMenuItem(menuEdit.Tools["EditPaste"], 61,
                788);
            InitMenuItem(menuEdit.Tools["EditSelectAll"], 65,
                1828);
            InitMenuItem(menuEdit.Tools["EditUncommentBlock"],
                2605, 
                2607);
            InitMenuItem(menuEdit.Tools["EditUndo"], 58,
                1784);
            InitMenuItem(menuEdit.Tools["EditRedo"], 3492,
                3493);
            // Both navigation items pass the same number twice, for example 3968 and 3968, instead
            // of two different numbers.
            InitMenuItem(menuEdit.Tools["EditNavBackward"], 3968,
                3968);
            InitMenuItem(menuEdit.Tools["EditNavForward"], 3969,
                3969);

            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuView =
                (Infragistics.Win.UltraWinToolbars.PopupMenuTool)
                    tbarMgrMain.Tools["View"];
            menuView.SharedProps.Caption = beldaNor.CCaptions.GetCaption(
                66);

            InitMenuItem(menuView.Tools["ViewProjectExplorer"],
                202, 0);
            InitMenuItem(menuView.Tools["ViewStatusWindow"],
                203, 0);
            InitMenuItem(menuView.Tools["ViewSystemHistory"], 204, 0);

            // Project menu items are initialized here, but ProjectExport, ProjectImport and
            // ProjectSynchronize are hidden further down when CVMode is on.
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuProject =
                (Infragistics.Win.UltraWinToolbars.PopupMenuTool)
                    tbarMgrMain.Tools["Project"];
            menuProject.SharedProps.Caption = beldaNor.CCaptions.GetCaption(
                67);

            InitMenuItem(menuProject.Tools["ProjectBuild"],
                76, 789);
            InitMenuItem(menuProject.Tools["ProjectClose"],
                205, 0);
            InitMenuItem(menuProject.Tools["ProjectCopy"],
                73, 0);
            InitMenuItem(menuProject.Tools["ProjectDelete"],
                1403, 0);
            InitMenuItem(menuProject.Tools["ProjectEdit"],
                78, 0);
            InitMenuItem(menuProject.Tools["ProjectNew"],
                68, 0);
            InitMenuItem(menuProject.Tools["ProjectOpen"],
                69, 0);
            InitMenuItem(menuProject.Tools["ProjectRebuild"],
                77, 0);
            InitMenuItem(menuProject.Tools["ProjectRename"],
                72, 0);
            InitMenuItem(menuProject.Tools["ProjectSave"],
                71, 784);
            InitMenuItem(menuProject.Tools["ProjectImport"],
                260, 0);
            InitMenuItem(menuProject.Tools["ProjectExport"],
                2736, 0);
            InitMenuItem(menuProject.Tools["ProjectSaveAs"],
                103, 0);
            InitMenuItem(menuProject.Tools["ProjectProperties"],
                222, 0);
             // ProjectSynchronize is initialized the same way as its neighbours. Its visibility
             // depends only on CVMode, set near the end.
             InitMenuItem(menuProject.Tools["ProjectSynchronize"],
                223, 0);
            
            InitMenuItem(menuProject.Tools["ProjectOpenRecent"],
                224, 0);

            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuRun =
                (Infragistics.Win.UltraWinToolbars.PopupMenuTool)
                    tbarMgrMain.Tools["Run"];
            menuRun.SharedProps.Caption = beldaNor.CCaptions.GetCaption(
                82);

            InitMenuItem(menuRun.Tools["RunCallStack"],
                2460, 2459);
            InitMenuItem(menuRun.Tools["RunClearAllBreakpoints"],
                98,
                1785);
            InitMenuItem(menuRun.Tools["RunDisplayVariables"],
                1685,
                1816);
            InitMenuItem(menuRun.Tools["RunTestAuto"],
                84, 0);
            InitMenuItem(menuRun.Tools["RunResume"],
                100,
                1714);
            InitMenuItem(menuRun.Tools["RunRunWindow"],
                83, 790);
            InitMenuItem(menuRun.Tools["RunStepInto"],
                95, 1712);
            InitMenuItem(menuRun.Tools["RunStepOver"],
                96, 1713);
            InitMenuItem(menuRun.Tools["RunStop"],
                1718, 1715);
            InitMenuItem(menuRun.Tools["RunToggleBreakpoint"],
                97,
                1711);
            // RunWalk is the last Run item. Making the Run menu visible afterwards applies to the
            // shared properties, so every instance of the Run tool shows.
            InitMenuItem(menuRun.Tools["RunWalk"],
                199,
                201);
            
            // Make sure the Run menu is visible.
            menuRun.SharedProps.Visible = true;
            

            // The Tools menu holds items whose visibility is decided after initialization by
            // feature flags on AppMain.
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuTools =
                (Infragistics.Win.UltraWinToolbars.PopupMenuTool)
                    tbarMgrMain.Tools["Tools"];
            menuTools.SharedProps.Caption = beldaNor.CCaptions.GetCaption(
                85);

            InitMenuItem(menuTools.Tools["ToolsUserErrors"],
                118,
                264);
            InitMenuItem(menuTools.Tools["ToolsIOLabelEditor"],
                972,
                794);
            InitMenuItem(menuTools.Tools["ToolsIOMonitor"],
                979,
                793);
            InitMenuItem(menuTools.Tools["ToolsRobotManager"],
                91,
                792);
            InitMenuItem(menuTools.Tools["ToolsMacros"],
                89,
                1795);
            InitMenuItem(menuTools.Tools["ToolsCommandWindow"],
                87,
                791);
            InitMenuItem(menuTools.Tools["ToolsController"],
                1079,
                1080);
            InitMenuItem(menuTools.Tools["ToolsTaskMgr"],
                88,
                795);
            InitMenuItem(menuTools.Tools["ToolsVision"],
                1297,
                796);
            InitMenuItem(menuTools.Tools["ToolsConveyorTracking"],
                2237,
                2253);
            // ToolsPartFeeding passes 5137 twice, like the navigation items above.
            InitMenuItem(menuTools.Tools["ToolsPartFeeding"],
                5137,
                5137);
            InitMenuItem(menuTools.Tools["ToolsAuditViewer"],
                117,
                2029);
            InitMenuItem(menuTools.Tools["ToolsForceMonitor"],
                116,
                216);

            // The registry lookup passes false as its third argument. The button is only
            // considered when that call returns true.
            if (beldaNor.Utils.GetMachineRegistryValue("Vision", "EnableVG2MenuItem", false))
            {
                // Create and add "ToolsVG2" button
                // in the Tools menu if it does not exist.
                if (! tbarMgrMain.Tools.Exists("ToolsVG2"))
                {
                    // The key is checked in the root collection first. Without that check, a
                    // repeated InitMenus call would try to add a second root tool under
                    // "ToolsVG2".
                    Infragistics.Win.UltraWinToolbars.ButtonTool btn =
                        new Infragistics.Win.UltraWinToolbars.ButtonTool("ToolsVG2");
                    // This caption is a fixed literal, unlike the others, which all come from
                    // GetCaption.
                    btn.SharedProps.Caption = "VG Legacy";
                    // The button is added to the manager's root Tools before the menu.
                    // Infragistics menus hold instances of root tools, so the root entry has to
                    // exist first.
                    tbarMgrMain.Tools.Add(btn);
                    // This adds an instance to the end of the Tools popup. It is only reached on
                    // the first call that finds the key missing.
                    menuTools.Tools.Add(btn);
                }
            }

            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuSetup =
                (Infragistics.Win.UltraWinToolbars.PopupMenuTool)
                    tbarMgrMain.Tools["Setup"];
            menuSetup.SharedProps.Caption = beldaNor.CCaptions.GetCaption(
                90);
            InitMenuItem(menuSetup.Tools["SetupCommunications"],
                128,
                1757);
            // SetupCommTbar is looked up in the root collection, not the Setup menu, and gets the
            // same two numbers as SetupCommunications (128 and 1757), so both tools are set up
            // alike.
            InitMenuItem(tbarMgrMain.Tools["SetupCommTbar"],
                128,
                1757);
            InitMenuItem(menuSetup.Tools["SetupSysConfig"],
                604,
                1787);
            InitMenuItem(menuSetup.Tools["SetupOptions"],
                605, 0);
            InitMenuItem(menuSetup.Tools["SetupPreferences"],
                93,
                1788);

            // The Window menu holds layout commands and follows the same caption-then-items order.
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuWindow =
                (Infragistics.Win.UltraWinToolbars.PopupMenuTool)
                    tbarMgrMain.Tools["Window"];
            menuWindow.SharedProps.Caption = beldaNor.CCaptions.GetCaption(
                107);

            InitMenuItem(menuWindow.Tools["WindowCascade"],
                108, 
                1789);
            InitMenuItem(menuWindow.Tools["WindowTileVertical"],
                109,
                1791);
            InitMenuItem(menuWindow.Tools["WindowTileHorizontal"],
                110,
                1790);
            InitMenuItem(menuWindow.Tools["WindowCloseAll"],
                94,
                1792);
            InitMenuItem(menuWindow.Tools["WindowArrangeIcons"],
                111,
                1827);

            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuHelp =
                (Infragistics.Win.UltraWinToolbars.PopupMenuTool)
                    tbarMgrMain.Tools["Help"];
            menuHelp.SharedProps.Caption = beldaNor.CCaptions.GetCaption(
                112);

            InitMenuItem(menuHelp.Tools["HelpContents"],
                113, 
                1793);
            InitMenuItem(menuHelp.Tools["HelpHowDoI"],
                114, 0);
            InitMenuItem(menuHelp.Tools["HelpIndex"],
                131, 0);
            InitMenuItem(menuHelp.Tools["HelpSearch"],
                1338, 
                1794);
            // The Manuals popup gets its own InitMenuItem call here as a child of Help, after its
            // visibility was already set from its tool count.
            InitMenuItem(menuHelp.Tools["Manuals"],
                2002, 0);
            InitMenuItem(menuHelp.Tools["HelpAbout"],
                115, 0);

            // HelpMDI is looked up in the root collection and passes 3 for both numbers.
            InitMenuItem(tbarMgrMain.Tools["HelpMDI"],
                3, 3);

            // The Connection tool is initialized before UpdateConnectionToolbarButtons runs at the
            // end of the method.
            InitMenuItem(tbarMgrMain.Tools["Connection"], 
                460,
                483);

            // From here on, state is set on root tools through SharedProps. In Infragistics,
            // SharedProps are shared by every instance, so one assignment covers both the menu
            // item and any toolbar copy.
            tbarMgrMain.Tools["FileLogOut"].SharedProps.Visible = 
                AppMain.Security.Enabled;

            // FileSaveAll starts disabled for every instance. Nothing in this method enables it
            // again.
            tbarMgrMain.Tools["FileSaveAll"].SharedProps.Enabled = false;

            // When CVMode is true, all three project transfer items (export, import, synchronize)
            // are hidden together.
            tbarMgrMain.Tools["ProjectExport"].SharedProps.Visible =
                !beldaNor.Utils.CVMode;
            tbarMgrMain.Tools["ProjectImport"].SharedProps.Visible =
                !beldaNor.Utils.CVMode;
            tbarMgrMain.Tools["ProjectSynchronize"].SharedProps.Visible =
                !beldaNor.Utils.CVMode; 


            // ToolsVision visibility follows AppMain.VisionGuide.Enabled alone, with no CVMode
            // check.
            tbarMgrMain.Tools["ToolsVision"].SharedProps.Visible =
                AppMain.VisionGuide.Enabled;
            // ToolsGUIBuilder, ToolsForceGuide and ToolsSimulator are never passed to InitMenuItem
            // here. This method only sets their visibility.
            tbarMgrMain.Tools["ToolsGUIBuilder"].SharedProps.Visible =
                AppMain.GUIBuilder.Enabled;
            // Both conditions must hold. For example, with ConveyorTracking enabled but CVMode
            // true, the item is hidden.
            tbarMgrMain.Tools["ToolsConveyorTracking"].SharedProps.Visible =
                (AppMain.ConveyorTracking.Enabled && !beldaNor.Utils.CVMode);
            tbarMgrMain.Tools["ToolsPartFeeding"].SharedProps.Visible =
                (AppMain.PartFeeding.Enabled && !beldaNor.Utils.CVMode);
            tbarMgrMain.Tools["ToolsAuditViewer"].SharedProps.Visible =
                AppMain.Security.Enabled;
            tbarMgrMain.Tools["ToolsForceGuide"].SharedProps.Visible =
                AppMain.ForceGuide.Enabled && ! beldaNor.Utils.CVMode;
            // The monitor shows if ForceGuide is enabled or at least one legacy sensor exists, and
            // only when CVMode is false. For example, ForceGuide off, two sensors and CVMode false
            // gives visible. The same inputs with CVMode true give hidden.
            tbarMgrMain.Tools["ToolsForceMonitor"].SharedProps.Visible =
                (AppMain.ForceGuide.Enabled || AppMain.LegacyForceSensing.Sensors.Count > 0) &&
					! beldaNor.Utils.CVMode;
            // RobotManager, Controller and SetupCommunications all depend only on CVMode being
            // false.
            tbarMgrMain.Tools["ToolsRobotManager"].SharedProps.Visible =
                (! beldaNor.Utils.CVMode);
            // The simulator item needs CVMode false and AppMain.Simulator.Enabled true.
            tbarMgrMain.Tools["ToolsSimulator"].SharedProps.Visible =
                (! beldaNor.Utils.CVMode && AppMain.Simulator.Enabled);
            tbarMgrMain.Tools["ToolsController"].SharedProps.Visible =
                (! beldaNor.Utils.CVMode);
            // Only SetupCommunications is hidden here. SetupCommTbar, which has the same two
            // numbers, keeps its visibility.
            tbarMgrMain.Tools["SetupCommunications"].SharedProps.Visible =
                (! beldaNor.Utils.CVMode);

            // Update the Toolbar button customization strings.
            Infragistics.Shared.ResourceCustomizer customizer =
                Infragistics.Win.UltraWinToolbars.Resources.Customizer;
            // The Infragistics resource customizer replaces the library's built-in
            // "AddRemoveButtons" text with a caption from GetCaption. This changes the string used
            // by the toolbar customization UI, not any tool defined here.
            customizer.SetCustomizedString("AddRemoveButtons", beldaNor.CCaptions.GetCaption(
                3709));
            // "ResetToolbar" is overridden the same way, so both customization strings follow the
            // application's caption source.
            customizer.SetCustomizedString("ResetToolbar", beldaNor.CCaptions.GetCaption(
                3710));
            // The toolbar at index 1 of the Toolbars collection gets its text from
            // GetCaption(3711). If toolbars are reordered, this line will rename a different
            // toolbar.
            tbarMgrMain.Toolbars[1].Text = beldaNor.CCaptions.GetCaption(
                3711);

            // Update the connection toolbar buttons.
            UpdateConnectionToolbarButtons();

        } // END InitMenus method


	}
} // END namespace ecMain
