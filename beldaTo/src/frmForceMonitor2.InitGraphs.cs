/*
 * Builds, resets and reads the force monitor's charts. Each Init*Display method runs a shared
 * per-graph setup that loads a time or millimetre range table, then adds series in fixed colours
 * and matches checkbox colours and grid headers to them. CalcData reads a start and an end from
 * text boxes, each either a time or the ID of a mark on graphForce's X axis. It resets the
 * readouts through ClearData, then copies every sample of m_graphDataCurr inside that window into
 * m_forceData, m_pos1DData and m_posDiffData. ClearData, ClearGraphData and FM2NewData only empty
 * things or raise flags; they never redraw.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using beldaNor;
namespace beldaTo;

internal partial class frmForceMonitor2 : System.Windows.Forms.Form
{
	/// <summary>
	/// Works out a time window [startTime, endTime] and makes three passes over m_graphDataCurr:
	/// force and torque, current and reference positions, then position differences. Each pass
	/// assigns the Y values of each sample whose X lies in the window to the matching Value
	/// entries. For example, start time 2.5 and an end mark whose ID is at position 7.0 give the
	/// window 2.5 to 7.0.
	/// </summary>
	private void CalcData()
	{
		// The reset runs before any input is parsed, so an unparsable start or end returns with
		// the readouts already reset rather than stale.
		ClearData();
		float startTime;
		float endTime;
		int markId;
		if (optStartTime.Checked)
		{
			if (!float.TryParse(txtStart.Text, out startTime))
			{
				return;
			}
		}
		else
		{
			if (!int.TryParse(txtStart.Text, out markId))
			{
				return;
			}
			// If no mark has the typed ID, the window starts at 0.
			startTime = 0f;
			for (int n = 0; n < graphForce.XAxis.Marks.Count; ++n)
			{
				if (graphForce.XAxis.Marks[n].ID == markId)
				{
					startTime = graphForce.XAxis.Marks[n].Position;
					break;
				}
			}
		}
		if (optEndTime.Checked)
		{
			if (!float.TryParse(txtEnd.Text, out endTime))
			{
				return;
			}
		}
		else
		{
			if (!int.TryParse(txtEnd.Text, out markId))
			{
				return;
			}
			// If no mark has the typed ID, the window ends at 10, the same as the initial X range
			// maximum set by the graph setup helpers.
			endTime = 10f;
			for (int n = 0; n < graphForce.XAxis.Marks.Count; ++n)
			{
				if (graphForce.XAxis.Marks[n].ID == markId)
				{
					endTime = graphForce.XAxis.Marks[n].Position;
					break;
				}
			}
		}
		// The loop ends at the first sample whose X is past endTime, so later samples are never
		// visited. Samples before startTime are walked but skipped. If startTime is greater than
		// endTime, nothing is assigned.
		int index = 0;
		if (m_graphDataCurr.NumOfPoints > 0)
		{
			while (m_graphDataCurr.FxPoints[index].X <= (double)endTime)
			{
				if (m_graphDataCurr.FxPoints[index].X >= (double)startTime)
				{
					m_forceData[0].Value = m_graphDataCurr.FxPoints[index].Y;
					m_forceData[1].Value = m_graphDataCurr.FyPoints[index].Y;
					m_forceData[2].Value = m_graphDataCurr.FzPoints[index].Y;
					m_forceData[3].Value = m_graphDataCurr.TxPoints[index].Y;
					m_forceData[4].Value = m_graphDataCurr.TyPoints[index].Y;
					m_forceData[5].Value = m_graphDataCurr.TzPoints[index].Y;
				}
				// Stops the walk once index reaches NumOfPoints, so the loop never reads past the
				// last sample when every X is within endTime.
				if (++index >= m_graphDataCurr.NumOfPoints)
				{
					break;
				}
			}
		}
		// Same walk over the position arrays; the window test uses CurXPoints times only, and the
		// same index also reads RefX, CurY/RefY and CurZ/RefZ.
		index = 0;
		if (m_graphDataCurr.NumOfPoints > 0)
		{
			while (m_graphDataCurr.CurXPoints[index].X <= (double)endTime)
			{
				if (m_graphDataCurr.CurXPoints[index].X >= (double)startTime)
				{
					m_pos1DData[0].Value = m_graphDataCurr.CurXPoints[index].Y;
					m_pos1DData[1].Value = m_graphDataCurr.RefXPoints[index].Y;
					m_pos1DData[2].Value = m_graphDataCurr.CurYPoints[index].Y;
					m_pos1DData[3].Value = m_graphDataCurr.RefYPoints[index].Y;
					m_pos1DData[4].Value = m_graphDataCurr.CurZPoints[index].Y;
					m_pos1DData[5].Value = m_graphDataCurr.RefZPoints[index].Y;
				}
				if (++index >= m_graphDataCurr.NumOfPoints)
				{
					break;
				}
			}
		}
		// Difference pass: only three components, so only m_posDiffData entries 0 to 2 are
		// written.
		index = 0;
		if (m_graphDataCurr.NumOfPoints > 0)
		{
			while (m_graphDataCurr.DiffXPoints[index].X <= (double)endTime)
			{
				if (m_graphDataCurr.DiffXPoints[index].X >= (double)startTime)
				{
					m_posDiffData[0].Value = m_graphDataCurr.DiffXPoints[index].Y;
					m_posDiffData[1].Value = m_graphDataCurr.DiffYPoints[index].Y;
					m_posDiffData[2].Value = m_graphDataCurr.DiffZPoints[index].Y;
				}
				if (++index >= m_graphDataCurr.NumOfPoints)
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// The loop runs i from 0 to 5. It resets six force entries and six 1D position entries, but
	/// only three difference entries (i &lt; 3), matching the three components CalcData writes.
	/// m_updateData is raised afterwards.
	/// </summary>
	private void ClearData()
	{
		int i = 0;
		do
		{
			m_forceData[i].Reset();
			m_pos1DData[i].Reset();
			if (i < 3)
			{
				m_posDiffData[i].Reset();
			}
			i++;
		}
		while (i <= 5);
		m_updateData = true;
	}

	/// <summary>
	/// Empties series 0 to 2 on the force and torque graphs and series 0 and 1 on each 1D and 2D
	/// position graph. Only the graphs listed here are emptied. It also clears the X-axis marks, so
	/// a later mark-based CalcData falls back to the 0 or 10 defaults.
	/// </summary>
	private void ClearGraphData()
	{
		int i = 0;
		do
		{
			graphForce.Series[i].DataCount = 0;
			graphTorque.Series[i].DataCount = 0;
			i++;
		}
		while (i <= 2);
		int j = 0;
		do
		{
			graphPos1DX.Series[j].DataCount = 0;
			graphPos1DY.Series[j].DataCount = 0;
			graphPos1DZ.Series[j].DataCount = 0;
			graphPos2DXY.Series[j].DataCount = 0;
			graphPos2DYZ.Series[j].DataCount = 0;
			graphPos2DXZ.Series[j].DataCount = 0;
			j++;
		}
		while (j <= 1);
		graphForce.XAxis.Marks.Clear();
		graphTorque.XAxis.Marks.Clear();
		m_updateGraphs = true;
	}

	/// <summary>
	/// m_dataEventsEnabled keeps the subscription to at most one. Enabling twice adds the handler
	/// only once, and disabling when not subscribed does nothing. Each += therefore pairs with
	/// exactly one -=.
	/// </summary>
	private void EnableForceDataEvents([MarshalAs(UnmanagedType.U1)] bool enable)
	{
		if (enable)
		{
			if (!m_dataEventsEnabled)
			{
				AppMain.Controller.FM2NewData += FM2NewData;
				m_dataEventsEnabled = true;
			}
		}
		else if (m_dataEventsEnabled)
		{
			AppMain.Controller.FM2NewData -= FM2NewData;
			m_dataEventsEnabled = false;
		}
	}

	/// <summary>
	/// Rebuilds the log-file list from the *.csv files in m_logFileFolder and also empties
	/// m_multiFolderLogFiles. If the folder does not exist, or holds no CSV files, both are left
	/// empty.
	/// </summary>
	private void FillLogFileListFromFolder()
	{
		lstLogFiles.Items.Clear();
		m_multiFolderLogFiles.Clear();
		if (Directory.Exists(m_logFileFolder))
		{
			string[] files = Directory.GetFiles(m_logFileFolder, "*.csv");
			int count = files.Length;
			if (count > 0)
			{
				int imageIndex = 0;
				for (int i = 0; i < count; i++)
				{
					string fileName = Utils.ExtractFileName(files[i]);
					// The tag carries a 1-based number (the first file is 1), the full path, the
					// bare file name and false.
					SLogFileItem tag = new SLogFileItem(i + 1, files[i], fileName, false);
					ListViewItem value = new ListViewItem(fileName, imageIndex);
					value.Tag = tag;
					lstLogFiles.Items.Add(value);
					imageIndex++;
					// Image indices cycle 0 to 9. For example, the eleventh file (i = 10) gets
					// image 0 again.
					if (imageIndex > 9)
					{
						imageIndex = 0;
					}
				}
			}
		}
	}

	/// <summary>
	/// The handler only raises m_newDataFromController; it reads nothing from the event arguments.
	/// </summary>
	private void FM2NewData(object sender, CController.FM2NewDataEventArgs e)
	{
		m_newDataFromController = true;
	}

	/// <summary>
	/// Shows a CSV open dialog that starts in the folder stored under "Force
	/// Monitor"/"LastSingleLogFileFolder". The fallback is the application path plus "force", used
	/// when no value is stored or the stored folder no longer exists. On OK it sets path to the
	/// full file name and displayName to the name part from SplitPath, stores drive plus folder
	/// back, and returns true. On cancel it returns false and leaves both refs unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	private bool GetLogFile(ref string path, ref string displayName)
	{
		string filter = CCaptions.GetCaption(5379) + " (*.csv)|*.csv";
		string defaultFolder = ecCore.AppDriveAndPath + "force";
		string initialFolder = Utils.GetUserRegistryValue("Force Monitor", "LastSingleLogFileFolder", defaultFolder);
		if (!Directory.Exists(initialFolder))
		{
			initialFolder = defaultFolder;
		}
		CMyOpenFileDialog cMyOpenFileDialog = new CMyOpenFileDialog();
		string name = null;
		string folder = null;
		string drive = null;
		cMyOpenFileDialog.Filter = filter;
		cMyOpenFileDialog.InitialDirectory = initialFolder;
		cMyOpenFileDialog.Title = CCaptions.GetCaption(5381);
		if (cMyOpenFileDialog.ShowDialog() == DialogResult.OK)
		{
			string fileName = cMyOpenFileDialog.FileName;
			path = fileName;
			Utils.SplitPath(fileName, ref drive, ref folder, ref name);
			Utils.SetUserRegistryValue("Force Monitor", "LastSingleLogFileFolder", drive + folder);
			displayName = name;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Series are added in the order green, blue, red on both graphs, so series indices 0 to 2 are
	/// the ones ClearGraphData empties. chkAxis1 to 3 and chkAxis4 to 6 are coloured to match them
	/// in that order.
	/// </summary>
	private void InitForceDisplay()
	{
		InitForceGraph(graphForce);
		graphForce.YAxis.Title = string.Format(CCaptions.GetCaption(4124), AppMain.ForceGuide.Force.ForceTargetUnits);
		Color color = Color.Green;
		graphForce.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Blue;
		graphForce.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Red;
		graphForce.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Green;
		chkAxis1.ForeColor = color;
		color = Color.Blue;
		chkAxis2.ForeColor = color;
		color = Color.Red;
		chkAxis3.ForeColor = color;
		InitTorqueGraph(graphTorque);
		graphTorque.YAxis.Title = string.Format(CCaptions.GetCaption(4126), AppMain.ForceGuide.Force.TorqueTargetUnits);
		color = Color.Green;
		graphTorque.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Blue;
		graphTorque.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Red;
		graphTorque.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Green;
		chkAxis4.ForeColor = color;
		color = Color.Blue;
		chkAxis5.ForeColor = color;
		color = Color.Red;
		chkAxis6.ForeColor = color;
		// Column 0 is left as it is. Columns 1 to 6 follow the component order Fx, Fy, Fz, Tx, Ty,
		// Tz that CalcData uses for m_forceData 0 to 5.
		dgForce.Columns[1].HeaderText = $"FX ({AppMain.ForceGuide.Force.ForceTargetUnits})";
		dgForce.Columns[2].HeaderText = $"FY ({AppMain.ForceGuide.Force.ForceTargetUnits})";
		dgForce.Columns[3].HeaderText = $"FZ ({AppMain.ForceGuide.Force.ForceTargetUnits})";
		dgForce.Columns[4].HeaderText = $"TX ({AppMain.ForceGuide.Force.TorqueTargetUnits})";
		dgForce.Columns[5].HeaderText = $"TY ({AppMain.ForceGuide.Force.TorqueTargetUnits})";
		dgForce.Columns[6].HeaderText = $"TZ ({AppMain.ForceGuide.Force.TorqueTargetUnits})";
	}

	/// <summary>
	/// The X axis is time, starting at 0 to 10 with auto range min-to-max. The Y axis starts at ±1
	/// with auto range to the nearest interval and an AutoRangeMin of 0.1. UpdateLayout is called
	/// last, after every setting. The Y range configs are appended without clearing, so a second
	/// call on the same graph adds the eight entries again.
	/// </summary>
	private void InitForceGraph(ecGraph graph)
	{
		graph.Title = "";
		graph.GraphMargins.Top = 16;
		graph.GraphMargins.Bottom = 56;
		graph.GraphMargins.Left = 70;
		graph.GraphMargins.Right = 16;
		graph.ShowZoomButtons = true;
		graph.ShowScaleButton = true;
		graph.XAxis.RangeMin = 0.0;
		graph.XAxis.RangeMax = 10.0;
		graph.XAxis.TickInterval = 2.0;
		graph.XAxis.GridInterval = 2.0;
		graph.XAxis.Title = CCaptions.GetCaption(4137);
		graph.XAxis.TickValueFormat = "0.0";
		graph.XAxis.AutoRange = true;
		graph.XAxis.AutoRangeType = ecGraph.EAutoRangeType.MinToMax;
		InitGraphAxisTimeRanges(graph.XAxis);
		graph.YAxis.RangeMin = -1.0;
		graph.YAxis.RangeMax = 1.0;
		graph.YAxis.TickInterval = 0.5;
		graph.YAxis.GridInterval = 0.25;
		graph.YAxis.TickValueFormat = "0.00";
		graph.YAxis.Units = AppMain.ForceGuide.Force.ForceTargetUnits;
		graph.YAxis.AutoRange = true;
		graph.YAxis.AutoRangeType = ecGraph.EAutoRangeType.NearestInterval;
		graph.YAxis.AutoRangeMin = 0.1;
		// Eight symmetric force ranges, listed from widest (±250) down to narrowest (±1).
		graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-250.0, 250.0, 50.0, 50.0));
		graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-200.0, 200.0, 40.0, 40.0));
		graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-100.0, 100.0, 20.0, 20.0));
		graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-50.0, 50.0, 10.0, 10.0));
		graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-25.0, 25.0, 5.0, 5.0));
		graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-10.0, 10.0, 2.0, 2.0));
		graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-5.0, 5.0, 1.0, 1.0));
		graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-1.0, 1.0, 0.2, 0.2));
		graph.UpdateLayout();
	}

	/// <summary>
	/// Each of the three graphs gets the force setup and then 50 series from InitMultiGraphSeries.
	/// The right margin is raised from 16 to 20 after the setup, so the override sticks.
	/// </summary>
	private void InitForceMultiDisplay()
	{
		InitForceGraph(graphFxMulti);
		graphFxMulti.GraphMargins.Right = 20;
		InitMultiGraphSeries(graphFxMulti);
		graphFxMulti.Title = "";
		graphFxMulti.XAxis.Title = CCaptions.GetCaption(4137);
		graphFxMulti.YAxis.Title = $"Fx ({AppMain.ForceGuide.Force.ForceTargetUnits})";
		InitForceGraph(graphFyMulti);
		graphFyMulti.GraphMargins.Right = 20;
		InitMultiGraphSeries(graphFyMulti);
		graphFyMulti.Title = "";
		graphFyMulti.XAxis.Title = CCaptions.GetCaption(4137);
		graphFyMulti.YAxis.Title = $"Fy ({AppMain.ForceGuide.Force.ForceTargetUnits})";
		InitForceGraph(graphFzMulti);
		graphFzMulti.GraphMargins.Right = 20;
		InitMultiGraphSeries(graphFzMulti);
		graphFzMulti.Title = "";
		graphFzMulti.XAxis.Title = CCaptions.GetCaption(4137);
		graphFzMulti.YAxis.Title = $"Fz ({AppMain.ForceGuide.Force.ForceTargetUnits})";
	}

	/// <summary>
	/// Clears first, so a repeat call replaces the table instead of appending. It then loads nine
	/// symmetric millimetre ranges, from ±1000 down to ±1.
	/// </summary>
	private void InitGraphAxisPosRanges(ecGraph.CAxis axis)
	{
		axis.Units = "mm";
		axis.RangeConfigs.Clear();
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(-1000.0, 1000.0, 200.0, 200.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(-500.0, 500.0, 100.0, 100.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(-250.0, 250.0, 50.0, 50.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(-100.0, 100.0, 20.0, 20.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(-50.0, 50.0, 10.0, 10.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(-25.0, 25.0, 5.0, 5.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(-10.0, 10.0, 2.0, 2.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(-5.0, 5.0, 1.0, 1.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(-1.0, 1.0, 0.2, 0.2));
	}

	/// <summary>
	/// Clears first, then loads nine ranges that all start at 0, with maxima from 600 seconds down
	/// to 0.5 seconds. Only the 600 and 60 entries have differing third and fourth arguments.
	/// </summary>
	private void InitGraphAxisTimeRanges(ecGraph.CAxis axis)
	{
		axis.Units = "sec";
		axis.RangeConfigs.Clear();
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(0.0, 600.0, 50.0, 100.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(0.0, 300.0, 25.0, 25.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(0.0, 120.0, 10.0, 10.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(0.0, 60.0, 5.0, 10.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(0.0, 30.0, 5.0, 5.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(0.0, 10.0, 1.0, 1.0));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(0.0, 5.0, 0.5, 0.5));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(0.0, 1.0, 0.1, 0.1));
		axis.RangeConfigs.Add(new ecGraph.CRangeConfig(0.0, 0.5, 0.05, 0.05));
	}

	/// <summary>
	/// Adds 50 series, i from 0 to 49, with colours cycling every ten. For example, series 0, 10,
	/// 20, 30 and 40 are green, and series 13 (13 % 10 = 3) is orange.
	/// </summary>
	private void InitMultiGraphSeries(ecGraph graph)
	{
		Color color = default(Color);
		int i = 0;
		do
		{
			int colorIndex = i % 10;
			switch (colorIndex)
			{
			case 0:
				color = Color.Green;
				break;
			case 1:
				color = Color.Blue;
				break;
			case 2:
				color = Color.Red;
				break;
			case 3:
				color = Color.Orange;
				break;
			case 4:
				color = Color.DarkViolet;
				break;
			case 5:
				color = Color.DarkCyan;
				break;
			case 6:
				color = Color.DarkGreen;
				break;
			case 7:
				color = Color.DarkBlue;
				break;
			case 8:
				color = Color.DarkRed;
				break;
			case 9:
				color = Color.Black;
				break;
			}
			graph.AddSeries(0, "", color, m_graphLineThickness);
			i++;
		}
		while (i <= 49);
	}

	private void InitPos1DDisplay()
	{
		InitPos1DGraph(graphPos1DX);
		graphPos1DX.YAxis.Title = string.Format(CCaptions.GetCaption(5339), "X");
		Color color = Color.Green;
		graphPos1DX.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Brown;
		graphPos1DX.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Green;
		chkCurPosX.ForeColor = color;
		color = Color.Brown;
		chkRefPosX.ForeColor = color;
		InitPos1DGraph(graphPos1DY);
		graphPos1DY.YAxis.Title = string.Format(CCaptions.GetCaption(5339), "Y");
		color = Color.Blue;
		graphPos1DY.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Orange;
		graphPos1DY.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Blue;
		chkCurPosY.ForeColor = color;
		color = Color.Orange;
		chkRefPosY.ForeColor = color;
		InitPos1DGraph(graphPos1DZ);
		graphPos1DZ.YAxis.Title = string.Format(CCaptions.GetCaption(5339), "Z");
		color = Color.Red;
		graphPos1DZ.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.DarkViolet;
		graphPos1DZ.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Red;
		chkCurPosZ.ForeColor = color;
		color = Color.DarkViolet;
		chkRefPosZ.ForeColor = color;
		dgPos1D.Columns[1].HeaderText = "CurX (mm)";
		dgPos1D.Columns[2].HeaderText = "RefX (mm)";
		dgPos1D.Columns[3].HeaderText = "CurY (mm)";
		dgPos1D.Columns[4].HeaderText = "RefY (mm)";
		dgPos1D.Columns[5].HeaderText = "CurZ (mm)";
		dgPos1D.Columns[6].HeaderText = "RefZ (mm)";
	}

	/// <summary>
	/// Same time X axis as the force setup, but the bottom margin is 52 and the right margin 20.
	/// The Y axis uses the millimetre range table, and no AutoRangeMin is set.
	/// </summary>
	private void InitPos1DGraph(ecGraph graph)
	{
		graph.Title = "";
		graph.GraphMargins.Top = 16;
		graph.GraphMargins.Bottom = 52;
		graph.GraphMargins.Left = 70;
		graph.GraphMargins.Right = 20;
		graph.ShowZoomButtons = true;
		graph.ShowScaleButton = true;
		graph.XAxis.RangeMin = 0.0;
		graph.XAxis.RangeMax = 10.0;
		graph.XAxis.GridInterval = 2.0;
		graph.XAxis.TickInterval = 2.0;
		graph.XAxis.Title = CCaptions.GetCaption(4137);
		graph.XAxis.TickValueFormat = "0.0";
		graph.XAxis.AutoRange = true;
		graph.XAxis.AutoRangeType = ecGraph.EAutoRangeType.MinToMax;
		InitGraphAxisTimeRanges(graph.XAxis);
		graph.YAxis.RangeMin = -1.0;
		graph.YAxis.RangeMax = 1.0;
		graph.YAxis.TickInterval = 0.5;
		graph.YAxis.GridInterval = 0.25;
		graph.YAxis.TickValueFormat = "0.00";
		graph.YAxis.AutoRange = true;
		graph.YAxis.AutoRangeType = ecGraph.EAutoRangeType.NearestInterval;
		InitGraphAxisPosRanges(graph.YAxis);
		graph.UpdateLayout();
	}

	/// <summary>
	/// Every plane graph gets a blue series 0 and a red series 1. The single pair of
	/// chk2DCurPos/chk2DRefPos checkboxes is coloured once to match all three graphs.
	/// </summary>
	private void InitPos2DDisplay()
	{
		InitPos2DGraph(graphPos2DXY);
		graphPos2DXY.Title = CCaptions.GetCaption(5342);
		graphPos2DXY.XAxis.Title = string.Format(CCaptions.GetCaption(5339), "X");
		graphPos2DXY.YAxis.Title = string.Format(CCaptions.GetCaption(5339), "Y");
		Color color = Color.Blue;
		graphPos2DXY.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Red;
		graphPos2DXY.AddSeries(0, "", color, m_graphLineThickness);
		InitPos2DGraph(graphPos2DYZ);
		graphPos2DYZ.Title = CCaptions.GetCaption(5343);
		graphPos2DYZ.XAxis.Title = string.Format(CCaptions.GetCaption(5339), "Y");
		graphPos2DYZ.YAxis.Title = string.Format(CCaptions.GetCaption(5339), "Z");
		color = Color.Blue;
		graphPos2DYZ.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Red;
		graphPos2DYZ.AddSeries(0, "", color, m_graphLineThickness);
		InitPos2DGraph(graphPos2DXZ);
		graphPos2DXZ.Title = CCaptions.GetCaption(5344);
		graphPos2DXZ.XAxis.Title = string.Format(CCaptions.GetCaption(5339), "X");
		graphPos2DXZ.YAxis.Title = string.Format(CCaptions.GetCaption(5339), "Z");
		color = Color.Blue;
		graphPos2DXZ.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Red;
		graphPos2DXZ.AddSeries(0, "", color, m_graphLineThickness);
		color = Color.Blue;
		chk2DCurPos.ForeColor = color;
		color = Color.Red;
		chk2DRefPos.ForeColor = color;
	}

	/// <summary>
	/// Both axes are position axes, starting at ±1 with auto range to the nearest interval and
	/// loaded from the millimetre table. The top margin is 30 rather than 16, and every caller of
	/// this helper sets a graph title afterwards.
	/// </summary>
	private void InitPos2DGraph(ecGraph graph)
	{
		graph.Title = "";
		graph.GraphMargins.Top = 30;
		graph.GraphMargins.Bottom = 44;
		graph.GraphMargins.Left = 70;
		graph.GraphMargins.Right = 20;
		graph.ShowZoomButtons = true;
		graph.ShowScaleButton = true;
		graph.XAxis.RangeMin = -1.0;
		graph.XAxis.RangeMax = 1.0;
		graph.XAxis.GridInterval = 0.25;
		graph.XAxis.TickInterval = 0.5;
		graph.XAxis.TickValueFormat = "0.00";
		graph.XAxis.AutoRange = true;
		graph.XAxis.AutoRangeType = ecGraph.EAutoRangeType.NearestInterval;
		InitGraphAxisPosRanges(graph.XAxis);
		graph.YAxis.RangeMin = -1.0;
		graph.YAxis.RangeMax = 1.0;
		graph.YAxis.TickInterval = 0.5;
		graph.YAxis.GridInterval = 0.25;
		graph.YAxis.TickValueFormat = "0.00";
		graph.YAxis.AutoRange = true;
		graph.YAxis.AutoRangeType = ecGraph.EAutoRangeType.NearestInterval;
		InitGraphAxisPosRanges(graph.YAxis);
		graph.UpdateLayout();
	}

	/// <summary>
	/// Same pattern as the other multi displays: the 2D setup, a right margin of 10, then 50
	/// cycling-colour series on each plane graph.
	/// </summary>
	private void InitPos2DMultiDisplay()
	{
		InitPos2DGraph(graph2DXYMulti);
		graph2DXYMulti.GraphMargins.Right = 10;
		graph2DXYMulti.Title = CCaptions.GetCaption(5342);
		InitMultiGraphSeries(graph2DXYMulti);
		graph2DXYMulti.XAxis.Title = string.Format(CCaptions.GetCaption(5339), "X");
		graph2DXYMulti.YAxis.Title = string.Format(CCaptions.GetCaption(5339), "Y");
		InitPos2DGraph(graph2DYZMulti);
		graph2DYZMulti.GraphMargins.Right = 10;
		graph2DYZMulti.Title = CCaptions.GetCaption(5343);
		InitMultiGraphSeries(graph2DYZMulti);
		graph2DYZMulti.XAxis.Title = string.Format(CCaptions.GetCaption(5339), "Y");
		graph2DYZMulti.YAxis.Title = string.Format(CCaptions.GetCaption(5339), "Z");
		InitPos2DGraph(graph2DXZMulti);
		graph2DXZMulti.GraphMargins.Right = 10;
		graph2DXZMulti.Title = CCaptions.GetCaption(5344);
		InitMultiGraphSeries(graph2DXZMulti);
		graph2DXZMulti.XAxis.Title = string.Format(CCaptions.GetCaption(5339), "X");
		graph2DXZMulti.YAxis.Title = string.Format(CCaptions.GetCaption(5339), "Z");
	}

	/// <summary>
	/// Each difference graph holds a single series, index 0. Grid columns 1 to 3 follow the X, Y, Z
	/// order of m_posDiffData.
	/// </summary>
	private void InitPosDiffDisplay()
	{
		InitPosDiffGraph(graphPosDiffX);
		graphPosDiffX.YAxis.Title = string.Format(CCaptions.GetCaption(5340), "X");
		Color color = Color.Green;
		graphPosDiffX.AddSeries(0, "", color, m_graphLineThickness);
		InitPosDiffGraph(graphPosDiffY);
		graphPosDiffY.YAxis.Title = string.Format(CCaptions.GetCaption(5340), "Y");
		color = Color.Blue;
		graphPosDiffY.AddSeries(0, "", color, m_graphLineThickness);
		InitPosDiffGraph(graphPosDiffZ);
		graphPosDiffZ.YAxis.Title = string.Format(CCaptions.GetCaption(5340), "Z");
		color = Color.Red;
		graphPosDiffZ.AddSeries(0, "", color, m_graphLineThickness);
		dgPosDiff.Columns[1].HeaderText = "DiffX (mm)";
		dgPosDiff.Columns[2].HeaderText = "DiffY (mm)";
		dgPosDiff.Columns[3].HeaderText = "DiffZ (mm)";
	}

	/// <summary>
	/// Each graph gets the difference setup and 50 series. Unlike the force multi graphs, the
	/// X-axis title comes only from InitPosDiffGraph.
	/// </summary>
	private void InitPosDiffMultiDisplay()
	{
		InitPosDiffGraph(graphDiffXMulti);
		graphDiffXMulti.GraphMargins.Right = 20;
		InitMultiGraphSeries(graphDiffXMulti);
		graphDiffXMulti.YAxis.Title = string.Format(CCaptions.GetCaption(5340), "X");
		InitPosDiffGraph(graphDiffYMulti);
		graphDiffYMulti.GraphMargins.Right = 20;
		InitMultiGraphSeries(graphDiffYMulti);
		graphDiffYMulti.YAxis.Title = string.Format(CCaptions.GetCaption(5340), "Y");
		InitPosDiffGraph(graphDiffZMulti);
		graphDiffZMulti.GraphMargins.Right = 20;
		InitMultiGraphSeries(graphDiffZMulti);
		graphDiffZMulti.YAxis.Title = string.Format(CCaptions.GetCaption(5340), "Z");
	}

	/// <summary>
	/// Matches InitPos1DGraph except that no TickValueFormat is set on either axis.
	/// </summary>
	private void InitPosDiffGraph(ecGraph graph)
	{
		graph.Title = "";
		graph.GraphMargins.Top = 16;
		graph.GraphMargins.Bottom = 52;
		graph.GraphMargins.Left = 70;
		graph.GraphMargins.Right = 20;
		graph.ShowZoomButtons = true;
		graph.ShowScaleButton = true;
		graph.XAxis.RangeMin = 0.0;
		graph.XAxis.RangeMax = 10.0;
		graph.XAxis.GridInterval = 2.0;
		graph.XAxis.TickInterval = 2.0;
		graph.XAxis.Title = CCaptions.GetCaption(4137);
		graph.XAxis.AutoRange = true;
		graph.XAxis.AutoRangeType = ecGraph.EAutoRangeType.MinToMax;
		InitGraphAxisTimeRanges(graph.XAxis);
		graph.YAxis.RangeMin = -1.0;
		graph.YAxis.RangeMax = 1.0;
		graph.YAxis.TickInterval = 0.5;
		graph.YAxis.GridInterval = 0.25;
		graph.YAxis.AutoRange = true;
		graph.YAxis.AutoRangeType = ecGraph.EAutoRangeType.NearestInterval;
		InitGraphAxisPosRanges(graph.YAxis);
		graph.UpdateLayout();
	}
}
