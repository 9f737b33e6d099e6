/*
 * Holds an ordered list of conveyor settings that callers address by one-based number, and keeps
 * each conveyor's ConveyorNumber equal to its one-based position. Add appends the new entry and
 * numbers it. Delete disposes an entry that implements IDisposable, removes it and renumbers the
 * rest. RemoveAll disposes each entry and empties the list. CConveyor is a plain holder of public
 * fields with defaults and no behaviour of its own.
 */
using System;

using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace beldaTo
{
    #region Conveyor
    #region Conveyor class
    //=============================================================================
    internal class CConveyors
    //=============================================================================
    {
        // variables
        System.Collections.Generic.List<CConveyor> m_conveyors = new System.Collections.Generic.List<CConveyor>();

        // methods
        //---------------------------------------------------------------------------
        public CConveyors()
        //---------------------------------------------------------------------------
        {
        }
        //---------------------------------------------------------------------------
        public CConveyor this[int index]
        //---------------------------------------------------------------------------
        {
            // Returns null for any index outside 1..Count rather than throwing; with 3 conveyors,
            // this[0] and this[4] give null and this[3] gives the last one.
            get
            {
                if (index > 0 && index <= m_conveyors.Count)
                    return m_conveyors[index - 1];
                else
                    return null;
            }
        }
        //---------------------------------------------------------------------------
        public int Count
        //---------------------------------------------------------------------------
        {
            get
            {
                // This is also the highest valid one-based index.
                return m_conveyors.Count;
            }
        }
        //---------------------------------------------------------------------------
        public void Add(CConveyor newConveyor)
        //---------------------------------------------------------------------------
        {
            m_conveyors.Add(newConveyor);
            // The number is taken after the append, so the first conveyor gets 1 and the fifth
            // gets 5.
            newConveyor.ConveyorNumber = m_conveyors.Count;
        }
        //---------------------------------------------------------------------------
        public void Delete(int index)
        //---------------------------------------------------------------------------
        {
            // one-based indexes start at 1 not zero
            index--;

            // The caller must pass a value in 1..Count; outside that range the List access throws
            // ArgumentOutOfRangeException instead of returning null as the indexer does.
            if (m_conveyors[index] is IDisposable)
                (m_conveyors[index] as IDisposable).Dispose();

            // Removal shifts later entries down one slot and the loop below renumbers them;
            // deleting 2 from conveyors 1, 2, 3 leaves the old third conveyor numbered 2.
            m_conveyors.RemoveAt(index);

            // re-index the conveyors
            for (int i = 0; i < m_conveyors.Count; i++)
                m_conveyors[i].ConveyorNumber = i + 1;
        }
        //---------------------------------------------------------------------------
        public void RemoveAll()
        //---------------------------------------------------------------------------
        {
            // Each entry is disposed while the list still holds it, then the list is cleared; no
            // renumbering is needed because nothing remains.
            for (int i = 0; i < m_conveyors.Count; i++)
            {
                if (m_conveyors[i] is IDisposable)
                    (m_conveyors[i] as IDisposable).Dispose();
            }
            m_conveyors.Clear();
        }
    }
        #endregion

        #region Conveyor
        //=============================================================================
        internal class CConveyor
        //=============================================================================
    {
        // data
        public int ConveyorNumber = 0;
        public bool Calibrated = false;
        public string Name = "";
        /// <summary>
        /// A new conveyor defaults to the Sensor type, straight motion, left-to-right direction,
        /// counter-clockwise circular direction and tilted orientation.
        /// </summary>
        public EConveyorTypes Type = EConveyorTypes.Sensor;
        public int EncoderNumber = 0;
        public int RobotNumber = 0;
        public int DownstreamConveyor = 0;
        public double CamX = 0;
        public double CamY = 0;
        public double CamA = 0;
        public double CamL = 0;
        public double PulseRate1 = 0;
        public double PulseRate2 = 0;
        public double P0X = 0;
        public double P0Y = 0;
        public double LocalX = 0;
        public double LocalY = 0;
        public double LocalZ = 0;
        public double LocalU = 0;
        public double LocalV = 0;
        public double LocalW = 0;
        public double DownstreamLimit = 0;
        public double UpstreamLimit = 0;
        /// <summary>
        /// VisionCalSequence starts as null, whereas Name starts as an empty string.
        /// </summary>
        public string VisionCalSequence = null;
        public EConveyorCircularDirection CircularDirection = EConveyorCircularDirection.CCW;
        public EConveyorDirection Direction = EConveyorDirection.LeftToRight;
        public EConveyorMotionTypes MotionType = EConveyorMotionTypes.Straight;
        /// <summary>
        /// Sorted is the only bool field that defaults to true.
        /// </summary>
        public bool Sorted = true;
        public double QueReject = 0;

        /// <summary>
        /// Each ...Exists flag sits next to the values it groups and starts false:
        /// DiagonalDownstreamExists with two downstream points, DiagonalUpstreamExists with two
        /// upstream points, and OrientationOffsetExists with the U, V and W offsets.
        /// </summary>
        public bool DiagonalDownstreamExists = false;
        public double Downstream1X = 0;
        public double Downstream1Y = 0;
        public double Downstream2X = 0;
        public double Downstream2Y = 0;
        
        public bool DiagonalUpstreamExists = false;
        public double Upstream1X = 0;
        public double Upstream1Y = 0;
        public double Upstream2X = 0;
        public double Upstream2Y = 0;
        public EConveyorOrientation Orientation = EConveyorOrientation.Tilted;

        public bool OrientationOffsetExists = false;
        public double OrientationOffsetU = 0;
        public double OrientationOffsetV = 0;
        public double OrientationOffsetW = 0;
        public int QueRejectMode = 0;

        public bool TrackAvoidSingularity = false;
        public double DiagonalUpstreamOffset = 0;
        public double DiagonalDownstreamOffset = 0;
        /// <summary>
        /// AbortLineExists and DiagonalAbortLineExists both start false, next to a single
        /// ParallelTrackAbortLine value and a two-point line given by X1, Y1, X2 and Y2.
        /// </summary>
        public bool AbortLineExists = false;
        public bool DiagonalAbortLineExists = false;
        public double ParallelTrackAbortLine = 0;
        public double TrackAbortLineX1 = 0;
        public double TrackAbortLineX2 = 0;
        public double TrackAbortLineY1 = 0;
        public double TrackAbortLineY2 = 0;
        public double DiagonalTrackAbortOffset = 0;

        /// <summary>
        /// TrackAbortZ is the only numeric field with a non-zero default.
        /// </summary>
        public double TrackAbortZ = 10;

        public int ScaraArmOrientation = 0;

        // methods
        //---------------------------------------------------------------------------
        public CConveyor()
        //---------------------------------------------------------------------------
        {
        }
        //---------------------------------------------------------------------------
        public void Draw(System.Drawing.Graphics graphics)
        //---------------------------------------------------------------------------
        {
        }
        //---------------------------------------------------------------------------
    }
        #endregion
    #endregion
}
