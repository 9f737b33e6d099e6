/*
 * Shows the cameras the vision system finds, marks the ones already in use in gray, and lets the
 * user pick one to add. The constructor builds the controls. Load localizes the captions, widens
 * the form for some languages and builds the grid's DataTable. Shown then runs SearchCameras,
 * which fills m_camerasFound and the table in the same order, so grid row i stands for
 * m_camerasFound[i]. Add takes the active row's camera, rejects one already in use, and for GigE
 * cameras keeps checking subnets until they match, the user cancels, or the user gives the camera
 * a new address. On success the dialog closes with OK and SelectedCamera set.
 */
namespace beldaTo
{
	using beldaNor;
	using jalmeTix;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Net;
	using System.Net.NetworkInformation;
	using System.Net.Sockets;
	using System.Windows.Forms;
	using Appearance = Infragistics.Win.Appearance;

	internal class frmSearchCameras : Form
	{
		public ecCore AppMain;

		/// <summary>
		/// Set in btnAdd_Click before the in-use check, so it can hold a camera even when the
		/// dialog does not close with OK.
		/// </summary>
		public CCamera SelectedCamera;

		/// <summary>
		/// Result of the latest search, index-aligned with the grid rows; btnAdd_Click reads it by
		/// the active row's index.
		/// </summary>
		private List<CCamera> m_camerasFound;

		/// <summary>
		/// Created in InitGrid and bound to dgCameras; SearchCameras clears it before each fill.
		/// </summary>
		private DataTable m_dataTable;

		private ecLabel lblCameras;

		private UltraGrid dgCameras;

		private ecGroupBox gboxCameras;

		private ecLabel lblMsg;

		private ecButton btnClose;

		private ecButton btnAdd;

		private ecButton btnRefresh;

		private Container components;

		public frmSearchCameras(ecCore appMain)
		{
			try
			{
				AppMain = appMain;
				// If building the controls throws, the form is disposed before the exception is
				// rethrown, so controls created so far are released.
				InitializeComponent();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Some of the grid appearance set here is replaced later by InitGrid, for example
		/// HeaderAppearance, which becomes centered.
		/// </summary>
		private void InitializeComponent()
		{
			lblCameras = new beldaNor.ecLabel();
			dgCameras = new Infragistics.Win.UltraWinGrid.UltraGrid();
			gboxCameras = new beldaNor.ecGroupBox();
			lblMsg = new beldaNor.ecLabel();
			btnClose = new beldaNor.ecButton();
			btnAdd = new beldaNor.ecButton();
			btnRefresh = new beldaNor.ecButton();
			((ISupportInitialize)dgCameras).BeginInit();
			gboxCameras.SuspendLayout();
			SuspendLayout();
			lblCameras.AutoSize = true;
			lblCameras.CaptionID = 3994;
			lblCameras.Location = new Point(12, 52);
			lblCameras.Name = "lblCameras";
			lblCameras.Size = new Size(51, 13);
			lblCameras.TabIndex = 18;
			lblCameras.Text = "Cameras:";
			Appearance val = new Appearance();
			val.BackColor = SystemColors.Window;
			val.BorderColor = SystemColors.InactiveCaption;
			dgCameras.DisplayLayout.Appearance = val;
			dgCameras.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			dgCameras.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
			Appearance val2 = new Appearance();
			val2.BackColor = SystemColors.ActiveBorder;
			val2.BackColor2 = SystemColors.ControlDark;
			val2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			val2.BorderColor = SystemColors.Window;
			dgCameras.DisplayLayout.GroupByBox.Appearance = val2;
			Appearance val3 = new Appearance();
			val3.ForeColor = SystemColors.GrayText;
			dgCameras.DisplayLayout.GroupByBox.BandLabelAppearance = val3;
			dgCameras.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			dgCameras.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
			Appearance val4 = new Appearance();
			val4.BackColor = SystemColors.ControlLightLight;
			val4.BackColor2 = SystemColors.Control;
			val4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			val4.ForeColor = SystemColors.GrayText;
			dgCameras.DisplayLayout.GroupByBox.PromptAppearance = val4;
			Appearance val5 = new Appearance();
			val5.BackColor = SystemColors.Window;
			val5.ForeColor = SystemColors.ControlText;
			dgCameras.DisplayLayout.Override.ActiveCellAppearance = val5;
			Appearance val6 = new Appearance();
			val6.BackColor = SystemColors.Highlight;
			val6.ForeColor = SystemColors.HighlightText;
			dgCameras.DisplayLayout.Override.ActiveRowAppearance = val6;
			dgCameras.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			dgCameras.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			Appearance val7 = new Appearance();
			val7.BackColor = SystemColors.Window;
			dgCameras.DisplayLayout.Override.CardAreaAppearance = val7;
			Appearance val8 = new Appearance();
			val8.BorderColor = Color.Silver;
			val8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			dgCameras.DisplayLayout.Override.CellAppearance = val8;
			dgCameras.DisplayLayout.Override.CellPadding = 0;
			Appearance val9 = new Appearance();
			val9.BackColor = SystemColors.Control;
			val9.BackColor2 = SystemColors.ControlDark;
			val9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			val9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			val9.BorderColor = SystemColors.Window;
			dgCameras.DisplayLayout.Override.GroupByRowAppearance = val9;
			Appearance val10 = new Appearance();
			val10.TextHAlignAsString = "Left";
			dgCameras.DisplayLayout.Override.HeaderAppearance = val10;
			dgCameras.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			Appearance val12 = new Appearance();
			val12.BackColor = SystemColors.Window;
			val12.BorderColor = Color.Silver;
			dgCameras.DisplayLayout.Override.RowAppearance = val12;
			Appearance val13 = new Appearance();
			val13.BackColor = SystemColors.ControlLight;
			dgCameras.DisplayLayout.Override.TemplateAddRowAppearance = val13;
			dgCameras.Font = new Font("Microsoft Sans Serif", 8.25f);
			dgCameras.Location = new Point(12, 68);
			dgCameras.Name = "dgCameras";
			dgCameras.RightToLeft = RightToLeft.No;
			dgCameras.Size = new Size(504, 184);
			dgCameras.TabIndex = 17;
			dgCameras.Text = "ultraGrid2";
			dgCameras.AfterRowActivate += new EventHandler(dgCameras_AfterRowActivate);
			gboxCameras.Controls.Add(lblMsg);
			gboxCameras.Controls.Add(dgCameras);
			gboxCameras.Controls.Add(lblCameras);
			gboxCameras.Location = new Point(8, 4);
			gboxCameras.Name = "gboxCameras";
			gboxCameras.Size = new Size(528, 268);
			gboxCameras.TabIndex = 19;
			gboxCameras.TabStop = false;
			lblMsg.Location = new Point(12, 16);
			lblMsg.Name = "lblMsg";
			lblMsg.Size = new Size(504, 32);
			lblMsg.TabIndex = 19;
			lblMsg.Text = "Searching for cameras...\r\nNote: Cameras shown in gray are already used in the system and cannot be added.";
			lblMsg.TextAlign = ContentAlignment.MiddleLeft;
			btnClose.CaptionID = 14;
			btnClose.Location = new Point(544, 12);
			btnClose.Name = "btnClose";
			btnClose.Size = new Size(100, 24);
			btnClose.TabIndex = 20;
			btnClose.Text = "Close";
			btnClose.UseVisualStyleBackColor = true;
			btnClose.Click += new EventHandler(btnClose_Click);
			btnAdd.CaptionID = 415;
			btnAdd.Location = new Point(544, 72);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new Size(100, 24);
			btnAdd.TabIndex = 21;
			btnAdd.Text = "Add";
			btnAdd.UseVisualStyleBackColor = true;
			btnAdd.Click += new EventHandler(btnAdd_Click);
			btnRefresh.CaptionID = 998;
			btnRefresh.Location = new Point(544, 116);
			btnRefresh.Name = "btnRefresh";
			btnRefresh.Size = new Size(100, 24);
			btnRefresh.TabIndex = 22;
			btnRefresh.Text = "&Refresh";
			btnRefresh.UseVisualStyleBackColor = true;
			btnRefresh.Click += new EventHandler(btnRefresh_Click);
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(653, 280);
			Controls.Add(btnRefresh);
			Controls.Add(btnAdd);
			Controls.Add(btnClose);
			Controls.Add(gboxCameras);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmSearchCameras";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = "Search For Cameras";
			Load += new EventHandler(frmSearchCameras_Load);
			Shown += new EventHandler(frmSearchCameras_Shown);
			((ISupportInitialize)dgCameras).EndInit();
			gboxCameras.ResumeLayout(performLayout: false);
			gboxCameras.PerformLayout();
			ResumeLayout(performLayout: false);
		}

		/// <summary>
		/// Must run before SearchCameras because it creates m_dataTable. Later code uses
		/// band.Columns[0] to [5], so the order in which the six string columns are added must
		/// match those indexes.
		/// </summary>
		private void InitGrid()
		{
			beldaNor.Utils.InitGridAppearance(dgCameras);
			m_dataTable = new DataTable("TableCameras");
			DataColumn typeCol = new DataColumn("Type", Type.GetType("System.String"));
			m_dataTable.Columns.Add(typeCol);
			DataColumn ipAddressCol = new DataColumn("IP Address", Type.GetType("System.String"));
			m_dataTable.Columns.Add(ipAddressCol);
			DataColumn channelCol = new DataColumn("Channel", Type.GetType("System.String"));
			m_dataTable.Columns.Add(channelCol);
			DataColumn modelCol = new DataColumn("Model", Type.GetType("System.String"));
			m_dataTable.Columns.Add(modelCol);
			DataColumn idCol = new DataColumn("ID", Type.GetType("System.String"));
			m_dataTable.Columns.Add(idCol);
			DataColumn resolutionCol = new DataColumn("Resolution", Type.GetType("System.String"));
			m_dataTable.Columns.Add(resolutionCol);
			dgCameras.DataSource = m_dataTable;
			UltraGridBand band = dgCameras.DisplayLayout.Bands[0];
			Appearance centered = new Appearance();
			centered.TextHAlign = HAlign.Center;
			centered.TextVAlign = VAlign.Middle;
			Appearance leftAligned = new Appearance();
			leftAligned.TextHAlign = HAlign.Left;
			leftAligned.TextVAlign = VAlign.Middle;
			UltraGridColumn typeColumn = band.Columns[0];
			typeColumn.CellAppearance = centered;
			typeColumn.CellActivation = Activation.NoEdit;
			typeColumn.Header.Caption = beldaNor.CCaptions.GetCaption(441);
			UltraGridColumn ipAddressColumn = band.Columns[1];
			ipAddressColumn.CellAppearance = centered;
			// Column widths depend on the UI language and go through ScaleX; for example, LangID 1
			// gives the IP column ScaleX(92), and any other language gives ScaleX(100).
			switch (ecCore.LangID)
			{
			case 1:
				ipAddressColumn.Width = beldaNor.Utils.ScaleX(92);
				break;
			default:
				ipAddressColumn.Width = beldaNor.Utils.ScaleX(100);
				break;
			}
			ipAddressColumn.CellActivation = Activation.NoEdit;
			ipAddressColumn.Header.Caption = beldaNor.CCaptions.GetCaption(442);
			UltraGridColumn channelColumn = band.Columns[2];
			channelColumn.CellAppearance = centered;
			switch (ecCore.LangID)
			{
			case 3:
				channelColumn.Width = beldaNor.Utils.ScaleX(72);
				break;
			default:
				channelColumn.Width = beldaNor.Utils.ScaleX(60);
				break;
			}
			channelColumn.CellActivation = Activation.NoEdit;
			channelColumn.Header.Caption = beldaNor.CCaptions.GetCaption(3664);
			UltraGridColumn modelColumn = band.Columns[3];
			modelColumn.CellActivation = Activation.NoEdit;
			modelColumn.CellAppearance = centered;
			// LangID 4 or 5 gives 92 and LangID 1 gives 100. Any other language gives 80, except
			// LangID 0 with DefaultLangID 1, which gives 100. The default label's position does
			// not change which case matches.
			switch (ecCore.LangID)
			{
			case 4:
			case 5:
				modelColumn.Width = beldaNor.Utils.ScaleX(92);
				break;
			default:
				if (beldaNor.Utils.DefaultLangID == 1 && ecCore.LangID == 0)
				{
					modelColumn.Width = beldaNor.Utils.ScaleX(100);
				}
				else
				{
					modelColumn.Width = beldaNor.Utils.ScaleX(80);
				}
				break;
			case 1:
				modelColumn.Width = beldaNor.Utils.ScaleX(100);
				break;
			}
			modelColumn.Header.Caption = beldaNor.CCaptions.GetCaption(3666);
			UltraGridColumn idColumn = band.Columns[4];
			switch (ecCore.LangID)
			{
			case 3:
				idColumn.Width = beldaNor.Utils.ScaleX(69);
				break;
			default:
				idColumn.Width = beldaNor.Utils.ScaleX(75);
				break;
			}
			idColumn.CellActivation = Activation.NoEdit;
			idColumn.CellAppearance = centered;
			idColumn.Header.Caption = beldaNor.CCaptions.GetCaption(3665);
			UltraGridColumn resolutionColumn = band.Columns[5];
			switch (ecCore.LangID)
			{
			case 3:
				resolutionColumn.Width = beldaNor.Utils.ScaleX(77);
				break;
			default:
				resolutionColumn.Width = beldaNor.Utils.ScaleX(83);
				break;
			}
			resolutionColumn.CellActivation = Activation.NoEdit;
			resolutionColumn.CellAppearance = centered;
			resolutionColumn.Header.Caption = beldaNor.CCaptions.GetCaption(3667);
			// This centered header appearance overrides the left-aligned one set in
			// InitializeComponent.
			dgCameras.DisplayLayout.Override.HeaderAppearance = centered;
			dgCameras.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgCameras.DisplayLayout.MaxColScrollRegions = 1;
			dgCameras.DisplayLayout.MaxRowScrollRegions = 1;
			dgCameras.DisplayLayout.Scrollbars = Scrollbars.Horizontal;
			dgCameras.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
			dgCameras.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			dgCameras.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			dgCameras.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			dgCameras.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			dgCameras.DisplayLayout.Override.SelectTypeRow = SelectType.None;
			dgCameras.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			dgCameras.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
			dgCameras.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
		}

		/// <summary>
		/// Runs on the UI thread with a wait cursor. Both buttons are disabled while it runs, and
		/// only Refresh is turned back on at the end; Add stays off until a row is activated again.
		/// </summary>
		private void SearchCameras()
		{
			int usedCameraNumber = default(int);
			string ipAddress = null;
			string ipMask = null;
			CVision vision = AppMain.VisionGuide.Vision;
			lblMsg.Text = beldaNor.CCaptions.GetCaption(3995);
			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			m_dataTable.Clear();
			btnAdd.Enabled = false;
			btnRefresh.Enabled = false;
			// When controller sockets are usable, the controller's IP address is passed to
			// FindCameras; otherwise null is passed.
			if (AppMain.CanUseSpelSockets())
			{
				AppMain.Controller.GetIPAddressAndMask(ref ipAddress, ref ipMask);
			}
			else
			{
				ipAddress = null;
			}
			List<CCamera> cameras = (m_camerasFound = vision.FindCameras(ipAddress));
			if (cameras.Count > 0)
			{
				lblMsg.Text = string.Format(beldaNor.CCaptions.GetCaption(3996), m_camerasFound.Count);
				int usedCount = 0;
				int count = m_camerasFound.Count;
				int channel = default(int);
				for (int i = 0; i < count; i++)
				{
					CCamera camera = m_camerasFound[i];
					DataRow row = m_dataTable.NewRow();
					row["Type"] = CCamera.GetTranslatedTypeName(camera.Type);
					// A Compact Vision camera on USB has no address to show.
					if (camera.Type == ECameraTypes.CompactVision && camera.Interface == ECameraInterfaces.USB)
					{
						row["IP Address"] = "N/A";
					}
					else
					{
						row["IP Address"] = camera.IPAddress;
					}
					if (camera.Type == ECameraTypes.CompactVision)
					{
						channel = camera.NetworkCamera.Channel;
						// Channels above 2 on GigE are renumbered from 1, so channel 3 shows "GigE
						// 1". Any other Compact Vision channel shows as "USB n".
						if (camera.Interface == ECameraInterfaces.GigE && channel > 2)
						{
							row["Channel"] = "GigE " + (channel - 2);
						}
						else
						{
							row["Channel"] = "USB " + channel;
						}
					}
					else
					{
						row["Channel"] = "N/A";
					}
					row["Model"] = camera.Model;
					row["ID"] = camera.CameraID;
					CCameraDef cameraDef = camera.CameraDef;
					row["Resolution"] = $"{cameraDef.VideoWidth} x {cameraDef.VideoHeight}";
					m_dataTable.Rows.Add(row);
					// Relies on the row just added to the bound table appearing as grid row i.
					UltraGridRow gridRow = dgCameras.Rows[i];
					// The used-camera number is not used here; only the gray color and the count
					// matter.
					if (vision.IsCameraUsedInSystem(camera, ref usedCameraNumber))
					{
						gridRow.Appearance.BackColor = Color.LightGray;
						usedCount++;
					}
				}
				// The extra note is added once, however many cameras are in use.
				if (usedCount > 0)
				{
					lblMsg.Text = $"{lblMsg.Text}\n{beldaNor.CCaptions.GetCaption(4019)}";
				}
			}
			else
			{
				lblMsg.Text = beldaNor.CCaptions.GetCaption(3997);
			}
			beldaNor.Utils.SetCursor(Cursors.Default);
			btnRefresh.Enabled = true;
		}

		/// <summary>
		/// Runs before Shown, so the grid exists before the first search. DefaultLangID 1 widens
		/// the form by 30 pixels, and 4 or 5 by 40; the buttons move right by the same amount so
		/// the gaps stay the same.
		/// </summary>
		private void frmSearchCameras_Load(object sender, EventArgs e)
		{
			beldaNor.CCaptions.LoadCaptions(Controls);
			Text = beldaNor.CCaptions.GetCaption(3993);
			CancelButton = btnClose;
			btnAdd.Enabled = false;
			btnRefresh.Enabled = false;
			switch (beldaNor.Utils.DefaultLangID)
			{
			case 1:
				Width += 30;
				btnAdd.Left += 30;
				btnClose.Left += 30;
				btnRefresh.Left += 30;
				gboxCameras.Width += 30;
				dgCameras.Width += 30;
				break;
			case 4:
			case 5:
				Width += 40;
				btnAdd.Left += 40;
				btnClose.Left += 40;
				btnRefresh.Left += 40;
				gboxCameras.Width += 40;
				dgCameras.Width += 40;
				break;
			}
			InitGrid();
			// Scaling is applied after the language-based widths, so those widths are scaled too.
			beldaNor.Utils.MyPerformScaling(this);
			CenterToParent();
		}

		/// <summary>
		/// Searching in Shown lets the empty dialog appear before the search blocks the UI.
		/// </summary>
		private void frmSearchCameras_Shown(object sender, EventArgs e)
		{
			SearchCameras();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Add is enabled only after a row has been activated, so ActiveRow is set by the time this
		/// runs.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			int usedCameraNumber = default(int);
			CVision vision = AppMain.VisionGuide.Vision;
			int index = dgCameras.ActiveRow.Index;
			CCamera camera = m_camerasFound[index];
			SelectedCamera = camera;
			// A camera already in use brings up a message with its number, and the dialog stays
			// open.
			if (vision.IsCameraUsedInSystem(camera, ref usedCameraNumber))
			{
				beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(4017), usedCameraNumber));
				return;
			}
			// Only GigE cameras get the subnet check; others close with OK straight away.
			if (SelectedCamera.Interface == ECameraInterfaces.GigE)
			{
				string controllerAddress = null;
				string controllerMask = null;
				// Each pass checks the camera's current address. If it does not match, the user
				// can change it through frmSetCameraNetwork and the next pass checks the new
				// address. The loop ends on a match, which breaks to OK, or on No or Cancel, which
				// return without a result.
				while (true)
				{
					bool inSameSubnet = false;
					// A Compact Vision camera is compared with the controller's subnet when
					// sockets are usable. In every other case it is compared with each active
					// local IPv4, non-loopback interface. A failed controller comparison skips the
					// local interfaces and goes straight to the prompt.
					if (AppMain.CanUseSpelSockets() && SelectedCamera.Type == ECameraTypes.CompactVision)
					{
						AppMain.Controller.GetIPAddressAndMask(ref controllerAddress, ref controllerMask);
						if (beldaNor.Utils.AreIPAddressesInSameSubnet(SelectedCamera.IPAddress, SelectedCamera.IPMask, controllerAddress, controllerMask))
						{
							break;
						}
					}
					else
					{
						NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
						for (int i = 0; i < allNetworkInterfaces.Length; i++)
						{
							NetworkInterface networkInterface = allNetworkInterfaces[i];
							if (networkInterface.OperationalStatus != OperationalStatus.Up)
							{
								continue;
							}
							IPInterfaceProperties iPProperties = networkInterface.GetIPProperties();
							for (int j = 0; j < iPProperties.UnicastAddresses.Count; j++)
							{
								IPAddress address = iPProperties.UnicastAddresses[j].Address;
								IPAddress mask = iPProperties.UnicastAddresses[j].IPv4Mask;
								if (address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address)
									&& beldaNor.Utils.AreIPAddressesInSameSubnet(SelectedCamera.IPAddress, SelectedCamera.IPMask, address.ToString(), mask.ToString()))
								{
									inSameSubnet = true;
									// This exits only the address loop; the interface loop keeps
									// running, but inSameSubnet stays true.
									break;
								}
							}
						}
						if (inSameSubnet)
						{
							break;
						}
					}
					if (beldaNor.Utils.AskYesNo(beldaNor.CCaptions.GetCaption(4004)) != DialogResult.Yes)
					{
						return;
					}
					frmSetCameraNetwork networkForm = new frmSetCameraNetwork(AppMain);
					networkForm.Camera = SelectedCamera;
					if (networkForm.ShowDialog() == DialogResult.Cancel)
					{
						return;
					}
					// The values entered in the network form replace the camera's address and mask
					// for the next subnet check.
					SelectedCamera.IPAddress = networkForm.IPAddress;
					SelectedCamera.IPMask = networkForm.IPMask;
				}
			}
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Turns Add on at the first row activation after a search.
		/// </summary>
		private void dgCameras_AfterRowActivate(object sender, EventArgs e)
		{
			if (!btnAdd.Enabled)
			{
				btnAdd.Enabled = true;
			}
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			SearchCameras();
		}

		/// <summary>
		/// On the disposing path, the finally block calls base.Dispose(true) even after the return,
		/// so base.Dispose(false) is reached only when disposing is false.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					components?.Dispose();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
	}
}
