/*
 * Controls a fieldbus master through AppMain.ServerIF. It decides whether the master is usable,
 * initializes it against the controller's configuration, and turns cyclic scanning on or off.
 * Initialize reads the byte layout from the server and compares it with the controller's; on a
 * mismatch it copies the server layout into the controller and restarts the controller.
 * m_fbusMasterDisabled is shared state, set by the constructor and by any Initialize failure,
 * after which the scan calls return 0 without reaching the server.
 */
namespace beldaTo;

using System;
using System.Windows.Forms;
using beldaNor;

internal class CFieldbusMaster
{
    /// <summary>
    /// True when scanning is managed here: the master is enabled, the server is present, IO is not
    /// virtual, the master is installed, the option is active, and the type is neither HikariHLS
    /// nor CCSMaster. Otherwise it is true only for those two types or with virtual IO.
    /// </summary>
    public bool SetOutputsAllowed
    {
        get
        {
            if (!m_fbusMasterDisabled && AppMain.ServerIF != null)
            {
                CController ctrl = AppMain.Controller;
                if (!ctrl.VirtualIO &&
                    ctrl.FieldbusMasterInstalled &&
                    AppMain.Options.IsOptionActive(EOptions.FieldbusMaster) &&
                    ctrl.FieldbusMasterType != CController.EFbusMasterType.HikariHLS &&
                    ctrl.FieldbusMasterType != CController.EFbusMasterType.CCSMaster)
                {
                    return true;
                }
            }
            CController c = AppMain.Controller;
            return (c.FieldbusMasterType == CController.EFbusMasterType.HikariHLS) || (c.FieldbusMasterType == CController.EFbusMasterType.CCSMaster) || c.VirtualIO;
        }
    }
    public CFieldbusMaster(ecCore appMain)
    {
        AppMain = appMain;
        // The master is disabled unless this is the first session and the machine registry value
        // Misc/FbusMasterDisabled, read with false as its default, is false.
        m_fbusMasterDisabled = !(appMain.FirstSession && !Utils.GetMachineRegistryValue("Misc", "FbusMasterDisabled", false));
    }

    /// <summary>
    /// Parses the server's text configuration: a first line with input and output byte counts, then
    /// one line per slave with id, input bytes and output bytes, with blank lines dropped. For
    /// example, "8,4\n1,2,1\n\n2,6,3" gives InputBytes 8, OutputBytes 4 and SlaveCount 2.
    /// masterInfo is left unchanged on a nonzero status, and int.Parse throws on a non-numeric
    /// field.
    /// </summary>
    public int GetFbusMasterDataFromServer(ref CController.SFbusMasterInfo masterInfo)
    {
        string stringBytes = null;
        int status = AppMain.ServerIF.GetFbusConfig(ref stringBytes);
        if (status == 0)
        {
            // Handle Outputs and Inputs count line by converting strings to integer values
            string[] data = stringBytes.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

            string[] bytes = data[0].Split(',');
            masterInfo.InputBytes = int.Parse(bytes[0]);
            masterInfo.OutputBytes = int.Parse(bytes[1]);

            int count = data.Length - 1;
            masterInfo.SlaveCount = count;
            masterInfo.SlaveInfo = new CController.SFbusMasterSlaveInfo[count];

            for (int i = 0; i + 1 < data.Length; i++)
            {
                bytes = data[i + 1].Split(',');
                masterInfo.SlaveInfo[i].ID = int.Parse(bytes[0]);
                masterInfo.SlaveInfo[i].InputBytes = int.Parse(bytes[1]);
                masterInfo.SlaveInfo[i].OutputBytes = int.Parse(bytes[2]);
            }
        }
        return status;
    }

    public int Initialize(bool forConfiguration)
    {
        // The inversion makes the installed check in ScanDisabled apply on normal startup and
        // skips it when initializing for configuration.
        byte forConfig = (byte)(forConfiguration ? 0 : 1);

        if (ScanDisabled(forConfig != 0))
        {
            return 0;
        }

        int status = AppMain.ServerIF.InitFieldbus();
        CController.SFbusMasterInfo serverInfo = default(CController.SFbusMasterInfo);
        if (status == 0)
        {
            status = GetFbusMasterDataFromServer(ref serverInfo);
            if (status == 0)
            {
                CController.SFbusMasterInfo controllerInfo = default(CController.SFbusMasterInfo);
                status = AppMain.Controller.GetFbusMasterInfo(ref controllerInfo);
                if (status == 0)
                {
                    // A layout mismatch is corrected only on normal startup. The server layout is
                    // written into the controller, and the controller is restarted, passing
                    // whether the app started in Program mode.
                    if (!forConfiguration && (serverInfo.InputBytes != controllerInfo.InputBytes || serverInfo.OutputBytes != controllerInfo.OutputBytes))
                    {
                        Utils.MsgBox(CCaptions.GetCaption(3425), MessageBoxIcon.Exclamation);
                        // Fields the parse does not set, such as UpdateInterval, keep the values
                        // just read from the controller.
                        status = GetFbusMasterDataFromServer(ref controllerInfo);
                        if (status == 0)
                        {
                            status = AppMain.Controller.SetFbusMasterInfo(controllerInfo);
                        }
                        if (status == 0)
                        {
                            ecCore appMain = AppMain;
                            byte wasLoading = (byte)(appMain.StartMode == EStartMode.Program ? 1 : 0);
                            status = appMain.RestartController(false, wasLoading != 0);
                        }
                    }

                    if (status == 0)
                    {
                        // The server gets its own byte counts but the controller's update
                        // interval.
                        status = AppMain.ServerIF.SetFbusMasterConfig(serverInfo.InputBytes, serverInfo.OutputBytes, controllerInfo.UpdateInterval);

                        if (status == 0)
                        {
                            return status;
                        }
                    }
                }
            }
        }

        // Every failing step ends here, and setting the flag makes later StartScan, StopScan and
        // Initialize calls return 0.
        Utils.MsgBox(string.Format(CCaptions.GetCaption(3426), AppMain.Controller.MakeErrMsg(status)), MessageBoxIcon.Hand);
        m_fbusMasterDisabled = true;
        return status;
    }

    /// <summary>
    /// Stops scanning only in the first session, and only when scanning applies with the installed
    /// check required.
    /// </summary>
    public int Shutdown()
    {
        if (!AppMain.FirstSession)
        {
            return 0;
        }

        if (ScanDisabled(true))
        {
            return 0;
        }

        return StopScan();
    }

    /// <summary>
    /// Uses the same gate as the first branch of SetOutputsAllowed. It returns 0 when scanning does
    /// not apply, otherwise the server's status.
    /// </summary>
    public int StartScan()
    {
        if (!m_fbusMasterDisabled && AppMain.ServerIF != null)
        {
            CController ctrl = AppMain.Controller;
            if (!ctrl.VirtualIO && ctrl.FieldbusMasterInstalled &&
                AppMain.Options.IsOptionActive(EOptions.FieldbusMaster) &&
                ctrl.FieldbusMasterType != CController.EFbusMasterType.HikariHLS &&
                ctrl.FieldbusMasterType != CController.EFbusMasterType.CCSMaster)
            {
                return AppMain.ServerIF.EnableFbusMasterScan(true);
            }
        }
        return 0;
    }

    public int StopScan()
    {
        if (!m_fbusMasterDisabled && AppMain.ServerIF != null)
        {
            CController ctrl = AppMain.Controller;
            if (!ctrl.VirtualIO && ctrl.FieldbusMasterInstalled &&
                AppMain.Options.IsOptionActive(EOptions.FieldbusMaster) &&
                ctrl.FieldbusMasterType != CController.EFbusMasterType.HikariHLS &&
                ctrl.FieldbusMasterType != CController.EFbusMasterType.CCSMaster)
            {
                return AppMain.ServerIF.EnableFbusMasterScan(false);
            }
        }
        return 0;
    }

    public ecCore AppMain;

    /// <summary>
    /// Negation of the StartScan gate, except that the installed flag counts only when
    /// checkInstalled is true.
    /// </summary>
    private bool ScanDisabled(bool checkInstalled)
    {
        bool disabled = false;
        if (m_fbusMasterDisabled || (AppMain.ServerIF == null))
        {
            disabled = true;
        }
        else
        {
            CController ctrl = AppMain.Controller;
            if (ctrl.VirtualIO || ((!ctrl.FieldbusMasterInstalled && checkInstalled)) ||
                !AppMain.Options.IsOptionActive(EOptions.FieldbusMaster) ||
                (ctrl.FieldbusMasterType == CController.EFbusMasterType.HikariHLS ||
                ctrl.FieldbusMasterType == CController.EFbusMasterType.CCSMaster))
            {
                disabled = true;
            }
        }
        return disabled;
    }

    private bool m_fbusMasterDisabled;
}
