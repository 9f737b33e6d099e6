/*
 * Sets up the robot model, RS-232, standard I/O grid, TCP/IP and navigation tree sections of the
 * system configuration form. Each Init method first moves labels and their value controls to pixel
 * offsets chosen by the current ecCore.LangID, passing every horizontal offset through
 * Utils.ScaleX. It then fills the section's lists and shows or hides controls according to what
 * AppMain.Controller reports, such as its supported versions, whether the connection is virtual,
 * and its controller type. The methods share no fields of their own; they read global state from
 * AppMain, ecCore and Utils. InitStandardIOGrid also changes the global Utils.NoScaling flag for a
 * while and puts it back before it returns.
 */
using System;
using System.Data;  //Needed to do dataset operations
//Needed for MemoryStream and StreamReader
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using System.Runtime;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using beldaNor;

namespace beldaTo
{
    internal partial class frmSysConfig : System.Windows.Forms.Form
    {
        #region SYSTEMCONFIG_CODE

        /// <summary>
        /// Places the robot information labels for the current language and blanks their values
        /// when no robot is configured. Only English and ecGermanStd move the labels; every other
        /// language keeps the designer layout, apart from the native-language case handled after
        /// the switch.
        /// </summary>
        private void InitRobotModel()
        {
            // The left column holds captions and the right column holds values, so each language
            // case sets both columns so that neither overlaps the other.
            switch (ecCore.LangID)
            {
                case ecLanguages.ecNative:
                default:
                    break;

                case ecLanguages.ecEnglish:
                    lblRobotModelLabel.Left = Utils.ScaleX(96);
                    lblRobotTypeLabel.Left = Utils.ScaleX(96);
                    lblRobotLengthLabel1.Left = Utils.ScaleX(96);
                    lblRobotLengthLabel2.Left = Utils.ScaleX(96);
                    lblRobotLengthLabel3.Left = Utils.ScaleX(96);

                    lblRobotModel.Left = Utils.ScaleX(184);
                    lblRobotType.Left = Utils.ScaleX(184);
                    lblRobotLength1.Left = Utils.ScaleX(184);
                    lblRobotLength2.Left = Utils.ScaleX(184);
                    lblRobotLength3.Left = Utils.ScaleX(184);
                    break;

                case ecLanguages.ecGermanStd:
                    lblRobotModelLabel.Left = Utils.ScaleX(92);
                    lblRobotTypeLabel.Left = Utils.ScaleX(92);
                    lblRobotLengthLabel1.Left = Utils.ScaleX(92);
                    lblRobotLengthLabel2.Left = Utils.ScaleX(92);
                    lblRobotLengthLabel3.Left = Utils.ScaleX(92);

                    lblRobotModel.Left = Utils.ScaleX(184);
                    lblRobotType.Left = Utils.ScaleX(184);
                    lblRobotLength1.Left = Utils.ScaleX(184);
                    lblRobotLength2.Left = Utils.ScaleX(184);
                    lblRobotLength3.Left = Utils.ScaleX(184);
                    break;
            }

            // In the native language only the value column moves, and only when the preferred
            // default language is English; the caption column keeps its designer position.
            if (ecCore.LangID == ecLanguages.ecNative)
            {
                if (AppMain.Preferences.Language.DefaultLangID == ecLanguages.ecEnglish)
                {
                    lblRobotModel.Left = Utils.ScaleX(184);
                    lblRobotType.Left = Utils.ScaleX(184);
                    lblRobotLength1.Left = Utils.ScaleX(184);
                    lblRobotLength2.Left = Utils.ScaleX(184);
                    lblRobotLength3.Left = Utils.ScaleX(184);
                }
            }

            // With an empty robot list the values are cleared rather than left with placeholder
            // text from the designer.
            if (AppMain.Robots.Count == 0)
            {
                lblRobotModel.Text = "";
                lblRobotType.Text = "";
                lblRobotLength1.Text = "";
                lblRobotLength2.Text = "";
                lblRobotLength3.Text = "";
            }
        }

        /// <summary>
        /// Lays out the RS-232 settings for the language, fills every serial option list from
        /// scratch, and lists the serial ports found on this PC.
        /// </summary>
        private void InitRS232()
        {
            switch (ecCore.LangID)
            {
                case ecLanguages.ecEnglish:
                    chkRS232Enabled.Left = Utils.ScaleX(14);
                    lblBaudRate.Left = Utils.ScaleX(14);
                    lblStopBits.Left = Utils.ScaleX(162);
                    lblDataBits.Left = Utils.ScaleX(14);
                    lblParity.Left = Utils.ScaleX(162);
                    lblPCRS232Port.Left = Utils.ScaleX(162);
                    lblRS232Terminator.Left = Utils.ScaleX(62);
                    lblRS232SoftFlow.Left = Utils.ScaleX(62);
                    lblRS232HardFlow.Left = Utils.ScaleX(62);
                    lblRS232Timeout.Left = Utils.ScaleX(62);

                    cmbBaudRate.Left = Utils.ScaleX(86);
                    cmbBaudRate.Width = Utils.ScaleX(68);
                    cmbDataBits.Left = Utils.ScaleX(86);
                    cmbPCRS232Port.Left = Utils.ScaleX(240);
                    cmbParity.Left = Utils.ScaleX(240);
                    cmbStopBits.Left = Utils.ScaleX(240);
                    cmbRS232Terminator.Left = Utils.ScaleX(164);
                    cmbRS232SoftFlow.Left = Utils.ScaleX(164);
                    cmbRS232HardFlow.Left = Utils.ScaleX(164);
                    txtRS232Timeout.Left = Utils.ScaleX(164);
                    lblRS232TimeoutUnits.Left = Utils.ScaleX(202);
                    break;

                // This case does not set lblPCRS232Port or cmbPCRS232Port, so for ecGerman those
                // two controls keep their designer positions.
                case ecLanguages.ecGerman:
                    chkRS232Enabled.Left = Utils.ScaleX(24);
                    lblBaudRate.Left = Utils.ScaleX(24);
                    lblStopBits.Left = Utils.ScaleX(172);
                    lblDataBits.Left = Utils.ScaleX(24);
                    lblParity.Left = Utils.ScaleX(172);
                    lblRS232Terminator.Left = Utils.ScaleX(62);
                    lblRS232SoftFlow.Left = Utils.ScaleX(62);
                    lblRS232HardFlow.Left = Utils.ScaleX(62);
                    lblRS232Timeout.Left = Utils.ScaleX(62);

                    cmbBaudRate.Left = Utils.ScaleX(80);
                    cmbStopBits.Left = Utils.ScaleX(228);
                    cmbDataBits.Left = Utils.ScaleX(80);
                    cmbParity.Left = Utils.ScaleX(228);
                    cmbRS232Terminator.Left = Utils.ScaleX(184);
                    cmbRS232SoftFlow.Left = Utils.ScaleX(184);
                    cmbRS232HardFlow.Left = Utils.ScaleX(184);
                    txtRS232Timeout.Left = Utils.ScaleX(184);
                    lblRS232TimeoutUnits.Left = Utils.ScaleX(212);
                    break;

                // This case moves cmbPCRS232Port but not lblPCRS232Port.
                case ecLanguages.ecGermanStd:
                    chkRS232Enabled.Left = Utils.ScaleX(14);
                    lblBaudRate.Left = Utils.ScaleX(14);
                    lblStopBits.Left = Utils.ScaleX(172);
                    lblDataBits.Left = Utils.ScaleX(14);
                    lblParity.Left = Utils.ScaleX(172);
                    lblRS232Terminator.Left = Utils.ScaleX(58);
                    lblRS232SoftFlow.Left = Utils.ScaleX(58);
                    lblRS232HardFlow.Left = Utils.ScaleX(58);
                    lblRS232Timeout.Left = Utils.ScaleX(58);

                    cmbBaudRate.Left = Utils.ScaleX(102);
                    cmbStopBits.Left = Utils.ScaleX(236);
                    cmbDataBits.Left = Utils.ScaleX(102);
                    cmbParity.Left = Utils.ScaleX(236);
                    cmbPCRS232Port.Left = Utils.ScaleX(236);
                    cmbRS232Terminator.Left = Utils.ScaleX(184);
                    cmbRS232SoftFlow.Left = Utils.ScaleX(184);
                    cmbRS232HardFlow.Left = Utils.ScaleX(184);
                    txtRS232Timeout.Left = Utils.ScaleX(184);
                    lblRS232TimeoutUnits.Left = Utils.ScaleX(212);
                    break;
            }

            // Each list is cleared before it is filled, so calling this method again does not
            // leave duplicate entries.
            cmbBaudRate.Items.Clear();
            // The baud rates are plain strings, so the selected value comes back as text, not as
            // an SListItem.
            cmbBaudRate.Items.Add("110");
            cmbBaudRate.Items.Add("300");
            cmbBaudRate.Items.Add("600");
            cmbBaudRate.Items.Add("1200");
            cmbBaudRate.Items.Add("2400");
            cmbBaudRate.Items.Add("4800");
            cmbBaudRate.Items.Add("9600");
            cmbBaudRate.Items.Add("14400");
            cmbBaudRate.Items.Add("19200");
            cmbBaudRate.Items.Add("38400");
            cmbBaudRate.Items.Add("57600");
            cmbBaudRate.Items.Add("115200");

            cmbRS232Terminator.Items.Clear();
            // SListItem pairs the visible text with an integer enum value, so the choice can be
            // read back as the enum rather than matched on display text.
            cmbRS232Terminator.Items.Add(new SListItem("CR", (int)Utils.EEOLTerminatorTypes.etCR));
            cmbRS232Terminator.Items.Add(new SListItem("LF", (int)Utils.EEOLTerminatorTypes.etLF));
            cmbRS232Terminator.Items.Add(new SListItem("CRLF", (int)Utils.EEOLTerminatorTypes.etCR_LF));

            cmbParity.Items.Clear();
            cmbParity.Items.Add(new SListItem("None", (int)SerialPortOpenCommand.EParity.parNone));
            cmbParity.Items.Add(new SListItem("Even", (int)SerialPortOpenCommand.EParity.parEven));
            cmbParity.Items.Add(new SListItem("Odd", (int)SerialPortOpenCommand.EParity.parOdd));

            cmbDataBits.Items.Clear();
            cmbDataBits.Items.Add("7");
            cmbDataBits.Items.Add("8");

            cmbStopBits.Items.Clear();
            cmbStopBits.Items.Add("1");
            cmbStopBits.Items.Add("2");

            cmbRS232SoftFlow.Items.Clear();
            cmbRS232SoftFlow.Items.Add(new SListItem("None", (int)SerialPortOpenCommand.ESoftFlow.softFlowNone));
            cmbRS232SoftFlow.Items.Add(new SListItem("Xon/Xoff", (int)SerialPortOpenCommand.ESoftFlow.softFlowXonXoff));

            cmbRS232HardFlow.Items.Clear();
            cmbRS232HardFlow.Items.Add(new SListItem("None", (int)SerialPortOpenCommand.EHardFlow.hardFlowNone));
            cmbRS232HardFlow.Items.Add(new SListItem("Rts/Cts", (int)SerialPortOpenCommand.EHardFlow.hardFlowRtsCts));

            // "None" always sits at index 0, ahead of any real port.
            cmbPCRS232Port.Items.Clear();
            cmbPCRS232Port.Items.Add("None");
            // GetPortNames returns the port names as the system reports them, so they are sorted
            // here. The comparison is by string, so for example COM10 is listed before COM2.
            string[] portNames = SerialPort.GetPortNames();
            Array.Sort(portNames);
            for (int i = 0; i < portNames.Length; i++)
                cmbPCRS232Port.Items.Add(portNames[i]);

            // RC 7.1 only
            CController controller = AppMain.Controller;
            // The port panel moves down to make room when the simulated and real option buttons
            // are shown. These Top values are raw pixels and do not go through Utils.ScaleX as the
            // horizontal values do.
            if (controller.SupportedVersions.RC71 && controller.IsVirtualConnection)
            {
                panRS232Port.Top = 56;
                optSimRS232.Visible = true;
                optRealRS232.Visible = true;
            }
            else
            {
                panRS232Port.Top = 24;
                optSimRS232.Visible = false;
                optRealRS232.Visible = false;                
            }
        }

        /// <summary>
        /// Binds the I/O summary table built from the controller's I/O configuration to
        /// dgStandardIO. It then sets each column's width, alignment and caption, makes the grid
        /// read-only, and sizes the grid from its row count.
        /// </summary>
        private void InitStandardIOGrid()
        {
            UltraGridColumn c0;
            UltraGridColumn c1;
            UltraGridColumn c2;
            UltraGridColumn c3;
            Infragistics.Win.Appearance csp = new Infragistics.Win.Appearance();
            CController.SIOConfiguration ioConfig = AppMain.Controller.IOConfiguration;
            DataTable dtIO;
            Infragistics.Win.Appearance caa = new Infragistics.Win.Appearance();
            int h;

            // Scaling is turned on for the width and height calculations below. The caller's
            // setting is saved here and restored near the end of the method.
            bool oldNoScaling = Utils.NoScaling;
            Utils.NoScaling = false;

            Utils.InitGridAppearance(dgStandardIO);

            // The grid gets its band and columns from this DataTable, so the table must be bound
            // before Bands[0] is read.
            dtIO = AppMain.Controller.CreateIOSummaryTable(ioConfig);
            dgStandardIO.DataSource = dtIO;

            UltraGridBand band = dgStandardIO.DisplayLayout.Bands[0];

            // csp centres text and is shared by the user, inputs and outputs columns and by the
            // headers; caa left-aligns the IO name column.
            csp.TextHAlign = Infragistics.Win.HAlign.Center;
            csp.TextVAlign = Infragistics.Win.VAlign.Middle;

            caa.TextHAlign = Infragistics.Win.HAlign.Left;
            caa.TextVAlign = Infragistics.Win.VAlign.Middle;

            // Columns are looked up by casting EIO values to int, so the column order of the
            // summary table must match the EIO enumeration.
            c0 = band.Columns[(int)EIO.eioccIO];
            c0.CellAppearance = caa;
            switch (ecCore.LangID)
            {
                default:
                    c0.Width = Utils.ScaleX(106);
                    break;

                case ecLanguages.ecEnglish:
                    c0.Width = Utils.ScaleX(118);
                    break;

                case ecLanguages.ecJapaneseKatakana:
                case ecLanguages.ecJapanese:
                    c0.Width = Utils.ScaleX(105);
                    break;

                case ecLanguages.ecGerman:
                    c0.Width = Utils.ScaleX(117);
                    break;
            }
            // Disabled activation leaves the cells visible but not editable. All four columns use
            // it, so the grid only displays values.
            c0.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            c0.Header.Caption = CCaptions.GetCaption(391);

            c1 = band.Columns[(int)EIO.eioccUser];
            switch (ecCore.LangID)
            {
                default:
                    c1.Width = Utils.ScaleX(55);
                    break;

                case ecLanguages.ecEnglish:
                    c1.Width = Utils.ScaleX(42);
                    break;

                case ecLanguages.ecJapaneseKatakana:
                case ecLanguages.ecJapanese:
                    c1.Width = Utils.ScaleX(40);
                    break;

                case ecLanguages.ecGerman:
                    c1.Width = Utils.ScaleX(58);
                    break;
            }
            c1.CellAppearance = csp;
            c1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            c1.Header.Caption = CCaptions.GetCaption(392);

            // The inputs and outputs columns share one width rule: 71 by default, 63 for German,
            // and 79 for either Japanese variant.
            c2 = band.Columns[(int)EIO.eioccInputs];

            switch (ecCore.LangID)
            {
                default:
                    c2.Width = Utils.ScaleX(71);
                    break;

                case ecLanguages.ecGerman:
                    c2.Width = Utils.ScaleX(63);
                    break;

                case ecLanguages.ecJapaneseKatakana:
                case ecLanguages.ecJapanese:
                    c2.Width = Utils.ScaleX(79);
                    break;
            }

            c2.CellAppearance = csp;
            c2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            c2.Header.Caption = CCaptions.GetCaption(1463);

            c3 = band.Columns[(int)EIO.eioccOutputs];

            switch (ecCore.LangID)
            {
                default:
                    c3.Width = Utils.ScaleX(71);
                    break;

                case ecLanguages.ecGerman:
                    c3.Width = Utils.ScaleX(63);
                    break;

                case ecLanguages.ecJapaneseKatakana:
                case ecLanguages.ecJapanese:
                    c3.Width = Utils.ScaleX(79);
                    break;
            }

            c3.CellAppearance = csp;
            c3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            c3.Header.Caption = CCaptions.GetCaption(1464);

            dgStandardIO.DisplayLayout.Override.HeaderAppearance = csp;
            // Only single rows can be selected. Columns cannot be moved, resized or swapped, so
            // the widths set above stay as they are.
            dgStandardIO.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            dgStandardIO.DisplayLayout.MaxColScrollRegions = 1;
            dgStandardIO.DisplayLayout.MaxRowScrollRegions = 1;
            dgStandardIO.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            dgStandardIO.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            dgStandardIO.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            dgStandardIO.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgStandardIO.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            dgStandardIO.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgStandardIO.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;

            // Above 15 rows the grid gets a vertical scrollbar and a fixed height. For example,
            // with a header 20 pixels high, rows 18 pixels high and h of 14, the height is 20 + 18
            // × 14 = 272 pixels. Rows[0] is safe to read here because the row count exceeds 15.
            if (dtIO.Rows.Count > 15)
            {
                switch (ecCore.LangID)
                {
                    case ecLanguages.ecEnglish:
                    case ecLanguages.ecJapaneseKatakana:
                    case ecLanguages.ecJapanese:
                        h = 14;
                        break;

                    default:
                        // For languages not listed above, the visible row count follows the
                        // default language: 14 rows when that is English and 15 otherwise.
                        if (Utils.DefaultLangID == ecLanguages.ecEnglish)
                            h = 14;
                        else
                            h = 15;
                        break;
                }

                dgStandardIO.DisplayLayout.Scrollbars = Scrollbars.Vertical;
                dgStandardIO.Height = c0.Header.Height + (dgStandardIO.Rows[0].Height * h);
            }
            else
            {
                dgStandardIO.DisplayLayout.Scrollbars = Scrollbars.None;
                // With 15 rows or fewer, no scrollbar is used and Utils.CalcGridHeight sizes the
                // grid so that all rows fit.
                dgStandardIO.Height = Utils.CalcGridHeight(dgStandardIO, false);
            }

            Utils.NoScaling = oldNoScaling;

            // This repositioning runs after NoScaling is restored, so these two ScaleX calls use
            // the caller's scaling setting, not the forced one.
            if (dtIO.Rows.Count > 15)
            {
                dgStandardIO.Left = Utils.ScaleX(10);
                dgStandardIO.Width = Utils.ScaleX(320);
            }
        }

        /// <summary>
        /// Lays out the TCP/IP settings for the language, limits the text field lengths, and fills
        /// the protocol and terminator lists. The extra UDP modes are offered only when the
        /// controller supports them.
        /// </summary>
        private void InitTCPIP()
        {
            // Fifteen characters is the length of the longest dotted IPv4 address, such as
            // 255.255.255.255. Five digits covers port numbers up to 65535.
            txtHostName.MaxLength = 15;
            txtTCPIPPort.MaxLength = 5;
            txtTCPIPTimeout.MaxLength = 5;

            switch (ecCore.LangID)
            {
                case ecLanguages.ecEnglish:
                    lblHostName.Left = Utils.ScaleX(32);
                    lblTCPIPPort.Left = Utils.ScaleX(32);
                    lblTCPIPProtocol.Left = Utils.ScaleX(32);
                    lblTCPIPTerminator.Left = Utils.ScaleX(32);
                    lblTCPIPTimeout.Left = Utils.ScaleX(32);

                    txtHostName.Left = Utils.ScaleX(143);
                    txtTCPIPPort.Left = Utils.ScaleX(143);
                    cmbTCPIPProtocol.Left = Utils.ScaleX(143);
                    cmbTCPIPTerminator.Left = Utils.ScaleX(143);
                    txtTCPIPTimeout.Left = Utils.ScaleX(143);
                    lblTCPIPTimeoutUnits.Left = Utils.ScaleX(187);
                    break;

                case ecLanguages.ecGermanStd:
                    lblHostName.Left = Utils.ScaleX(44);
                    lblTCPIPPort.Left = Utils.ScaleX(44);
                    lblTCPIPProtocol.Left = Utils.ScaleX(44);
                    lblTCPIPTerminator.Left = Utils.ScaleX(44);
                    lblTCPIPTimeout.Left = Utils.ScaleX(44);

                    txtHostName.Left = Utils.ScaleX(140);
                    txtTCPIPPort.Left = Utils.ScaleX(140);
                    cmbTCPIPProtocol.Left = Utils.ScaleX(140);
                    cmbTCPIPTerminator.Left = Utils.ScaleX(140);
                    txtTCPIPTimeout.Left = Utils.ScaleX(140);
                    lblTCPIPTimeoutUnits.Left = Utils.ScaleX(176);
                    break;

                case ecLanguages.ecJapaneseKatakana:
                case ecLanguages.ecJapanese:
                    lblHostName.Left = Utils.ScaleX(40);
                    lblTCPIPPort.Left = Utils.ScaleX(40);
                    lblTCPIPProtocol.Left = Utils.ScaleX(40);
                    lblTCPIPTerminator.Left = Utils.ScaleX(40);
                    lblTCPIPTimeout.Left = Utils.ScaleX(40);

                    txtHostName.Left = Utils.ScaleX(134);
                    txtTCPIPPort.Left = Utils.ScaleX(134);
                    cmbTCPIPProtocol.Left = Utils.ScaleX(134);
                    cmbTCPIPTerminator.Left = Utils.ScaleX(134);
                    txtTCPIPTimeout.Left = Utils.ScaleX(134);
                    lblTCPIPTimeoutUnits.Left = Utils.ScaleX(178);
                    break;
            }

            cmbTCPIPProtocol.Items.Clear();
            cmbTCPIPProtocol.Items.Add(new SListItem("TCP", (int)EPCComType.ComTypeInTCP));
            cmbTCPIPProtocol.Items.Add(new SListItem("UDP", (int)EPCComType.ComTypeInUDP));
            CController controller = AppMain.Controller;
            // The send-only and receive-only UDP modes are added only when RC732 is supported and
            // the controller type is not TorVT. The combo box is widened to fit their longer
            // names.
            if (controller.SupportedVersions.RC732 && controller.ControllerType != CController.EControllerType.TorVT)
            {
                cmbTCPIPProtocol.Items.Add(new SListItem("UDP_SEND", (int)EPCComType.ComTypeInUDPS));
                cmbTCPIPProtocol.Items.Add(new SListItem("UDP_RECV", (int)EPCComType.ComTypeInUDPR));
                cmbTCPIPProtocol.Width = Utils.ScaleX(90);
            }

            cmbTCPIPTerminator.Items.Clear();
            cmbTCPIPTerminator.Items.Add(new SListItem("CR", (int)Utils.EEOLTerminatorTypes.etCR));
            cmbTCPIPTerminator.Items.Add(new SListItem("LF", (int)Utils.EEOLTerminatorTypes.etLF));
            cmbTCPIPTerminator.Items.Add(new SListItem("CRLF", (int)Utils.EEOLTerminatorTypes.etCR_LF));

            // RC 7.1 only
            if (controller.SupportedVersions.RC71 && controller.IsVirtualConnection)
            {
                optSimTCPIP.Visible = true;
                optRealTCPIP.Visible = true;
            }
            else
            {
                optSimTCPIP.Visible = false;
                optRealTCPIP.Visible = false;
            }
        }

        /// <summary>
        /// Builds the navigation tree of the configuration form with Startup, Controller and
        /// Security nodes and, when vision guidance is enabled, a Vision node. It then selects the
        /// first top-level node. Child node keys are fixed strings or indexed names such as
        /// "User1", which other code can use to find the page for a node.
        /// </summary>
        private void InitTree()
        {
            // The GUI Mode node is added only when the machine registry value Misc\EnableGUIMode
            // reads true. When the value is absent, the default false is used and the node is left
            // out.
            const bool show_debug_gui_mode = true;
            // With HideSelection off, the selected node stays highlighted when the tree loses
            // focus.
            treeController.HideSelection = false;
            treeController.Indent = 18;

            // Startup node...
            TreeNode node = treeController.Nodes.Add("Startup", CCaptions.GetCaption(1474));

            if (Utils.GetMachineRegistryValue("Misc", "EnableGUIMode", false) == show_debug_gui_mode)
                node.Nodes.Add("GUIMode", "GUI Mode");

            node.Nodes.Add("StartMode", CCaptions.GetCaption(981));
            node.Nodes.Add("AutoStart", CCaptions.GetCaption(982));
            node.Nodes.Add("WinLogin", CCaptions.GetCaption(983));
               
            // Controller node...
            node = treeController.Nodes.Add("SPELController", CCaptions.GetCaption(2456));  
            node.Nodes.Add("ControllerGeneral", CCaptions.GetCaption(2098));

            // Security node...
            node = treeController.Nodes.Add("Security", CCaptions.GetCaption(3312));  

            node.Nodes.Add("SecurityGeneral", CCaptions.GetCaption(706));

            TreeNode usersNode = node.Nodes.Add("SecurityUsers", CCaptions.GetCaption(707));
            // Keys are numbered from 1 while the list is indexed from 0, so the first user gets
            // the key "User1" and the name at Users[0]. Groups follow the same rule.
            for (int i = 1; i <= AppMain.Security.Users.Count; ++i)
                usersNode.Nodes.Add("User" + i, AppMain.Security.Users[i - 1].Name);

            TreeNode groupsNode = node.Nodes.Add("SecurityGroups", CCaptions.GetCaption(708));
            for (int i = 1; i <= AppMain.Security.Groups.Count; ++i)
                groupsNode.Nodes.Add("Group" + i, AppMain.Security.Groups[i - 1].Name);

            // Vision node...
            CVisionGuide vg = AppMain.VisionGuide;
            // The Vision branch is added only when vision guidance is enabled, so code that looks
            // up "Vision" or "CameraN" keys must allow for those nodes being absent.
            if (vg.Enabled)
            {
                node = treeController.Nodes.Add("Vision", CCaptions.GetCaption(926));

                node.Nodes.Add("VisionGeneral", CCaptions.GetCaption(3739));

                TreeNode camerasNode = node.Nodes.Add("VisionCameras", CCaptions.GetCaption(3307));
                // Each camera's caption comes from a format string that receives the one-based
                // camera number, which is also used in its key.
                for (int i = 1; i <= vg.Vision.Cameras.Count; ++i)
                    camerasNode.Nodes.Add("Camera" + i, string.Format(CCaptions.GetCaption(3422), i));
            }

            // Startup, Controller and Security are always added above, so this check passes and
            // the Startup node starts selected.
            if (treeController.Nodes.Count > 0)
                treeController.SelectedNode = treeController.Nodes[0];
        }

        #endregion
	}
}
