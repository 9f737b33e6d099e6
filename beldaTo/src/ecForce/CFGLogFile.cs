using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using beldaTo;

namespace ecForce
{
	/// <summary>
	/// Force monitor data of one recording (one sequence, force monitor and channel), kept until
	/// it is saved as a CSV log file. The file has a header line and a settings line (date, time,
	/// project, channel, samples, recording time, sample interval, robot, robot name, sensor,
	/// force units, sensor name, monitor, monitor label, coordinate system, its label, sequence,
	/// sequence name), then the column names and one line per sample in Columns order.
	/// </summary>
	internal class CFGLogFile
	{
		/// <summary>The values of a sample, in file order; the last is the step ID.</summary>
		public static readonly string[] Columns = {
			"Time", "Fx", "Fy", "Fz", "Tx", "Ty", "Tz", "Fmag", "Tmag",
			"CurX", "CurY", "CurZ", "CurU", "CurV", "CurW",
			"RefX", "RefY", "RefZ", "RefU", "RefV", "RefW",
			"DiffX", "DiffY", "DiffZ", "DiffU", "DiffV", "DiffW",
			"CurVelX", "CurVelY", "CurVelZ", "CurVelU", "CurVelV", "CurVelW",
			"RefVelX", "RefVelY", "RefVelZ", "RefVelU", "RefVelV", "RefVelW",
			"SeqNumber", "ObjNumber", "StepID" };

		public ecCore AppMain;
		public int Channel;
		public int SeqNumber;
		public int FMNumber;
		public bool ClearDataAfterSave = true;

		private List<float[]> m_samples = new List<float[]>();
		private SFGMonitorData m_info;

		public CFGLogFile(ecCore appMain)
		{
			this.AppMain = appMain;
		}

		/// <summary>True while data is held that has not been saved.</summary>
		public bool RecordingData
		{
			get { return this.m_samples.Count > 0; }
		}

		public void AddData(SFGMonitorData data)
		{
			if (this.m_samples.Count == 0)
				this.m_info = data;
			this.m_samples.AddRange(data.Samples);
		}

		public void Clear()
		{
			this.m_samples.Clear();
			this.m_info = null;
		}

		/// <summary>
		/// Writes the data held. footer gives the recording's settings (null: those of its first
		/// block); path null writes to the force folder of the installation under a name made of
		/// sequence, monitor and time.
		/// </summary>
		public bool Save(SFGMonitorData footer, string path)
		{
			SFGMonitorData info = footer ?? this.m_info ?? new SFGMonitorData();
			DateTime now = DateTime.Now;
			if (string.IsNullOrEmpty(path))
			{
				string folder = ecCore.AppDriveAndPath + "force";
				Directory.CreateDirectory(folder);
				path = Path.Combine(folder, string.Format("FG_S{0}_FM{1}_{2:yyyyMMdd_HHmmss}.csv", this.SeqNumber, this.FMNumber, now));
			}
			CultureInfo ci = CultureInfo.InvariantCulture;
			string project = (this.AppMain != null && this.AppMain.Project != null) ? this.AppMain.Project.Name : "";
			string units = (this.AppMain != null && this.AppMain.ForceGuide != null && this.AppMain.ForceGuide.Enabled) ? this.AppMain.ForceGuide.Force.ForceTargetUnits : "N";
			try
			{
				using (StreamWriter w = new StreamWriter(path, false, Encoding.UTF8))
				{
					w.WriteLine("Date,Time,Project,Channel,Samples,RecordTime,Interval,Robot,RobotName,Sensor,ForceUnits,SensorName,FM,FMLabel,FCS,FCSLabel,Sequence,SequenceName");
					w.WriteLine(string.Join(",", new string[] {
						now.ToString("yyyy/MM/dd", ci), now.ToString("HH:mm:ss", ci), project,
						info.Channel.ToString(ci), this.m_samples.Count.ToString(ci),
						(this.m_samples.Count * info.Interval).ToString(ci), info.Interval.ToString(ci),
						info.RobotNumber.ToString(ci), info.RobotName, info.SensorNumber.ToString(ci), units, info.SensorName,
						info.FMNumber.ToString(ci), info.FMLabel, info.FCSNumber.ToString(ci), info.FCSLabel,
						info.SeqID.ToString(ci), info.SeqName }));
					w.WriteLine(string.Join(",", Columns));
					StringBuilder line = new StringBuilder();
					foreach (float[] sample in this.m_samples)
					{
						line.Length = 0;
						for (int i = 0; i < Columns.Length; i++)
						{
							if (i > 0)
								line.Append(',');
							float value = (i < sample.Length) ? sample[i] : 0f;
							line.Append(i == Columns.Length - 1 ? ((int)value).ToString(ci) : value.ToString(ci));
						}
						w.WriteLine(line.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				ecCore.LogGUIError(ex);
				return false;
			}
			if (this.ClearDataAfterSave)
				this.Clear();
			return true;
		}
	}
}
