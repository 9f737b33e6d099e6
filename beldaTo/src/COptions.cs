using System;
using System.Management;

namespace beldaTo
{
    /// <summary>
    /// Holds the fixed table of software options and their enable state from three sources: the
    /// controller key, the USB key and the user choices kept in the machine registry. Every method
    /// looks options up by OptionID, so each ID must appear only once in the table.
    /// </summary>
    internal class COptions
    {
        public ecCore AppMain;

        private SOption[] m_options;
        /// <summary>
        /// Array of defined options
        /// </summary>
        public SOption[] Data
        {
            get
            {
                return m_options;
            }
        }

        private bool m_usbKeyDetected;
        /// <summary>
        /// True if the USB key was detected
        /// </summary>
        public bool USBKeyDetected
        {
            get
            {
                return m_usbKeyDetected;
            }
        }

        private string m_usbKeyCode;
        /// <summary>
        /// The code read from the USB key
        /// </summary>
        public string USBKeyCode
        {
            get
            {
                return m_usbKeyCode;
            }
        }

        private bool m_winCPUDetected;
        /// <summary>
        /// True if a 'WinPCIoSetting.txt' file was found in the Virtual\Mounted Volume folder
        /// </summary>
        public bool WinCPUDetected
        {
            get
            {
                return m_winCPUDetected;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appMain"></param>
        public COptions(ecCore appMain)
        {
            AppMain = appMain;
            Initialize();
        }

        /// <summary>
        /// Deactivates an option
        /// </summary>
        /// <param name="optionID"></param>
        public void DeactivateOption(EOptions optionID)
        {
            // Changes the in-memory flag only. Nothing is written to the controller until
            // WriteControllerOptions is called.
            for (int i = 0; i < m_options.Length; i++)
            {
                if (m_options[i].OptionID == optionID)
                {
                    m_options[i].ControllerKeyEnabled = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Disables an option
        /// </summary>
        /// <param name="optionID"></param>
        /// <returns>0 if no error</returns>
        public int DisableOption(EOptions optionID)
        {
            for (int i = 0; i < m_options.Length; i++)
            {
                if (m_options[i].OptionID == optionID)
                {
                    m_options[i].ControllerKeyEnabled = false;
                    m_options[i].USBKeyEnabled = false;
                    break;
                }
            }
            int retVal = WriteControllerOptions();
            // The USB key is written only when the controller write returned 0, so a failed
            // controller write leaves the USB key unchanged. Only the controller result is
            // returned.
            if (retVal == 0) WriteUSBKeyOptions();
            return retVal;
        }

        /// <summary>
        /// Enables an option in the controller
        /// </summary>
        /// <param name="optionID"></param>
        /// <returns>0 if no error</returns>
        public int EnableOptionInController(EOptions optionID)
        {
            for (int i = 0; i < m_options.Length; i++)
            {
                if (m_options[i].OptionID == optionID)
                {
                    m_options[i].ControllerKeyEnabled = true;
                    // Also marks the option user-enabled, so enabling via a key implies the user
                    // wants it.
                    m_options[i].UserEnabled = true;
                    break;
                }
            }
            return WriteControllerOptions();
        }

        /// <summary>
        /// Enables an option in the USB key
        /// </summary>
        /// <param name="optionID"></param>
        /// <returns>0 if no error</returns>
        public int EnableOptionInUSBKey(EOptions optionID)
        {
            for (int i = 0; i < m_options.Length; i++)
            {
                if (m_options[i].OptionID == optionID)
                {
                    m_options[i].USBKeyEnabled = true;
                    m_options[i].UserEnabled = true;
                    break;
                }
            }
            int retVal = WriteUSBKeyOptions();
            // Pushes the new USB-key state to a connected controller right away. This happens even
            // when the USB write failed.
            if (AppMain.Controller.IsConnected) AppMain.Controller.SetTempSoftwareOptions();
            return retVal;
        }

        /// <summary>
        /// Gets the code for a given option based on the controller keycode
        /// </summary>
        /// <param name="optionID"></param>
        /// <returns>NULL or empty string if no code is needed</returns>
        public string GetControllerEnableCode(EOptions optionID)
        {
            byte[] sa = new byte[100];
            // The 100-byte buffer is decoded whole, so the string is always 100 characters,
            // including any trailing zero bytes.
            ecCore.GetInfo1((int)optionID, GetControllerKeyCode(), sa);
            return System.Text.Encoding.ASCII.GetString(sa);
        }

        /// <summary>
        /// Gets the keycode for the connected controller
        /// </summary>
        /// <returns></returns>
        public string GetControllerKeyCode()
        {
            if (!AppMain.Controller.IsConnected)
            {
                // When disconnected, this returns a caption text in place of a key code. Callers
                // passing it to GetInfo1 get a code computed from that text.
                return beldaNor.CCaptions.GetCaption(2374);
            }
            else
            {
                byte[] sa = new byte[100];
                // The MAC address is upper-cased so the same controller yields the same key code
                // whatever case the address is reported in.
                ecCore.GetInfo2(AppMain.Controller.SerialNumber, AppMain.Controller.MACAddress.ToUpper(), sa);
                return System.Text.Encoding.ASCII.GetString(sa);
            }
        }

        /// <summary>
        /// Gets the offline keycode
        /// <para>If not offline, empty string is returned</para>
        /// </summary>
        /// <returns></returns>
        public string GetOfflineKeycode()
        {
            return "";
        }

        /// <summary>
        /// Gets the array index for a given option ID
        /// </summary>
        /// <param name="optionID"></param>
        /// <returns>-1 if not found</returns>
        public int GetOptionIndex(EOptions optionID)
        {
            // -1 means the ID is not in the table. Callers must check before indexing Data.
            int retVal = -1;
            for (int i = 0; i < m_options.Length; i++)
            {
                if (m_options[i].OptionID == optionID)
                {
                    retVal = i;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets the code for a given option based on the USB keycode
        /// </summary>
        /// <param name="optionID"></param>
        /// <returns>NULL or empty string if no code is needed</returns>
        public string GetUSBEnableCode(EOptions optionID)
        {
            byte[] sa = new byte[100];
            ecCore.GetInfo1((int)optionID, m_usbKeyCode, sa);
            return System.Text.Encoding.ASCII.GetString(sa);
        }

        public void Initialize()
        {
            // The table has twelve entries, and each ControllerKeyIndex equals its array position.
            // WriteControllerOptions relies on this, because it sizes its buffer by the count of
            // indexes and then writes at each index.
            m_options = new COptions.SOption[12];
            Array.Clear(m_options, 0, m_options.Length);

            m_usbKeyDetected = false;
            m_usbKeyCode = "";

            m_options[0].Name = "ECP";
            m_options[0].OptionID = EOptions.ECP;
            m_options[0].ControllerKeyIndex = 0;
            m_options[0].Installed = true;
            m_options[0].Available = !beldaNor.Utils.CVMode;
            m_options[0].RequiresControllerRestart = true;

            m_options[1].Name = "RC+ API";
            m_options[1].OptionID = EOptions.API;
            m_options[1].ControllerKeyIndex = 1;
            m_options[1].Installed = true;
            m_options[1].Available = !beldaNor.Utils.CVMode;
            m_options[1].RequiresControllerRestart = false;

            m_options[2].Name = "PC Vision";
            m_options[2].OptionID = EOptions.PCVision;
            m_options[2].ControllerKeyIndex = 2;
            m_options[2].Installed = true;
            m_options[2].Available = !beldaNor.Utils.CVMode;
            m_options[2].RequiresControllerRestart = false;

            m_options[3].Name = "Reserved";
            m_options[3].OptionID = EOptions.Security;
            m_options[3].ControllerKeyIndex = 3;
            m_options[3].Installed = false;
            m_options[3].Available = false;
            m_options[3].RequiresControllerRestart = false;

            m_options[4].Name = "Conveyor Tracking";
            m_options[4].OptionID = EOptions.ConveyorTracking;
            m_options[4].ControllerKeyIndex = 4;
            m_options[4].Installed = true;
            m_options[4].Available = !beldaNor.Utils.CVMode;
            m_options[4].RequiresControllerRestart = false;

            m_options[5].Name = "GUI Builder";
            m_options[5].OptionID = EOptions.GUIBuilder;
            m_options[5].ControllerKeyIndex = 5;
            m_options[5].Installed = true;
            m_options[5].Available = true;
            m_options[5].RequiresControllerRestart = true;

            m_options[6].Name = "OCR";
            m_options[6].OptionID = EOptions.OCR;
            m_options[6].ControllerKeyIndex = 6;
            m_options[6].Installed = true;
            m_options[6].Available = true;
            m_options[6].RequiresControllerRestart = false;

            m_options[7].Name = "Fieldbus Master";
            m_options[7].OptionID = EOptions.FieldbusMaster;
            m_options[7].ControllerKeyIndex = 7;
            m_options[7].Installed = true;
            m_options[7].Available = !beldaNor.Utils.CVMode;
            m_options[7].RequiresControllerRestart = false;

            m_options[8].Name = "Legacy Force Sensing";
            m_options[8].OptionID = EOptions.LegacyForceSensing;
            m_options[8].ControllerKeyIndex = 8;
            m_options[8].Installed = true;
            m_options[8].Available = !beldaNor.Utils.CVMode;
            m_options[8].RequiresControllerRestart = false;

            m_options[9].Name = "VRT";
            m_options[9].OptionID = EOptions.VRT;
            m_options[9].ControllerKeyIndex = 9;
            m_options[9].Installed = true;
            m_options[9].Available = !beldaNor.Utils.CVMode;
            m_options[9].RequiresControllerRestart = true;

            m_options[10].Name = "Part Feeding";
            m_options[10].OptionID = EOptions.PartFeeding;
            m_options[10].ControllerKeyIndex = 10;
            m_options[10].Installed = true;
            m_options[10].Available = !beldaNor.Utils.CVMode;
            m_options[10].RequiresControllerRestart = true;

            m_options[11].Name = "Easy GUI";
            m_options[11].OptionID = EOptions.EasyGUI;
            m_options[11].ControllerKeyIndex = 11;
            m_options[11].Installed = true;
            m_options[11].Available = !beldaNor.Utils.CVMode;
            m_options[11].RequiresControllerRestart = true;

            // Set the current status of each option
            for (int i = 0; i < m_options.Length; i++)
            {
                // Only entries built as not installed ("Reserved") consult the registry, so the
                // registry can switch an option on but never hide a built-in one.
                if (!m_options[i].Installed)
                {
                    m_options[i].Installed = beldaNor.Utils.GetMachineRegistryValue("Install", m_options[i].Name, false);
                }
                // A missing registry value reads as false, so options start user-disabled on a
                // fresh machine.
                m_options[i].UserEnabled = beldaNor.Utils.GetMachineRegistryValue("Options", m_options[i].Name + " Enabled", false);
                // Records the value as loaded, so later code can tell whether the user changed it
                // during this session.
                m_options[i].UserEnabledAtStartup = m_options[i].UserEnabled;
            }

            // Must run after the table is filled, because it writes USBKeyEnabled into every
            // entry.
            ReadUSBKeyOptions();

            // Look for the WinPCIo settings file
            string fileName = ecCore.AppDriveAndPath + "Virtual\\Mounted Volume\\WinPCIoSetting.txt";
            // This depends on ecCore.AppDriveAndPath ending with a path separator, since the
            // strings are joined directly.
            m_winCPUDetected = System.IO.File.Exists(fileName);
        }

        /// <summary>
        /// Looks at all options and determines if the controller key specifically is enabled.
        /// </summary>
        /// <param name="optionID"></param>
        /// <returns></returns>
        public bool IsControllerKeyEnabled(EOptions optionID)
        {
            for (int i = 0; i < m_options.Length; i++)
            {
                if (m_options[i].OptionID == optionID)
                {
                    return m_options[i].ControllerKeyEnabled;
                }
            }
            // An ID not in the table is reported as not enabled rather than raising an error.
            return false;
        }

        /// <summary>
        /// Looks at all options and determines if the specified option is active
        /// </summary>
        /// <param name="optionID"></param>
        /// <returns></returns>
        public bool IsOptionActive(EOptions optionID)
        {
            for (int i = 0; i < m_options.Length; i++)
            {
                if (m_options[i].OptionID == optionID)
                {
                    return m_options[i].Active;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks at all options and determines if the USB key is enabled.
        /// </summary>
        /// <param name="optionID"></param>
        /// <returns></returns>
        public bool IsUSBKeyEnabled(EOptions optionID)
        {
            for (int i = 0; i < m_options.Length; i++)
            {
                if (m_options[i].OptionID == optionID)
                {
                    return m_options[i].USBKeyEnabled;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the controller options from the connected controller
        /// </summary>
        /// <returns>0 if no error</returns>
        public int ReadControllerOptions()
        {
            int optionsLen = 0;
            int nRetVal = 1;
            int i, j;
            int[] optionBuffer = null;
            bool bCVMode;
            int bitPosn;

            bCVMode = AppMain.Controller.IsVirtualConnection;
            nRetVal = AppMain.Controller.GetSoftwareOptions(ref optionsLen, ref optionBuffer);
            if (nRetVal == 0)
            {
                // Convert Controller options to user options.
                bitPosn = 0;
                for (j = 0; j < m_options.Length; j++)
                {
                    i = m_options[j].ControllerKeyIndex;
                    if (i >= 0)
                    {
                        // A controller that reports fewer flags than this table has leaves the
                        // extra options disabled rather than reading past optionBuffer.
                        if (i < optionsLen)
                        {
                            // On a virtual connection with a USB key present, the controller flags
                            // are ignored, so only the USB key can make the option active.
                            if (optionBuffer[i] != 0 && !(bCVMode && m_usbKeyDetected))
                            {
                                m_options[j].ControllerKeyEnabled = true;

                            }
                            else
                            {
                                m_options[j].ControllerKeyEnabled = false;
                            }
                        }
                        else
                        {
                            m_options[j].ControllerKeyEnabled = false;
                        }
                        // The startup copy is refreshed on every read, so it reflects the last
                        // connect, not program start.
                        m_options[j].ControllerKeyEnabledAtStartup = m_options[j].ControllerKeyEnabled;
                        // For now, the user can enable anything that is installed.
                        m_options[j].UserEnabled = true;
                        m_options[j].UserEnabledAtStartup = true;
                        if (m_options[j].ControllerKeyEnabled)
                        {
                            // Builds a bit mask from the enabled controller indexes. For example,
                            // indexes 0 and 2 enabled give 1 + 4 = 5. Math.Pow is exact for these
                            // small powers, so the cast loses nothing.
                            bitPosn = bitPosn | (int)Math.Pow(2, i);
                        }
                        switch (m_options[j].OptionID)
                        {
                            // Option not available for SRV1.
                            case EOptions.Security:
                                m_options[j].Available = AppMain.Controller.ControllerType != CController.EControllerType.TorVT;
                                break;
                            // GUIBuilder disabled for SRV1
                            case EOptions.GUIBuilder:
                                m_options[j].Available = AppMain.Controller.ControllerType != CController.EControllerType.TorVT;
                                break;
                            // VRT requires ecCore.VRTEnabled and either RC732 support or a virtual controller
                            case EOptions.VRT:
                                m_options[j].Available = (ecCore.VRTEnabled && (AppMain.Controller.SupportedVersions.RC732 || AppMain.Controller.IsVirtualConnection));
                                break;
                            // PartFeeding must be enabled and needs a non-virtual controller with RC740 support, unless virtual use is allowed via registry
                            case EOptions.PartFeeding:
                                // && binds tighter than ||, so this reads as: PartFeeding enabled
                                // AND (RC740 on a real controller OR registry VirtualAllowed).
                                m_options[j].Available = ((AppMain.PartFeeding.Enabled && (AppMain.Controller.SupportedVersions.RC740 && !AppMain.Controller.IsVirtualConnection || beldaNor.Utils.GetMachineRegistryValue("PartFeeding", "VirtualAllowed", false))) ? true : false);
                                break;
                            // EasyGUI needs RC740 support and must be enabled via registry
                            case EOptions.EasyGUI:
                                m_options[j].Available = ((AppMain.Controller.SupportedVersions.RC740 && beldaNor.Utils.GetMachineRegistryValue("Misc", "EnableGUIMode", false)) ? true : false);
                                break;
                        }
                    }
                }
                // Save the controller options for later
                beldaNor.Utils.SetMachineRegistryValue("Misc", "OB", bitPosn);
            }
            return nRetVal;
        }

        /// <summary>
        /// Reads the USB options
        /// </summary>
        /// <returns>0 if no error</returns>
        public int ReadUSBKeyOptions()
        {
            int nRetVal;
            byte[] ucBuff = null;

            // On a slave instance the key is never read, so detection stays false and the code
            // stays empty, as set by Initialize.
            if (beldaNor.Utils.CVSlave)
                return 0;

            // Read the key's Product ID.
            ucBuff = new byte[32];
            nRetVal = ecCore.GetInfo4(ucBuff);
            if (nRetVal == 0)
            {
                // It's detected, so let's read the code from the array.
                m_usbKeyDetected = true;
                m_usbKeyCode = System.Text.Encoding.ASCII.GetString(ucBuff);
            }
            else
            {
                m_usbKeyDetected = false;
                m_usbKeyCode = "";
                // No key present is not an error. It returns 0, and the USBKeyEnabled flags keep
                // their current values.
                return 0;
            }

            nRetVal = 0;
            int iCount = m_options.Length;
            byte[] ucVal = new byte[iCount];

            // The arguments 20 and the option count must stay equal to those passed to SetInfo1 in
            // WriteUSBKeyOptions, so reads see what writes stored.
            nRetVal = ecCore.GetInfo3(20, iCount, ucVal);
            if (nRetVal == 0)
            {
                for (int i = 0; i < m_options.Length; i++)
                {
                    // Only a byte of exactly 1 counts as enabled. If the read fails, the flags
                    // from before are kept.
                    m_options[i].USBKeyEnabled = (ucVal[i] == 1);
                }
            }

            return nRetVal;

        }

        /// <summary>
        /// Saves the current setting to disk
        /// </summary>
        public void SaveSettings()
        {
            // Nothing here now - options are written directly to the registry whenever a change is detected

        }
        
        /// <summary>
        /// Removes the saved controller options when the first session shuts down.
        /// </summary>
        public void Shutdown()
        {
            if (AppMain.FirstSession)
            {
                // Delete the controller options bit posn that was written when we connected to the controller
                // If no controller was connected, we don't want the options to later be restricted based on the last known controller options.
                beldaNor.Utils.DeleteMachineRegistryValue("Misc", "OB");
            }
        }

        /// <summary>
        /// Writes the controller options
        /// </summary>
        /// <returns>0 if no error</returns>
        public int WriteControllerOptions()
        {
            int optionsCount = 0;
            int retVal;
            int i;
            // Count the written options
            foreach (SOption op in m_options)
            {
                // Options with a negative index have no controller flag and are skipped here and
                // below.
                if (op.ControllerKeyIndex >= 0) optionsCount++;
            }
            int[] optionBuffer = new int[optionsCount];
            for (i = 0; i < m_options.Length; i++)
            {
                int controllerKeyIndex = m_options[i].ControllerKeyIndex;
                if (controllerKeyIndex >= 0)
                {
                    // Flags are sent as 1 or 0 per index, in the same layout ReadControllerOptions
                    // decodes.
                    int newPower = ((m_options[i].ControllerKeyEnabled != true) ? 0 : 1);
                    optionBuffer[controllerKeyIndex] = newPower;
                }
            }
            retVal = AppMain.Controller.SetSoftwareOptions(optionBuffer);
            return retVal;
        }

        /// <summary>
        /// Writes the USB options
        /// </summary>
        /// <returns>0 if no error</returns>
        public int WriteUSBKeyOptions()
        {
            int nRetVal;
            int iCount = m_options.Length;
            byte[] ucVal = new byte[iCount];
            Array.Clear(ucVal, 0, iCount);

            int iNewPower;
            int i;

            for (i = 0; i < iCount; i++)
            {
                // One byte per table entry, in table order, so the USB layout depends on the order
                // of the entries in Initialize.
                iNewPower = ((m_options[i].USBKeyEnabled != true) ? 0 : 1);
                ucVal[i] = (byte)iNewPower;
            }

            nRetVal = ecCore.SetInfo1(20, iCount, ucVal);

            return nRetVal;

        }

        #region SOption

        /// <summary>
        /// A value type, so the accessors above change m_options[i] in place by index. A copy taken
        /// from Data would not update the table.
        /// </summary>
        public struct SOption
        {
            public EOptions OptionID;
            public string Name;
            public int ControllerKeyIndex;
            public bool ControllerKeyEnabled;
            public bool ControllerKeyEnabledAtStartup;
            public bool UserEnabled;
            public bool UserEnabledAtStartup;
            public bool Available;
            public bool Installed;
            public bool RequiresControllerRestart;
            public bool USBKeyEnabled;

            /// <summary>
            /// Returns true if the USB key and/or controller key is enabled
            /// </summary>
            public bool Active
            {
                get
                {
                    // Available gates both keys: an option that this controller type or version
                    // does not allow is never active, even when a key enables it.
                    if (Available && (ControllerKeyEnabled || USBKeyEnabled))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        #endregion SOption
    }
}
