using System;
using System.Globalization;
using beldaNor;
using System.Drawing;
using System.Runtime.InteropServices;


namespace jalmeTix
{

	/// <summary>
	/// This is a VGFrame object
	/// </summary>
	public class CVFrame : CVisionObject
	{
		/// <summary>
		/// the maximum number of frame results which can be found per step
		/// </summary>
		private static int FRAME_MAX_NUMBERTOFIND = 100;

		/// <summary>
		/// an structure holding frame coordinates
		/// </summary>
		public struct SFrameResults 
		{
			/// <summary>
			/// the x position of the origin
			/// </summary>
  			public int OriginX;

			/// <summary>
			/// the y position of the origin
			/// </summary>
  			public int OriginY;

			/// <summary>
			/// the x position of the y-axis
			/// </summary>
  			public int YAxisX;

			/// <summary>
			/// the y position of the y-axis
			/// </summary>
  			public int YAxisY;
		}

		/// <summary>
		/// the frame results
		/// </summary>
		private SFrameResults[] m_frameResults;

		/// <summary>
		/// the number of frame results found during the previous search
		/// </summary>
		int m_prevNumOfResults;

		/// <summary>
		/// true if the angle of the origin is to be measured
		/// </summary>
		bool m_originAngleEnabled;

		/// <summary>
		/// the origin point result to read from if reading a single point
		/// </summary>
		int m_originPntObjResult;

		/// <summary>
		/// The  origin point
		/// </summary>
		int m_originStep;

		/// <summary>
		/// the y axis point result to read from if reading a single point
		/// </summary>
		int m_yAxisPntObjResult;

		/// <summary>
		/// the y axis point step number
		/// </summary>
		int m_yAxisStep;

		/// <summary>
		/// the originsAngleEnabled flag from the last test run
		/// </summary>
		bool m_runOriginAngleEnabled;

		/// <summary>
		/// the point result to read from if reading a single point from the last test run
		/// </summary>
		int m_runOriginPntObjResult;

		/// <summary>
		/// the origin point step from the last test run
		/// </summary>
		int m_runOriginStep;

		/// <summary>
		/// the y axis point result to read from if reading a single point from the last test run
		/// </summary>
		int m_runYAxisPntObjResult;

		/// <summary>
		/// the y axis point step number from the last test run
		/// </summary>
		int m_runYAxisStep;

		// ---------
		// PUBLIC
		// ---------

		/// <summary>
		/// the constructor
		/// </summary>
		public CVFrame()
		{
			m_objectType = EObjectTypes.V_FRAME;
			m_canMultiSearch = true;
			m_frameResults = null;
			m_maxNumberToFind = CVFrame.FRAME_MAX_NUMBERTOFIND;
			m_originAngleEnabled = false;
			m_originPntObjResult = 1;
			m_originStep = 0;
			m_runable = true;
			m_yAxisStep = 0;
			m_yAxisPntObjResult = 1;
			
			return;
		}

		/// <summary>
		/// returns true if a multiple search is needed
		/// </summary>
		public override bool HasMultipleSearch 
		{
			
			[return: MarshalAs(UnmanagedType.U1)] 
			get 
			{
				// A multiple search exists when, in the last run, either the origin or the y-axis
				// came from a step with result index 0 (all results). Only the run copies are
				// checked, so this changes only after Run or ReadResultData.
				return ((m_runOriginStep > 0 && m_runOriginPntObjResult == 0) ||
					(m_runYAxisStep > 0 && m_runYAxisPntObjResult == 0));
			}
		}

		/// <summary>
		/// returns or sets whether the origin's angle is calculated
		/// </summary>
		public bool OriginAngleEnabled 
		{
			[return: MarshalAs(UnmanagedType.U1)] 
			get
			{
				return m_originAngleEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)] 
			set
			{
				int ret = 0;

				// In server mode or set-data-only mode the value is stored without calling VSet,
				// so ret stays 0 and the change is always accepted.
				if ((!Vision.ServerMode && !Vision.SetDataOnly)) 
				{
					ret = VSet(EVisionProps.VP_ORGINANGLEENABLED, value);
				}
				if (ret == 0) 
				{
					this.m_originAngleEnabled = value;

					// Turning the origin angle off with a screen y-axis collapses the y-axis point
					// to 100 pixels straight below the origin. Unlike the Screen case of
					// OriginPointObject, this is not scaled by DrawIndicatorScale.
					if (!value && this.m_yAxisStep == 0) 
					{
						this.m_searchWin.X2 = this.m_searchWin.X1;
						this.m_searchWin.Y2 = this.m_searchWin.Y1 + 100;
					}
					this.Changed = true;
				} 
				else 
				{
					Vision.RaiseError(ret);
				}
			}

		}

		/// <summary>
		/// returns or sets the origin point result to read from if reading a single point
		/// </summary>
		public int OriginPntObjResult
		{
			get
			{
				return this.m_originPntObjResult;
			}
			set
			{
				int ret = 0;
				
				if ((!Vision.ServerMode && !Vision.SetDataOnly)) 
				{
					ret = VSet(EVisionProps.VP_ORIGINPNTOBJRESULT, value);
				}
				if (ret == 0) 
				{
					this.m_originPntObjResult = value;
					this.Changed = true;
				} 
				else 
				{
					Vision.RaiseError(ret);
				}
			}
		}

		/// <summary>
		/// returns or sets the origin point object
		/// </summary>

		public string OriginPointObject 
		{
			get 
			{
				string fullName;

				if (this.m_originStep == 0) 
				{
					fullName = "Screen";
				} 
				else 
				{
					fullName = this.Sequence[this.m_originStep].Name;
				}
				return fullName;
			}
			set 
			{
				int ret;
				CVisionObject pVObject = null;
				int indicatorSize;

				ret = 0;
				if ((!Vision.ServerMode && !Vision.SetDataOnly)) 
				{
					ret = VSet(EVisionProps.VP_ORIGINPOINT, value);
				}

				//---------------------------------------	
				if (ret == 0) 
				{
					// Selecting the screen origin resets the result index to 1. It also moves the
					// y-axis point straight below the origin by DrawIndicatorScale * 100 pixels,
					// even when a y-axis step is set.
					if (string.Compare(value, "Screen", true) == 0) 	// string comparison is case-insensitive
					{
						indicatorSize = (int)(this.Sequence.DrawIndicatorScale);
						this.m_originStep = 0;
						this.m_originPntObjResult = 1;
						this.m_searchWin.X2 = this.m_searchWin.X1;
						this.m_searchWin.Y2 = this.m_searchWin.Y1 + (indicatorSize * 100);
					}
					else
					{
						// A named step moves the origin to that step's search window center. Only
						// X2 is realigned to it, and Y2 keeps its old value.
						pVObject = this.Sequence[value];
						if (pVObject != null) 
						{
							this.m_originStep = pVObject.StepNumber;
							this.m_searchWin.X1 = pVObject.SearchWin.CenterX;
							this.m_searchWin.Y1 = pVObject.SearchWin.CenterY;
							this.m_searchWin.X2 = this.m_searchWin.X1;
						} 
						else 
						{
							// An unknown step name raises 7506, and the origin settings are left
							// unchanged.
							ret = 7506;		//IDS_ERR_BAD_OBJECT = 7506
						}
					}
					//---------------------------------------	
					if (ret == 0) 
					{
						this.Changed = true;
					}
				}
				//---------------------------------------	
				if (ret != 0) 
				{
					Vision.RaiseError(ret);
				}
			}
		}

		/// <summary>
		/// returns or sets the origin point step
		/// </summary>
		public int OriginStep 
		{
			get 
			{
				return this.m_originStep;
			}
			set 
			{
				string pnName = null;

				if (value == 0) 
				{
					pnName = "Screen";
				} 
				else 
				{
					// Nonzero steps are converted to a name, so the change goes through
					// OriginPointObject with its VSet call and window updates.
					pnName = this.Sequence[value].Name;
				}
				this.OriginPointObject = pnName;
			}
		}

		/// <summary>
		/// returns the origin's X axis
		/// </summary>
		public int OriginX 
		{
			get 
			{
				return this.m_searchWin.X1;
			}
		}

		/// <summary>
		/// returns the origin's Y axis
		/// </summary>
		public int OriginY 
		{
			get 
			{
				return this.m_searchWin.Y1;
			}
		}

		/// <summary>
		/// returns the origin's X axis
		/// </summary>
		/// <param name="result">This is the index for the result to read from. Valid values are from 1 to the value returned by the NumOfResults property </param>

		public int get_RunOriginX(int result) 
		{
			// Result indexes are 1-based. CheckResult validates the index before it is shifted to
			// the 0-based array slot.
			CheckResult(result, true, false);
			result = result - 1;
			int ret = this.m_frameResults[result].OriginX;
			return ret;
		}

		/// <summary>
		/// returns the origin's Y axis.
		/// </summary>
		/// <param name="result">This is the index for the result to read from. Valid values are from 1 to the value returned by the NumOfResults property </param>

		public int get_RunOriginY(int result) 
		{
			CheckResult(result, true, false);
			result = result - 1;
			int ret = this.m_frameResults[result].OriginY;

			return ret;
		}

		/// <summary>
		/// returns the vector's angle
		/// </summary>
		/// <param name="result">This is the index for the result to read from. Valid values are from 1 to the value returned by the NumOfResults property </param>

		public double get_RunVectorAngle(int result) 
		{
			CheckResult(result, true, false);
			result = result - 1;
			// Unlike the Angle result, this is the raw Atan2 in radians using image coordinates,
			// with no +90 offset and no y flip.
			double ret = Math.Atan2((double)(this.m_frameResults[result].YAxisY - this.m_frameResults[result].OriginY),
				(double)(this.m_frameResults[result].YAxisX - this.m_frameResults[result].OriginX));

			return ret;
		}

		/// <summary>
		/// returns the vector angle
		/// </summary>
		public double VectorAngle 
		{
			get 
			{
				// Computed from the search window corners, so it reflects the first frame of the
				// last run or the design position.
				double ret = Math.Atan2((double)(this.YAxisY - this.OriginY),
					(double)(this.YAxisX - this.OriginX));
				return ret;
			}
		}

		/// <summary>
		/// returns or sets the y axis point result to read from if reading a single point
		/// </summary>

		public int YAxisPntObjResult 
		{
			get 
			{
				return this.m_yAxisPntObjResult;
			}
			set 
			{
				int ret = 0;
				if ((!Vision.ServerMode && !Vision.SetDataOnly)) 
				{
					ret = VSet(EVisionProps.VP_YAXISPNTOBJRESULT, value);
				}
				if (ret == 0) 
				{
					this.m_yAxisPntObjResult = value;
					this.Changed = true;
				} 
				else 
				{
					Vision.RaiseError(ret);
				}
			}
		}

		/// <summary>
		/// returns or sets the y axis point
		/// </summary>
		public string YAxisPointObject 
		{
			get 
			{
				string pnName;

				if (this.m_yAxisStep == 0) 
				{
					pnName = "Screen";
				} 
				else 
				{
					pnName = this.Sequence[this.m_yAxisStep].Name;
				}
				return pnName;
			}
			set 
			{
				int ret;
				CVisionObject pVObject = null;
				int indicatorSize;

				ret = 0;
				if ((!Vision.ServerMode && !Vision.SetDataOnly)) 
				{
					ret = VSet(EVisionProps.VP_YAXISPOINT, value);
				}
				//---------------------------------------	
				if (ret == 0) 
				{
					// Choosing the screen as y-axis also resets the origin-relative offset,
					// placing the y-axis point DrawIndicatorScale * 100 pixels below the origin.
					if (String.Compare(value, "Screen", StringComparison.OrdinalIgnoreCase) == 0) // string comparison is case-insensitive
					{
						indicatorSize = (int)(this.Sequence.DrawIndicatorScale);
						this.m_yAxisStep = 0;
						this.m_yAxisPntObjResult = 1;
						this.m_searchWin.X2 = this.m_searchWin.X1;
						this.m_searchWin.Y2 = this.m_searchWin.Y1 + (indicatorSize * 100);
					}
					else
					{
						pVObject = this.Sequence[value];
						if (pVObject != null) 
						{
							this.m_yAxisStep = pVObject.StepNumber;
							// The y-axis point becomes the center of the chosen step's search
							// window.
							this.m_searchWin.X2 = pVObject.SearchWin.CenterX;
							this.m_searchWin.Y2 = pVObject.SearchWin.CenterY;
						} 
						else 
						{
							ret = 7506;		//IDS_ERR_BAD_OBJECT = 7506
						}
					}
					//---------------------------------------	
					if (ret == 0) 
					{
						this.Changed = true;
					}
				}
				//---------------------------------------	
				if (ret != 0) 
				{
					Vision.RaiseError(ret);
				}
			}
		}

		/// <summary>
		/// returns or sets the y axis point step
		/// </summary>

		public int YAxisStep 
		{
			get 
			{
				return this.m_yAxisStep;
			}
			set 
			{
				string pnName = null;

				if (value == 0) 
				{
					pnName = "Screen";
				} 
				else 
				{
					pnName = this.Sequence[value].Name;
				}
				this.YAxisPointObject = pnName;
			}
		}

		/// <summary>
		/// returns the Y axis's X axis
		/// </summary>

		public int YAxisX 
		{
			get 
			{
				return this.m_searchWin.X2;
			}
		}

		/// <summary>
		/// returns the Y axis's Y axis
		/// </summary>
		public int YAxisY 
		{
			get
			{
				return this.m_searchWin.Y2;
			}
		}

		/// <summary>
		/// returns the Y axis's X axis
		/// </summary>


		public int get_RunYAxisX(int result)
		{
			CheckResult(result, true, false);
			result = result - 1;
			int ret = this.m_frameResults[result].YAxisX;
			return ret;
		}

		/// <summary>
		/// returns the Y axis's Y axis
		/// </summary>

		[System.Runtime.CompilerServices.IndexerName("RunYAxisY")]
		public int this[int result] 
		{
			get 
			{
				CheckResult(result, true, false);
				result = result - 1;
				int ret = this.m_frameResults[result].YAxisY;
				return ret;
			}
		}

		// ---------
		// PRIVATE
		// ---------

		/// <summary>
		/// This method is called to allocate the results array
		/// </summary>
		/// <param name="count">the number of elements in the result array</param>
		/// <remarks>This method over rides the one in the base class to also allocate the frame results</remarks>

		public override void AllocResults(int count) 
		{
			base.AllocResults(count);

			this.m_frameResults = null;
			// count - 1 + 1 is count, so one frame result is allocated per base result slot, and
			// the two arrays index in step.
			this.m_frameResults = new SFrameResults[count - 1 + 1];

			// Newly created arrays are already zeroed. This keeps every slot at zero coordinates
			// as the Run loop expects for skipped results.
			Array.Clear(this.m_frameResults, 0, count);
			
			return;
		}

		/// <summary>
		/// This method is overridden from the parent class in order to copy specific values
		/// to the frame object
		/// </summary>
		/// <param name="srcObj">The source object whose member values are copied. This must
		/// be another frame object type</param>
		
		public override void Copy(CVisionObject srcObj) 
		{
			CVFrame pSrcFrame = null;
			
			// call base class copy
			base.Copy(srcObj);
				
			// copy the specific props from source frame object
			pSrcFrame = (CVFrame)srcObj;

			// Each value is set through its property, so VSet runs and errors are raised as for
			// user edits. The point objects are set after the result indexes because the Screen
			// case resets the result index to 1.
			this.OriginAngleEnabled = pSrcFrame.OriginAngleEnabled;
			this.OriginPntObjResult = pSrcFrame.OriginPntObjResult;
			this.OriginPointObject = pSrcFrame.OriginPointObject;
			SSupportVersions supVer = this.Sequence.CameraSupportedVersions;
			// ShowExtensions is copied only for cameras reporting RC730 support.
			if (supVer.RC730)
			{
				this.ShowExtensions = pSrcFrame.ShowExtensions;
			}
			this.YAxisPntObjResult = pSrcFrame.YAxisPntObjResult;
			// The y-axis is set last because setting the origin to Screen rewrites the y-axis end
			// of the search window.
			this.YAxisPointObject = pSrcFrame.YAxisPointObject;

			return;
		}

		/// <summary>
		/// This is the paint method of a frame object
		/// </summary>
		
		public override void Draw()
		{
			double angle;
            CVisWindow point = null;
			double len;
			int i, j, k, n;
			bool doLabels = true;
			bool doGraphics = true;
			
			// Draw the frame object

			// Draw as an arrow centered on the origin with tick marks on the other end.	
			point = this.GetDisplaySearchWin();

			var tempVar3 = this.m_labelBackColor;
			int tempVar4;
			// The range drawing is used only in Run or Aborted mode with at least one frame found.
			// Other modes draw the single design frame.
			if (this.Mode != EMode.Run && this.Mode != EMode.Aborted) 
			{
				tempVar4 = 0;
			} 
			else 
			{
				tempVar4 = 1;
			}
			
			var prevRunMode = tempVar4 != 0;
			
			SLine line = default(SLine);

			if (this.m_hidden) 
			{
				// if this object is not enabled, exit 
				;
			} 
			else 
			{
				// Set up the drawing color
				this.SetForeColor();
				
				// if we are in Design mode (all or names) or
				// in Run mode, then draw the frame
				switch (this.Mode) 
				{
					case EMode.Design: // Design (all or label)
						doLabels = !(Vision.ForceLabelsOff);
						doGraphics = true;
						break;
					case EMode.Run: // Run (none or label)
						doLabels = ((this.m_runGraphics == EGraphics.All) || Vision.ForceGraphicsOn)
							&& (!Vision.ForceLabelsOff); 
						doGraphics = (this.m_runGraphics != EGraphics.None) || Vision.ForceGraphicsOn;
						tempVar3 = this.m_runLabelBackColor;
						break;
					case EMode.Move: // Move (all)
						doLabels = true;
						doGraphics = true;
						break;
					case EMode.ActiveDesign: // ActiveDesign (all)
						doLabels = true;
						doGraphics = true;
						break;
					case EMode.NoPaint: // nothing is painted
						return;
					case EMode.Aborted: //  Aborted (all)
					case EMode.Step: // Animate (all or label)
						this.Sequence.GDI.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						doLabels = !(Vision.ForceLabelsOff);
						doGraphics = true;
						break;
				}
				
				// either draw the arrow centered on range found or the single frame
				if ((prevRunMode == false) || (this.m_numberFound == 0)) 
				{
					// draw a single frame
					if(doGraphics) 
					{
						// draw the arrow
						angle = Math.Atan2((double)(point.Height) 
							,(double)(point.Width));
						len = Math.Sqrt(Math.Pow((double)point.Width, 2)
							+ Math.Pow((double)(point.Height), 2));
						
						// horizontal tick mark
						line.X1 = (int)((point.X1 - (Math.Cos(angle) * 15)) > 0 ? (point.X1 - (Math.Cos(angle) * 15) + 0.5) : (point.X1 - (Math.Cos(angle) * 15) - 0.5));
						line.Y1 = (int)((point.Y1 - (Math.Sin(angle) * 15)) > 0 ? (point.Y1 - (Math.Sin(angle) * 15) + 0.5) : (point.Y1 - (Math.Sin(angle) * 15) - 0.5));
						line.X2 = point.X2;
						line.Y2 = point.Y2;
						this.Sequence.GDI.DrawLine(line.X1, line.Y1, line.X2, line.Y2);
						if (this.m_showExtensions)
						{
							this.DrawLineExts(line);
						}
						// vertical tick mark
						angle = angle + (Math.PI/2);
						line.X1 = (int)((point.X1 + (Math.Cos(angle) * 15)) > 0 ? (point.X1 + (Math.Cos(angle) * 15) + 0.5) : (point.X1 + (Math.Cos(angle) * 15) - 0.5));
						line.Y1 = (int)((point.Y1 + (Math.Sin(angle) * 15)) > 0 ? (point.Y1 + (Math.Sin(angle) * 15) + 0.5) : (point.Y1 + (Math.Sin(angle) * 15) - 0.5));
						line.X2 = (int)((point.X1 - (Math.Cos(angle) * len)) > 0 ? (point.X1 - (Math.Cos(angle) * len) + 0.5) : (point.X1 - (Math.Cos(angle) * len) - 0.5));
						line.Y2 = (int)((point.Y1 - (Math.Sin(angle) * len)) > 0 ? (point.Y1 - (Math.Sin(angle) * len) + 0.5) : (point.Y1 - (Math.Sin(angle) * len) - 0.5));
						this.Sequence.GDI.DrawLine(line.X1, line.Y1, line.X2, line.Y2);
						if (this.m_showExtensions)
						{
							this.DrawLineExts(line);
						}
					}
					if(doLabels) 
					{
						//draw the lable
						var labelRect = this.GetLabelRect();
						this.Sequence.GDI.DrawText(labelRect.Left, labelRect.Top, this.GetLabel(), tempVar3);

					}
				
				} 
				else 
				{
					// draw to show range found
					int height;
					int width = point.Width;
					height = point.Height;
					i = 0;
					j = 1;
					// i indexes the 0-based arrays and j is the matching 1-based result number
					// used for labels and for the current-result highlight.
					while (i < this.m_numOfResults)
					{
						if(doGraphics && this.m_results[i].Found) 
						{
							k = this.m_frameResults[i].OriginX;
							n = this.m_frameResults[i].OriginY;
							width = this.m_frameResults[i].YAxisX;
							height = this.m_frameResults[i].YAxisY;
							angle = Math.Atan2((double)(height - n), (double)(width - k));
							len = Math.Sqrt(Math.Pow((double)(width - k), 2) 
								+ Math.Pow((double)(height - n), 2));
							Color drawColor;
							// The current result is drawn in the pass color, and the others in a
							// darker shade of it.
							if (j == this.m_currentResult) 
							{
								drawColor = this.m_passColor;							
							} 
							else 
							{
								drawColor = beldaNor.Utils.GetDarkColor(this.m_passColor);
							}
							this.Sequence.GDI.ForeColor = drawColor;

							// horizontal tick mark
							line.X1 = (int)((k - (Math.Cos(angle) * 15)) > 0 ? (k - (Math.Cos(angle) * 15) + 0.5) : (k - (Math.Cos(angle) * 15) - 0.5));
							line.Y1 = (int)((n - (Math.Sin(angle) * 15)) > 0 ? (n - (Math.Sin(angle) * 15) + 0.5) : (n - (Math.Sin(angle) * 15) - 0.5));
							line.X2 = width;
							line.Y2 = height;
							this.Sequence.GDI.DrawLine(line.X1, line.Y1, line.X2, line.Y2);
							if (this.m_showExtensions)
							{
								this.DrawLineExts(line);
							}

							// vertical tick mark
							angle = angle + (Math.PI/2);
							line.X1 = (int)((k + (Math.Cos(angle) * 15)) > 0 ? (k + (Math.Cos(angle) * 15) + 0.5) : (k + (Math.Cos(angle) * 15) - 0.5));
							line.Y1 = (int)((n + (Math.Sin(angle) * 15)) > 0 ? (n + (Math.Sin(angle) * 15) + 0.5) : (n + (Math.Sin(angle) * 15) - 0.5));
							line.X2 = (int)((k - (Math.Cos(angle) * len)) > 0 ? (k - (Math.Cos(angle) * len) + 0.5) : (k - (Math.Cos(angle) * len) - 0.5));
							line.Y2 = (int)((n - (Math.Sin(angle) * len)) > 0 ? (n - (Math.Sin(angle) * len) + 0.5) : (n - (Math.Sin(angle) * len) - 0.5));
							this.Sequence.GDI.DrawLine(line.X1, line.Y1, line.X2, line.Y2);
							if (this.m_showExtensions)
							{
								this.DrawLineExts(line);
							}
						}

						if(doLabels && this.m_results[i].Found) 
						{
							// draw the lable pasaed check
							var labelRect = this.GetLabelRect(j);
							this.Sequence.GDI.DrawText(labelRect.Left, labelRect.Top, this.GetLabel(j), tempVar3);
						}
						j = j + 1;
						i = i + 1;
					}
				}

				// Step and Aborted switched the pen to dotted above. It is restored so later
				// drawing is not dotted.
				if(this.Mode == EMode.Step || this.Mode == EMode.Aborted) 
				{
					this.Sequence.GDI.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				}
			}

			return;

		}

		/// <summary>
		/// This method is called to load the properties used by the GUI.
		/// </summary>
		/// <param name="props">the properties used by the GUI</param>
		/// <param name="mode">either show all propertie or only those used by the configuraion GUI</param>
		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			CMyProperty pProp = null;

			props.RemoveAll();
			props.Data = this.m_propData;
			SSupportVersions supVer = this.Sequence.CameraSupportedVersions;
			props.SupportedVersions = supVer;

			this.AddCommonProperty(props, EVisionProps.VP_ABORTSEQONFAIL);
			this.AddCommonProperty(props, EVisionProps.VP_BACKCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			//VS2008: support for multiple results reading was added for 7.0
			supVer = this.Sequence.CameraSupportedVersions;
			if (supVer.RC70) 
			{
				this.AddCommonProperty(props, EVisionProps.VP_CURRESULT);
			}
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddCommonProperty(props, EVisionProps.VP_FAILCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_FOUNDCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			this.AddCommonProperty(props, EVisionProps.VP_LABELBACKCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);

			// The origin and y-axis list values are step numbers, and the displayed text is the
			// step name or "Screen".
			pProp = props.Create(12400, "OriginPoint", "OriginPoint", 15056 /*IDH_FOUNDPROP*/, 4774 , EPropRelation.Parent, this.m_originStep, "", null, true, EPropValueStyle.DropDown);
			pProp.ValueText = this.OriginPointObject;

			props.Create(12300, "Result", "OriginPntObjResult", 17005 /*IDH_FRAME_RESULT*/, 4773 , EPropRelation.Child, this.m_originPntObjResult, "", null, true, EPropValueStyle.DropDown);
			props.Create(12200, "AngleEnabled", "OriginAngleEnabled", 17004 /*IDH_FRAME_CALCANGLE*/, 4773 , EPropRelation.Child, this.m_originAngleEnabled, "", false, true, EPropValueStyle.DropDown);

			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_PASSTYPE);
			this.AddCommonProperty(props, EVisionProps.VP_SHOWEXTS);

			pProp = props.Create(25800, "YAxisPoint", "YAxisPoint", 15098 /*IDH_FRAME_YPNTOBJSRC*/, 4896 , EPropRelation.Parent, this.m_yAxisStep, "", null, true, EPropValueStyle.DropDown);
			pProp.ValueText = this.YAxisPointObject;

			props.Create(25700, "Result", "YAxisPntObjResult", 17014 /*IDH_FRAME_YRESULT*/, 4897 , EPropRelation.Child, this.m_yAxisPntObjResult, "", null, true, EPropValueStyle.DropDown);

			// setting the mode.
			if (mode == EPropertyMode.All) 
			{
				props.Create(20200, "SearchWinHeight", 15084 /*IDH_FRAME_SEARCHWIN*/, 0 , this.m_searchWin.Height, "", 100, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
				props.Create(20300, "SearchWinLeft", 15085 /*IDH_FRAME_SEARCHWIN*/, 0 , this.m_searchWin.Left, "", 1, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
				props.Create(20400, "SearchWinTop", 15086 /*IDH_FRAME_SEARCHWIN*/, 0 , this.m_searchWin.Top, "", 1, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
				props.Create(20500, "SearchWinWidth", 15087 /*IDH_FRAME_SEARCHWIN*/, 0 , this.m_searchWin.Width, "", 100, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
			}
		}

		/// <summary>
		/// This method is called to load the properties used by the results GUI
		/// </summary>
		/// <param name="results">the properties used by the GUI</param>
		public override void GetGUIResults(CMyProperties results)
		{

			results.RemoveAll();

			this.AddCommonResult(results, EVisionProps.VP_ANGLE);
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			SSupportVersions supVer = this.Sequence.CameraSupportedVersions;

			if (supVer.RC70) 
			{
				this.AddCommonResult(results, EVisionProps.VP_PASSED);
			}
		}

		/// <summary>
		/// This method returns the rectangle required for drawing a label
		/// </summary>
		/// <param name="result">The result to retrieve the label rectangle rectangle for</param>
		/// <returns>the drawing rectangle</returns>
		protected override Rectangle GetLabelRect(int result)
		{
			int yy;
			Rectangle ret;
			int x;
			Rectangle labelRect;

			labelRect = new Rectangle();

			// The label width is measured before result is shifted to 0-based, because GetLabel
			// expects the 1-based number.
			labelRect.Width = Sequence.GDI.TextWidth(this.GetLabel(result));
			labelRect.Height = Sequence.GDI.TextHeight;
			result = result - 1;

			x = Sequence.GDI.ToXScale(m_frameResults[result].OriginX);
			yy = Sequence.GDI.ToYScale(m_frameResults[result].OriginY);
			labelRect.X = x + 2;
			// Near the top edge the label goes below the origin; otherwise it sits above it.
			if ((yy < (Sequence.GDI.TextHeight + 2))) 
			{
				labelRect.Y = yy + 2;
			} 
			else 
			{
				labelRect.Y = yy - Sequence.GDI.TextHeight - 4;
			}

			ret = labelRect;

			return ret;
		}
	
		/// <summary>
		/// This method returns the rectangle required for drawing a label
		/// </summary>
		/// <returns>the drawing rectangle</returns>
		
		public override Rectangle GetLabelRect()
		{
			int yy;
			Rectangle ret;
			int x;
			Rectangle labelRect;

			labelRect = new Rectangle();

			labelRect.Width = Sequence.GDI.TextWidth(this.GetLabel());
			labelRect.Height = Sequence.GDI.TextHeight;
			x = Sequence.GDI.ToXScale(m_searchWin.X1);
			yy = Sequence.GDI.ToYScale(m_searchWin.Y1);
			labelRect.X = x + 2;
			if(yy < Sequence.GDI.TextHeight + 2)
			{
				labelRect.Y = yy + 2;
			}
			else
			{
				labelRect.Y = yy - Sequence.GDI.TextHeight - 4;
			}

			ret = labelRect;
			return ret;
		}

		/// <summary>
		/// the initialize sets up the rectangle for selection
		/// </summary>
		public override int Initialize()
		{
            int ret = 0;

            this.AllocResults(1);

			return ret;
		}

		/// <summary>
		/// This method loads variables from the registry
		/// </summary>
		/// <param name="wb">the registry </param>
		[return: MarshalAs(UnmanagedType.U1)] 
		public override bool Load(beldaNor.CWBCommon wb)
		{
            bool ret;

			bool success = base.Load(wb);
			// Settings are keyed per sequence and step number, so a step renumbered after saving
			// reads another step's values. Values are written straight to the fields, with no VSet
			// and no window update.
			string key = string.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);
			
			this.m_originAngleEnabled = wb.EnvGetValue(key + "OriginAngleEnabled", false);
			this.m_originPntObjResult = wb.EnvGetValue(key + "OriginPntObjResult", 1);
			this.m_originStep = wb.EnvGetValue(key + "OriginPoint", 0);
			this.m_yAxisPntObjResult = wb.EnvGetValue(key + "YAxisPntObjResult", 1);
			this.m_yAxisStep = wb.EnvGetValue(key + "YAxisPoint", 0);

			ret = success;

			return ret;
		}

		/// <summary>
		/// This method saves variables to the registry, the keys Load reads.
		/// </summary>
		/// <param name="wb">the registry </param>
		[return: MarshalAs(UnmanagedType.U1)] 
		public override bool Save(beldaNor.CWBCommon wb)
		{
			bool success = base.Save(wb);
			string key = string.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);

			wb.EnvSetValue(key + "OriginAngleEnabled", this.m_originAngleEnabled);
			wb.EnvSetValue(key + "OriginPntObjResult", this.m_originPntObjResult);
			wb.EnvSetValue(key + "OriginPoint", this.m_originStep);
			wb.EnvSetValue(key + "YAxisPntObjResult", this.m_yAxisPntObjResult);
			wb.EnvSetValue(key + "YAxisPoint", this.m_yAxisStep);
			return success;
		}

		/// <summary>
		/// This method parses the string containing the result and sets the approriate variables.
		/// </summary>
		/// <param name="index">used to iterate into the data</param>
		/// <param name="dataLines">the data string</param>
		/// <remarks>called by the ReadTestRun method in CVisionPro</remarks>
		public override int ReadResultData(ref int index, string[] dataLines)
        {
            string[] ptxtNumArray;
            int i;
            bool runWinSet = false;
            string txt;

            // The run window starts as the design window, so a run with no found frame keeps the
            // design position.
            m_runSearchWin.Copy(m_searchWin);
            SSupportVersions supVer = Sequence.CameraSupportedVersions;
            // Cameras without RC70 support use the older one-line format: caption, found, angle,
            // four coordinates, pass color and graphics. Only that format stores an angle for an
            // unfound result.
            if (!supVer.RC70)
            {
                // older format: a single result on one line
                m_numOfResults = 1;
                AllocResults(1);
                txt = dataLines[index];
                index++;
                ptxtNumArray = txt.Split(new char[] { ',' });
                m_runCaption = ptxtNumArray[0];
                m_results[0].Found = ptxtNumArray[1] != "0";
                m_results[0].Angle = double.Parse(ptxtNumArray[2], CultureInfo.InvariantCulture);
                m_frameResults[0].OriginX = int.Parse(ptxtNumArray[3]);
                m_frameResults[0].OriginY = int.Parse(ptxtNumArray[4]);
                m_frameResults[0].YAxisX = int.Parse(ptxtNumArray[5]);
                m_frameResults[0].YAxisY = int.Parse(ptxtNumArray[6]);
                if (m_results[0].Found)
                {
                    m_runSearchWin.X1 = m_frameResults[0].OriginX;
                    m_runSearchWin.Y1 = m_frameResults[0].OriginY;
                    m_runSearchWin.X2 = m_frameResults[0].YAxisX;
                    m_runSearchWin.Y2 = m_frameResults[0].YAxisY;
                }
                ParseRunPassColor(ptxtNumArray[7]);
                m_runGraphics = (EGraphics)int.Parse(ptxtNumArray[8]);
                m_runLabelBackColor = m_labelBackColor;
                m_runFailColor = m_failColor;
                m_passed = m_results[0].Found;
            }
            else
            {
                txt = dataLines[index];
                index++;
                ptxtNumArray = txt.Split(new char[] { ',' });
                m_runCaption = ptxtNumArray[0];
                // The newer format has a header with the result count and run settings, then one
                // line per result. Coordinates are read only for found results, and unfound slots
                // stay zero.
                m_numOfResults = int.Parse(ptxtNumArray[1]);
                m_runPassColor = beldaNor.Utils.ParseColorName(ptxtNumArray[2]);
                m_runFailColor = beldaNor.Utils.ParseColorName(ptxtNumArray[3]);
                m_runLabelBackColor = beldaNor.Utils.ParseColorName(ptxtNumArray[4]);
                m_runGraphics = (EGraphics)int.Parse(ptxtNumArray[5]);
                m_passed = ptxtNumArray[6] == "1";
                m_runOriginStep = int.Parse(ptxtNumArray[7]);
                m_runOriginPntObjResult = int.Parse(ptxtNumArray[8]);
                m_runOriginAngleEnabled = ptxtNumArray[9] == "1";
                m_runYAxisStep = int.Parse(ptxtNumArray[10]);
                m_runYAxisPntObjResult = int.Parse(ptxtNumArray[11]);

                AllocResults(m_numOfResults);
                m_numberFound = 0;
                for (i = 0; i < m_numOfResults; i++)
                {
                    txt = dataLines[index];
                    index++;
                    ptxtNumArray = txt.Split(new char[] { ',' });
                    m_results[i].Found = ptxtNumArray[0] != "0";
                    if (m_results[i].Found)
                    {
                        m_results[i].Angle = double.Parse(ptxtNumArray[1], CultureInfo.InvariantCulture);
                        m_frameResults[i].OriginX = int.Parse(ptxtNumArray[2]);
                        m_frameResults[i].OriginY = int.Parse(ptxtNumArray[3]);
                        m_frameResults[i].YAxisX = int.Parse(ptxtNumArray[4]);
                        m_frameResults[i].YAxisY = int.Parse(ptxtNumArray[5]);
                        // The first found result becomes the drawn window, matching what Run does.
                        if (!runWinSet)
                        {
                            m_runSearchWin.X1 = m_frameResults[i].OriginX;
                            m_runSearchWin.Y1 = m_frameResults[i].OriginY;
                            m_runSearchWin.X2 = m_frameResults[i].YAxisX;
                            m_runSearchWin.Y2 = m_frameResults[i].YAxisY;
                            runWinSet = true;
                        }

                        m_numberFound = m_numberFound + 1;
                    }
                }
            }
            // The loaded run window replaces the design window, just as Run overwrites it.
            m_searchWin.Copy(m_runSearchWin);
            if (!m_enabled)
            {
                Mode = EMode.Design;
            }
            else if ((Sequence.AbortStep > 0) && (StepNumber > Sequence.AbortStep))
            {
                Mode = EMode.Aborted;
            }
            else
            {
                Mode = EMode.Run;
            }

            m_hasResults = true;

            i = 0;
            return i;
        }

		/// <summary>
		/// the run method is called when CVP_Run is called
		/// </summary>
		public override int Run()
        {
            int ret = 0;
            int id;

            CVisionObject mOriginObj = null;
            CVisionObject mYAxisObj = null;
            double angle = 0.0;
            int ox = 0, oy = 0, yx = 0, yy = 0;
            int mFrameIdx;
            int originArrayStart = 1, originArrayEnd = 1;
            bool loopNoOrigin;
            bool isAngleCalculated = false;
            //
            int indicScale;
            //
            indicScale = (int)Sequence.DrawIndicatorScale;

            //
            // initializing the original and end rect.
            Mode = EMode.Run;
            // The settings in force for this run are copied so they can be written with the
            // results and restored by ReadResultData. HasMultipleSearch reads these copies, not
            // the live settings.
            m_runOriginAngleEnabled = this.m_originAngleEnabled;
            m_runOriginPntObjResult = this.m_originPntObjResult;
            m_runOriginStep = this.m_originStep;
            m_runYAxisPntObjResult = this.m_yAxisPntObjResult;
            m_runYAxisStep = this.m_yAxisStep;

            //
            // getting the origin point object if user selected.
            if(m_originStep > 0)
            {
                mOriginObj = this.Sequence[m_originStep];

                // checking for multiple found objects.
                originArrayStart = (m_originPntObjResult>0) ? m_originPntObjResult : 1;
                if(m_originPntObjResult > 0)
                {
                    // is a single result.
                    m_numOfResults = 1;
                    originArrayEnd = m_originPntObjResult;
                }
                else
                {
                    // is a multiple result.
                    m_numOfResults = Math.Min(mOriginObj.NumOfResults, CVFrame.FRAME_MAX_NUMBERTOFIND);
                    originArrayEnd = m_numOfResults;
                }
            }
            //
            // getting the Y-axis point object.
            if(m_yAxisStep > 0)
            {
                mYAxisObj = this.Sequence[m_yAxisStep];
            }

            //
            // if this frame has a sreen point.
            if(m_originStep==0)
            {
                // A screen origin always yields exactly one result, whatever the result index
                // settings say.
                originArrayEnd=originArrayStart=1;
                m_numOfResults=1;
            }

            //
            // allocating frame results.
            this.AllocResults(m_numOfResults);

            // 
            // checking for a loop stop flag.
            if(!Sequence.Aborted)
            {
                //
                // looping throug the origins.
                mFrameIdx = 0;
                loopNoOrigin = false;
                for (id= originArrayStart;id<=originArrayEnd;id++, mFrameIdx++)
                {
                    isAngleCalculated = false;

                    // checking the origin flag.
                    if(m_originStep > 0)
                    {
                        // getting the complete rect.
                        double rW = m_searchWin.Width;
                        double rH = m_searchWin.Height;

                        // checking is found.
                        if(id > mOriginObj.NumOfResults || !mOriginObj.get_Found(id))
                        {
                            // origin not found, skip this result.
                            continue;
                        }

                        // getting the pixel values.
                        ox = (int)((mOriginObj.get_PixelX(id)>0) ? (mOriginObj.get_PixelX(id)+ 0.5) : (mOriginObj.get_PixelX(id) - 0.5));
                        oy = (int)((mOriginObj.get_PixelY(id)>0) ? (mOriginObj.get_PixelY(id)+ 0.5) : (mOriginObj.get_PixelY(id) - 0.5));    
                        
                        //
                        // if no y axis object selected.
                        if (m_yAxisStep == 0)
                        {
                            //
                            // if the angle enabled is checked.
                            if(m_originAngleEnabled)
                            {
                                // getting the angle of the origin.
                                angle = mOriginObj.get_Angle(id);
                                isAngleCalculated = true;

                                // calculating the radian angle
                                double rangle = mOriginObj.get_Angle(id) * Module1.db;
                                // setting the y coordinates.
                                yx = (int)((ox + Math.Sin(rangle)*100 * indicScale) > 0 ? (ox + Math.Sin(rangle) * 100 * indicScale + 0.5) : (ox + Math.Sin(rangle) * 100 * indicScale - 0.5));
                                yy = (int)((oy + Math.Cos(rangle)*100 * indicScale) > 0 ? (oy + Math.Cos(rangle) * 100 * indicScale + 0.5) : (oy + Math.Cos(rangle) * 100 * indicScale - 0.5));
                            }
                            else
                            {
                                // setting the y coordinates.
                                yx = ox;
                                // With no y-axis step and no origin angle, the y-axis point sits
                                // straight below the origin. Example: indicScale 2 and oy 50 give
                                // yy = 250, which the angle formula below reads as 0 degrees.
                                yy = oy+ indicScale * 100;
                            }
                        }
                    }
                    else
                    {
                        // origin statio is empty, use screen coordinates.
                        ox = m_searchWin.X1; // get origin and yaxis from props flyout
                        oy = m_searchWin.Y1; // get origin and yaxis from props flyout
                    }
                   
                    //
                    // checking if there is a y axis object
                    if(m_originStep>0 && m_yAxisStep>0)
                    {
                        //
                        // if y object has result index.
                        int tmpRst = (m_yAxisPntObjResult > 0) ? m_yAxisPntObjResult : id;
                        //
                        // checking for y-result index.
                        if(tmpRst <= mYAxisObj.NumOfResults 
                            && mYAxisObj.get_Found(tmpRst) )
                        {
                            // calculating the coordinated.
                            yx = (int)((mYAxisObj.get_PixelX(tmpRst)>0) ? (mYAxisObj.get_PixelX(tmpRst) + 0.5) : (mYAxisObj.get_PixelX(tmpRst) - 0.5));
                            yy = (int)((mYAxisObj.get_PixelY(tmpRst)>0) ? (mYAxisObj.get_PixelY(tmpRst) + 0.5) : (mYAxisObj.get_PixelY(tmpRst) - 0.5));
                        }
                        else
                        {
                            // the reslt index is not found.
                            continue;
                        }
                    }
                    else if(m_originStep==0)
                    {
                        // no object found flyout route
                        yx = m_searchWin.X2;
                        yy = m_searchWin.Y2;
                    }

                    //
                    // getting the angle
                    if(!isAngleCalculated)
                    {
                        // Image y grows downward, so oy-yy flips the sign to a math-style y.
                        // Adding 90 makes a y-axis point straight above the origin read 0 degrees.
                        // Example: origin (100,200), y-axis point (100,100) gives Atan2(100,0) =
                        // 90 degrees, plus 90 = 180. A point straight below the origin gives -90 +
                        // 90 = 0. The result is then wrapped into the range [0, 360).
                        angle = Math.Atan2((double)(oy-yy)
                            , (double)(yx-ox))*Module1.da + 90.0;

                        // Values within 0.0001 of zero are snapped to exactly 0, so rounding noise
                        // near zero is not stored as a tiny negative and wrapped to almost 360.
                        if (Math.Abs(angle) < 0.0001)
                        {
                            angle = 0;
                        }
                        else if (angle < 0)
                        {
                            angle = angle + 360;
                        }
                        else if (angle >= 360)
                        {
                            angle = angle - 360;
                        }
                    }

                    //
                    // setting the results.
                    m_frameResults[mFrameIdx].OriginX = ox;
                    m_frameResults[mFrameIdx].OriginY = oy;
                    m_frameResults[mFrameIdx].YAxisX = yx;
                    m_frameResults[mFrameIdx].YAxisY = yy;
                    
                    m_results[mFrameIdx].Found = true;
                    m_results[mFrameIdx].Angle = angle;
                    
                    //
                    // setting the position values for drawing frame from and to.
                    if(!loopNoOrigin)
                    {
                        // The search window is overwritten with run coordinates. A screen-point
                        // frame writes back the same values it read.
                        m_searchWin.X1 = ox;
                        m_searchWin.Y1 = oy;
                        m_searchWin.X2 = yx;
                        m_searchWin.Y2 = yy;

                        loopNoOrigin = true;
                    }
                    

                } // end loop for line search.
            }

            // something for the graphics.
            Mode =  EMode.Run;
            
            UpdateResults();

            return ret;

        }


        /// <summary>
        /// This method is used to set the vector origin, start, and end approprietly based on the origin and y points
        /// </summary>
        /// <remarks>called at the start of the runtest</remarks>

        public override void SetFrameVector()
        {
        }

		/// <summary>
		/// This method formats a data line to be used for saving the result to a file.
		/// </summary>
		/// <param name="index">used to iterate into the data array</param>
		/// <param name="dataLines">the data lines being written</param>
		/// <remarks>Called by WriteTestRun method in CVisionPro</remarks>
		public override int WriteResultData(ref int index, string[] dataLines)
		{
			int ret = 0;
			int i;
			
			//----------------------------------1st Line

			dataLines[index] = m_runCaption + "," +
				m_numOfResults.ToString() + "," +
				m_runPassColor.Name + "," +
				m_runFailColor.Name + "," +
				m_runLabelBackColor.Name + "," +
                ((int)m_runGraphics).ToString() + "," +
				(m_passed ? 1 : 0).ToString() + "," +
				m_runOriginStep.ToString() + "," +
				m_runOriginPntObjResult.ToString() + "," +
				(m_runOriginAngleEnabled ? 1 : 0).ToString() + "," +
				m_runYAxisStep.ToString() + "," +
				m_runYAxisPntObjResult.ToString() + "\n";
			index++;

			// One line per result slot, including unfound ones, so the header count matches the
			// lines ReadResultData consumes. Unfound lines still carry their zeros even though the
			// reader ignores them.
			for(i=0;i<m_numOfResults;i++)
			{
				dataLines[index] = ((m_results[i].Found) ? 1 : 0).ToString() + "," +
					m_results[i].Angle.ToString(CultureInfo.InvariantCulture) + "," +
					m_frameResults[i].OriginX + "," +
					m_frameResults[i].OriginY + "," +
					m_frameResults[i].YAxisX + "," +
					m_frameResults[i].YAxisY + "\n";
				index++;
			}

			return ret;
		}
	}
}
