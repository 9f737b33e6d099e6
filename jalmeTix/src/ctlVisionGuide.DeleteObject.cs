/*
 * Removes the selected object from the current vision sequence, keeps the step references held by
 * the remaining objects consistent, and then refreshes the editor. It also holds helpers that
 * enable or lock property-grid rows and toolbar commands, open a color picker over a property
 * grid, read the selected sequence or calibration from their combo boxes, and set up captions,
 * fonts and grids. Objects are addressed by one-based step numbers. DeleteObject therefore clears
 * references that point at the deleted step and lowers references above it, and only then calls
 * the sequence's own delete. After deletion it reloads the object list and step grid and calls
 * EnableVisButtons, which drives toolbar tools through EnableUserCmd.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PropGrid70;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

using beldaNor;

namespace jalmeTix
{
	public partial class ctlVisionGuide : ctlVisionGuideBase
	{
		/// <summary>
		/// Deletes the object shown in cmbObj, optionally after a Yes/No prompt. Each object that
		/// refers to the deleted step loses that reference, which is set to 0, usually with a
		/// warning box. Each reference above that step drops by one so it still names the same
		/// object once the list closes up. Example: in a five-step sequence, deleting step 3 turns
		/// a reference to 5 into 4 and a reference to 3 into 0, and leaves a reference to 2 alone.
		/// </summary>
		private void DeleteObject(bool askConfirmation)
		{
			int m;
			string strMsg;
			jalmeTix.CVisionObject obj = null;
			strMsg = null;
			int ii;
			// An empty list has no selection to delete, so nothing happens.
			if (this.cmbObj.Items.Count == 0)
			{
				return;
			}
			// SelectedIndex is zero-based; adding one gives the one-based step number that the
			// sequence indexer and all step references use.
			m = this.cmbObj.SelectedIndex + 1;
			obj = this.Vision.CurrentSequence[m];
			if (askConfirmation)
			{
				strMsg = string.Format(beldaNor.CCaptions.GetCaption(1144), obj.GetObjectTypeName(), obj.Name);
				System.Windows.Forms.DialogResult dr = beldaNor.Utils.MsgBox(strMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				// Only an explicit No cancels; the message box offers just Yes and No.
				if (dr == DialogResult.No)
				{
					return;
				}
			}
			// When a frame is deleted, each object placed in it (FrameStep equal to m) gets a
			// warning and is detached by setting FrameStep to 0. FrameStep values above m are
			// lowered only after the deletion, in the final loop.
			if (obj.ObjectType == EObjectTypes.V_FRAME)
			{
				ii = 1;
				while (ii <= this.Vision.CurrentSequence.Objects.Count)
				{
					jalmeTix.CVisionObject obj2 = this.Vision.CurrentSequence[ii];
					if (obj2.FrameStep == m)
					{
						strMsg = string.Format(beldaNor.CCaptions.GetCaption(1145), obj2.Name, obj.Name);
						beldaNor.Utils.MsgBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						this.Vision.CurrentSequence[ii].FrameStep = 0;
					}
					ii++;
				}
			}
			// The active object on the picture is deactivated and painting is suppressed through
			// NoPaint while references are rewritten. NoPaint is set back to false near the end,
			// after the lists are reloaded.
			this.picVision.Mouse.DeactivateObject();
			this.Vision.NoPaint = true;
			// Walks every object, including the one being deleted, and rewrites its references
			// through several independent switches, each keyed on the object type shifted by a
			// fixed offset.
			for (ii = 1; ii <= this.Vision.CurrentSequence.Objects.Count; ii++)
			{
				int step = 0;
				int angleStep;
				jalmeTix.CVisionObject currObj;
				currObj = this.Vision.CurrentSequence[ii];
				EObjectTypes eOT = currObj.ObjectType;
				angleStep = 0;
				EObjectTypes modelCheckType = eOT;
				// The switch value is the type minus one, so a case label matches an object whose
				// type value is one above the label's name. Only the first group of labels touches
				// ModelStep: a value equal to m clears it, and a value greater than m is
				// decremented.
				switch (modelCheckType - 1)
				{
					case EObjectTypes.None:
					case EObjectTypes.V_EDGE:
					case EObjectTypes.V_CODE:
					case EObjectTypes.V_CAL:
						if (currObj.ModelStep == m)
						{
							currObj.ModelStep = 0;
						}
						else if (currObj.ModelStep > m)
						{
							currObj.ModelStep = currObj.ModelStep - 1;
						}
						break;
										
					case EObjectTypes.V_CORR:
					
						break;						
						
					case EObjectTypes.V_BLOB:
					
						break;
						
						
					case EObjectTypes.V_POLAR:
					
						break;
						
					case EObjectTypes.V_LINE:
					
						break;
						
					case EObjectTypes.V_POINT:
					
						break;
						
					case EObjectTypes.V_FRAME:
					
						break;
						
					case EObjectTypes.V_IMAGEOP:
					
						break;
						
					case EObjectTypes.V_OCR:
					
						break;
						
					case EObjectTypes.V_GEO:
					
						break;
						
					case EObjectTypes.V_SEQ:
					
						break;
						
				}
				EObjectTypes centerType;
				centerType = eOT;
				// Uses the same one-below offset as the ModelStep switch. The large first group
				// adjusts CenterPointStep; the group labelled V_LINE and V_FRAME adjusts AngleStep
				// instead.
				centerType = (EObjectTypes)(centerType - 1);
				switch (centerType)
				{
					case EObjectTypes.None:
					case EObjectTypes.V_CODE:
					case EObjectTypes.V_CAL:
					case EObjectTypes.V_COLORMATCH:
					case EObjectTypes.V_LINEFINDER:
					case EObjectTypes.V_ARCFINDER:
					case EObjectTypes.V_BOXFINDER:
					case EObjectTypes.V_CORNERFINDER:
					case EObjectTypes.V_LINEINSPECTOR:
					case EObjectTypes.V_ARCINSPECTOR:
					case EObjectTypes.V_IMAGEOP:
					
					case EObjectTypes.V_EDGE:
					
					case EObjectTypes.V_BLOB:
					
					case EObjectTypes.V_CORR:
					
						if (currObj.CenterPointStep == m)
						{
							// The warning is skipped only for an edge object whose search type is
							// Line; the reference is cleared either way.
							if ((currObj.ObjectType != EObjectTypes.V_EDGE) || (currObj.SearchType != jalmeTix.CVisionObject.ESearchType.Line))
							{
								strMsg = string.Format(beldaNor.CCaptions.GetCaption(1146), currObj.Name, obj.Name);
								beldaNor.Utils.MsgBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
							currObj.CenterPointStep = 0;
						}
						else if (currObj.CenterPointStep > m)
						{
							currObj.CenterPointStep = currObj.CenterPointStep - 1;
						}
						
						break;
						
						
					case EObjectTypes.V_POLAR:
					
						break;
						
					case EObjectTypes.V_LINE:
					case EObjectTypes.V_FRAME:
						
						angleStep = currObj.AngleStep;
						if (angleStep == m)
						{
							object[] par;
							// The warning gets five arguments: this object's type name, its name,
							// the deleted object's name, the property name and the text "Screen".
							par = new object[]{currObj.GetObjectTypeName(), currObj.Name, obj.Name, "AngleObject", "Screen"};
							strMsg = string.Format(beldaNor.CCaptions.GetCaption(1147), par);
							beldaNor.Utils.MsgBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							currObj.AngleStep = 0;
						}
						else if (angleStep > m)
						{
							currObj.AngleStep = currObj.AngleStep - 1;
						}
						break;
						
					case EObjectTypes.V_POINT:
					
						break;
						
					case EObjectTypes.V_OCR:
					
						break;
						
					case EObjectTypes.V_GEO:
					
						break;
						
					case EObjectTypes.V_SEQ:
					
						break;
						
					case EObjectTypes.V_DEFECTFINDER:
						break;
						
				}
				// Third pass, with a minus-three offset. For a handful of types it picks a tool
				// label, the names of the two reference properties, and the two referenced steps
				// (stored in step and angleStep). It then compares both against m. The inner
				// switches repeat the same offset, so their labels line up with the outer group.
				string tool = null;
				string lineOrOrigin = null;
				string startOrVector = null;
				EObjectTypes refType;
				refType = eOT;
				refType = (EObjectTypes)(refType - 3);
				switch (refType)
				{
					case EObjectTypes.None:
					case EObjectTypes.V_BLOB:
					case EObjectTypes.V_POLAR:
					case EObjectTypes.V_LINEFINDER:
					case EObjectTypes.V_ARCFINDER:
						// targetType goes into the warning; it stays "Screen" unless a branch
						// below sets "None" for references that name a line or arc object.
						string targetType;
						targetType = "Screen";
						EObjectTypes toolType;
						toolType = eOT;
						toolType = (EObjectTypes)(toolType - 3);
						switch (toolType)
						{
							case EObjectTypes.None:
							
								tool = "EDGE";
								lineOrOrigin = "StartPointObject";
								startOrVector = "EndPointObject";
								step = currObj.StartStep;
								angleStep = currObj.EndStep;
								break;
								
							case EObjectTypes.V_CORR:
							
								break;
								
							case EObjectTypes.V_BLOB:
							
								tool = "LINE";
								lineOrOrigin = "StartPointObject";
								startOrVector = "EndPointObject";
								step = currObj.StartStep;
								angleStep = currObj.EndStep;
								break;
								
							case EObjectTypes.V_EDGE:
							
								break;
								
							case EObjectTypes.V_POLAR:
							
								tool = "FRAME";
								lineOrOrigin = "OriginPoint";
								startOrVector = "YAxisPoint";
								// The casts here and in the matching branches below throw
								// InvalidCastException if the object is not a CVFrame.
								step = ((jalmeTix.CVFrame)currObj).OriginStep;
								angleStep = ((jalmeTix.CVFrame)currObj).YAxisStep;
								break;
								
							case EObjectTypes.V_LINE:
							
								break;
								
							case EObjectTypes.V_POINT:
							
								break;
								
							case EObjectTypes.V_FRAME:
							
								break;
								
							case EObjectTypes.V_IMAGEOP:
							
								break;
								
							case EObjectTypes.V_OCR:
							
								break;
								
							case EObjectTypes.V_CODE:
							
								break;
								
							case EObjectTypes.V_GEO:
							
								break;
								
							case EObjectTypes.V_SEQ:
							
								break;
								
							case EObjectTypes.V_CAL:
							
								break;
								
							case EObjectTypes.V_COLORMATCH:
							
								break;
								
							case EObjectTypes.V_LINEFINDER:
							
								tool = "LINE INSPECTOR";
								// A line inspector refers either to a line object (LineStep above
								// 0) or to two points. The later reset and shift switches test
								// LineStep again, so they touch the same field chosen here.
								step = ((jalmeTix.CLineInspector)currObj).LineStep;
								if (step > 0)
								{
									lineOrOrigin = "LineObject";
									targetType = "None";
								}
								else
								{
									lineOrOrigin = "StartPointObject";
									startOrVector = "EndPointObject";
									step = currObj.StartStep;
									angleStep = currObj.EndStep;
								}
								break;
								
							case EObjectTypes.V_ARCFINDER:
							
								tool = "ARC INSPECTOR";
								step = ((jalmeTix.CArcInspector)currObj).ArcStep;
								lineOrOrigin = "ArcObject";
								targetType = "None";
								break;
								
						}
						// step holds whichever start-side reference this type uses. If it equals
						// m, the code warns (except for an edge searching for an Arc) and clears
						// that reference; if it is greater than m, the same field is decremented.
						if (step == m)
						{
							if ((currObj.ObjectType != EObjectTypes.V_EDGE) || (currObj.SearchType != jalmeTix.CVisionObject.ESearchType.Arc))
							{
								object[] par2;
								par2 = new object[]{tool, currObj.Name, obj.Name, lineOrOrigin, targetType};
								strMsg = string.Format(beldaNor.CCaptions.GetCaption(1147), par2);
								beldaNor.Utils.MsgBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
							EObjectTypes startResetType;
							startResetType = eOT;
							startResetType = (EObjectTypes)(startResetType - 3);
							switch (startResetType)
							{
								case EObjectTypes.None:
								
								case EObjectTypes.V_BLOB:
								
									currObj.StartStep = 0;
									// Clearing the start reference also resets StartPointType to
									// Point.
									currObj.StartPointType = jalmeTix.CVisionObject.ELinePointType.Point;
									break;
									
								case EObjectTypes.V_CORR:
								
									break;
									
								case EObjectTypes.V_EDGE:
								
									break;
									
								// For frames, OriginPntObjResult is set to 1 along with clearing
								// OriginStep.
								case EObjectTypes.V_POLAR:
								
									((jalmeTix.CVFrame)currObj).OriginStep = 0;
									((jalmeTix.CVFrame)currObj).OriginPntObjResult = 1;
									break;
									
								case EObjectTypes.V_LINE:
								
									break;
									
								case EObjectTypes.V_POINT:
								
									break;
									
								case EObjectTypes.V_FRAME:
								
									break;
									
								case EObjectTypes.V_IMAGEOP:
								
									break;
									
								case EObjectTypes.V_OCR:
								
									break;
									
								case EObjectTypes.V_CODE:
								
									break;
									
								case EObjectTypes.V_GEO:
								
									break;
									
								case EObjectTypes.V_SEQ:
								
									break;
									
								case EObjectTypes.V_CAL:
								
									break;
									
								case EObjectTypes.V_COLORMATCH:
								
									break;
									
								case EObjectTypes.V_LINEFINDER:
								
									if (((jalmeTix.CLineInspector)currObj).LineStep > 0)
									{
										((jalmeTix.CLineInspector)currObj).LineStep = 0;
									}
									else
									{
										currObj.StartStep = 0;
										currObj.StartPointType = jalmeTix.CVisionObject.ELinePointType.Point;
									}
									break;
									
								case EObjectTypes.V_ARCFINDER:
								
									((jalmeTix.CArcInspector)currObj).ArcStep = 0;
									break;
									
							}
						}
						else if (step > m)
						{
							EObjectTypes startShiftType;
							startShiftType = eOT;
							startShiftType = (EObjectTypes)(startShiftType - 3);
							switch (startShiftType)
							{
								case EObjectTypes.None:
								case EObjectTypes.V_BLOB:
									currObj.StartStep = currObj.StartStep - 1;
									break;
									
								case EObjectTypes.V_CORR:
								
									break;
									
								case EObjectTypes.V_EDGE:
								
									break;
									
								case EObjectTypes.V_POLAR:
									((jalmeTix.CVFrame)currObj).OriginStep = ((jalmeTix.CVFrame)currObj).OriginStep - 1;
									break;
									
								case EObjectTypes.V_LINE:
									break;
									
								case EObjectTypes.V_POINT:
									break;
									
								case EObjectTypes.V_FRAME:
									break;
									
								case EObjectTypes.V_IMAGEOP:
									break;
									
								case EObjectTypes.V_OCR:
									break;
									
								case EObjectTypes.V_CODE:
									break;
									
								case EObjectTypes.V_GEO:
									break;
									
								case EObjectTypes.V_SEQ:
									break;
									
								case EObjectTypes.V_CAL:
									break;
									
								case EObjectTypes.V_COLORMATCH:
									break;
									
								case EObjectTypes.V_LINEFINDER:
									if (((jalmeTix.CLineInspector)currObj).LineStep > 0)
									{
										((jalmeTix.CLineInspector)currObj).LineStep = ((jalmeTix.CLineInspector)currObj).LineStep - 1;
									}
									else
									{
										currObj.StartStep = currObj.StartStep - 1;
									}
									break;
									
								case EObjectTypes.V_ARCFINDER:
									((jalmeTix.CArcInspector)currObj).ArcStep = ((jalmeTix.CArcInspector)currObj).ArcStep - 1;
									
									break;
									
							}
						}
						// Same handling for the end-side reference held in angleStep: EndStep, or
						// YAxisStep for frames. This warning uses startOrVector as the property
						// name and always passes "Screen".
						if (angleStep == m)
						{
							if ((currObj.ObjectType != EObjectTypes.V_EDGE) || (currObj.SearchType != jalmeTix.CVisionObject.ESearchType.Arc))
							{
								object[] par3;
								par3 = new object[]{tool, currObj.Name, obj.Name, startOrVector, "Screen"};
								strMsg = string.Format(beldaNor.CCaptions.GetCaption(1147), par3);
								beldaNor.Utils.MsgBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
							EObjectTypes endResetType;
							endResetType = eOT;
							endResetType = (EObjectTypes)(endResetType - 3);
							switch (endResetType)
							{
								case EObjectTypes.None:
								
								case EObjectTypes.V_BLOB:
								
								case EObjectTypes.V_LINEFINDER:
								
									// EndStep is cleared and EndPointType reset to Point; the
									// line-finder label is part of this group.
									currObj.EndStep = 0;
									currObj.EndPointType = jalmeTix.CVisionObject.ELinePointType.Point;
									break;
									
								case EObjectTypes.V_CORR:
								
									break;
									
								case EObjectTypes.V_EDGE:
								
									break;
									
								case EObjectTypes.V_POLAR:
								
									((jalmeTix.CVFrame)currObj).YAxisStep = 0;
									((jalmeTix.CVFrame)currObj).OriginPntObjResult = 1;
									break;
									
								case EObjectTypes.V_LINE:
								
									break;
									
								case EObjectTypes.V_POINT:
								
									break;
									
								case EObjectTypes.V_FRAME:
								
									break;
									
								case EObjectTypes.V_IMAGEOP:
								
									break;
									
								case EObjectTypes.V_OCR:
								
									break;
									
								case EObjectTypes.V_CODE:
								
									break;
									
								case EObjectTypes.V_GEO:
								
									break;
									
								case EObjectTypes.V_SEQ:
								
									break;
									
								case EObjectTypes.V_CAL:
								
									break;
									
								case EObjectTypes.V_COLORMATCH:
								
									break;
									
							}
						}
						else if (angleStep > m)
						{
							EObjectTypes endShiftType;
							endShiftType = eOT;
							endShiftType = (EObjectTypes)(endShiftType - 3);
							switch (endShiftType)
							{
								case EObjectTypes.None:
								case EObjectTypes.V_BLOB:
								case EObjectTypes.V_LINEFINDER:
									currObj.EndStep = currObj.EndStep - 1;
									break;
									
								case EObjectTypes.V_CORR:
								
									break;
									
								case EObjectTypes.V_EDGE:
								
									break;
									
								case EObjectTypes.V_POLAR:
									((jalmeTix.CVFrame)currObj).YAxisStep = ((jalmeTix.CVFrame)currObj).YAxisStep - 1;
									break;
									
								case EObjectTypes.V_LINE:
									break;
									
								case EObjectTypes.V_POINT:
									break;
									
								case EObjectTypes.V_FRAME:
									break;
									
								case EObjectTypes.V_IMAGEOP:
									break;
									
								case EObjectTypes.V_OCR:
									break;
									
								case EObjectTypes.V_CODE:
									break;
									
								case EObjectTypes.V_GEO:
									break;
									
								case EObjectTypes.V_SEQ:
									break;
									
								case EObjectTypes.V_CAL:
									break;
									
								case EObjectTypes.V_COLORMATCH:
									break;
									
							}
						}
						break;						
						
					case EObjectTypes.V_CORR:
					
						break;
						
					case EObjectTypes.V_EDGE:
					
						// Objects reaching this label are cast to CVPoint; besides CenterPointStep
						// they hold two line references.
						jalmeTix.CVPoint point;
						point = (jalmeTix.CVPoint)currObj;
						if (currObj.CenterPointStep == m)
						{
							strMsg = string.Format(beldaNor.CCaptions.GetCaption(1146), currObj.Name, obj.Name);
							beldaNor.Utils.MsgBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							currObj.CenterPointStep = 0;
						}
						else if (currObj.CenterPointStep > m)
						{
							currObj.CenterPointStep = currObj.CenterPointStep - 1;
						}
						// If LineStep1 was deleted, it is cleared, LineStep2 is still shifted
						// down, and the point falls back to the Screen type. If LineStep2 was
						// deleted, only it is cleared. Otherwise both are lowered when above m.
						// Example: m=2, LineStep1=2 and LineStep2=4 give 0 and 3, with PointType
						// Screen.
						if (point.LineStep1 == m)
						{
							strMsg = string.Format(beldaNor.CCaptions.GetCaption(1148), currObj.Name, obj.Name, "LineObject1");
							beldaNor.Utils.MsgBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							point.LineStep1 = 0;
							if (point.LineStep2 > m)
							{
								point.LineStep2 = point.LineStep2 - 1;
							}
							point.PointType = jalmeTix.CVPoint.EPointType.Screen;
						}
						else if (point.LineStep2 == m)
						{
							strMsg = string.Format(beldaNor.CCaptions.GetCaption(1148), currObj.Name, obj.Name, "LineObject2");
							beldaNor.Utils.MsgBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							point.LineStep2 = 0;
							point.PointType = jalmeTix.CVPoint.EPointType.Screen;
						}
						else
						{
							if (point.LineStep1 > m)
							{
								point.LineStep1 = point.LineStep1 - 1;
							}
							if (point.LineStep2 > m)
							{
								point.LineStep2 = point.LineStep2 - 1;
							}
						}
						break;
						
					case EObjectTypes.V_LINE:
					
						break;
						
					case EObjectTypes.V_POINT:
					
						break;
						
					case EObjectTypes.V_FRAME:
					
						break;
						
					case EObjectTypes.V_IMAGEOP:
					
						break;
						
					case EObjectTypes.V_OCR:
					
						break;
						
					case EObjectTypes.V_CODE:
					
						break;
						
					case EObjectTypes.V_GEO:
					
						break;
						
					case EObjectTypes.V_SEQ:
					
						break;
						
					case EObjectTypes.V_CAL:
					
						break;
						
					case EObjectTypes.V_COLORMATCH:
					
						break;
						
				}
			}
			
			// The sequence removes step m only now, after every reference has been rewritten
			// against the old numbering.
			this.Vision.CurrentSequence.DeleteObject(m);
			// FrameStep references equal to m were already cleared before the deletion, so only
			// those above m remain to be lowered in this pass over the shortened list.
			for (ii = 1; ii <= this.Vision.CurrentSequence.Objects.Count; ii++)
			{
				jalmeTix.CVisionObject obj3 = this.Vision.CurrentSequence[ii];
				EObjectTypes eOT = obj3.ObjectType;
				EObjectTypes frameCheckType = eOT;
				// Uses the one-below offset again; every group except the V_POINT, V_OCR, V_GEO
				// and V_SEQ labels lowers FrameStep.
				switch (frameCheckType - 1)
				{
					case EObjectTypes.None:
					case EObjectTypes.V_CORR:
					case EObjectTypes.V_BLOB:
					case EObjectTypes.V_EDGE:
					case EObjectTypes.V_POLAR:
					case EObjectTypes.V_LINE:
					case EObjectTypes.V_FRAME:
					case EObjectTypes.V_IMAGEOP:
					case EObjectTypes.V_CODE:
					case EObjectTypes.V_CAL:
					case EObjectTypes.V_COLORMATCH:
					case EObjectTypes.V_LINEFINDER:
					case EObjectTypes.V_ARCFINDER:
					case EObjectTypes.V_DEFECTFINDER:
					case EObjectTypes.V_LINEINSPECTOR:
						if (obj3.FrameStep > m)
						{
							obj3.FrameStep = obj3.FrameStep - 1;
						}
						break;
						
						
					case EObjectTypes.V_POINT:
					
						break;
						
					case EObjectTypes.V_OCR:
					
						break;
						
					case EObjectTypes.V_GEO:
					
						break;
						
					case EObjectTypes.V_SEQ:
					
						break;
						
				}
			}
			int newIndex;
			// Picks the zero-based list index to reselect: the object that moved into the deleted
			// slot, or the new last object when the last step was deleted. Example: deleting step
			// 5 of 5 leaves 4 objects and gives 3, and deleting step 2 gives 1. Deleting the only
			// object gives -1.
			if (m > this.Vision.CurrentSequence.Objects.Count)
			{
				newIndex = this.Vision.CurrentSequence.Objects.Count - 1;
			}
			else
			{
				newIndex = m - 1;
			}
			// The redraw and UI reload run while NoPaint is still true; it is cleared only after
			// the buttons are updated.
			this.Vision.CurrentSequence.DrawDesign();
			this.LoadObjectList(newIndex);
			this.LoadStepGrid();
			this.EnableVisButtons(true);
			this.UpdateHistoButton();
			this.UpdateStatsButton();
			this.Vision.NoPaint = false;
			byte copyAvailable;
			if (this.m_copyObject != null)
			{
				copyAvailable = 1;
			}
			else
			{
				copyAvailable = 0;
			}
			// Listeners are told whether a copied object is still held in m_copyObject; the first
			// argument passes false.
			this.raise_ClipboardChanged(this, new ClipboardChangedEventArgs(false, copyAvailable != 0));
			// The sequence snapshot is taken after deletion and renumbering are complete, and then
			// a new video frame is flagged.
			this.Vision.CurrentSequence.Snapshot();
			this.picVision.NewVideoReady = true;
		}

		/// <summary>
		/// Shows a property row as editable or locked. The row is found by property code, and a
		/// code with no property returns silently. The property's Index serves both as the grid row
		/// and as the index into props. Enabling restores the property's own value style with a
		/// black name and dark blue value. Disabling locks the value, clears its changed flag and
		/// greys both texts. Colors are passed as OLE color values because the grid takes them as
		/// unsigned integers.
		/// </summary>
		private void EnableProperty(AxPropGrid70.AxPropGrid pg, jalmeTix.CVisProperties props, jalmeTix.EVisionProps propCode, bool enabled)
		{
			int ii;
			beldaNor.CMyProperty mp;
			mp = null;
			mp = props.GetPropertyByPropCode((int)propCode);
			if (mp == null)
			{
				return;
			}
			ii = mp.Index;
			if (enabled)
			{
				pg.set_ValueStyle(ii, (PropGrid70.pgValueStyle)props[ii].ValueStyle);
				System.Drawing.Color color1;
				System.Drawing.Color color2 = System.Drawing.Color.Black;
				pg.set_NameForeColor(ii, (uint)System.Drawing.ColorTranslator.ToOle(color2));
				color1 = System.Drawing.Color.DarkBlue;
				pg.set_ValueForeColor(ii, (uint)System.Drawing.ColorTranslator.ToOle(color1));
				return;
			}
			pg.set_ValueStyle(ii, PropGrid70.pgValueStyle.pgValueStyleLocked);
			pg.set_ValueChanged(ii, false);
			System.Drawing.Color color3;
			color3 = System.Drawing.Color.DimGray;
			pg.set_NameForeColor(ii, (uint)System.Drawing.ColorTranslator.ToOle(color3));
			System.Drawing.Color color4;
			color4 = System.Drawing.Color.DarkGray;
			pg.set_ValueForeColor(ii, (uint)System.Drawing.ColorTranslator.ToOle(color4));

		}

		/// <summary>
		/// Sets the enabled state of the toolbar tool with key cmd; the key must exist in the tools
		/// collection.
		/// </summary>
		private void EnableUserCmd(string cmd, bool enable)
		{
			this.tbarMgrVision.Tools[cmd].SharedProps.Enabled = enable;
		}

		/// <summary>
		/// Enables or disables the sequence editing commands. Run mode forces them off whatever the
		/// argument. The run, cycle and step controls also need the vision system not to be off
		/// line. Object-level commands (ShowCurrObject, DeleteObject, step) also need a current
		/// sequence with at least one object. enable is narrowed in place, so the lines after 895
		/// see the narrowed value.
		/// </summary>
		private void EnableVisButtons(bool enable)
		{
			bool cyclesEnabled;
			if (this.m_runMode)
			{
				enable = false;
			}
			this.EnableUserCmd("DeleteSequence", enable);
			this.EnableUserCmd("NewBlob", enable);
			this.EnableUserCmd("NewCorrelation", enable);
			this.EnableUserCmd("NewGeometric", enable);
			this.EnableUserCmd("NewEdge", enable);
			this.EnableUserCmd("NewImageOp", enable);
			this.EnableUserCmd("NewPolar", enable);
			this.EnableUserCmd("NewPoint", enable);
			this.EnableUserCmd("NewLine", enable);
			this.EnableUserCmd("NewFrame", enable);
			this.EnableUserCmd("NewCodeReader", enable);
			this.EnableUserCmd("NewOCR", enable);
			this.EnableUserCmd("NewColorMatch", enable);
			this.EnableUserCmd("NewLineFinder", enable);
			this.EnableUserCmd("NewArcFinder", enable);
			this.EnableUserCmd("NewDefectFinder", enable);
			this.EnableUserCmd("NewLineInspector", enable);
			this.EnableUserCmd("NewArcInspector", enable);
			this.EnableUserCmd("Freeze", enable);
			this.EnableUserCmd("Color", enable);
			if ((enable) && (!(this.Vision.OffLineMode)))
			{
				this.btnRunSequence.Enabled = enable;
			}
			else
			{
				this.btnRunSequence.Enabled = false;
			}
			if ((enable) && (!(this.Vision.OffLineMode)))
			{
				cyclesEnabled = enable;
			}
			else
			{
				cyclesEnabled = false;
			}
			this.txtCycles.Enabled = cyclesEnabled;
			if ((enable) && (!(this.Vision.OffLineMode)))
			{
				this.lblCycles.Enabled = enable;
			}
			else
			{
				this.lblCycles.Enabled = false;
			}
			if (enable)
			{
				if (this.Vision.CurrentSequence != null)
				{
					enable = this.Vision.CurrentSequence.Objects.Count > 0;
				}
				else
				{
					enable = false;
				}
			}
			this.EnableUserCmd("ShowCurrObject", enable);
			this.EnableUserCmd("DeleteObject", enable);
			if ((enable) && (!(this.Vision.OffLineMode)))
			{
				this.btnStep.Enabled = enable;
			}
			else
			{
				this.btnStep.Enabled = false;
			}
			// When object commands are allowed, UpdateShowObjectBtns sets the statistics,
			// histogram and graphics tools. Otherwise those tools and the teach and run-object
			// buttons are switched off here directly.
			if (enable)
			{
				this.UpdateShowObjectBtns();
			}
			else
			{
				this.EnableUserCmd("Statistics", enable);
				this.EnableUserCmd("Histogram", enable);
				this.EnableUserCmd("ForceGraphicsOn", enable);
				this.EnableUserCmd("ForceLabelsOff", enable);
				this.btnTeach.Enabled = false;
				this.btnRunObject.Enabled = false;
			}
		
		}

		/// <summary>
		/// Lets the user pick a color for the current property row. It places a zero-size
		/// UltraColorPicker on the grid, near its right edge and below the visible row. color is
		/// both the start value and, on success, the result. The method blocks, pumping messages
		/// every 10 ms until m_closeUp turns true; OnAfterCloseUp is attached to AfterCloseUp just
		/// before the dropdown opens. Custom colors are read from and written back to the shared
		/// Utils store. Any exception is shown in a message box and the method returns false.
		/// </summary>
		private bool GetColor(AxPropGrid70.AxPropGrid dgProps, ref System.Drawing.Color color)
		{
			Infragistics.Win.UltraWinEditors.UltraColorPicker picker;
			bool result;
			Exception exc;
			picker = null;
			result = true;
			exc = null;
			try
			{
				picker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
				picker.Parent = dgProps;
				picker.CustomColors = beldaNor.Utils.CustomColors;
				picker.Color = color;
				Size pickerSize;
				pickerSize = new System.Drawing.Size(0, 0);
				picker.Size = pickerSize;
				picker.Left = dgProps.Width - 20;
				picker.Top = (dgProps.VisibleRow + 1) * dgProps.RowHeight;
				picker.AfterCloseUp += new EventHandler(this.OnAfterCloseUp);
				// m_closeUp must be reset before DropDown, or a true value left from an earlier
				// call would end the wait loop at once.
				this.m_closeUp = false;
				picker.DropDown();
				do
				{
					beldaNor.Utils.MyDoEvents();
					System.Threading.Thread.Sleep(10);
				}
				while (!(this.m_closeUp));
				System.Drawing.Color pickedColor;
				pickedColor = picker.Color;
				color = pickedColor;
				beldaNor.Utils.CustomColors = picker.CustomColors;
			}
			catch (Exception ex)
			{
				exc = ex;
				beldaNor.Utils.MsgBox(exc.Message);
				result = false;
			}
			return result;
			
		}

		/// <summary>
		/// Returns the calibration keyed by the Value of the selected cmbCal item, or null when
		/// nothing is selected. The selected item must be an SListItem, or the cast throws.
		/// </summary>
		private jalmeTix.CCalib GetSelectedCalib()
		{
			jalmeTix.CCalib result;
			beldaNor.SListItem item;
			item = null;
			if (this.cmbCal.SelectedIndex < 0)
			{
				result = null;
			}
			else
			{
				item = (beldaNor.SListItem)this.cmbCal.SelectedItem;
				result = this.Vision.get_Calibs(item.Value);
			}
			return result;
			
		}

		/// <summary>
		/// Same pattern for cmbSeq, looking the sequence up through the Vision indexer.
		/// </summary>
		private jalmeTix.CVisionSequence GetSelectedSequence()
		{
			jalmeTix.CVisionSequence result;
			beldaNor.SListItem item;
			item = null;
			if (this.cmbSeq.SelectedIndex < 0)
			{
				result = null;
			}
			else
			{
				item = (beldaNor.SListItem)this.cmbSeq.SelectedItem;
				result = this.Vision[item.Value];
			}
			return result;
			
		}

		/// <summary>
		/// Sets a tool's caption and tooltip from caption IDs; an ID of zero or below leaves that
		/// text unchanged.
		/// </summary>
		private void InitMenuItem(Infragistics.Win.UltraWinToolbars.ToolBase tool, int menuCaptionID, int toolTipCaptionID)
		{
			if (menuCaptionID > 0)
			{
				tool.SharedProps.Caption = beldaNor.CCaptions.GetCaption(menuCaptionID);
			}
			if (toolTipCaptionID > 0)
			{
				tool.SharedProps.ToolTipText = beldaNor.CCaptions.GetCaption(toolTipCaptionID);
			}
		}

		/// <summary>
		/// Applies caption-driven fonts and column titles to a property grid. When LangID is 1,
		/// font name and size come from captions 3150 and 3151. The size text is parsed with
		/// int.Parse, which throws if it isn't an integer, and is then scaled vertically. Result
		/// grids and property grids get different name and value titles, and IME input is disabled.
		/// </summary>
		private void InitPropGrid(AxPropGrid70.AxPropGrid propGrid, bool usedForResults)
		{
			string ttFontName;
			ttFontName = null;
			if (this.Vision.LangID == 1)
			{
				ttFontName = beldaNor.CCaptions.GetCaption(3150);
				int fontSize;
				fontSize = beldaNor.Utils.ScaleY(int.Parse(beldaNor.CCaptions.GetCaption(3151)));
				propGrid.TitleFontName = ttFontName;
				propGrid.TitleFontSize = fontSize;
				propGrid.FontName = ttFontName;
				propGrid.FontSize = fontSize;
			}
			if (usedForResults)
			{
				propGrid.NameTitle = beldaNor.CCaptions.GetCaption(1420);
				propGrid.ValueTitle = beldaNor.CCaptions.GetCaption(1427);
			}
			else
			{
				propGrid.NameTitle = beldaNor.CCaptions.GetCaption(1418);
				propGrid.ValueTitle = beldaNor.CCaptions.GetCaption(1419);
			}
			propGrid.ImeMode = System.Windows.Forms.ImeMode.Disable;
			propGrid.BorderStyle = (short)1;
			propGrid.AllowColumnSizing = true;
			propGrid.IntegralHeight = false;
		}

		/// <summary>
		/// Connects to the robot controller through RCIF while showing a wait cursor. Only on
		/// success are the robot status and controls initialized and m_robotTabInitialized set. The
		/// cursor goes back to default on both outcomes, and the connect result is returned.
		/// </summary>
		private bool InitRobotTab()
		{
			bool result;
			result = false;
			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			result = this.Vision.RCIF.ConnectToController(false);
			if (result)
			{
				this.Vision.RCIF.InitRobotStatus();
				this.UpdateRobotControls();
				this.m_robotTabInitialized = true;
				this.UpdateRobotStatus();
			}
			beldaNor.Utils.SetCursor(Cursors.Default);
			return result;
			
		}

		/// <summary>
		/// Sets the step grid's three column headers from captions and gives the headers the cell
		/// font. It scales only the first two column widths by the X scale and sizes rows to fit
		/// all cells.
		/// </summary>
		private void InitStepsGrid()
		{
			this.dgSteps.Columns[0].HeaderText = beldaNor.CCaptions.GetCaption(1421);
			this.dgSteps.Columns[1].HeaderText = beldaNor.CCaptions.GetCaption(1422);
			this.dgSteps.Columns[2].HeaderText = beldaNor.CCaptions.GetCaption(1423);
			this.dgSteps.ColumnHeadersDefaultCellStyle.Font = this.dgSteps.DefaultCellStyle.Font;
			this.dgSteps.Columns[0].Width = beldaNor.Utils.ScaleX(this.dgSteps.Columns[0].Width);
			this.dgSteps.Columns[1].Width = beldaNor.Utils.ScaleX(this.dgSteps.Columns[1].Width);
			this.dgSteps.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
		}

		/// <summary>
		/// Returns the checked state of the named toolbar tool; the cast throws
		/// InvalidCastException if that tool is not a StateButtonTool.
		/// </summary>
		private bool IsToolbarItemChecked(string name)
		{
			Infragistics.Win.UltraWinToolbars.StateButtonTool tool;
			tool = null;
			tool = (Infragistics.Win.UltraWinToolbars.StateButtonTool)this.tbarMgrVision.Tools[name];
			bool result;
			result = tool.Checked;
			return result;
		}
		

	}
}
