/*
 * Wraps one I/O monitor form so that other code can open it, query it and change I/O bits through
 * it. Show builds the form on first use and then re-shows or focuses it; ShowDialog closes any
 * existing form and opens a fresh modal one. The m_init flag says whether m_theForm holds a live
 * form, and every forwarding method checks it first. SetClosed clears the flag, so the next Show
 * or ShowDialog builds a new form. OutputOnOff works without the form: it reads the current bit
 * from AppMain.IOStatus, writes the inverse through AppMain.Controller, and then sets
 * AppMain.ForceLoopUpdates.
 */
namespace beldaTo
{
    using beldaNor;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal class CIOMonitor
    {
        /// <summary>
        /// Must be assigned before Show, ShowDialog or OutputOnOff is called, because each of them
        /// dereferences it without a null check.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// Holds a usable form only while m_init is true; it keeps its old reference after
        /// SetClosed, but no method reads it then.
        /// </summary>
        private frmIOMon m_theForm;
        private bool m_init;

        public CIOMonitor()
        {
            m_init = false;
        }

        /// <summary>
        /// Returns false and leaves the form open while it reports apply/restore is needed. It
        /// returns true when the form was closed or when no form exists. The U1 attributes marshal
        /// each bool as a single byte for interop callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Close([MarshalAs(UnmanagedType.U1)] bool forceUnload, [MarshalAs(UnmanagedType.U1)] bool processInCmdQueue)
        {
            if (m_init)
            {
                if (m_theForm.IsApplyRestoreNeeded())
                {
                    return false;
                }
                m_theForm.Close(forceUnload, processInCmdQueue);
            }
            return true;
        }

        /// <summary>
        /// Reports false when no form exists, so callers can treat a monitor that was never opened
        /// as having nothing pending.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsApplyRestoreNeeded()
        {
            if (m_init)
            {
                return m_theForm.IsApplyRestoreNeeded();
            }
            return false;
        }

        /// <summary>
        /// Reflects the form's own Visible flag, so a form that was hidden but not released still
        /// reports false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsVisible()
        {
            if (m_init)
            {
                return m_theForm.Visible;
            }
            return false;
        }

        /// <summary>
        /// Does nothing when no form exists.
        /// </summary>
        public void LoadIOLabels()
        {
            if (m_init)
            {
                m_theForm.LoadIOLabels();
            }
        }

        /// <summary>
        /// Toggles one bit selected by ioType and bitNumber. The first group of types flips an
        /// input switch, and only when the controller runs virtual I/O. The second group flips an
        /// output bit, and the third a memory bit, each only when the user holds the matching
        /// right. Any other ioType returns at once. When the controller write returns a nonzero
        /// code, a message box shows that code turned into text by MakeErrMsg.
        /// </summary>
        public void OutputOnOff(int ioType, int bitNumber)
        {
            int num;
            switch (ioType)
            {
                case 0:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 0x13:
                case 0x15:
                case 0x18:
                case 0x19:
                case 0x1a:
                case 0x1b:
                case 0x21:
                case 0x24:
                case 0x25:
                    {
                        CController controller = AppMain.Controller;
                        // Input bits can only be forced while the controller uses virtual I/O;
                        // otherwise the call returns silently.
                        if (!controller.VirtualIO)
                        {
                            return;
                        }
                        int num2 = AppMain.IOStatus.get_InputBits(bitNumber);
                        // Writes the inverse of the current input state: if input bit 5 reads 1,
                        // num3 is 0 and bit 5 is switched off.
                        int num3 = (num2 == 0) ? 1 : 0;
                        // Controllers that report RC713 support take the direct SetIO_Sw call;
                        // others get a text command such as "SetSw 5,0" run through ExecSPELCmd.
                        if (controller.SupportedVersions.RC713)
                        {
                            num = controller.SetIO_Sw(bitNumber, num3);
                        }
                        else
                        {
                            string cmd = string.Format("SetSw {0},{1}", bitNumber, num3);
                            num = AppMain.Controller.ExecSPELCmd(cmd, false, false, false, 2000);
                        }
                        // Set after the write whether or not the write returned an error code.
                        AppMain.ForceLoopUpdates = true;
                        break;
                    }
                case 1:
                case 11:
                case 13:
                case 15:
                case 0x11:
                case 20:
                case 0x16:
                case 0x1d:
                case 30:
                case 0x1f:
                case 0x20:
                case 0x22:
                case 0x27:
                case 40:
                    // Without the ChangeOutputs right the click is ignored, with no message.
                    if (!AppMain.Security.UserHasRight(EUserRights.ChangeOutputs, false))
                    {
                        return;
                    }
                    // ioType 0x16 needs FieldbusMaster.SetOutputsAllowed as well; every other
                    // output type in this group skips that check.
                    if ((ioType != 0x16) || AppMain.FieldbusMaster.SetOutputsAllowed)
                    {
                        int num5;
                        ecCore core = AppMain;
                        int num4 = core.IOStatus.get_OutputBits(bitNumber);
                        // get_OutputBits returns the masked bit value rather than 1, so only the
                        // zero test is reliable here.
                        if (num4 == 0)
                        {
                            num5 = 1;
                        }
                        else
                        {
                            num5 = 0;
                        }
                        num = core.Controller.SetIO_OutBit(bitNumber, num5);
                        AppMain.ForceLoopUpdates = true;
                        break;
                    }
                    // Reached only for ioType 0x16 when fieldbus outputs may not be set; no write
                    // happens.
                    beldaNor.Utils.MsgBox(CCaptions.GetCaption(0x3c5), MessageBoxIcon.Exclamation);
                    return;

                case 2:
                    {
                        // Memory bits need the separate ChangeMemIO right.
                        if (!AppMain.Security.UserHasRight(EUserRights.ChangeMemIO, false))
                        {
                            return;
                        }
                        int num7;
                        ecCore core2 = AppMain;
                        int num6 = core2.IOStatus.get_MemBits(bitNumber);
                        if (num6 == 0)
                        {
                            num7 = 1;
                        }
                        else
                        {
                            num7 = 0;
                        }
                        num = core2.Controller.SetMemIO_Bit(bitNumber, num7);
                        AppMain.ForceLoopUpdates = true;
                        break;
                    }
                default:
                    return;
            }
            // A return code of 0 counts as success; any other code is reported to the user.
            if (num != 0)
            {
                beldaNor.Utils.MsgBox(AppMain.Controller.MakeErrMsg(num));
            }
        }

        /// <summary>
        /// After this, every forwarding method becomes a no-op and Close returns true until a form
        /// is built again.
        /// </summary>
        public void SetClosed()
        {
            m_init = false;
        }

        /// <summary>
        /// Does nothing except swap the cursor when ConnectFromGUI does not return 0.
        /// RunForOperator and OwnerHwnd are applied only when the form is first built, so later
        /// calls with other values do not change them.
        /// </summary>
        public void Show(Form parent, [MarshalAs(UnmanagedType.U1)] bool runForOperator, int newOwnerHwnd)
        {
            beldaNor.Utils.SetCursor(Cursors.WaitCursor);
            // The form is created or shown only after the controller connection attempt succeeds.
            if (AppMain.Controller.ConnectFromGUI(false) == 0)
            {
                if (!m_init)
                {
                    frmIOMon IOMonitor = new frmIOMon(this, AppMain);
                    m_theForm = IOMonitor;
                    m_theForm.RunForOperator = runForOperator;
                    m_theForm.OwnerHwnd = newOwnerHwnd;
                    m_init = true;
                    m_theForm.Show(parent);
                }
                else if (!m_theForm.Visible)
                {
                    m_theForm.Show(parent);
                }
                else
                {
                    m_theForm.Focus();
                }
            }
            // Restored on every path, including a failed connection.
            beldaNor.Utils.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// An existing form with pending apply/restore changes stays open and no new form is
        /// built; otherwise an existing form is closed and a new modal form shown. Always returns 0.
        /// </summary>
        public int ShowDialog([MarshalAs(UnmanagedType.U1)] bool runForOperator)
        {
            if (m_init)
            {
                if (m_theForm.IsApplyRestoreNeeded())
                {
                    return 0;
                }
                m_theForm.Close(true, false);
            }
            // The centering test below reads StartMode and MainForm from this local copy of
            // AppMain.
            ecCore appMain = AppMain;
            frmIOMon IOMonitor = new frmIOMon(this, AppMain);
            m_theForm = IOMonitor;
            m_theForm.RunForOperator = runForOperator;
            // Centers on the main window only when running in Program start mode with that window
            // visible; otherwise it centers on the screen.
            if ((appMain.StartMode == beldaNor.EStartMode.Program) && appMain.MainForm.Visible)
            {
                AppMain.CenterOnMainForm(m_theForm);
            }
            else
            {
                beldaNor.Utils.CenterOnScreen(m_theForm);
            }
            // Set before the blocking ShowDialog call, so the forwarding methods reach the modal
            // form while it is open.
            m_init = true;
            m_theForm.ShowDialog();
            return 0;
        }

        /// <summary>
        /// Does nothing when no form exists.
        /// </summary>
        public void UpdateCustomViews()
        {
            if (m_init)
            {
                m_theForm.UpdateCustomViews();
            }
        }

        /// <summary>
        /// Does nothing when no form exists.
        /// </summary>
        public void UpdateIOMonitor()
        {
            if (m_init)
            {
                m_theForm.UpdateIOMonitor();
            }
        }
    }
}
