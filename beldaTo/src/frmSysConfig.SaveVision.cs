/*
 * Validates and commits vision-guide settings from the configuration dialog, and initializes the
 * dialog when it loads. SaveVision checks the selected camera page or sets the vision thread
 * count, depending on the selected tab. It then flags any open project for rebuild, saves the
 * hardware configuration, reloads it, and refreshes the buttons and the camera grid.
 * frmSysConfig_Load resets the form's state flags and places the buttons. It stops scanning and
 * disconnects network cameras, loads the security, vision and tree data, and adjusts the layout
 * for the language ID. Both methods work through the shared fields m_currPage, m_dataChanged and
 * m_reloadVisionProject.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;
using jalmeTix;

#endregion

namespace beldaTo
{
  internal partial class frmSysConfig : Form
  {
    #region Methods

    // SaveVision:  Saves VisionGuide settings to Vision object.
    // Returns True if all ok.
    private bool SaveVision()
    {
      // usedByCamera is filled through the ref argument of IsCameraUsedInSystem. channel stays 1
      // unless a CompactVision network camera maps it from the camera ID combo.
      int usedByCamera = 0;
      int channel = 1;
      CVisionGuide visionGuide = AppMain.VisionGuide;
      // With the vision guide disabled, nothing is validated or saved, and success is returned so
      // the caller goes on.
      if (!visionGuide.Enabled)
      {
        return true;
      }
      CVision vision = visionGuide.Vision;

      // A page of 0 skips all per-tab checks, but the configuration is still saved and reloaded
      // below.
      if (m_currPage > 0)
      {
        int tabIndex = tabController.SelectedTab.Index;
        if (tabIndex == 23)
        {
          // Camera pages are 1-based, matching the 1..Count loops below.
          CCamera camera = vision.Cameras[m_currPage];
          camera.IsVirtual = chkVirtualCamera.Checked;
          camera.Changed = true;
          // A virtual network camera with a blank address gets a placeholder. Only real network
          // cameras go through the address check.
          if (camera.IsVirtual && camera.IsNetworkCamera && string.IsNullOrEmpty(txtCameraIPAddress.Text))
          {
            txtCameraIPAddress.Text = "0.0.0.0";
          }
          if (!camera.IsVirtual && camera.IsNetworkCamera)
          {
            // A nonzero result from CheckIPAddress is an error code, which is turned into a
            // message.
            int err = Utils.CheckIPAddress(txtCameraIPAddress.Text);
            if (err != 0)
            {
              Utils.MsgBox(AppMain.Controller.GetErrorMsg(err), MessageBoxIcon.Exclamation);
              return false;
            }
          }

          // The type comes from the combo before camera.Type is assigned, so the limits below test
          // the type being saved.
          ECameraTypes cameraType = (ECameraTypes)((SListItem)cmbCameraType.SelectedItem).Value;
          int networkCameraCount = 0;
          // The current page is left out of the count so that saving an existing camera doesn't
          // count itself. Seven other network cameras pass; eight block a CompactVision camera.
          for (int i = 1; i <= AppMain.VisionGuide.Cameras.Count; i++)
          {
            if (i != m_currPage && AppMain.VisionGuide.Cameras[i].IsNetworkCamera)
            {
              networkCameraCount++;
            }
          }
          if (cameraType == ECameraTypes.CompactVision && networkCameraCount >= 8)
          {
            Utils.SetCursor(Cursors.Default);
            Utils.MsgBox(string.Format(CCaptions.GetCaption(3669), 8), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }

          // PC cameras follow the same rule: the save is rejected once eight other cameras already
          // have the PCVision type.
          int pcCameraCount = 0;
          for (int i = 1; i <= AppMain.VisionGuide.Cameras.Count; i++)
          {
            if (i != m_currPage && AppMain.VisionGuide.Cameras[i].Type == ECameraTypes.PCVision)
            {
              pcCameraCount++;
            }
          }
          if (cameraType == ECameraTypes.PCVision && pcCameraCount >= 8)
          {
            Utils.SetCursor(Cursors.Default);
            Utils.MsgBox(string.Format(CCaptions.GetCaption(3221), 8), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }

          camera.Name = txtName.Text;
          camera.IPAddress = txtCameraIPAddress.Text;
          camera.Type = (ECameraTypes)((SListItem)cmbCameraType.SelectedItem).Value;
          camera.Model = cmbCameraModel.Text;
          vision.SetCameraDef(camera);

          if (camera.IsNetworkCamera)
          {
            if (camera.Type == ECameraTypes.CompactVision)
            {
              // ID combo index 0..3 maps to channel 3..6, and index 4 or higher maps to index-3.
              // For example, index 4 gives channel 1 and index 5 gives channel 2.
              if (cmbCameraID.SelectedIndex < 4)
              {
                channel = cmbCameraID.SelectedIndex + 3;
              }
              else
              {
                channel = cmbCameraID.SelectedIndex - 3;
              }
            }
            // A virtual network camera only stores the channel and is never connection-tested.
            if (camera.IsVirtual)
            {
              camera.NetworkCamera.Channel = channel;
            }
          }

          if (!camera.IsVirtual && camera.IsNetworkCamera)
          {
            CNetworkCamera netCamera = camera.NetworkCamera;
            if (camera.Type == ECameraTypes.CompactVision)
            {
              if (cmbCameraID.SelectedIndex < 4)
              {
                channel = cmbCameraID.SelectedIndex + 3;
              }
              else
              {
                channel = cmbCameraID.SelectedIndex - 3;
              }
              // Another network camera with the same address (case-sensitive compare) and the same
              // channel causes a rejection. The message names the address and the other camera's
              // number.
              for (int i = 1; i <= AppMain.VisionGuide.Cameras.Count; i++)
              {
                if (i != m_currPage && AppMain.VisionGuide.Cameras[i].IsNetworkCamera &&
                    string.Compare(netCamera.Camera.IPAddress, AppMain.VisionGuide.Cameras[i].IPAddress) == 0 &&
                    AppMain.VisionGuide.Cameras[i].NetworkCamera.Channel == channel)
                {
                  Utils.SetCursor(Cursors.Default);
                  Utils.MsgBox(string.Format(CCaptions.GetCaption(3660), netCamera.Camera.IPAddress, i), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  return false;
                }
              }
              // The channel is stored only after the duplicate check passes.
              netCamera.Channel = channel;
            }
            if (!camera.IsVirtual)
            {
              // The connection only probes the camera and is closed again right away. A failed
              // connection aborts the save with the camera address in the message.
              if (!netCamera.Connect(false, false))
              {
                Utils.SetCursor(Cursors.Default);
                Utils.MsgBox(string.Format(CCaptions.GetCaption(3661), netCamera.Camera.IPAddress), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
              }
              netCamera.Disconnect();

              // The type combo is reselected to match camera.Type. If no entry matches, the
              // selection is left as it is.
              for (int i = 0; i < cmbCameraType.Items.Count; i++)
              {
                if ((int)camera.Type == ((SListItem)cmbCameraType.Items[i]).Value)
                {
                  cmbCameraType.SelectedIndex = i;
                  break;
                }
              }

              // A CV1 model accepts only channels 1 and 2. By the mapping above, those come only
              // from ID indices 4 and 5.
              if (netCamera.CVModelType == CNetworkCamera.ECVModelType.CV1 && channel > 2)
              {
                Utils.SetCursor(Cursors.Default);
                Utils.MsgBox(CCaptions.GetCaption(4018), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
              }

              if (camera.Type == ECameraTypes.CompactVision)
              {
                CCameraDef cameraDef = camera.CameraDef;
                if (cameraDef != null && cameraDef.Interface == ECameraInterfaces.USB)
                {
                  // A USB camera selects index Channel+3, which is the inverse of the index-3
                  // rule. For example, channel 2 selects index 5.
                  cmbCameraID.SelectedIndex = netCamera.Channel + 3;
                }
                else
                {
                  cmbCameraID.SelectedIndex = netCamera.Channel - 3;
                }
                for (int i = 0; i < cmbCameraModel.Items.Count; i++)
                {
                  // The model entry is matched case-insensitively, and the loop stops at the first
                  // hit.
                  if (string.Compare(netCamera.Camera.Model, (string)cmbCameraModel.Items[i], true) == 0)
                  {
                    cmbCameraModel.SelectedIndex = i;
                    break;
                  }
                }
              }
            }
          }
          else
          {
            // This branch covers non-network cameras and virtual network cameras. Both take their
            // ID straight from the combo text.
            camera.CameraID = cmbCameraID.Text;
            if (!camera.IsVirtual)
            {
              // A real GigE camera can't be saved unless the vision object reports the GigE
              // drivers as installed.
              if (camera.Interface == ECameraInterfaces.GigE && !vision.GigEDriversInstalled)
              {
                Utils.MsgBox(CCaptions.GetCaption(3926), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
              }
              // Another real PCVision camera with the same ID, compared case-insensitively, blocks
              // the save. Virtual cameras are ignored here.
              for (int i = 1; i <= AppMain.VisionGuide.Cameras.Count; i++)
              {
                if (i != m_currPage && AppMain.VisionGuide.Cameras[i].Type == ECameraTypes.PCVision &&
                    !AppMain.VisionGuide.Cameras[i].IsVirtual &&
                    string.Compare(AppMain.VisionGuide.Cameras[i].CameraID, camera.CameraID, true) == 0)
                {
                  Utils.MsgBox(string.Format(CCaptions.GetCaption(2770), camera.CameraID, i), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  return false;
                }
              }
            }
          }

          // If the camera is already used by a different camera number, the save is rejected. A
          // match on the current page itself is allowed.
          if (vision.IsCameraUsedInSystem(camera, ref usedByCamera) && usedByCamera != m_currPage)
          {
            Utils.MsgBox(string.Format(CCaptions.GetCaption(4017), usedByCamera));
            return false;
          }
          // The camera is marked committed only after every check passes. The reset and firmware
          // buttons are enabled only for a real network camera.
          camera.NotCommitted = false;
          bool isRealNetworkCamera = camera.IsRealNetworkCamera;
          btnReset.Enabled = isRealNetworkCamera;
          btnUpdateFirmware.Enabled = isRealNetworkCamera;
        }
        else if (tabIndex == 38)
        {
          // Combo index 0 means one processing thread.
          AppMain.VisionGuide.Vision.NumOfProcThreads = cmbVisProcThreads.SelectedIndex + 1;
        }
      }

      if (AppMain.Project.IsOpen)
      {
        // An open project is flagged as needing a rebuild. Its file is saved only when
        // project.Changed is false.
        AppMain.EnableProjectBuild(true);
        AppMain.Project.BuildComplete = false;
        AppMain.Project.RebuildRequired = true;
        CProject project = AppMain.Project;
        if (!project.Changed)
        {
          project.SaveProjectFile();
        }
      }
      // The vision guide and run window are closed before the hardware configuration is written.
      // LoadConfig then rereads it, so the camera lookup below sees the saved state.
      AppMain.VisionGuide.Close(false);
      AppMain.RunWindow.Close();
      AppMain.VisionGuide.Vision.SaveHardwareConfig();
      AppMain.VisionGuide.Vision.LoadConfig();

      if (tabController.SelectedTab.Index == 23)
      {
        // The camera is fetched again after the reload and may be null.
        CCamera selectedCamera = vision.Cameras[m_currPage];
        if (selectedCamera != null && selectedCamera.Type == ECameraTypes.PCVision)
        {
          btnConfig.Enabled = false;
          if (!selectedCamera.IsVirtual)
          {
            // For a real PC camera, Config is enabled only when its ID appears in
            // m_localCameraInfo.
            for (int i = 0; i < m_localCameraInfo.Count; i++)
            {
              if (selectedCamera.CameraID == m_localCameraInfo[i].ID)
              {
                btnConfig.Enabled = true;
                break;
              }
            }
          }
        }
        else
        {
          // For any other type, Config is enabled only for a real, non-null camera.
          btnConfig.Enabled = selectedCamera != null && !selectedCamera.IsVirtual;
        }
      }

      m_reloadVisionProject = true;
      btnApply.Enabled = false;
      btnRestore.Enabled = false;
      // Add stays enabled below 16 cameras. Delete is enabled only on the last page; with 3
      // cameras, only page 3 can be deleted.
      btnAdd.Enabled = AppMain.VisionGuide.Cameras.Count < 16;
      btnDelete.Enabled = m_currPage == AppMain.VisionGuide.Cameras.Count;
      // The grid is reloaded before m_dataChanged is cleared, so the dialog ends with no pending
      // changes.
      LoadCameraGrid();
      m_dataChanged = false;
      return true;
    }

    /// <summary>
    /// Sets the simulator precision to 16 and the performance to 8, and clears the collision-error
    /// option.
    /// </summary>
    private void SimulatorDefaults()
    {
      txtPositionPrecision.Text = "16";
      txtPerformance.Text = "8";
      chkGenCollisionError.Checked = false;
    }

    /// <summary>
    /// Initializes the dialog's flags, layout and data. m_loading stays true until the setup is
    /// done, and m_dataChanged is cleared at the end.
    /// </summary>
    private void frmSysConfig_Load(object sender, EventArgs e)
    {
      Int32 handle;
      m_loading = true;
      m_closing = false;
      CancelButton = btnClose;
      CCaptions.LoadCaptions(Controls);
      Text = CCaptions.GetCaption(2097);

      // Scaling is held off during setup and performed once with MyPerformScaling near the end.
      Utils.NoScaling = true;

      m_closeIO = false;
      m_controllerTreeLoadInCycle = false;
      m_controllerTreeLoaded = false;
      m_driveUnitNumber = 1;
      m_allowExtDriveUnits = Utils.GetMachineRegistryValue("Misc", "AllowExtDriveUnits", true);
      m_robotsAdded = false;
      m_jointProps = null;
      m_reloadVisionProject = false;
      m_robotModelDataLoaded = false;

      Point btnPt;

      // The button pairs share positions: Add and Test sit at Defaults, Delete at Load, and Change
      // at Save.
      btnPt = btnDefaults.Location;
      btnAdd.Location = btnPt;

      btnPt = btnLoad.Location;
      btnDelete.Location = btnPt;

      btnPt = btnSave.Location;
      btnChange.Location = btnPt;

      btnPt = btnDefaults.Location;
      btnTest.Location = btnPt;

      // Fieldbus and force-sensing scans are stopped, and network cameras are disconnected, before
      // the configuration is loaded.
      AppMain.FieldbusMaster.StopScan();
      AppMain.LegacyForceSensing.StopScan();
      AppMain.VisionGuide.Vision.DisconnectNetworkCameras();

      LoadStartup(true);

      Utils.SetCursor(Cursors.WaitCursor);

      LoadSecurity();
      LoadVision();
      InitTree();

      // Language 1 shifts the controls by 20 and widens the form by 40. Language 2 shifts by 24
      // and widens by 44; both widen the buttons by 20. Languages 4 and 5 shift by 10 without
      // widening the buttons. Language 3 and any other ID leave the layout unchanged.
      switch (ecCore.LangID)
      {
        case 1:
          treeController.Width += 20;
          tabController.Left += 20;
          Width += 40;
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
          btnReset.Left += 20;
          btnReset.Width += 20;
          btnUpdateFirmware.Left += 20;
          btnUpdateFirmware.Width += 20;
          btnConfig.Left += 20;
          btnConfig.Width += 20;
          btnAdd.Left += 20;
          btnAdd.Width += 20;
          btnChange.Left += 20;
          btnChange.Width += 20;
          btnDelete.Left += 20;
          btnDelete.Width += 20;
          btnTest.Left += 20;
          btnTest.Width += 20;
          break;
        case 2:
          treeController.Width += 24;
          tabController.Left += 24;
          Width += 44;
          btnClose.Left += 24;
          btnClose.Width += 20;
          btnApply.Left += 24;
          btnApply.Width += 20;
          btnRestore.Left += 24;
          btnRestore.Width += 20;
          btnDefaults.Left += 24;
          btnDefaults.Width += 20;
          btnLoad.Left += 24;
          btnLoad.Width += 20;
          btnSave.Left += 24;
          btnSave.Width += 20;
          btnReset.Left += 24;
          btnReset.Width += 20;
          btnUpdateFirmware.Left += 24;
          btnUpdateFirmware.Width += 20;
          btnConfig.Left += 24;
          btnConfig.Width += 20;
          btnAdd.Left += 24;
          btnAdd.Width += 20;
          btnChange.Left += 24;
          btnChange.Width += 20;
          btnDelete.Left += 24;
          btnDelete.Width += 20;
          btnTest.Left += 24;
          btnTest.Width += 20;
          break;
        case 3:
          break;
        case 4:
        case 5:
          treeController.Width += 10;
          tabController.Left += 10;
          Width += 10;
          btnClose.Left += 10;
          btnApply.Left += 10;
          btnRestore.Left += 10;
          btnDefaults.Left += 10;
          btnLoad.Left += 10;
          btnSave.Left += 10;
          btnReset.Left += 10;
          btnUpdateFirmware.Left += 10;
          btnConfig.Left += 10;
          btnAdd.Left += 10;
          btnChange.Left += 10;
          btnDelete.Left += 10;
          btnTest.Left += 10;
          break;
      }

      m_dataChanged = false;
      m_loading = false;
      if (AppMain.Controller.IsConnected)
      {
        // A positive ShowRobotNumber selects that robot's model node in the tree. For example, 2
        // selects the node under "Robot2".
        handle = ShowRobotNumber;
        if (handle > 0)
        {
          treeController.SelectedNode = treeController.Nodes["SPELController"].Nodes["Robots"].Nodes["Robot" + handle].Nodes["RobotModel"];
        }
      }
      // The restart, reboot and connection-dialog requests are cleared after loading, so the
      // dialog opens with none pending.
      m_restartController = false;
      m_rebootController = false;
      m_showConnectionDialog = false;

      Utils.NoScaling = false;
      Utils.MyPerformScaling(this);
      AppMain.CenterOnMainForm(this);

      Utils.SetCursor(Cursors.Default);
    }

    #endregion
  }
}
