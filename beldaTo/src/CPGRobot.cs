/*
 * Moves pulse-generator settings for a robot between the controller and in-memory parameter
 * objects, and presents one joint's settings in a property editor. ReadPGParams loads the
 * manipulator on the controller, then fills robot.PGParams and the PGParams of each joint that has
 * a board, decoding the home and Mcal order bit masks into per-joint step numbers.
 * GetJointProperties turns one joint's SPGJointParams into editor entries, PropAdded supplies
 * drop-down choices by value type, and the Check helpers validate typed text. WritePGParams and
 * WritePGJointParams send values back one setting at a time and stop at the first error. Unless
 * noSave is set, they then save and reload the manipulator, and they report failures in message
 * boxes built from caption texts.
 */
using System;
using beldaNor;


namespace beldaTo
{
	/// <summary>
	/// All members are static. Apart from AppMain, which supplies error texts in the read path,
	/// each method works only on the CRobot passed to it and that robot's Controller.
	/// </summary>
	class CPGRobot
	{
		// Enum Types ==================================================================
		public enum EPGEnableDisable
		{
			Disable = 0, Enable = 1,
		}
		
		public enum EPGSpeedRange
		{
			Low = 0, Medium = 1, High = 2,
		}
		 
		public enum EPGAlarmLogic
		{
			ActiveHigh = 0, ActiveLow = 1,
		}
		 
		public enum EPGCalDirection
		{
			Normal = 0, Reverse = 1,
		}
		 
		public enum EPGLimitStopMode
		{
			RapidStop = 0, DecelStop = 1,
		}
		 
		public enum EPGPhysLogDirection
		{
			Opposite = 0, Same = 1,
		}
		 
		public enum EPGPulseOutput
		{
			CwCcw = 0, PulseDirection = 1,
		}
		
		public enum EPGMotorType
		{
			Servo = 0, Stepper = 1,
		}
		
		/// <summary>
		/// Board numbers 1 to 4 map to n placed in bits 24 and up, so PG3 is 0x3000000.
		/// GetPGBoardConfigFlag performs that mapping.
		/// </summary>
		public enum EPGBoardConfigFlags
		{
			PG1 = 0x1000000, PG2 = 0x2000000, PG3 = 0x3000000, PG4 = 0x4000000,
		}
		
		/// <summary>
		/// Caption IDs passed to CCaptions.GetCaption. They label the editor entries built in
		/// GetJointProperties, whose literal caption numbers equal these values, and they name the
		/// failing setting in read and write error messages. JointType is 0, and a caption ID of 0
		/// makes the write methods show only the controller's error text.
		/// </summary>
		public enum EPGCaptions
		{
			UserModelName = 3360,
			ModelVersion = 3361,
			HomeAccel = 3362,
			HomeSpeed = 3363,
			McalAccel = 3364,
			McalSpeed = 3365,
			MotorType = 2513,
			PulseOutput = 2514,
			InitialPulseWidth = 2515,
			LimitStopMode = 2516,
			AlarmLogic = 2517,
			RatioPulses = 3351,
			RatioJoint = 3352,
			PhysLogDirection = 2519,
			MaxSpeed = 2525,
			MaxAccel = 2526,
			MaxDecel = 2527,
			CalType = 2528,
			CalOrgDetectSpeed = 2529,
			CalLimitDelay = 2530,
			CalScanDelay = 2531,
			CalJogDelay = 2532,
			CalDirection = 2523,
			ClearMcalMotorOff = 2534,
			DefHordrStep = 3335,
			DefMcordrStep = 3336,
			ContinuousMotion = 3354,
			MarginPulses = 3353,
			DefMinRange = 2539,
			DefMaxRange = 2540,
			SCurve = 3358,
			RelativeMotion = 3355,
			OriginPulses = 3416,
			ZJoint = 3366,
			JointType = 0,
		}
		
		/// <summary>
		/// Property codes 1 to 29, passed as the code of each editor entry. PropAdded compares
		/// against CalType here because that setting's value is a plain int and can't be told apart
		/// by its type.
		/// </summary>
		public enum EPGJointProps
		{
			AlarmLogic = 1,
			CalDirection = 2,
			CalJogDelay = 3,
			CalLimitDelay = 4,
			CalOrgDetectSpeed = 5,
			CalScanDelay = 6, 
			CalType = 7,
			ClearMcalMotorOff = 8,
			ContinuousMotion = 9,
			DefHordrStep = 10,
			DefMcordrStep = 11,
			DefMaxRange = 12,
			DefMinRange = 13,
			InitialPulseWidth = 14,
			ZJoint = 15,
			JointType = 16,
			LimitStopMode = 17,
			MarginPulses = 18,
			MaxAccel = 19, 
			MaxDecel = 20,
			MaxSpeed = 21,
			MotorType = 22,
			OriginPulses = 23,
			PhysLogDirection = 24, 
			PulseOutput = 25, 
			RatioPulses = 26,
			RatioJoint = 27,
			RelativeMotion = 28,
			SCurve = 29,
		}
		
		// Class Types ipmlementing structures (in C#, C structs can be refrenced as classes) ==================
		public class SPGParams
		{
			/// <summary>
			/// Manipulator-wide settings, held in robot.PGParams. ReadPGParams creates the object
			/// when it is null and fills it. WritePGParams sends the fields back in the same order:
			/// name, version, HomeAccel, HomeSpeed, McalAccel, McalSpeed.
			/// </summary>
			public string UserModelName;
			public int ModelVersion;
			public int HomeSpeed;
			public int HomeAccel;
			public int McalSpeed;
			public int McalAccel;
		}
			
		/// <summary>
		/// Per-joint settings, stored in robot.Joints[n].PGParams and allocated by ReadPGParams
		/// only for joints whose PGBoard is above 0. DefHordrStep and DefMcordrStep are 1-based
		/// order steps, decoded from and encoded into the controller's per-step joint bit masks,
		/// where 0 means the joint is in no step.
		/// </summary>
		public class SPGJointParams
		{
			public EPGAlarmLogic AlarmLogic;
			public EPGCalDirection CalDirection;
			public int CalJogDelay;
			public int CalLimitDelay;
			public int CalOrgDetectSpeed;
			public int CalPulse;
			public int CalScanDelay;
			public int CalType;
			public bool ClearMcalMotorOff;
			public EPGEnableDisable ContinuousMotion;
			public int DefHordrStep;
			public int DefMcordrStep;
			public int DefMaxRange;
			public int DefMinRange;
			public int InitPulseWidth;
			public bool ZJoint;
			public EPGLimitStopMode LimitStopMode;
			public int MarginPulses;
			public double MaxAccel;
			public double MaxDecel;
			public double MaxSpeed;
			public EPGMotorType MotorType;
			public int OriginPulses;
			public int PGBoardChannel;
			public EPGPhysLogDirection PhysLogDirection;
			public EPGPulseOutput PulseOutput;
			public double RatioPulses;
			public double RatioJoint;
			public EPGEnableDisable RelativeMotion;
			public EPGEnableDisable SCurve;
			public EPGSpeedRange SpeedRange;
		}
		
		public class SPGJointProperty
		{
			public EPGJointProps PropCode;
			public string PropName;
			public string PropValue; 
			public PropGrid70.pgValueStyle ValueStyle;
			public PropGrid70.pgEditStyle EditStyle;
			public int MaxChars;
			public string SpecialChars;
		}
		
		
		// Class variables ========================================================================
		public static ecCore AppMain = null ;
		
		
		//try to convert the value to int and is wihtin min max range, return true if according to parameters
		public static bool CheckPropIntValue(string value, double min, double max, int capID, bool multipleOf5, ref int intValue)
		{
			// intValue is written only on success. On any failure (parse, multiple-of-5 or range),
			// it keeps the caller's value, and the capID caption is shown with min and max filled
			// in as {0} and {1}.
			int intVal=0;
			bool ok = Int32.TryParse(value, out intVal);
			if (ok)
			{
				if (multipleOf5)
				{
					int i = intVal;
					// Remainder test through integer division, which truncates toward zero. For 12
					// it gives 12 - 2*5 = 2, which fails; for -15 it gives -15 - (-3)*5 = 0, which
					// passes.
					ok = ((i - (((int)(i / 5)) * 5)) == 0);
				}
				// min and max are doubles, so the parsed int is widened before comparing and both
				// bounds are inclusive. With min 0 and max 99999, both 0 and 99999 are accepted.
				if (ok && (intVal >= min) && (intVal <= max))
				{
					intValue = intVal;
					return true;
				}
			}
			Utils.MsgBox(string.Format(CCaptions.GetCaption(capID),min,max), System.Windows.Forms.MessageBoxIcon.Hand); 
			return false;
		}
		
		/// <summary>
		/// Same contract as CheckPropIntValue without the multiple-of-5 test: dblValue changes only
		/// when the text parses and lies within min..max inclusive, otherwise the capID caption is
		/// shown.
		/// </summary>
		public static bool CheckPropDblValue(string value, double min, double max, int capID, ref double dblValue)
		{
			double dblVal;
			string caption;
			bool ok = Double.TryParse(value, out dblVal);
			if (ok && !(dblVal < min) && !(dblVal > max))
			{
				dblValue = dblVal;
				return true;
			}
			caption = CCaptions.GetCaption(capID);
			// The caption's plain {0} and {1} placeholders are rewritten to {0:0.0} and {1:0.0},
			// so the bounds print with one decimal: min 0 and max 1000 appear as 0.0 and 1000.0. A
			// placeholder that already carries a format is not matched.
			caption = caption.Replace("{0}", "{0:0.0}");
			caption = caption.Replace("{1}", "{1:0.0}");
			Utils.MsgBox(string.Format(caption,min,max), System.Windows.Forms.MessageBoxIcon.Hand);
			return false;
		}
		
		/// <summary>
		/// Rebuilds the editor entries for one joint; jointNumber is 1-based, so joint 1 reads
		/// robot.Joints[0]. That joint's PGParams must already exist, as ReadPGParams ensures for
		/// joints with a board. Entries are created in a fixed order, with the EPGJointProps value
		/// as code and the matching EPGCaptions text as name, and some appear only for certain
		/// robot types.
		/// </summary>
		public static void GetJointProperties(CRobot robot, int jointNumber, CMyProperties jointProps)
		{
		  // initialize joint properties
		  SPGJointParams jointParams = robot.Joints[jointNumber - 1].PGParams;
		  // Clears the previous entries first, so calling this for another joint leaves only that
		  // joint's settings.
		  jointProps.RemoveAll();
		  string emptyString = ""; 
		  jointProps.Create((int)EPGJointProps.MotorType, CCaptions.GetCaption(2513), emptyString, 0, 0, EPropRelation.None , jointParams.MotorType, emptyString, EPGMotorType.Servo, false , EPropValueStyle.DropDown ); 
		  string emptyString1 = ""; 
		  jointProps.Create((int)EPGJointProps.PulseOutput, CCaptions.GetCaption(2514), emptyString1, 0, 0, EPropRelation.None , jointParams.PulseOutput, emptyString1, EPGPulseOutput.CwCcw, false , EPropValueStyle.DropDown ); 
		  string emptyString2 = ""; 
		  // Numeric settings use the Edit style with an edit style such as PosFloat or PosInteger.
		  // Enum and bool settings use DropDown, and their choices come from PropAdded, keyed on
		  // the value's type.
		  jointProps.Create((int)EPGJointProps.InitialPulseWidth, CCaptions.GetCaption(2515), emptyString2, 0, 0, EPropRelation.None , jointParams.InitPulseWidth, "Hz", 5000, false , EPropValueStyle.Edit, EPropEditStyle.PosFloat, 7, emptyString2 ); 
		  string emptyString3 = ""; 
		  jointProps.Create((int)EPGJointProps.LimitStopMode, CCaptions.GetCaption(2516), emptyString3, 0, 0, EPropRelation.None , jointParams.LimitStopMode, emptyString3, EPGLimitStopMode.DecelStop, false , EPropValueStyle.DropDown ); 
		  string emptyString4 = ""; 
		  jointProps.Create((int)EPGJointProps.AlarmLogic, CCaptions.GetCaption(2517), emptyString4, 0, 0, EPropRelation.None , jointParams.AlarmLogic, emptyString4, EPGAlarmLogic.ActiveLow, false , EPropValueStyle.DropDown ); 
		  string emptyString5 = ""; 
		  jointProps.Create((int)EPGJointProps.RatioPulses, CCaptions.GetCaption(3351), emptyString5, 0, 0, EPropRelation.None , jointParams.RatioPulses, "pls", 1000, false , EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 9, emptyString5 ); 
		  string emptyString6 = ""; 
		  jointProps.Create((int)EPGJointProps.RatioJoint, CCaptions.GetCaption(3352), emptyString6, 0, 0, EPropRelation.None , jointParams.RatioJoint, "mm or deg", 1000, false , EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 9, emptyString6 ); 
		  string emptyString7 = ""; 
		  jointProps.Create((int)EPGJointProps.DefMinRange, CCaptions.GetCaption(2539), emptyString7, 0, 0, EPropRelation.None , jointParams.DefMinRange, "pls", 0, false , EPropValueStyle.Edit, EPropEditStyle.PosInteger, 11, emptyString7 ); 
		  string emptyString8 = ""; 
		  jointProps.Create((int)EPGJointProps.DefMaxRange, CCaptions.GetCaption(2540), emptyString8, 0, 0, EPropRelation.None , jointParams.DefMaxRange, "pls", 0, false , EPropValueStyle.Edit, EPropEditStyle.PosInteger, 11, emptyString8 ); 
		  string emptyString9 = ""; 
		  jointProps.Create((int)EPGJointProps.PhysLogDirection, CCaptions.GetCaption(2519), emptyString9, 0, 0, EPropRelation.None , jointParams.PhysLogDirection, emptyString9, EPGPhysLogDirection.Same, false , EPropValueStyle.DropDown ); 
		  string emptyString10 = ""; 
		  // ZJoint appears only for a PulseGen Scara. It is a bool, so PropAdded gives it the
		  // true/false choices with captions 3372 and 3373.
		  if (robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
		  {
		    if (robot.Type == SolneLinType.Scara)
		    {
		      jointProps.Create((int)EPGJointProps.ZJoint, CCaptions.GetCaption(3366), emptyString10, 0, 0, EPropRelation.None , jointParams.ZJoint, emptyString10, false, false , EPropValueStyle.DropDown ); 
		    }
		  }
		  string emptyString11 = ""; 
		  jointProps.Create((int)EPGJointProps.MaxSpeed, CCaptions.GetCaption(2525), emptyString11, 0, 0, EPropRelation.None , jointParams.MaxSpeed, "pls/sec", 1000, false , EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 11, emptyString11 ); 
		  // MaxAccel and MaxDecel take their unit text from caption 4251 rather than from a
		  // literal string.
		  jointProps.Create((int)EPGJointProps.MaxAccel, CCaptions.GetCaption(2526), "", 0, 0, EPropRelation.None , jointParams.MaxAccel, CCaptions.GetCaption(4251), 1000, false , EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 11, "" ); 
		  jointProps.Create((int)EPGJointProps.MaxDecel, CCaptions.GetCaption(2527), "", 0, 0, EPropRelation.None , jointParams.MaxDecel, CCaptions.GetCaption(4251), 1000, false , EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 11, "" ); 
		  string emptyString12 = ""; 
		  jointProps.Create((int)EPGJointProps.SCurve, CCaptions.GetCaption(3358), emptyString12, 0, 0, EPropRelation.None , jointParams.SCurve, emptyString12, EPGEnableDisable.Disable, false , EPropValueStyle.DropDown ); 
		  if (robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
		  {
		    if (robot.Type == SolneLinType.Scara)
		    {
		      string emptyString13 = ""; 
		      jointProps.Create((int)EPGJointProps.RelativeMotion, CCaptions.GetCaption(3355), emptyString13, 0, 0, EPropRelation.None , jointParams.RelativeMotion, emptyString13, EPGEnableDisable.Disable, false , EPropValueStyle.DropDown ); 
		    }
		  }
		  if (robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
		  {
		    if (robot.Type == SolneLinType.Scara)
		    {
		      // ContinuousMotion needs a PulseGen Scara with exactly one PG joint. ReadPGParams
		      // and WritePGJointParams use the same test before touching this setting.
		      if (robot.NumOfPGJoints == 1)
		      {
		        string emptyString14 = ""; 
		        jointProps.Create((int)EPGJointProps.ContinuousMotion, CCaptions.GetCaption(3354), emptyString14, 0, 0, EPropRelation.None , jointParams.ContinuousMotion, emptyString14, EPGEnableDisable.Disable, false , EPropValueStyle.DropDown ); 
		      }
		    }
		  }
		  string emptyString15 = ""; 
		  // CalType holds a plain int, so PropAdded recognises this entry by its code and offers 0
		  // to 5 and 10.
		  jointProps.Create((int)EPGJointProps.CalType, CCaptions.GetCaption(2528), emptyString15, 0, 0, EPropRelation.None , jointParams.CalType, emptyString15, 0, false , EPropValueStyle.DropDown ); 
		  string emptyString16 = ""; 
		  jointProps.Create((int)EPGJointProps.CalOrgDetectSpeed, CCaptions.GetCaption(2529), emptyString16, 0, 0, EPropRelation.None , jointParams.CalOrgDetectSpeed, "pls/sec", 300, false , EPropValueStyle.Edit, EPropEditStyle.PosFloat, 5, emptyString16 ); 
		  string emptyString17 = ""; 
		  jointProps.Create((int)EPGJointProps.OriginPulses, CCaptions.GetCaption(3416), emptyString17, 0, 0, EPropRelation.None , jointParams.OriginPulses, "pls", 0, false , EPropValueStyle.Edit, EPropEditStyle.PosInteger, 11, emptyString17 ); 
		  string emptyString18 = ""; 
		  jointProps.Create((int)EPGJointProps.CalLimitDelay, CCaptions.GetCaption(2530), emptyString18, 0, 0, EPropRelation.None , jointParams.CalLimitDelay, "msec", 0, false , EPropValueStyle.Edit, EPropEditStyle.PosFloat, 5, emptyString18 ); 
		  string emptyString19 = ""; 
		  jointProps.Create((int)EPGJointProps.CalScanDelay, CCaptions.GetCaption(2531), emptyString19, 0, 0, EPropRelation.None , jointParams.CalScanDelay, "msec", 0, false , EPropValueStyle.Edit, EPropEditStyle.PosFloat, 5, emptyString19 ); 
		  string emptyString20 = ""; 
		  jointProps.Create((int)EPGJointProps.CalJogDelay, CCaptions.GetCaption(2532), emptyString20, 0, 0, EPropRelation.None , jointParams.CalJogDelay, "msec", 0, false , EPropValueStyle.Edit, EPropEditStyle.PosFloat, 5, emptyString20 ); 
		  string emptyString21 = ""; 
		  jointProps.Create((int)EPGJointProps.MarginPulses, CCaptions.GetCaption(3353), emptyString21, 0, 0, EPropRelation.None , jointParams.MarginPulses, "pls", 0, false , EPropValueStyle.Edit, EPropEditStyle.PosInteger, 9, emptyString21 ); 
		  string emptyString22 = ""; 
		  jointProps.Create((int)EPGJointProps.CalDirection, CCaptions.GetCaption(2523), emptyString22, 0, 0, EPropRelation.None , jointParams.CalDirection, emptyString22, EPGCalDirection.Normal, false , EPropValueStyle.DropDown ); 
		  string emptyString23 = ""; 
		  jointProps.Create((int)EPGJointProps.ClearMcalMotorOff, CCaptions.GetCaption(2534), emptyString23, 0, 0, EPropRelation.None , jointParams.ClearMcalMotorOff, emptyString23, false, false , EPropValueStyle.DropDown ); 
		  // The two order-step entries appear only for PulseGen robots, the same condition under
		  // which the read and write methods decode and encode the order masks. They are int
		  // drop-downs, and PropAdded adds no choices for them.
		  if (robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
		  {
		    string emptyString24 = ""; 
		    jointProps.Create((int)EPGJointProps.DefHordrStep, CCaptions.GetCaption(3335), emptyString24, 0, 0, EPropRelation.None , jointParams.DefHordrStep, emptyString24, 1, false , EPropValueStyle.DropDown ); 
		    string emptyString25 = ""; 
		    jointProps.Create((int)EPGJointProps.DefMcordrStep, CCaptions.GetCaption(3336), emptyString25, 0, 0, EPropRelation.None , jointParams.DefMcordrStep, emptyString25, 1, false , EPropValueStyle.DropDown ); 
		  }
		  
	      // Entries keep their creation order when LangID is 1; for any other language they are
	      // sorted.
	      if (ecCore.LangID != 1)
		      jointProps.Sort();
		      
		}
		
		/// <summary>
		/// Maps boards 1 to 4 to their flag, so board 2 gives 0x2000000. Any other number,
		/// including 0 or a negative one, gives 0.
		/// </summary>
		public static int GetPGBoardConfigFlag(int board)
		{
			EPGBoardConfigFlags flag;
			switch (board)
			{
				case 1:
					flag = EPGBoardConfigFlags.PG1;
					break;
				case 2:
					flag = EPGBoardConfigFlags.PG2;
					break;
				case 3:
					flag = EPGBoardConfigFlags.PG3;
					break;
				case 4:
					flag = EPGBoardConfigFlags.PG4;
					break;
				default:
					return 0;
			}
			return (int)(flag);
		}
		
		/// <summary>
		/// Loads the robot's manipulator on the controller and copies its settings into
		/// robot.PGParams and into the PGParams of each joint with a board. A failed load returns
		/// at once. After that, a failed read of one setting is shown in a message box and reading
		/// continues. The returned code is the result of the last call whose result was kept, so
		/// failures reported earlier can still end in 0.
		/// </summary>
		public static int ReadPGParams(CRobot robot)
		{
			CController controller = robot.Controller;
			int homeDefOrder=0; int mcalDefOrder=0;
			
			// The getters below run only after this load has succeeded; on a nonzero result
			// nothing is read and robot.PGParams is left as it was.
			int err = controller.PGLoadManipulator(robot.RobotNumber, false); 
			if (err != 0)
				return err;
				
			if (robot.PGParams == null)
				robot.PGParams = new SPGParams();
			controller.PGGetMnpName(ref robot.PGParams.UserModelName); 
			// Manipulator-wide reads report errors with joint number 0 and do not stop on failure.
			// The name read's result is not kept.
			err = controller.PGGetMnpVersion(ref robot.PGParams.ModelVersion); if (err != 0) ShowPGReadParamError(0, EPGCaptions.ModelVersion, err);
			err = controller.PGGetHomeAccel(ref robot.PGParams.HomeAccel); if (err != 0) ShowPGReadParamError(0, EPGCaptions.HomeAccel, err);
			err = controller.PGGetHomeSpeed(ref robot.PGParams.HomeSpeed); if (err != 0) ShowPGReadParamError(0, EPGCaptions.HomeSpeed, err);
			err = controller.PGGetMcalAccel(ref robot.PGParams.McalAccel); if (err != 0) ShowPGReadParamError(0, EPGCaptions.McalAccel, err);
			err = controller.PGGetMcalSpeed(ref robot.PGParams.McalSpeed); if (err != 0) ShowPGReadParamError(0, EPGCaptions.McalSpeed, err);
			// Objects are allocated for every joint with a board before any reading, so the later
			// order-mask pass can store step numbers into any of these joints.
			for (int i=0; i < robot.Joints.Length; i++)
			{
				if ((robot.Joints[i].PGBoard > 0) && ( robot.Joints[i].PGParams==null))
					robot.Joints[i].PGParams = new SPGJointParams();
			}
			// Controller joint numbers are 1-based while the array is 0-based, hence jointNum-1.
			// Joints with PGBoard 0 or less are skipped and keep whatever PGParams they had.
			for (int jointNum=1; jointNum <= robot.Joints.Length; jointNum++)
			{
				if (robot.Joints[jointNum-1].PGBoard <= 0)
					continue;
				SPGJointParams pgj = robot.Joints[jointNum-1].PGParams;
				err = controller.PGGetAlarmLogic(jointNum, ref pgj.AlarmLogic);
				// Caption 3359 is formatted with the joint number, the setting's caption and the
				// controller's error text, the same message ShowPGReadParamError builds.
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.AlarmLogic), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetCalDirection(jointNum, ref pgj.CalDirection);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.CalDirection), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetCalJogDelay(jointNum, ref pgj.CalJogDelay);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.CalJogDelay), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetCalLimitDelay(jointNum, ref pgj.CalLimitDelay);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions. GetCaption((int)CPGRobot.EPGCaptions.CalLimitDelay), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetCalOrgDetectSpeed(jointNum, ref pgj.CalOrgDetectSpeed);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.CalOrgDetectSpeed), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetCalScanDelay(jointNum, ref pgj.CalScanDelay);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.CalScanDelay), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetCalType(jointNum, ref pgj.CalType);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.CalType), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				// The conditional reads use the same tests as GetJointProperties and
				// WritePGJointParams, so settings a robot type does not show are neither read nor
				// written.
				if (robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
				{
					if (robot.Type == SolneLinType.Scara)
					{
						if (robot.NumOfPGJoints == 1)
						{
							err = controller.PGGetContinuousMotion(jointNum, ref pgj.ContinuousMotion);
							if (err != 0)
								ShowPGReadParamError(jointNum, CPGRobot.EPGCaptions.ContinuousMotion, err);
						}
					}
				}
				// ClearMcalMotorOff is read through PGGetMcalHist and written through
				// PGSetMcalHist.
				err = controller.PGGetMcalHist(jointNum, ref pgj.ClearMcalMotorOff);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.ClearMcalMotorOff), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetDefMaxRange(jointNum, ref pgj.DefMaxRange);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.DefMaxRange), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetDefMinRange(jointNum, ref pgj.DefMinRange);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.DefMinRange), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetInitPulseWidth(jointNum, ref pgj.InitPulseWidth);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.InitialPulseWidth), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetLimitStopMode(jointNum, ref pgj.LimitStopMode);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.LimitStopMode), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetMarginPulses(jointNum, ref pgj.MarginPulses);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.MarginPulses), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetMaxAccel(jointNum, ref pgj.MaxAccel);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.MaxAccel), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetMaxDecel(jointNum, ref pgj.MaxDecel);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.MaxDecel), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				err = controller.PGGetMaxSpeed(jointNum, ref pgj.MaxSpeed);
				if (err != 0)
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNum, CCaptions.GetCaption((int)CPGRobot.EPGCaptions.MaxSpeed), AppMain.Controller.MakeErrMsg(err)),  System.Windows.Forms.MessageBoxIcon.Hand);
				// From MotorType on, failures go through ShowPGReadParamError, which gives the
				// same message as the inline calls above.
				err = controller.PGGetMotorType(jointNum, ref pgj.MotorType);
				if (err != 0)
					ShowPGReadParamError(jointNum, CPGRobot.EPGCaptions.MotorType, err);
				err = controller.PGGetOriginPulses(jointNum, ref pgj.OriginPulses);
				if (err != 0)
					ShowPGReadParamError(jointNum, CPGRobot.EPGCaptions.OriginPulses, err);
				err = controller.PGGetPhysLogDirection(jointNum, ref pgj.PhysLogDirection);
				if (err != 0)
					ShowPGReadParamError(jointNum, CPGRobot.EPGCaptions.PhysLogDirection, err);
				err = controller.PGGetRatioPulses(jointNum, ref pgj.RatioPulses);
				if (err != 0)
					ShowPGReadParamError(jointNum, CPGRobot.EPGCaptions.RatioPulses, err);
				err = controller.PGGetRatioJoint(jointNum, ref pgj.RatioJoint);
				if (err != 0)
					ShowPGReadParamError(jointNum, CPGRobot.EPGCaptions.RatioJoint, err);
				err = controller.PGGetPulseOutput(jointNum, ref pgj.PulseOutput);
				if (err != 0)
					ShowPGReadParamError(jointNum, CPGRobot.EPGCaptions.PulseOutput, err);
				if (robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
				{
					if (robot.Type == SolneLinType.Scara) 
					{
						err = controller.PGGetRelativeMotion(jointNum, ref pgj.RelativeMotion);
						if (err != 0)
							ShowPGReadParamError(jointNum, CPGRobot.EPGCaptions.RelativeMotion, err);
					}
				}
				err = controller.PGGetSCurve(jointNum, ref pgj.SCurve);
				if (err != 0)
					ShowPGReadParamError(jointNum, CPGRobot.EPGCaptions.SCurve, err);
				if (robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
				{
					if (robot.Type == SolneLinType.Scara) 
					{
					err = controller.PGGetZJoint(jointNum, ref pgj.ZJoint);
					if (err != 0)
						ShowPGReadParamError(jointNum, CPGRobot.EPGCaptions.ZJoint, err);
					}
				}
			}
			// err holds the result of the last read in the loop: ZJoint on a PulseGen Scara,
			// otherwise SCurve, or McalSpeed when no joint has a board. The order masks are
			// therefore read only if that call succeeded, and an earlier reported failure does not
			// block them.
			if (robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
			{
			    if (err == 0)
			    {
			        for (int i=0; i < robot.Joints.Length; i++)
			        {
			        	if (robot.Joints[i].PGBoard <= 0)
			        		continue;
			        	// Every step is reset to 0 first, so a joint whose bit is set in no order
			        	// mask is left with step 0. Joints without a board are skipped.
			        	robot.Joints[i].PGParams.DefHordrStep=0;
						robot.Joints[i].PGParams.DefMcordrStep=0;
					}
					// Steps run from 1 to Joints.Length, and step k is queried only when joint k
					// has a board. The returned mask has bit i set for each joint i+1 in that
					// step: a mask of 5 (binary 101) for step 2 sets DefHordrStep to 2 on joints 1
					// and 3. If a joint's bit is set in several steps, the highest step wins,
					// because later steps overwrite earlier ones.
					for (int order=1; order <= robot.Joints.Length; order++)
					{
			        	if (robot.Joints[order-1].PGBoard > 0)
			        	{
							err = controller.PGGetHomeDefOrder(order, ref homeDefOrder);
							// A failed order read stops decoding without a message and returns
							// that error. Steps already decoded stay set, and joints not yet
							// reached keep step 0.
							if (err != 0)
								goto end;
							for (int i=0; i < robot.Joints.Length; i++)
							{
					        	if (robot.Joints[i].PGBoard <= 0)
					        		continue;
								// (int)Math.Pow(2, i) equals 1 << i, the mask bit for joint i+1.
								if (  (((int)(Math.Pow(2,i)) & homeDefOrder)) != 0)
									robot.Joints[i].PGParams.DefHordrStep=order;
							}
						}
					}
					// The Mcal order masks are decoded the same way, into DefMcordrStep.
					for (int order=1; order <= robot.Joints.Length; order++)
					{
			        	if (robot.Joints[order-1].PGBoard > 0)
			        	{
							err = controller.PGGetMcalDefOrder(order, ref mcalDefOrder);
							if (err != 0)
								goto end;
							for (int i=0; i < robot.Joints.Length; i++)
							{
					        	if (robot.Joints[i].PGBoard <= 0)
					        		continue;
								if (  (((int)(Math.Pow(2,i)) & mcalDefOrder)) != 0)
									robot.Joints[i].PGParams.DefMcordrStep=order;
							}
						}
					}
				}
			}
			end:
			return err;
		}
		
		/// <summary>
		/// Writes the six manipulator-wide settings in a fixed order and stops at the first
		/// failure. If all writes succeed and noSave is false, it saves the manipulator and reloads
		/// it with true as second argument. Any error is shown once and returned, so 0 means every
		/// write, and the save if done, succeeded.
		/// </summary>
		public static int WritePGParams(CRobot robot, bool noSave)
		{
			CController controller = robot.Controller;

			// captionID is set before each write so that a failure names the setting being
			// written: if the HomeSpeed write fails, the message starts with caption 3363's text.
			// A save or reload failure leaves captionID at McalSpeed.
			int captionID=(int)EPGCaptions.UserModelName;
			SPGParams pgparams = robot.PGParams;
			int err = controller.PGSetMnpName(pgparams.UserModelName);
			if (err == 0)
			{
				captionID = (int)EPGCaptions.ModelVersion;
				err = controller.PGSetMnpVersion(pgparams.ModelVersion);
				if (err == 0) 
				{
					captionID = (int)EPGCaptions.HomeAccel;
					err = controller.PGSetHomeAccel(pgparams.HomeAccel);
					if (err == 0) 
					{
						captionID = (int)EPGCaptions.HomeSpeed;
						err = controller.PGSetHomeSpeed(pgparams.HomeSpeed);
						if (err == 0)
						{
							captionID = (int)EPGCaptions.McalAccel;
							err = controller.PGSetMcalAccel(pgparams.McalAccel);
							if (err == 0) 
							{
								captionID = (int)EPGCaptions.McalSpeed;
								err = controller.PGSetMcalSpeed(pgparams.McalSpeed);
							}
						}
					}
				}
			}
			// noSave skips both the save and the reload, so the values are only sent to the
			// controller.
			if (!noSave && (err == 0))
			{
				err = controller.PGSaveManipulator(); 
				if (err == 0) 
					err = controller.PGLoadManipulator(robot.RobotNumber, true);
			}
			if (err != 0)
			{
				// The message shows the caption text and the controller's error text as two
				// paragraphs separated by a blank line.
				string emsg = controller.MakeErrMsg(err);
				string msg;
				if (captionID != 0)
					msg = System.String.Format("{0}\n\n{1}", CCaptions.GetCaption(captionID), emsg);
				else 
					msg = emsg;
				Utils.MsgBox(msg, System.Windows.Forms.MessageBoxIcon.Hand);
			}
			return err;
		}
		
		
		/// <summary>
		/// Writes one joint's settings, with jointNumber 1-based, as a chain that stops at the
		/// first failing call; capID tracks the setting being written for the error message. A
		/// joint with PGBoard 0 or less writes nothing, yet unless noSave is set the manipulator is
		/// still saved and reloaded.
		/// </summary>
		public static int WritePGJointParams(CRobot robot, int jointNumber, bool noSave)
		{
			int err = 0;
			CController controller = robot.Controller;
			int capID=0;
			SPGJointParams pgjointparams;
			
			int i = jointNumber - 1;
			capID = 0;

			CRobot.SJoint joint = robot.Joints[i];
			if (joint.PGBoard > 0)
			{
				pgjointparams = joint.PGParams;
				capID = (int)EPGCaptions.AlarmLogic;
				err = controller.PGSetAlarmLogic(jointNumber, pgjointparams.AlarmLogic);
				if (err == 0) 
				{
					capID = (int)EPGCaptions.CalDirection;
					err = controller.PGSetCalDirection(jointNumber, pgjointparams.CalDirection);
					if (err == 0) 
					{
						capID = (int)EPGCaptions.CalJogDelay;
						err = controller.PGSetCalJogDelay(jointNumber, pgjointparams.CalJogDelay);
						if (err == 0)
						{
							capID = (int)EPGCaptions.CalLimitDelay;
							err = controller.PGSetCalLimitDelay(jointNumber, pgjointparams.CalLimitDelay);
							if (err == 0)
							{
								capID = (int)EPGCaptions.CalOrgDetectSpeed;
								err = controller.PGSetCalOrgDetectSpeed(jointNumber, pgjointparams.CalOrgDetectSpeed); 
								if (err == 0)
								{
									capID = (int)EPGCaptions.CalScanDelay;
									err = controller.PGSetCalScanDelay(jointNumber, pgjointparams.CalScanDelay); 
									if (err == 0) 
									{
										capID = (int)EPGCaptions.CalType;
										err = controller.PGSetCalType(jointNumber, pgjointparams.CalType); 
										if (err == 0) 
										{
											capID = (int)EPGCaptions.ClearMcalMotorOff;
											err = controller.PGSetMcalHist(jointNumber, pgjointparams.ClearMcalMotorOff); 
											if (err == 0)
											{
												// When a conditional write is skipped, err stays 0
												// and the chain continues with DefMaxRange. The same
												// holds for RelativeMotion and ZJoint below.
												if (robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
												{
													if (robot.Type == SolneLinType.Scara)
													{
														if (robot.NumOfPGJoints == 1)
														{
															capID = (int)EPGCaptions.ContinuousMotion;
															err = controller.PGSetContinuousMotion(jointNumber, pgjointparams.ContinuousMotion);
														}
													}
												}
												if (err == 0) 
												{
													capID = (int)EPGCaptions.DefMaxRange;
													err = controller.PGSetDefMaxRange(jointNumber, pgjointparams.DefMaxRange);
													if (err == 0)
													{
														capID = (int)EPGCaptions.DefMinRange;
														err = controller.PGSetDefMinRange(jointNumber, pgjointparams.DefMinRange);
														if (err == 0)
														{
															capID = (int)EPGCaptions.InitialPulseWidth;
															err = controller.PGSetInitPulseWidth(jointNumber, pgjointparams.InitPulseWidth);
															if (err == 0)
															{
																capID = (int)EPGCaptions.LimitStopMode;
																err = controller.PGSetLimitStopMode(jointNumber, pgjointparams.LimitStopMode);
																if (err == 0)
																{
																	capID = (int)EPGCaptions.MarginPulses;
																	err = controller.PGSetMarginPulses(jointNumber, pgjointparams.MarginPulses);
																	if (err == 0)
																	{
																		capID = (int)EPGCaptions.MaxAccel;
																		err = controller.PGSetMaxAccel(jointNumber, pgjointparams.MaxAccel); 
																		if (err == 0)
																		{
																			capID = (int)EPGCaptions.MaxDecel;
																			err = controller.PGSetMaxDecel(jointNumber, pgjointparams.MaxDecel); 
																			if (err == 0)
																			{
																				capID = (int)EPGCaptions.MaxSpeed;
																				err = controller.PGSetMaxSpeed(jointNumber, pgjointparams.MaxSpeed); 
																				if (err == 0)
																				{
																					capID = (int)EPGCaptions.MotorType;
																					err = controller.PGSetMotorType(jointNumber, pgjointparams.MotorType); 
																					if (err == 0)
																					{
																						capID = (int)EPGCaptions.PhysLogDirection;
																						err = controller.PGSetPhysLogDirection(jointNumber, pgjointparams.PhysLogDirection); 
																						if (err == 0)
																						{
																							capID = (int)EPGCaptions.OriginPulses;
																							err = controller.PGSetOriginPulses(jointNumber, pgjointparams.OriginPulses); 
																							if (err == 0)
																							{
																								capID = (int)EPGCaptions.PulseOutput;
																								err = controller.PGSetPulseOutput(jointNumber, pgjointparams.PulseOutput); 
																								if (err == 0)
																								{
																									capID = (int)EPGCaptions.RatioPulses;
																									err = controller.PGSetRatioPulses(jointNumber, pgjointparams.RatioPulses); 
																									if (err == 0)
																									{
																										capID = (int)EPGCaptions.RatioJoint;
																										err = controller.PGSetRatioJoint(jointNumber, pgjointparams.RatioJoint); 
																										if (err == 0)
																										{
																											if (robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
																											{
																												if (robot.Type == SolneLinType.Scara)
																												{
																													capID = (int)EPGCaptions.RelativeMotion;
																													err = controller.PGSetRelativeMotion(jointNumber, pgjointparams.RelativeMotion); 
																												}
																											}
																											if (err == 0) 
																											{
																												capID = (int)EPGCaptions.SCurve;
																												err = controller.PGSetSCurve(jointNumber, pgjointparams.SCurve); 
																												if (err == 0)
																												{
																													if (robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
																													{
																														if (robot.Type == SolneLinType.Scara) 
																														{
																															capID = (int)EPGCaptions.ZJoint;
																															err = controller.PGSetZJoint(jointNumber, pgjointparams.ZJoint); 
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// The order masks are rebuilt from every joint with a board, not only from
				// jointNumber, so each of those joints needs PGParams set. They are written only
				// for PulseGen robots and only if every setting write above succeeded.
				if ( robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen && (err == 0) )
				{
					int indexOrder;
					// For step k, queried only if joint k has a board, the mask gets bit i for
					// each joint i+1 with a board whose DefHordrStep equals k. Example: steps 1,
					// 2, 1 on joints 1 to 3 give mask 5 for step 1 and mask 2 for step 2. Joints
					// with step 0 are in no mask, which is the inverse of the decoding in
					// ReadPGParams.
					for (int order=1; order <= robot.Joints.Length; order++)
					{
						if (robot.Joints[order-1].PGBoard > 0)
						{
							indexOrder = 0;
							for (i=0; i < robot.Joints.Length; i++)
							{
								joint = robot.Joints[i];
								if (joint.PGBoard > 0 )
								{
									if (joint.PGParams.DefHordrStep == order)
										indexOrder = indexOrder | (int)(System.Math.Pow(2,i));
								}
							}
							// A failed home order write jumps past the Mcal masks. err is then
							// nonzero, so the save is skipped and the message uses whatever
							// caption capID was last given in the chain.
							err = controller.PGSetHomeDefOrder(order, indexOrder); 
							if (err != 0) 
								goto err;
						}
					}
					for (int order=1; order <= robot.Joints.Length; order++)
					{
						if (robot.Joints[order-1].PGBoard > 0)
						{
							indexOrder = 0;
							for (i=0; i < robot.Joints.Length; i++)
							{
								joint = robot.Joints[i];
								if (joint.PGBoard > 0)
								{
									if (joint.PGParams.DefMcordrStep == order)
										indexOrder = indexOrder | (int)(System.Math.Pow(2,i)); 
								}
							}
							// A failed Mcal order write ends the loop with err set, which likewise
							// skips the save.
							err = controller.PGSetMcalDefOrder(order, indexOrder); 
							if (err != 0) 
								break;
						}
					}
				}
			}
			// Both the normal path and a home order failure arrive here. Saving happens only when
			// nothing failed and noSave is false.
			err:
			if (!noSave && (err == 0)) 
			{
				err = controller.PGSaveManipulator(); 
				if (err == 0) 
					err = controller.PGLoadManipulator(robot.RobotNumber, true);
			}
			if (err != 0)
			{
				string emsg = controller.MakeErrMsg(err);
				string msg;
				// capID is 0 only when the joint has no board, so a save or reload failure in that
				// case shows the bare error text.
				if (capID!=0)
					msg = string.Format("{0}\n\n{1}", CCaptions.GetCaption(capID), emsg);
				else 
					msg = emsg;
				Utils.MsgBox(msg, System.Windows.Forms.MessageBoxIcon.Hand);
			}
			return err;
		}
		
		/// <summary>
		/// Handles the added-property event by filling drop-down choices according to the new
		/// value's runtime type, pairing each caption text, or number text for CalType, with its
		/// value. The bool branch comes first and serves both ZJoint and ClearMcalMotorOff.
		/// </summary>
		public static void PropAdded(Object sender, CMyProperties.PropertyAddedEventArgs e)
		{
			Type type = e.NewProperty.PropValue.GetType();
			if (type == typeof(bool))
			{
				e.NewProperty.AddChoice(CCaptions.GetCaption(3372), true);
				e.NewProperty.AddChoice(CCaptions.GetCaption(3373), false);
			}
			else if (type == typeof(EPGEnableDisable))
			{
				e.NewProperty.AddChoice(CCaptions.GetCaption(3356), EPGEnableDisable.Enable);
				e.NewProperty.AddChoice(CCaptions.GetCaption(3357), EPGEnableDisable.Disable);
			}
			else if(type == typeof(EPGAlarmLogic))
			{
				e.NewProperty.AddChoice(CCaptions.GetCaption(2553), EPGAlarmLogic.ActiveLow);
				e.NewProperty.AddChoice(CCaptions.GetCaption(2554), EPGAlarmLogic.ActiveHigh);
			}
			else if(type == typeof(EPGCalDirection))
			{
				e.NewProperty.AddChoice(CCaptions.GetCaption(2557), EPGCalDirection.Normal);
				e.NewProperty.AddChoice(CCaptions.GetCaption(2558), EPGCalDirection.Reverse);
			}
			else if(e.NewProperty.PropCode == (int)EPGJointProps.CalType)
			{
				for (int i = 0; i < 6; i++)
					e.NewProperty.AddChoice(i.ToString(), i);
				e.NewProperty.AddChoice("10", 10);
			}
			else if(type == typeof(EPGLimitStopMode))
			{
				e.NewProperty.AddChoice(CCaptions.GetCaption(2555), EPGLimitStopMode.RapidStop);
				e.NewProperty.AddChoice(CCaptions.GetCaption(2556), EPGLimitStopMode.DecelStop);
			}
			else if(type == typeof(EPGMotorType))
			{
				e.NewProperty.AddChoice(CCaptions.GetCaption(2567), EPGMotorType.Servo);
				e.NewProperty.AddChoice(CCaptions.GetCaption(2568), EPGMotorType.Stepper);
			}
			else if(type == typeof(EPGPhysLogDirection))
			{
				e.NewProperty.AddChoice(CCaptions.GetCaption(2565), EPGPhysLogDirection.Opposite);
				e.NewProperty.AddChoice(CCaptions.GetCaption(2566), EPGPhysLogDirection.Same);
			}
			else if(type == typeof(EPGPulseOutput))
			{
				e.NewProperty.AddChoice(CCaptions.GetCaption(2569), EPGPulseOutput.CwCcw);
				e.NewProperty.AddChoice(CCaptions.GetCaption(2570), EPGPulseOutput.PulseDirection);
			}
			else if(type == typeof(EPGSpeedRange))
			{
				e.NewProperty.AddChoice(CCaptions.GetCaption(2559), EPGSpeedRange.Low);
				e.NewProperty.AddChoice(CCaptions.GetCaption(2560), EPGSpeedRange.Medium);
				e.NewProperty.AddChoice(CCaptions.GetCaption(2561), EPGSpeedRange.High);
			}
		}
		
		/// <summary>
		/// Shows caption 3359 formatted with the joint number (0 for manipulator-wide settings),
		/// the setting's caption text and the error text. The error text comes from
		/// AppMain.Controller rather than the robot's controller, so AppMain must be assigned
		/// before any read error can be reported.
		/// </summary>
		public static void ShowPGReadParamError(int jointNumber, EPGCaptions capID, int errCode)
		{
			Utils.MsgBox(string.Format(CCaptions.GetCaption(3359),jointNumber, CCaptions.GetCaption((int)capID), AppMain.Controller.MakeErrMsg(errCode)),  System.Windows.Forms.MessageBoxIcon.Hand);
		}
	}
}
