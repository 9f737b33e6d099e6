// Stands in for the data types and events of the ERSimulator7 3D robot simulator: the points,
// force objects and CAD positions the IDE and the simulator hand each other.
using System;

namespace ERSimulator7
{
    public enum EFormExecType
    {
        eNormalExec = 0,
        eOperatorExec = 1,
    }

    public class SSimPos
    {
        public float fX, fY, fZ, fU, fV, fW;
        public int bHand, bElbow, bWrist;
        public int bJ1Flag, bJ2Flag, bJ4Flag, iJ6Flag;
        public float fJ1Angle;
    }

    /// <summary>A point as the controller side sends it to the simulator.</summary>
    public class SSimPointData
    {
        public int RobotNumber;
        public string FileName;
        public int PointNumber;
        public string PointName;
        public bool bDefined;
        public bool IsVisibleInSim;
        public float fX, fY, fZ, fU, fV, fW;
        public int LocalNumber;
    }

    /// <summary>A point whose visibility the user changed in the simulator.</summary>
    public class SSimPoint
    {
        public int RobotNumber;
        public string FileName;
        public int Number;
        public bool IsVisibleInSim;
    }

    public class SSimPointFile
    {
        public int RobotNumber;
        public string[] FileNames;
    }

    public class SSimForceFile
    {
        public int RobotNumber;
        public string[] FileNames;
    }

    public class SSimForceObjectData
    {
        public int RobotNumber;
        public string FileName;
        public int ObjectType;
        public int Number;
        public bool IsVisibleInSim;
    }

    public class SSimForceObject
    {
        public int RobotNumber;
        public string FileName;
        public int ObjectType;
        public int Number;
        public bool IsVisibleInSim;
    }

    public class SSimForceGuideObjectData
    {
        public int SequenceNumber;
        public int StepNumber;
        public int ObjectType;
        public string Name;
        public bool Enabled;
        public int ContactOrient;
        public int PressOrient;
        public int Fx_ControlMode, Fy_ControlMode, Fz_ControlMode, Tx_ControlMode, Ty_ControlMode, Tz_ControlMode;
        public float Fx_Firmness, Fy_Firmness, Fz_Firmness, Tx_Firmness, Ty_Firmness, Tz_Firmness;
        public float Fx_PressForce, Fy_PressForce, Fz_PressForce, Tx_PressForce, Ty_PressForce, Tz_PressForce;
        public bool IsVisibleInSim;
    }

    /// <summary>Positions taken from a CAD model, to be stored as points from StartNumber on.</summary>
    public class SSimCAD2Point
    {
        public int RobotNumber;
        public string FileName;
        public int LocalNumber;
        public int StartNumber;
        public SSimPos[] Pos = new SSimPos[0];
    }

    public class SimPointChangedEventArgs : EventArgs
    {
        public SSimPoint SimPoint;
    }

    public class SimForceObjectChangedEventArgs : EventArgs
    {
        public SSimForceObject SimForceObject;
    }

    public class SimForceGuideObjectChangedEventArgs : EventArgs
    {
        public SSimForceGuideObjectData SimForceGuideObject;
    }

    public class SimChangeRobotEventArgs : EventArgs
    {
        public int RobotNumber;
    }

    public class SimCAD2PointEventArgs : EventArgs
    {
        public SSimCAD2Point SimCAD2Point;
    }

    public class SimChangedEventArgs : EventArgs
    {
        public bool ObjectsChanged;
    }

    public class ClipboardChangedEventArgs : EventArgs
    {
        public bool CanCopyCut;
        public bool CanPaste;
    }

    public class PlaybackEventArgs : EventArgs
    {
        public bool Running;
    }

    public delegate void SimPointChangedEventHandler(SimPointChangedEventArgs e);
    public delegate void SimForceObjectChangedEventHandler(SimForceObjectChangedEventArgs e);
    public delegate void SimForceGuideObjectChangedEventHandler(SimForceGuideObjectChangedEventArgs e);
    public delegate void SimChangeRobotEventHandler(SimChangeRobotEventArgs e);
    public delegate void SimCADToPointEventHandler(SimCAD2PointEventArgs e);
    public delegate void PlaybackStatusChangedEventHandler(PlaybackEventArgs e);
}
