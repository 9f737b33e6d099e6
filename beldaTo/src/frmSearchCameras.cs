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

		public CCamera SelectedCamera;

		private List<CCamera> m_camerasFound;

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
				InitializeComponent();
			}
			catch
			{
				base.Dispose(true);
				// Dispose before rethrowing so a half-built form does not keep its handle and
				// controls alive when InitializeComponent throws.
				throw;
			}
		}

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
			((Control)gboxCameras).SuspendLayout();
			((Control)this).SuspendLayout();
			((Label)lblCameras).AutoSize = true;
			lblCameras.CaptionID = 3994;
			((Control)(object)lblCameras).Location = new Point(12, 52);
			((Control)(object)lblCameras).Name = "lblCameras";
			((Control)(object)lblCameras).Size = new Size(51, 13);
			((Control)(object)lblCameras).TabIndex = 18;
			((Label)(object)lblCameras).Text = "Cameras:";
			Appearance val = new Appearance();
			val.BackColor = SystemColors.Window;
			val.BorderColor = SystemColors.InactiveCaption;
			((UltraGridBase)dgCameras).DisplayLayout.Appearance = val;
			((UltraGridBase)dgCameras).DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			((UltraGridBase)dgCameras).DisplayLayout.CaptionVisible = DefaultableBoolean.False;
			Appearance val2 = new Appearance();
			val2.BackColor = SystemColors.ActiveBorder;
			val2.BackColor2 = SystemColors.ControlDark;
			val2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			val2.BorderColor = SystemColors.Window;
			((UltraGridBase)dgCameras).DisplayLayout.GroupByBox.Appearance = val2;
			Appearance val3 = new Appearance();
			val3.ForeColor = SystemColors.GrayText;
			((UltraGridBase)dgCameras).DisplayLayout.GroupByBox.BandLabelAppearance = val3;
			((UltraGridBase)dgCameras).DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			((UltraGridBase)dgCameras).DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
			Appearance val4 = new Appearance();
			val4.BackColor = SystemColors.ControlLightLight;
			val4.BackColor2 = SystemColors.Control;
			val4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			val4.ForeColor = SystemColors.GrayText;
			((UltraGridBase)dgCameras).DisplayLayout.GroupByBox.PromptAppearance = val4;
			Appearance val5 = new Appearance();
			val5.BackColor = SystemColors.Window;
			val5.ForeColor = SystemColors.ControlText;
			((UltraGridBase)dgCameras).DisplayLayout.Override.ActiveCellAppearance = val5;
			Appearance val6 = new Appearance();
			val6.BackColor = SystemColors.Highlight;
			val6.ForeColor = SystemColors.HighlightText;
			((UltraGridBase)dgCameras).DisplayLayout.Override.ActiveRowAppearance = val6;
			((UltraGridBase)dgCameras).DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			((UltraGridBase)dgCameras).DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			Appearance val7 = new Appearance();
			val7.BackColor = SystemColors.Window;
			((UltraGridBase)dgCameras).DisplayLayout.Override.CardAreaAppearance = val7;
			Appearance val8 = new Appearance();
			val8.BorderColor = Color.Silver;
			val8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			((UltraGridBase)dgCameras).DisplayLayout.Override.CellAppearance = val8;
			((UltraGridBase)dgCameras).DisplayLayout.Override.CellPadding = 0;
			Appearance val9 = new Appearance();
			val9.BackColor = SystemColors.Control;
			val9.BackColor2 = SystemColors.ControlDark;
			val9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			val9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			val9.BorderColor = SystemColors.Window;
			((UltraGridBase)dgCameras).DisplayLayout.Override.GroupByRowAppearance = val9;
			Appearance val10 = new Appearance();
			val10.TextHAlignAsString = "Left";
			((UltraGridBase)dgCameras).DisplayLayout.Override.HeaderAppearance = val10;
			((UltraGridBase)dgCameras).DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			Appearance val12 = new Appearance();
			val12.BackColor = SystemColors.Window;
			val12.BorderColor = Color.Silver;
			((UltraGridBase)dgCameras).DisplayLayout.Override.RowAppearance = val12;
			Appearance val13 = new Appearance();
			val13.BackColor = SystemColors.ControlLight;
			((UltraGridBase)dgCameras).DisplayLayout.Override.TemplateAddRowAppearance = val13;
			((Control)dgCameras).Font = new Font("Microsoft Sans Serif", 8.25f);
			((Control)dgCameras).Location = new Point(12, 68);
			((Control)dgCameras).Name = "dgCameras";
			((Control)dgCameras).RightToLeft = RightToLeft.No;
			((Control)dgCameras).Size = new Size(504, 184);
			((Control)(object)dgCameras).TabIndex = 17;
			((Control)(object)dgCameras).Text = "ultraGrid2";
			dgCameras.AfterRowActivate += new EventHandler(dgCameras_AfterRowActivate);
			((Control)gboxCameras).Controls.Add((Control)(object)lblMsg);
			((Control)gboxCameras).Controls.Add((Control)(object)dgCameras);
			((Control)gboxCameras).Controls.Add((Control)(object)lblCameras);
			((Control)gboxCameras).Location = new Point(8, 4);
			((Control)gboxCameras).Name = "gboxCameras";
			((Control)gboxCameras).Size = new Size(528, 268);
			((Control)gboxCameras).TabIndex = 19;
			((GroupBox)gboxCameras).TabStop = false;
			((Control)lblMsg).Location = new Point(12, 16);
			((Control)(object)lblMsg).Name = "lblMsg";
			((Control)(object)lblMsg).Size = new Size(504, 32);
			((Control)(object)lblMsg).TabIndex = 19;
			((Label)(object)lblMsg).Text = "Searching for cameras...\r\nNote: Cameras shown in gray are already used in the system and cannot be added.";
			((Label)(object)lblMsg).TextAlign = ContentAlignment.MiddleLeft;
			btnClose.CaptionID = 14;
			((Control)btnClose).Location = new Point(544, 12);
			((Control)(object)btnClose).Name = "btnClose";
			((Control)btnClose).Size = new Size(100, 24);
			((Control)(object)btnClose).TabIndex = 20;
			((ButtonBase)(object)btnClose).Text = "Close";
			((ButtonBase)(object)btnClose).UseVisualStyleBackColor = true;
			((Control)btnClose).Click += new EventHandler(btnClose_Click);
			btnAdd.CaptionID = 415;
			((Control)btnAdd).Location = new Point(544, 72);
			((Control)(object)btnAdd).Name = "btnAdd";
			((Control)btnAdd).Size = new Size(100, 24);
			((Control)(object)btnAdd).TabIndex = 21;
			((ButtonBase)(object)btnAdd).Text = "Add";
			((ButtonBase)(object)btnAdd).UseVisualStyleBackColor = true;
			((Control)btnAdd).Click += new EventHandler(btnAdd_Click);
			btnRefresh.CaptionID = 998;
			((Control)btnRefresh).Location = new Point(544, 116);
			((Control)(object)btnRefresh).Name = "btnRefresh";
			((Control)btnRefresh).Size = new Size(100, 24);
			((Control)(object)btnRefresh).TabIndex = 22;
			((ButtonBase)(object)btnRefresh).Text = "&Refresh";
			((ButtonBase)(object)btnRefresh).UseVisualStyleBackColor = true;
			((Control)btnRefresh).Click += new EventHandler(btnRefresh_Click);
			((Form)this).AutoScaleMode = AutoScaleMode.None;
			((Form)this).ClientSize = new Size(653, 280);
			((Control)(object)this).Controls.Add((Control)(object)btnRefresh);
			((Control)(object)this).Controls.Add((Control)(object)btnAdd);
			((Control)(object)this).Controls.Add((Control)(object)btnClose);
			((Control)(object)this).Controls.Add((Control)(object)gboxCameras);
			((Form)this).FormBorderStyle = FormBorderStyle.FixedDialog;
			((Form)this).MaximizeBox = false;
			((Form)this).MinimizeBox = false;
			((Control)(object)this).Name = "frmSearchCameras";
			((Form)this).ShowInTaskbar = false;
			((Form)this).StartPosition = FormStartPosition.Manual;
			((Control)this).Text = "Search For Cameras";
			((Form)(object)this).Load += new EventHandler(frmSearchCameras_Load);
			((Form)(object)this).Shown += new EventHandler(frmSearchCameras_Shown);
			((ISupportInitialize)dgCameras).EndInit();
			((Control)gboxCameras).ResumeLayout(performLayout: false);
			((Control)gboxCameras).PerformLayout();
			((Control)this).ResumeLayout(performLayout: false);
		}

		/// <summary>
		/// Builds the six string columns. Their order must match the column indices 0 to 5 used
		/// below and the names used in SearchCameras.
		/// </summary>
		private void InitGrid()
		{
			beldaNor.Utils.InitGridAppearance(dgCameras);
			m_dataTable = new DataTable("TableCameras");
			DataColumn val = new DataColumn("Type", Type.GetType("System.String"));
			m_dataTable.Columns.Add(val);
			DataColumn val2 = new DataColumn("IP Address", Type.GetType("System.String"));
			m_dataTable.Columns.Add(val2);
			DataColumn val3 = new DataColumn("Channel", Type.GetType("System.String"));
			m_dataTable.Columns.Add(val3);
			DataColumn val4 = new DataColumn("Model", Type.GetType("System.String"));
			m_dataTable.Columns.Add(val4);
			DataColumn val5 = new DataColumn("ID", Type.GetType("System.String"));
			m_dataTable.Columns.Add(val5);
			DataColumn val6 = new DataColumn("Resolution", Type.GetType("System.String"));
			m_dataTable.Columns.Add(val6);
			((UltraGridBase)dgCameras).DataSource = m_dataTable;
			UltraGridBand val7 = ((UltraGridBase)dgCameras).DisplayLayout.Bands[0];
			Appearance val8 = new Appearance();
			val8.TextHAlign = HAlign.Center;
			val8.TextVAlign = VAlign.Middle;
			Appearance val9 = new Appearance();
			val9.TextHAlign = HAlign.Left;
			val9.TextVAlign = VAlign.Middle;
			UltraGridColumn val10 = val7.Columns[0];
			val10.CellAppearance = (Infragistics.Win.AppearanceBase)(object)val8;
			val10.CellActivation = Activation.NoEdit;
			val10.Header.Caption = beldaNor.CCaptions.GetCaption(441);
			UltraGridColumn val11 = val7.Columns[1];
			val11.CellAppearance = (Infragistics.Win.AppearanceBase)(object)val8;
			// Column widths vary with the current language so that translated headers fit.
			switch (ecCore.LangID)
			{
			case 1:
				val11.Width = beldaNor.Utils.ScaleX(92);
				break;
			default:
				val11.Width = beldaNor.Utils.ScaleX(100);
				break;
			}
			val11.CellActivation = Activation.NoEdit;
			val11.Header.Caption = beldaNor.CCaptions.GetCaption(442);
			UltraGridColumn val12 = val7.Columns[2];
			val12.CellAppearance = (Infragistics.Win.AppearanceBase)(object)val8;
			switch (ecCore.LangID)
			{
			case 3:
				val12.Width = beldaNor.Utils.ScaleX(72);
				break;
			default:
				val12.Width = beldaNor.Utils.ScaleX(60);
				break;
			}
			val12.CellActivation = Activation.NoEdit;
			val12.Header.Caption = beldaNor.CCaptions.GetCaption(3664);
			UltraGridColumn val13 = val7.Columns[3];
			val13.CellActivation = Activation.NoEdit;
			val13.CellAppearance = (Infragistics.Win.AppearanceBase)(object)val8;
			switch (ecCore.LangID)
			{
			case 4:
			case 5:
				val13.Width = beldaNor.Utils.ScaleX(92);
				break;
			default:
				// Default language 1 with current language 0 gets the same wider Model column as
				// language 1.
				if (beldaNor.Utils.DefaultLangID == 1 && ecCore.LangID == 0)
				{
					val13.Width = beldaNor.Utils.ScaleX(100);
				}
				else
				{
					val13.Width = beldaNor.Utils.ScaleX(80);
				}
				break;
			case 1:
				val13.Width = beldaNor.Utils.ScaleX(100);
				break;
			}
			val13.Header.Caption = beldaNor.CCaptions.GetCaption(3666);
			UltraGridColumn val14 = val7.Columns[4];
			switch (ecCore.LangID)
			{
			case 3:
				val14.Width = beldaNor.Utils.ScaleX(69);
				break;
			default:
				val14.Width = beldaNor.Utils.ScaleX(75);
				break;
			}
			val14.CellActivation = Activation.NoEdit;
			val14.CellAppearance = (Infragistics.Win.AppearanceBase)(object)val8;
			val14.Header.Caption = beldaNor.CCaptions.GetCaption(3665);
			UltraGridColumn val15 = val7.Columns[5];
			switch (ecCore.LangID)
			{
			case 3:
				val15.Width = beldaNor.Utils.ScaleX(77);
				break;
			default:
				val15.Width = beldaNor.Utils.ScaleX(83);
				break;
			}
			val15.CellActivation = Activation.NoEdit;
			val15.CellAppearance = (Infragistics.Win.AppearanceBase)(object)val8;
			val15.Header.Caption = beldaNor.CCaptions.GetCaption(3667);
			((UltraGridBase)dgCameras).DisplayLayout.Override.HeaderAppearance = (Infragistics.Win.AppearanceBase)(object)val8;
			((UltraGridBase)dgCameras).DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			((UltraGridBase)dgCameras).DisplayLayout.MaxColScrollRegions = 1;
			((UltraGridBase)dgCameras).DisplayLayout.MaxRowScrollRegions = 1;
			((UltraGridBase)dgCameras).DisplayLayout.Scrollbars = Scrollbars.Horizontal;
			((UltraGridBase)dgCameras).DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
			((UltraGridBase)dgCameras).DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			((UltraGridBase)dgCameras).DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			((UltraGridBase)dgCameras).DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			((UltraGridBase)dgCameras).DisplayLayout.Override.SelectTypeCol = SelectType.None;
			((UltraGridBase)dgCameras).DisplayLayout.Override.SelectTypeRow = SelectType.None;
			((UltraGridBase)dgCameras).DisplayLayout.Override.SelectTypeCell = SelectType.None;
			((UltraGridBase)dgCameras).DisplayLayout.Override.RowSizing = RowSizing.Fixed;
			((UltraGridBase)dgCameras).DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
		}

		private void SearchCameras()
		{
			int num = default(int);
			string text = null;
			string text2 = null;
			CVision vision = AppMain.VisionGuide.Vision;
			((Label)lblMsg).Text = beldaNor.CCaptions.GetCaption(3995);
			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			// Clearing the table also clears the grid rows, so old row colours do not carry over
			// into a new search.
			m_dataTable.Clear();
			((Control)btnAdd).Enabled = false;
			((Control)btnRefresh).Enabled = false;
			// A null address is passed to FindCameras when the controller's sockets are not
			// usable.
			if (AppMain.CanUseSpelSockets())
			{
				AppMain.Controller.GetIPAddressAndMask(ref text, ref text2);
			}
			else
			{
				text = null;
			}
			// m_camerasFound is replaced on every search. btnAdd indexes into it, so Add stays
			// disabled until a row is activated again.
			List<CCamera> list2 = (m_camerasFound = vision.FindCameras(text));
			if (list2.Count > 0)
			{
				((Label)lblMsg).Text = string.Format(beldaNor.CCaptions.GetCaption(3996), m_camerasFound.Count);
				int num2 = 0;
				int count = m_camerasFound.Count;
				int num3 = default(int);
				int num4 = default(int);
				int num5 = default(int);
				for (int i = 0; i < count; i++)
				{
					CCamera val = m_camerasFound[i];
					DataRow val2 = m_dataTable.NewRow();
					val2["Type"] = (object)CCamera.GetTranslatedTypeName(val.Type);
					// A Compact Vision camera on USB has no address to show.
					if (val.Type == ECameraTypes.CompactVision && val.Interface == ECameraInterfaces.USB)
					{
						val2["IP Address"] = "N/A";
					}
					else
					{
						val2["IP Address"] = val.IPAddress;
					}
					if (val.Type == ECameraTypes.CompactVision)
					{
						num3 = val.NetworkCamera.Channel;
						// Channels above 2 on GigE are shown shifted down by two. For example,
						// channel 3 shows as "GigE 1" and channel 4 as "GigE 2". Every other
						// network channel is shown unchanged as USB.
						if (val.Interface == ECameraInterfaces.GigE && num3 > 2)
						{
							num4 = num3 - 2;
							val2["Channel"] = "GigE " + num4;
						}
						else
						{
							num5 = num3;
							val2["Channel"] = "USB " + num5;
						}
					}
					else
					{
						val2["Channel"] = "N/A";
					}
					val2["Model"] = (object)val.Model;
					val2["ID"] = (object)val.CameraID;
					CCameraDef cameraDef = val.CameraDef;
					val2["Resolution"] = $"{cameraDef.VideoWidth} x {cameraDef.VideoHeight}";
					m_dataTable.Rows.Add(val2);
					// This relies on the grid row for index i existing as soon as the DataRow is
					// added, because the table is bound as the grid's DataSource.
					UltraGridRow val3 = ((UltraGridBase)dgCameras).Rows[i];
					if (vision.IsCameraUsedInSystem(val, ref num))
					{
						Color backColor = Color.LightGray;
						val3.Appearance.BackColor = backColor;
						num2++;
					}
				}
				// The note about grey cameras is appended only when at least one listed camera is
				// already in use.
				if (num2 > 0)
				{
					((Label)lblMsg).Text = $"{((Label)lblMsg).Text}\n{beldaNor.CCaptions.GetCaption(4019)}";
				}
			}
			else
			{
				((Label)lblMsg).Text = beldaNor.CCaptions.GetCaption(3997);
			}
			// Add is left disabled here. It is enabled only by dgCameras_AfterRowActivate.
			beldaNor.Utils.SetCursor(Cursors.Default);
			((Control)btnRefresh).Enabled = true;
		}

		/// <summary>
		/// Order matters here. Captions are loaded first, then widths are adjusted for the
		/// language. The grid is built and the form is scaled and centred last, so the extra widths
		/// are scaled too.
		/// </summary>
		private void frmSearchCameras_Load(object sender, EventArgs e)
		{
			beldaNor.CCaptions.LoadCaptions(((Control)this).Controls);
			((Control)this).Text = beldaNor.CCaptions.GetCaption(3993);
			((Form)this).CancelButton = (IButtonControl)(object)btnClose;
			((Control)btnAdd).Enabled = false;
			((Control)btnRefresh).Enabled = false;
			// Some languages need a wider dialog. The buttons move right by the same amount so
			// they stay beside the widened group box and grid.
			switch (beldaNor.Utils.DefaultLangID)
			{
			case 1:
				((Form)(object)this).Width += 30;
				((Control)btnAdd).Left += 30;
				((Control)btnClose).Left += 30;
				((Control)btnRefresh).Left += 30;
				((Control)gboxCameras).Width += 30;
				((Control)dgCameras).Width += 30;
				break;
			case 4:
			case 5:
				((Form)(object)this).Width += 40;
				((Control)btnAdd).Left += 40;
				((Control)btnClose).Left += 40;
				((Control)btnRefresh).Left += 40;
				((Control)gboxCameras).Width += 40;
				((Control)dgCameras).Width += 40;
				break;
			}
			InitGrid();
			beldaNor.Utils.MyPerformScaling(this);
			CenterToParent();
		}

		/// <summary>
		/// The search runs on Shown rather than Load so the dialog is visible and shows the
		/// "searching" message while FindCameras blocks.
		/// </summary>
		private void frmSearchCameras_Shown(object sender, EventArgs e)
		{
			SearchCameras();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			int num = default(int);
			CVision vision = AppMain.VisionGuide.Vision;
			int index = ((UltraGridBase)dgCameras).ActiveRow.Index;
			// The grid's row index must equal the index into m_camerasFound. This holds because
			// SearchCameras adds exactly one row per found camera, in order, and rows cannot be
			// sorted, grouped or moved.
			CCamera val = m_camerasFound[index];
			SelectedCamera = val;
			// Checked again here, not only when greying rows, so a camera that is already used
			// cannot be added. Grey rows can still be activated.
			if (vision.IsCameraUsedInSystem(val, ref num))
			{
				beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(4017), num));
				return;
			}
			if (SelectedCamera.Interface == ECameraInterfaces.GigE)
			{
				string text = null;
				string text2 = null;
				// Repeats until the camera shares a subnet with the controller or this PC. Each
				// pass re-reads the address the user just set. The user leaves only by answering
				// No, cancelling the network dialog, or passing the check.
				while (true)
				{
					bool flag = false;
					// When the controller's sockets can be used, network cameras are checked
					// against the controller's address and mask. Otherwise they are checked
					// against every active local IPv4 interface.
					if (AppMain.CanUseSpelSockets() && SelectedCamera.Type == ECameraTypes.CompactVision)
					{
						AppMain.Controller.GetIPAddressAndMask(ref text, ref text2);
						if (beldaNor.Utils.AreIPAddressesInSameSubnet(SelectedCamera.IPAddress, SelectedCamera.IPMask, text, text2))
						{
							break;
						}
					}
					else
					{
						// Interfaces that are not Up, non-IPv4 addresses and loopback are skipped.
						// One match on any interface is enough.
						NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
						for (int num2 = 0; num2 < allNetworkInterfaces.Length; num2++)
						{
							NetworkInterface val3 = allNetworkInterfaces[num2];
							if (val3.OperationalStatus != OperationalStatus.Up)
							{
								continue;
							}
							IPInterfaceProperties iPProperties = val3.GetIPProperties();
							for (int num3 = 0; num3 < iPProperties.UnicastAddresses.Count; num3++)
							{
								IPAddress address = iPProperties.UnicastAddresses[num3].Address;
								IPAddress mask = iPProperties.UnicastAddresses[num3].IPv4Mask;
								if (address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address)
									&& beldaNor.Utils.AreIPAddressesInSameSubnet(SelectedCamera.IPAddress, SelectedCamera.IPMask, address.ToString(), mask.ToString()))
								{
									flag = true;
									break;
								}
							}
						}
						// This break leaves the while loop, not the interface loop. It is reached
						// only after every interface has been scanned, or after the inner break
						// for the first match.
						if (flag)
						{
							break;
						}
					}
					if (beldaNor.Utils.AskYesNo(beldaNor.CCaptions.GetCaption(4004)) != DialogResult.Yes)
					{
						return;
					}
					frmSetCameraNetwork val4 = new frmSetCameraNetwork(AppMain);
					val4.Camera = SelectedCamera;
					if (val4.ShowDialog() == DialogResult.Cancel)
					{
						return;
					}
					// The new address and mask are written onto the found camera object itself, so
					// later code reading SelectedCamera sees the re-addressed values.
					SelectedCamera.IPAddress = val4.IPAddress;
					SelectedCamera.IPMask = val4.IPMask;
				}
			}
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Add becomes available only once a row is active, so btnAdd_Click can use ActiveRow.
		/// </summary>
		private void dgCameras_AfterRowActivate(object sender, EventArgs e)
		{
			if (!((Control)btnAdd).Enabled)
			{
				((Control)btnAdd).Enabled = true;
			}
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			SearchCameras();
		}

		/// <summary>
		/// Dispose(true) calls the base disposal through finally even after the early return. When
		/// disposing is false, only the base dispose runs.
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
