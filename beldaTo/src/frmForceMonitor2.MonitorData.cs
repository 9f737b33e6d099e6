using System;
using System.Collections.Generic;
using System.Drawing;
using beldaNor;
using ecForce;

namespace beldaTo
{
	internal partial class frmForceMonitor2 : System.Windows.Forms.Form
	{
		/// <summary>The data view tabs, in the order of the TAB_FM2_* indexes.</summary>
		private enum ETabs
		{
			ForceLive = 0,
			Position1DLive = 1,
			Position2DLive = 2,
			PositionDiffLive = 3,
			ForceMulti = 4,
			MomentMulti = 5,
			Position2DMulti = 6,
			PositionDiffMulti = 7
		}

		/// <summary>Rows of the data grids.</summary>
		private static class EData
		{
			public const int Current = 0;
			public const int Average = 1;
			public const int Minimum = 2;
			public const int Maximum = 3;
		}

		/// <summary>Captions of the monitor's messages and data titles.</summary>
		private enum ecMsgCPT
		{
			INVALIDFLOAT = 4120,
			STOP = 4121,
			FMMONSTARTFCMON = 4204,
			INVALIDINPUT = 4208,
			DATAREGIONATOB = 4220,
			TOOLPOSATOB = 4220,
			TOOLPOSDIFFATOB = 4220,
			LOGDATAREGIONATOB = 4220,
			LOGTOOLPOSATOB = 4220,
			LOGTOOLPOSDIFFATOB = 4220,
			LIVEDATA = 4221,
			LIVEPOSDATA = 4221,
			LIVEPOSTOOLATOB = 4221,
			RUNTIMEDATA = 4221,
			RUNTIMEPOSDATA = 4221,
			RUNTIMEPOSTOOLATOB = 4221,
			LOGDATA = 4221,
			LOGPOSDATA = 4221,
			LOGPOSDIFF = 4221,
			START = 5378
		}

		/// <summary>
		/// Takes the monitor data the force guide queued since the last tick. Live data goes to the
		/// live record (from the trigger on, and into the live log file); data recorded by running
		/// programs and sequences goes to the runtime record when it is of the chosen sequence, or
		/// of the chosen force monitor of the runtime sensor. A block after the last block of a
		/// recording starts a new runtime record.
		/// </summary>
		private void UpdateDataFromController()
		{
			m_newDataFromController = false;
			List<SFGMonitorData> blocks = new List<SFGMonitorData>();
			AppMain.ForceGuide.LockFM2Que();
			try
			{
				for (int que = 0; que < 4; que++)
				{
					SFGMonitorData data;
					while ((data = AppMain.ForceGuide.GetFM2Data(que)) != null)
						blocks.Add(data);
				}
			}
			finally
			{
				AppMain.ForceGuide.UnlockFM2Que();
			}

			foreach (SFGMonitorData data in blocks)
			{
				SGraphData graphData;
				if (data.Channel == (int)ecvraep.FTGM_LIVE_MONITOR_DATA)
				{
					if (!m_liveActive)
						continue;
					graphData = m_graphDataLive;
					if (graphData.DataCount == 0)
						m_logFile.Clear();
					m_logFile.AddData(data);
					m_monitorFooter = data;
				}
				else
				{
					bool seqWanted = m_runtimeSeqViewEnabled && data.SeqID > 0 && data.SeqID == m_seqNumberToMonitor;
					bool fmWanted = chkFMRecordEnabled.Checked && data.SeqID == 0 && data.SensorNumber == m_runtimeSensorNumber &&
						(m_fmNumberToMonitor == 0 || data.FMNumber == m_fmNumberToMonitor);
					if (!seqWanted && !fmWanted)
						continue;
					graphData = m_graphDataRuntime;
					if (!m_runtimeActive)
					{
						graphData.DataCount = 0;
						graphData.FirstStepID = -1;
						graphData.Marks.Clear();
						m_runtimeActive = true;
						SetGraphsForRuntime(true);
					}
					m_seqNumberMonitored = data.SeqID;
					m_fmNumberMonitored = data.FMNumber;
					m_runtimeChannelMonitored = data.Channel;
					graphData.SeqNumber = data.SeqID;
					graphData.SeqName = data.SeqName;
					graphData.FMNumber = data.FMNumber;
					graphData.FMLabel = data.FMLabel;
				}
				graphData.RobotNumber = data.RobotNumber;
				graphData.SensorNumber = data.SensorNumber;
				graphData.Interval = data.Interval;
				AddGraphData(graphData, data);

				if (graphData == m_graphDataRuntime && data.LastBlock)
				{
					m_runtimeActive = false;
					graphData.StartStepID = graphData.FirstStepID;
					graphData.EndStepID = graphData.LastStepID;
					SetGraphsForRuntime(false);
				}
				if (graphData == m_graphDataCurr)
					SetDisplayMode(m_displayMode);
			}
		}

		/// <summary>
		/// Appends the samples of a block to a record. A step ID change adds a mark. A live record
		/// waits for the trigger and asks to stop when it is full or reaches MAX_LIVE_TIME.
		/// </summary>
		private void AddGraphData(SGraphData graphData, SFGMonitorData data)
		{
			bool live = graphData == m_graphDataLive;
			foreach (float[] sample in data.Samples)
			{
				if (live && !m_triggered)
				{
					if (!IsTriggered(sample))
						continue;
					m_triggered = true;
				}
				int i = graphData.DataCount;
				if (i >= graphData.NumOfPoints)
				{
					if (live)
						m_stopLive = true;
					break;
				}
				float time = i * data.Interval;
				int stepID = (int)sample[CFGLogFile.Columns.Length - 1];
				if (graphData.FirstStepID == -1)
					graphData.FirstStepID = stepID;
				if (i == 0 || stepID != graphData.CurrStepID)
					graphData.Marks.Add(new ecGraph.CMark("S" + stepID, time, stepID));
				graphData.CurrStepID = stepID;
				graphData.LastStepID = stepID;

				graphData.FxPoints[i] = new PointF(time, sample[1]);
				graphData.FyPoints[i] = new PointF(time, sample[2]);
				graphData.FzPoints[i] = new PointF(time, sample[3]);
				graphData.TxPoints[i] = new PointF(time, sample[4]);
				graphData.TyPoints[i] = new PointF(time, sample[5]);
				graphData.TzPoints[i] = new PointF(time, sample[6]);
				graphData.CurXPoints[i] = new PointF(time, sample[9]);
				graphData.CurYPoints[i] = new PointF(time, sample[10]);
				graphData.CurZPoints[i] = new PointF(time, sample[11]);
				graphData.RefXPoints[i] = new PointF(time, sample[15]);
				graphData.RefYPoints[i] = new PointF(time, sample[16]);
				graphData.RefZPoints[i] = new PointF(time, sample[17]);
				graphData.DiffXPoints[i] = new PointF(time, sample[21]);
				graphData.DiffYPoints[i] = new PointF(time, sample[22]);
				graphData.DiffZPoints[i] = new PointF(time, sample[23]);
				graphData.CurXYPoints[i] = new PointF(sample[9], sample[10]);
				graphData.RefXYPoints[i] = new PointF(sample[15], sample[16]);
				graphData.CurYZPoints[i] = new PointF(sample[10], sample[11]);
				graphData.RefYZPoints[i] = new PointF(sample[16], sample[17]);
				graphData.CurXZPoints[i] = new PointF(sample[9], sample[11]);
				graphData.RefXZPoints[i] = new PointF(sample[15], sample[17]);

				graphData.DataCount = i + 1;
				graphData.LastTime = time;
				graphData.Duration = time;
				if (live && time >= MAX_LIVE_TIME)
				{
					m_stopLive = true;
					break;
				}
			}
			m_updateGraphs = true;
		}

		/// <summary>
		/// Whether a sample starts the live record: always without a trigger; for a force or
		/// torque source when its value is inside (or outside) the levels; for the step ID source
		/// when the sample has that step ID.
		/// </summary>
		private bool IsTriggered(float[] sample)
		{
			if (!chkEnableTrigger.Checked || m_triggerIndex <= 0)
				return true;
			if (m_triggerIndex == (int)CCommon.EFMTRIGGERTYPE.E_FTTRIGGER_STEP_ID)
				return (int)sample[CFGLogFile.Columns.Length - 1] == m_triggerStepID;
			// Sources FX..TZ (1 to 6) are sample columns 1 to 6.
			float value = sample[m_triggerIndex];
			bool inside = value >= m_triggerLowerLevel && value <= m_triggerUpperLevel;
			return inside == m_triggerInside;
		}
	}

	internal static partial class Module1
	{
		/// <summary>Number of graph refreshes of the force monitor.</summary>
		public static int bn;
	}
}
