/*
 * Holds one robot point: six main coordinates X to W, three extra values R, S and T, a name and
 * description, and posture attributes (local number, hand/elbow/wrist, joint flags and joint
 * angles). A point is filled by parsing a text line with ParseLine or by Read from a workspace
 * store under keys prefixed "PointN/", saved back with Write, and turned into an XY command string
 * by GetXYString. The attribute suffix of that string depends on the robot type and on the global
 * Utils.RCMode. ClearData resets every field but Number and runs first in both constructors,
 * ParseLine and Read. CClipboardPointData keeps an XY string in a serializable class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace beldaNor
{
	// class CRobotPoint
	public class CRobotPoint
	{
		/// <summary>
		/// True after a successful ParseLine or any Read; ClearData sets it false, so a failed
		/// parse leaves it false.
		/// </summary>
		public bool Defined;
		/// <summary>
		/// Read always loads this, but Write saves it only in the RCPLUS_60 and RCPLUS_70 modes.
		/// </summary>
		public SUndefinedPointData UndefinedData;
		public int Number;
		public string Name;
		public string Description;
		public double X;
		public double Y;
		public double Z;
		public double U;
		public double V;
		public double W;
		/// <summary>
		/// R, S and T are extra coordinates; only the SevenAxis XY string shows one of them (R),
		/// and Write saves them only in RCPLUS_60/70 modes.
		/// </summary>
		public double R;
		public double S;
		public double T;
		/// <summary>
		/// Values of 256 and up are shown as a conveyor reference CNV(Local-255), so 256 gives
		/// "CNV(1)"; smaller values are shown as the plain number.
		/// </summary>
		public int Local;
		/// <summary>
		/// Lefty, Below and Flip are stored in the workspace as 2 for true and 1 for false.
		/// </summary>
		public bool Lefty;
		public bool Below;
		public bool Flip;
		public double J1Angle;
		public double J4Angle;
		public int J1Flag;
		public int J2Flag;
		public int J4Flag;
		public int J6Flag;
		public bool SimVisible;

		// constructor
		public CRobotPoint(double x, double y, double z, double u, double v, double w)
		{
			// ClearData leaves Number alone, so each constructor sets it here.
			Number = 0;
			ClearData();
			X = x;
			Y = y;
			Z = z;
			U = u;
			V = v;
			W = w;
		}
		// constructor
		public CRobotPoint()
		{
			Number = 0;
			ClearData();
		}

		// alias for Name
		public string Label
		{
			get{return Name;}
			set{Name = value;}
		}

		// copy from other CRobotPoint, including all attributes
		public void Copy(CRobotPoint src)
		{
			// Copies every field except Number, so the target keeps its own point number.
			Defined = src.Defined;
			Name = src.Name;
			Description = src.Description;
			UndefinedData = src.UndefinedData;
			X = src.X;
			Y = src.Y;
			Z = src.Z;
			U = src.U;
			V = src.V;
			W = src.W;
			R = src.R;
			S = src.S;
			T = src.T;
			Local = src.Local;
			Lefty = src.Lefty;
			Below = src.Below;
			Flip = src.Flip;
			J1Angle = src.J1Angle;
			J4Angle = src.J4Angle;
			J1Flag = src.J1Flag;
			J2Flag = src.J2Flag;
			J4Flag = src.J4Flag;
			J6Flag = src.J6Flag;
			SimVisible = src.SimVisible;
		}

		// copy attributes from other CRobotPoint
		public void CopyAttribs(CRobotPoint src)
		{
			// Copies only posture data; coordinates, name, description, Defined, UndefinedData and
			// SimVisible stay as they are.
			Local = src.Local;
			Lefty = src.Lefty;
			Below = src.Below;
			Flip = src.Flip;
			J1Angle = src.J1Angle;
			J4Angle = src.J4Angle;
			J1Flag = src.J1Flag;
			J2Flag = src.J2Flag;
			J4Flag = src.J4Flag;
			J6Flag = src.J6Flag;
		}

		// clear all data
		public void ClearData()
		{
			// Number is not reset here; ParseLine and Read set it themselves.
			Defined = false;
			Name = "";
			Description = "";
			UndefinedData.Clear();
			X = 0;
			Y = 0;
			Z = 0;
			U = 0;
			V = 0;
			W = 0;
			R = 0;
			S = 0;
			T = 0;
			Local = 0;
			Lefty = false;
			Below = false;
			Flip = false;
			J1Angle = 0;
			J4Angle = 0;
			J1Flag = 0;
			J2Flag = 0;
			J4Flag = 0;
			J6Flag = 0;
			SimVisible = false;
		}

		// distance between two points
		public double DistFrom(CRobotPoint pt)
		{
			double dx, dy, dz;

			// Uses only X, Y and Z; from (0,0,0) to (3,4,0) this gives 5.
			dx = pt.X - X;
			dy = pt.Y - Y;
			dz = pt.Z - Z;
			return Math.Sqrt(dx*dx+dy*dy+dz*dz);
		}

		// get coordinate string
		public string GetCoordString()
		{
			// Formats with the current culture, unlike GetXYString, which uses the invariant
			// culture.
			return string.Format("{0:0.000},{1:0.000},{2:0.000},{3:0.000},{4:0.000},{5:0.000}",
										X, Y, Z, U, V, W);
		}

		// get XY string, which has form:
		//   XY(x, y, z, u, v, w)
		// or with attributes:
		//   XY(x, y, z, u, v, w, R)
		// or
		//   XY(x, y, z, u, v, w) /L /BNF /J4F1
		// arguments:
		//	withAttribs - true to get code with attributes
		//	robotType - robot type, applies if withAttribs is true
		public string GetXYString(bool withAttribs, SolneLinType robotType)
		{
			string str;
			if (withAttribs)
			{
				int localType;
				string localStr;

				// For example Local 257 gives "CNV(2)" and Local 3 gives "3".
				localType = Local;
				if (localType >= 256)
					localStr = string.Format("CNV({0})", localType-255);
				else
					localStr = string.Format("{0}", localType);
				switch (robotType)
				{
					case SolneLinType.SevenAxis:
						// SevenAxis carries the seventh coordinate R inside the parentheses rather
						// than posture flags.
						str = string.Format(System.Globalization.CultureInfo.InvariantCulture, "XY({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}, {5:0.000}, {6:0.000})",
							X, Y, Z, U, V, W, R);
						break;
					// Example: Local 1, Lefty true, Below and Flip false, all flags 0 gives
					// "XY(...) /1 /L /A /NF /J1F0 /J4F0 /J6F0".
					case SolneLinType.SixAxis:
						str = string.Format(System.Globalization.CultureInfo.InvariantCulture, "XY({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}, {5:0.000}) /{6} /{7} /{8} /{9} /J1F{10} /J4F{11} /J6F{12}",
							X, Y, Z, U, V, W,
						localStr, 
						(Lefty) ? "L" : "R",
						(Below) ? "B" : "A",
						(Flip) ? "F" : "NF",
						J1Flag, J4Flag, J6Flag);
						break;
					case SolneLinType.RS:
						// In RCPLUS_50 mode the J1 angle is left out; every other mode adds
						// "/J1A(angle)".
						if (Utils.RCMode == Utils.ERCMode.RCPLUS_50)
						{
							str = string.Format(System.Globalization.CultureInfo.InvariantCulture, "XY({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}, {5:0.000}) /{6} /{7} /J1F{8} /J2F{9}",
								X, Y, Z, U, V, W,
								localStr, 
								(Lefty) ? "L" : "R",
								J1Flag, J2Flag);
						}
						else
						{
							str = string.Format(System.Globalization.CultureInfo.InvariantCulture, "XY({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}, {5:0.000}) /{6} /{7} /J1F{8} /J2F{9} /J1A({10:0.000})",
								X, Y, Z, U, V, W,
								localStr, 
								(Lefty) ? "L" : "R",
								J1Flag, J2Flag, J1Angle);
						}
						break;
					// This type gets elbow and wrist posture and both joint angles, but no J1 or
					// J2 flags.
					case SolneLinType.N:
						str = string.Format(System.Globalization.CultureInfo.InvariantCulture, "XY({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}, {5:0.000}) /{6} /{7} /{8} /{9} /J4F{10} /J6F{11} /J1A({12:0.000}) /J4A({13:0.000})",
							X, Y, Z, U, V, W,
						localStr, 
						(Lefty) ? "L" : "R",
						(Below) ? "B" : "A",
						(Flip) ? "F" : "NF",
						J4Flag, J6Flag, J1Angle, J4Angle);
						break;
					// Any other type, None included, gets only the local number and the hand side.
					default:
						str = string.Format(System.Globalization.CultureInfo.InvariantCulture, "XY({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}, {5:0.000}) /{6} /{7}",
							X, Y, Z, U, V, W,
							localStr, 
							(Lefty) ? "L" : "R");
						break;
				}
			}
			else
			{
				// Without attributes only the six main coordinates are written, whatever the robot
				// type.
				str = string.Format(System.Globalization.CultureInfo.InvariantCulture, "XY({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}, {5:0.000})",
					X, Y, Z, U, V, W);
			}
			return str;
		}

		// get XY code string, without attributes
		public  string GetXYString()
		{
			// robotType is ignored when withAttribs is false, so None is only a filler.
			return this.GetXYString(false, SolneLinType.None);
		}

		// parse data line
		public int ParseLine(string line)
		{
			string[] strAry;
			string strAttribs;
			int n;
			int attribsIndex;

			// Clearing first means a failed parse leaves Defined false and any fields read so far
			// in place; 0 means success, 10002 a format error.
			ClearData();

			// look for 'P' and '='
			if (line.IndexOf("P") < 0)
				return(10002);
			// Both checks look at the whole line, comment part included.
			if (line.IndexOf("=") < 0)
				return(10002);

			// strip off comment, if present
			strAry = System.Text.RegularExpressions.Regex.Split(line, ";");
			// Text after the first ';' becomes Name and after the second becomes Description, so
			// "P1=1,2,3,4,5,6 ; home ; start" gives Name "home" and Description "start".
			n = strAry.GetLength(0);
			if (n > 1)
				Name = strAry[1].Trim();
			if (n > 2)
				Description = strAry[2].Trim();
			line = strAry[0];

			// retrieve attribute string
			attribsIndex = line.IndexOf("/");
			// Everything after the first '/' is the attribute list; the coordinates are taken only
			// from the text before it.
			if (attribsIndex >= 0)
			{
				strAttribs = line.Substring(attribsIndex+1);
				line = line.Substring(0, attribsIndex);
			}
			else
			{
				strAttribs = "";
			}

			// split into fields
			strAry = System.Text.RegularExpressions.Regex.Split(line, "[pP=,]");

			// get number of fields
			n = strAry.GetLength(0);
			// get point number
			Number = int.Parse(strAry[1]);
			// get XY coordinate values
			for (int i = 2; i < n; i++)
			{
				// Values fill X, Y, Z, U, V, W, R, S, T in order; extra values are ignored and
				// missing ones stay 0. "P5=1,2,3" splits into "", "5", "1", "2", "3", giving
				// Number 5 and X=1, Y=2, Z=3. Values are parsed as float, so they carry single
				// precision, and a field that is not a number throws instead of returning 10002.
				int coordIndex = i - 2;

				switch (coordIndex)
				{
					case 0:
						X = float.Parse(strAry[i]);
						break;
					case 1:
						Y = float.Parse(strAry[i]);
						break;
					case 2:
						Z = float.Parse(strAry[i]);
						break;
					case 3:
						U = float.Parse(strAry[i]);
						break;
					case 4:
						V = float.Parse(strAry[i]);
						break;
					case 5:
						W = float.Parse(strAry[i]);
						break;
					case 6:
						R = float.Parse(strAry[i]);
						break;
					case 7:
						S = float.Parse(strAry[i]);
						break;
					case 8:
						T = float.Parse(strAry[i]);
						break;
				}
			}

			// Attributes are uppercased first, so "/l /nf" is read like "/L /NF".
			if (strAttribs != "")
			{
				// make attributes upper case
				strAttribs = strAttribs.ToUpper();
				// split into fields
				strAry = System.Text.RegularExpressions.Regex.Split(strAttribs, "/");
				// get number of fields
				n = strAry.GetLength(0);
				// parse each attribute
				for (int i = 0; i < n; i++)
				{
					// Remove whitespace
					strAry[i] = strAry[i].Trim();
					// check for local number
					if (Char.IsDigit(strAry[i][0]))
					{
						// A token that starts with a digit is taken as the local number.
						Local = int.Parse(strAry[i]);
						continue;
					}
					// check other attributes
					if (strAry[i]=="L")
					{
						Lefty = true;
						continue;
					}
					if (strAry[i]=="R")
					{
						Lefty = false;
						continue;
					}
					if (strAry[i]=="B")
					{
						Below = true;
						continue;
					}
					if (strAry[i]=="A")
					{
						Below = false;
						continue;
					}
					if (strAry[i]=="F")
					{
						Flip = true;
						continue;
					}
					if (strAry[i]=="NF")
					{
						Flip = false;
						continue;
					}
					// Flag and angle tokens need at least one character after the three-letter
					// prefix; the text after the prefix is parsed as the number.
					if (strAry[i].Length > 3)
					{
						if (strAry[i].Substring(0, 3) == "J1F")
						{
							J1Flag = int.Parse(strAry[i].Substring(3));
							continue;
						}
						if (strAry[i].Substring(0, 3) == "J2F")
						{
							J2Flag = int.Parse(strAry[i].Substring(3));
							continue;
						}
						if (strAry[i].Substring(0, 3) == "J4F")
						{
							J4Flag = int.Parse(strAry[i].Substring(3));
							continue;
						}
						if (strAry[i].Substring(0, 3) == "J6F")
						{
							J6Flag = int.Parse(strAry[i].Substring(3));
							continue;
						}
						if (strAry[i].Substring(0, 3) == "J1A")
						{
							J1Angle = float.Parse(strAry[i].Substring(3));
							continue;
						}
						if (strAry[i].Substring(0, 3) == "J4A")
						{
							J4Angle = float.Parse(strAry[i].Substring(3));
							continue;
						}
					}
					// Any token not matched above stops the parse at once, so later tokens are not
					// read and Defined stays false.
					return(10002);
				}
			}
			// done
			Defined = true;
			return(0);
		}

		// read from workspace
		public int Read(CWBCommon wb, int index)
		{
			string prefixStr;
			string labelStr = null;
			int handType;
			int elbowType;
			int wristType;

			ClearData();

			// Index 3 gives keys such as "Point3/X" and "Point3/Label".
			prefixStr = string.Format("Point{0}/", index);

			// A missing Number key gives -1; the other keys fall back to 0, empty text or false.
			this.Number = wb.EnvGetValue(prefixStr+"Number", -1);
			wb.EnvGetValue(prefixStr+"Label", "", ref labelStr);
			this.Name = labelStr;
			wb.EnvGetValue(prefixStr+"Description", "", ref this.Description);
			this.UndefinedData.SetValue(wb.EnvGetValue(prefixStr+"Undefined", 0));
			this.X = wb.EnvGetValue(prefixStr+"X", 0f);
			this.Y = wb.EnvGetValue(prefixStr+"Y", 0f);
			this.Z = wb.EnvGetValue(prefixStr+"Z", 0f);
			this.U = wb.EnvGetValue(prefixStr+"U", 0f);
			this.V = wb.EnvGetValue(prefixStr+"V", 0f);
			this.W = wb.EnvGetValue(prefixStr+"W", 0f);
			this.R = wb.EnvGetValue(prefixStr+"R", 0f);
			this.S = wb.EnvGetValue(prefixStr+"S", 0f);
			this.T = wb.EnvGetValue(prefixStr+"T", 0f);
			this.Local = wb.EnvGetValue(prefixStr+"Local", 0);
			// Only a stored 2 means lefty (or below, or flip); a missing key or any other value
			// counts as the default side.
			handType = wb.EnvGetValue(prefixStr+"Hand", 1);
			this.Lefty = handType == 2;
			elbowType = wb.EnvGetValue(prefixStr+"Elbow", 1);
			this.Below = elbowType == 2;
			wristType = wb.EnvGetValue(prefixStr+"Wrist", 1);
			this.Flip = wristType == 2;
			this.J1Flag = wb.EnvGetValue(prefixStr+"J1Flag", 0);
			this.J2Flag = wb.EnvGetValue(prefixStr+"J2Flag", 0);
			this.J4Flag = wb.EnvGetValue(prefixStr+"J4Flag", 0);
			this.J6Flag = wb.EnvGetValue(prefixStr+"J6Flag", 0);
			this.J1Angle = wb.EnvGetValue(prefixStr+"J1Angle", 0f);
			this.J4Angle = wb.EnvGetValue(prefixStr+"J4Angle", 0f);
			this.SimVisible = wb.EnvGetValue(prefixStr+"SimVisible", false);

			// done
			Defined = true;
			// Defined is set even when none of the keys exist, because every read has a default.
			return(0);
		}

		// write to workspace
		public int Write(CWBCommon wb, int index)
		{
			string prefixStr;

			prefixStr = string.Format("Point{0}/", index);

			wb.EnvSetValue(prefixStr+"Number", this.Number);
			string labelStr = this.Name;
			wb.EnvSetValue(prefixStr+"Label", labelStr);
			wb.EnvSetValue(prefixStr+"Description", this.Description);
			// The Undefined data, R/S/T and the joint angles are saved only in RCPLUS_60 and
			// RCPLUS_70 modes.
			if (Utils.RCMode == Utils.ERCMode.RCPLUS_70 || Utils.RCMode == Utils.ERCMode.RCPLUS_60)
				wb.EnvSetValue(prefixStr+"Undefined", this.UndefinedData.GetValue());
			wb.EnvSetValue(prefixStr+"X", this.X);
			wb.EnvSetValue(prefixStr+"Y", this.Y);
			wb.EnvSetValue(prefixStr+"Z", this.Z);
			wb.EnvSetValue(prefixStr+"U", this.U);
			wb.EnvSetValue(prefixStr+"V", this.V);
			wb.EnvSetValue(prefixStr+"W", this.W);
			if (Utils.RCMode == Utils.ERCMode.RCPLUS_60 || Utils.RCMode == Utils.ERCMode.RCPLUS_70)
			{
				wb.EnvSetValue(prefixStr+"R", this.R);
				wb.EnvSetValue(prefixStr+"S", this.S);
				wb.EnvSetValue(prefixStr+"T", this.T);
			}
			wb.EnvSetValue(prefixStr+"Local", this.Local);
			int handType = (this.Lefty) ? 2 : 1;
			wb.EnvSetValue(prefixStr+"Hand", handType);
			int elbowType = (this.Below) ? 2 : 1;
			wb.EnvSetValue(prefixStr+"Elbow", elbowType);
			int wristType = (this.Flip) ? 2 : 1;
			wb.EnvSetValue(prefixStr+"Wrist", wristType);
			// In other modes J1Flag and J2Flag are saved only when nonzero; Read takes a missing
			// flag as 0, so the value still comes back the same.
			if ((Utils.RCMode != Utils.ERCMode.RCPLUS_70) && (Utils.RCMode != Utils.ERCMode.RCPLUS_60)) // write J1Flag and J2Flag only if nonzero
			{
				int val;

				val = this.J1Flag;
				if (val != 0) wb.EnvSetValue(prefixStr+"J1Flag", val);

				val = this.J2Flag;
				if (val != 0) wb.EnvSetValue(prefixStr+"J2Flag", val);
			}
			else
			{
				wb.EnvSetValue(prefixStr+"J1Flag", this.J1Flag);
				wb.EnvSetValue(prefixStr+"J2Flag", this.J2Flag);
			}
			wb.EnvSetValue(prefixStr+"J4Flag", this.J4Flag);
			wb.EnvSetValue(prefixStr+"J6Flag", this.J6Flag);
			if (Utils.RCMode == Utils.ERCMode.RCPLUS_70 || Utils.RCMode == Utils.ERCMode.RCPLUS_60)
			{
				wb.EnvSetValue(prefixStr+"J1Angle", this.J1Angle);
				wb.EnvSetValue(prefixStr+"J4Angle", this.J4Angle);
			}
			wb.EnvSetValue(prefixStr+"SimVisible", this.SimVisible);

			// Always returns 0; no failure from the store is passed back.
			return(0);
		}
	}	// end of CRobotPoint class


	// Clipboard data for point
	[Serializable()] 
	public class CClipboardPointData
	{
		/// <summary>
		/// Holds the text of one XY command, as built by GetXYString.
		/// </summary>
		public string Data;	// XY command string

		public CClipboardPointData()
		{
			Data = "";
		}
	}

}
