/*
 * Loads a binary robot parameter file into an in-memory object tree. CRobotParams.Read opens the
 * file and reads two 32-bit header words. From the first word it derives cumulative version flags,
 * stored in Params.SupportedVersions, and the per-arm parameter count. SParams.Read then walks the
 * rest of the bytes strictly in order, handing the same BinaryReader to each nested section's
 * Read, and uses the version flags to decide which optional blocks are present. Each section read
 * has a fixed byte width and no seeking is done, so the order and sizes of the reads define the
 * file layout.
 */
using System;
using System.IO;
using System.Text;

namespace beldaTo
{
    /// <summary>
    /// Summary description for CRobotParams
    /// </summary>
    internal class CRobotParams
    {
        public CRobotParams()
        {
        }

        /// <summary>
        /// First header word; Read compares it numerically against the version thresholds to decide
        /// whether and how to parse the body.
        /// </summary>
        public UInt32 InfoHeader1;
        public UInt32 InfoHeader2;

        /// <summary>
        /// The reference is readonly but its contents are overwritten in place on each Read, so
        /// sections absent from a file's version keep whatever values they held before.
        /// </summary>
        public readonly SParams Params = new SParams();

		/// <summary>
		/// Returns true only when the file exists, its first header word is at least
		/// FirstRobotInfoVersion and Params.Read finishes without an exception reaching this
		/// method. A missing file returns false without a message, and a too-old header closes the
		/// file and returns false. Any exception thrown is passed to beldaNor.Utils.MsgBox before
		/// returning false.
		/// </summary>
		public bool Read(string path)
        {
            if (File.Exists(path))
            {
                try
                {
                    FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                    BinaryReader reader = new BinaryReader(stream);
                    InfoHeader1 = reader.ReadUInt32();
                    InfoHeader2 = reader.ReadUInt32();
					// These thresholds are compared numerically against InfoHeader1, and each
					// later one is larger than the previous. Version71 has the same value as
					// FirstRobotInfoVersion.
					const uint FirstRobotInfoVersion = 1580347443;
					const uint Version71             = 1580347443;
					const uint Version713            = 1580412979;
					const uint Version720            = 1580544051;
					const uint Version732            = 1580609587;

					// Headers below the first threshold are rejected before any body bytes are
					// read.
					if (InfoHeader1 >= FirstRobotInfoVersion)
					{
						// The flags are cumulative because each threshold exceeds the last: a
						// header at or above Version732 sets all four, while one between
						// Version713 and Version720 sets only RC713 and RC71. RC71 is true for
						// every header that gets here, since its threshold equals the entry check.
						// They must be set before Params.Read, which branches on them.
						Params.SupportedVersions.RC732 = (InfoHeader1 >= Version732);
                        Params.SupportedVersions.RC720 = (InfoHeader1 >= Version720);
                        Params.SupportedVersions.RC713 = (InfoHeader1 >= Version713);
                        Params.SupportedVersions.RC71 = (InfoHeader1 >= Version71);
                        var param = Params;
                        // param refers to the same object as Params. Arm entries hold 12 floats
                        // when RC713 is set and 5 otherwise, and this must be assigned before
                        // Params.Read passes it to each arm entry. Example: a header equal to
                        // Version71 gives 5, so each arm entry is 4 + 5 * 4 = 24 bytes instead of
                        // 52.
                        param.ArmSet.NumOfParams = param.SupportedVersions.RC713 ? 12 : 5;
                        Params.Read(reader);
                        reader.Close();
                        stream.Close();
                        return true;
                    }
                    else
                    {
                        reader.Close();
                        stream.Close();
                    }
                }
                catch (Exception exception)
                {
                    // Reader exceptions land here, including end-of-stream on a truncated file.
                    // Read then returns false, but fields filled before the failure keep their new
                    // values.
                    beldaNor.Utils.MsgBox(exception.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Full pose record of 32 bytes: six floats, four flag bytes and two 16-bit values.
        /// </summary>
        public class SPose
        {
            public float DataX;
            public float DataY;
            public float DataZ;
            public float DataU;
            public float DataV;
            public float DataW;
            public byte Flag1;
            public byte Flag2;
            public byte Flag3;
            public byte Flag4;
            public Int16 Coord;
            public Int16 Info;

            public void Read(BinaryReader br)
            {
                DataX = br.ReadSingle();
                DataY = br.ReadSingle();
                DataZ = br.ReadSingle();
                DataU = br.ReadSingle();
                DataV = br.ReadSingle();
                DataW = br.ReadSingle();
                Flag1 = br.ReadByte();
                Flag2 = br.ReadByte();
                Flag3 = br.ReadByte();
                Flag4 = br.ReadByte();
                // The 16-bit fields are read as unsigned and cast to Int16, so in the default
                // unchecked context a stored 65535 becomes -1.
                Coord = (Int16)br.ReadUInt16();
                Info = (Int16)br.ReadUInt16();
            }

            /// <summary>
            /// The partial readers consume only the named components, 12 or 24 bytes, and leave the
            /// pose's other fields untouched.
            /// </summary>
            public void ReadUVW(BinaryReader br)
            {
                DataU = br.ReadSingle();
                DataV = br.ReadSingle();
                DataW = br.ReadSingle();
            }

            public void ReadXYZ(BinaryReader br)
            {
                DataX = br.ReadSingle();
                DataY = br.ReadSingle();
                DataZ = br.ReadSingle();
            }

            public void ReadXYZUVW(BinaryReader br)
            {
                DataX = br.ReadSingle();
                DataY = br.ReadSingle();
                DataZ = br.ReadSingle();
                DataU = br.ReadSingle();
                DataV = br.ReadSingle();
                DataW = br.ReadSingle();
            }
        }

        /// <summary>
        /// Extended pose of 60 bytes: nine floats, eight flag bytes, two angle floats, a 32-bit
        /// word and two 16-bit values. It is used for the pallet points.
        /// </summary>
        public class SPose2
        {
            public float DataX;
            public float DataY;
            public float DataZ;
            public float DataU;
            public float DataV;
            public float DataW;
            public float DataR;
            public float DataS;
            public float DataT;
            public byte Flag1;
            public byte Flag2;
            public byte Flag3;
            public byte Flag4;
            public byte Flag5;
            public byte Flag6;
            public byte Flag7;
            public byte Flag8;
            public float Angle1;
            public float Angle2;
            public uint Undefined;
            public Int16 Coord;
            public Int16 Info;

            public void Read(BinaryReader br)
            {
                DataX = br.ReadSingle();
                DataY = br.ReadSingle();
                DataZ = br.ReadSingle();
                DataU = br.ReadSingle();
                DataV = br.ReadSingle();
                DataW = br.ReadSingle();
                DataR = br.ReadSingle();
                DataS = br.ReadSingle();
                DataT = br.ReadSingle();
                Flag1 = br.ReadByte();
                Flag2 = br.ReadByte();
                Flag3 = br.ReadByte();
                Flag4 = br.ReadByte();
                Flag5 = br.ReadByte();
                Flag6 = br.ReadByte();
                Flag7 = br.ReadByte();
                Flag8 = br.ReadByte();
                Angle1 = br.ReadSingle();
                Angle2 = br.ReadSingle();
                Undefined = br.ReadUInt32();
                // Same unsigned-to-Int16 cast as SPose.Read.
                Coord = (Int16)br.ReadUInt16();
                Info = (Int16)br.ReadUInt16();
            }
        }

        /// <summary>
        /// One arm entry: a 32-bit defined flag followed by a caller-chosen number of floats.
        /// </summary>
        public class SArmSetData
        {
            public bool Defined;
            public float[] Params;

            public SArmSetData()
            {
                // The array is sized for the larger layout of 12 so one object can hold either
                // layout. With a count of 5, Read leaves the last seven slots untouched, which are
                // zero on a fresh object.
                Params = new float[12];
            }

            /// <summary>
            /// numOfParams must not exceed 12, or the loop indexes past Params and throws
            /// IndexOutOfRangeException.
            /// </summary>
            public void Read(BinaryReader br, int numOfParams)
            {
                Defined = br.ReadInt32() != 0;
                for (int i = 0; i < numOfParams; i++)
                {
                    Params[i] = br.ReadSingle();
                }
            }
        }

        /// <summary>
        /// Holds sixteen arm entries plus the per-entry float count shared by all of them.
        /// </summary>
        public class SArmSet
        {
            public int NumOfParams;
            public SArmSetData[] Data;

            public SArmSet()
            {
                Data = new SArmSetData[16];
                for (int i = 0; i < 0x10; i++)
                {
                    Data[i] = new SArmSetData();
                }
                // Defaults to the 12-float layout; CRobotParams.Read overwrites it from the header
                // before parsing.
                this.NumOfParams = 12;
            }

            /// <summary>
            /// Reads maxArms consecutive entries into slots starting at indexOffset, so indexOffset
            /// + maxArms must be at most 16.
            /// </summary>
            public void Read(BinaryReader br, int indexOffset, int maxArms)
            {
                for (int i = 0; i < maxArms; i++)
                {
                    Data[i + indexOffset].Read(br, NumOfParams);
                }
            }
        }

        /// <summary>
        /// Base record of 40 bytes: a full SPose, one float and a 32-bit flag.
        /// </summary>
        public class SBase
        {
            public readonly SPose Base0Pose = new SPose();
            public float UVector;
            public int DefaultFlag;

            public void Read(BinaryReader br)
            {
                Base0Pose.Read(br);
                UVector = br.ReadSingle();
                DefaultFlag = br.ReadInt32();
            }
        }

        /// <summary>
        /// Box entry of 68 bytes: two full poses followed by a 32-bit defined flag, which here
        /// comes last.
        /// </summary>
        public class SBoxSetData
        {
            public readonly SPose MinPose = new SPose();
            public readonly SPose MaxPose = new SPose();
            public bool Defined;
            public void Read(BinaryReader br)
            {
                MinPose.Read(br);
                MaxPose.Read(br);
                Defined = br.ReadInt32() != 0;
            }
        }

        public class SBoxSet
        {
            public SBoxSetData[] Data;


            public SBoxSet()
            {
                Data = new SBoxSetData[16];
                for (int i = 0; i < 0x10; i++)
                {
                    Data[i] = new SBoxSetData();
                }
            }

            /// <summary>
            /// Reads all sixteen 68-byte entries, 1088 bytes in total.
            /// </summary>
            public void Read(BinaryReader br)
            {
                for (int i = 0; i < 0x10; i++)
                {
                    Data[i].Read(br);
                }
            }
        }

        /// <summary>
        /// Twenty-byte record: nine signed 16-bit values followed by two single bytes.
        /// </summary>
        public class SHomeOrder
        {
            public Int16[] Order;
            public byte Reserved1;
            public byte Reserved2;

            public SHomeOrder()
            {
                Order = new Int16[9];
            }

            public void Read(BinaryReader br)
            {
                for (int i = 0; i < 9; i++)
                {
                    Order[i] = br.ReadInt16();
                }
                Reserved1 = br.ReadByte();
                Reserved2 = br.ReadByte();
            }
        }

        /// <summary>
        /// Same 20-byte layout as SHomeOrder; SParams.Read reads it immediately after the home
        /// order.
        /// </summary>
        public class SMCOrder
        {
            public Int16[] Order;
            public byte Reserved1;
            public byte Reserved2;

            public SMCOrder()
            {
                Order = new Int16[9];
            }

            public void Read(BinaryReader br)
            {
                for (int i = 0; i < 9; i++)
                {
                    Order[i] = br.ReadInt16();
                }
                Reserved1 = br.ReadByte();
                Reserved2 = br.ReadByte();
            }
        }

        /// <summary>
        /// Forty bytes: a 32-bit defined flag followed by nine 32-bit values.
        /// </summary>
        public class SHomeSet
        {
            public bool Defined;
            public Int32[] Pulses;

            public SHomeSet()
            {
                Pulses = new Int32[9];
            }

            public void Read(BinaryReader br)
            {
                Defined = br.ReadInt32() != 0;
                for (int i = 0; i < 9; i++)
                {
                    Pulses[i] = br.ReadInt32();
                }
            }
        }

        /// <summary>
        /// Seventy-two bytes: all nine minimum values come first, then all nine maximums, rather
        /// than pairs per index.
        /// </summary>
        public class SRange
        {
            public Int32[] MinRanges;
            public Int32[] MaxRanges;

            public SRange()
            {
                MinRanges = new Int32[9];
                MaxRanges = new Int32[9];
            }

            public void Read(BinaryReader br)
            {
                for (int i = 0; i < 9; i++)
                {
                    MinRanges[i] = (Int32)br.ReadInt32();
                }
                for (int i = 0; i < 9; i++)
                {
                    MaxRanges[i] = (Int32)br.ReadInt32();
                }
            }
        }

        /// <summary>
        /// Tool entry of 36 bytes, in which the defined flag precedes the pose.
        /// </summary>
        public class STLSetData
        {
            public readonly SPose Pose = new SPose();
            public bool Defined;

            public void Read(BinaryReader br)
            {
                Defined = br.ReadInt32() != 0;
                Pose.Read(br);
            }
        }

        public class STLSet
        {
            public STLSetData[] Data;

            public STLSet()
            {
                Data = new STLSetData[16];
                for (int i = 0; i < 0x10; i++)
                {
                    Data[i] = new STLSetData();
                }
            }

            /// <summary>
            /// Reads maxTools entries starting at slot indexOffset; the sum must not exceed 16.
            /// </summary>
            public void Read(BinaryReader br, int indexOffset, int maxTools)
            {
                for (int i = 0; i < maxTools; i++)
                {
                    Data[i + indexOffset].Read(br);
                }
            }
        }

        /// <summary>
        /// Local entry of 40 bytes: flag, full pose, then one float.
        /// </summary>
        public class SLocalData
        {
            public readonly SPose Pose = new SPose();
            public bool Defined;
            public float UVector;

            public void Read(BinaryReader br)
            {
                Defined = br.ReadInt32() != 0;
                Pose.Read(br);
                UVector = br.ReadSingle();
            }
        }

        public class SLocal
        {
            public SLocalData[] Data;

            public SLocal()
            {
                Data = new SLocalData[16];
                for (int i = 0; i < 0x10; i++)
                {
                    Data[i] = new SLocalData();
                }
            }

            public void Read(BinaryReader br)
            {
                for (int i = 0; i < 0x10; i++)
                {
                    Data[i].Read(br);
                }
            }
        }

        /// <summary>
        /// ECP entry of 36 bytes: a 32-bit defined flag followed by a full pose.
        /// </summary>
        public class SECPData
        {
            public readonly SPose Pose = new SPose();
            public bool Defined;
            public float UVector;

            public void Read(BinaryReader br)
            {
                Defined = br.ReadInt32() != 0;
                Pose.Read(br);
            }
        }

        public class SEcp
        {
            public SECPData[] Data;

            public SEcp()
            {
                Data = new SECPData[16];
                for (int i = 0; i < 0x10; i++)
                {
                    Data[i] = new SECPData();
                }
            }

            public void Read(BinaryReader br)
            {
                for (int i = 0; i < 0x10; i++)
                {
                    Data[i].Read(br);
                }
            }
        }

        /// <summary>
        /// Entry of 320 bytes: a one-byte flag, a 32-byte label, three skipped bytes, mass, three
        /// gravity floats, inertia, a 64-bit value and a 256-byte description.
        /// </summary>
        public class SMPSetData
        {
            public readonly SPose GravityXYZ = new SPose();
            public bool Defined;
            public string Label;
            public float Mass;
            public float Inertia;
            public Int64 UpdateTimeTicks;
            public string Description;

            public void Read(BinaryReader br)
            {
                this.Defined = br.ReadByte() != 0;
                this.Label = SParams.ReadString(br, 32);
                // Skips three bytes after the 33 bytes of flag and label, bringing the offset
                // within the entry to 36, a multiple of four.
                br.ReadBytes(3);
                this.Mass = br.ReadSingle();
                // Only X, Y and Z of GravityXYZ are read; its other fields keep their previous
                // values.
                GravityXYZ.ReadXYZ(br);
                this.Inertia = br.ReadSingle();
                this.UpdateTimeTicks = br.ReadInt64();
                this.Description = SParams.ReadString(br, 256);
            }
        }

        public class SMPSet
        {
            public SMPSetData[] Data;

            public SMPSet()
            {
                Data = new SMPSetData[16];
                for (int i = 0; i < 16; i++)
                {
                    Data[i] = new SMPSetData();
                }
            }

            /// <summary>
            /// Sixteen 320-byte entries, 5120 bytes in total.
            /// </summary>
            public void Read(BinaryReader br)
            {
                for (int i = 0; i < 16; i++)
                {
                    Data[i].Read(br);
                }
            }

        }

        /// <summary>
        /// Pallet entry of 252 bytes: four single-byte fields, two 32-bit counts and four 60-byte
        /// SPose2 records.
        /// </summary>
        public class SPalletSetData
        {
            public bool Defined;
            public int NumOfPoints;
            public bool Outside;
            public int Columns;
            public int Rows;
            public SPose2[] Poses;

            public SPalletSetData()
            {
                Poses = new SPose2[4];
                for (int i = 0; i < 4; i++)
                {
                    Poses[i] = new SPose2();
                }
            }

            public void Read(BinaryReader br)
            {
                // Exceptions are reported here rather than reaching CRobotParams.Read. A failing
                // pallet entry therefore does not make the outer Read return false, and parsing
                // continues from wherever the reader stopped.
                try
                {
                    this.Defined = br.ReadByte() != 0;
                    // The stored byte selects the point count: 1 gives 4, and any other value,
                    // such as 0 or 2, gives 3.
                    this.NumOfPoints = br.ReadByte() == 1 ? 4 : 3;
                    this.Outside = br.ReadByte() != 0;
                    // Skips one byte so the two counts start at offset 4 of the entry.
                    br.ReadByte();
                    this.Columns = br.ReadInt32();
                    this.Rows = br.ReadInt32();
                    // All four poses are read whatever NumOfPoints is, so the entry width stays at
                    // 252 bytes.
                    for (int i = 0; i < 4; i++)
                    {
                        Poses[i].Read(br);
                    }
                }
                catch (Exception e)
                {
                    beldaNor.Utils.MsgBox(e.Message);
                }
            }
        }

        public class SPalletSet
        {
            public SPalletSetData[] Data;

            public SPalletSet()
            {
                Data = new SPalletSetData[16];
                for (int i = 0; i < 16; i++)
                {
                    Data[i] = new SPalletSetData();
                }
            }

            /// <summary>
            /// Sixteen entries, 4032 bytes; SParams.Read calls this only when RC71 is set.
            /// </summary>
            public void Read(BinaryReader br)
            {
                for (int i = 0; i < 16; i++)
                {
                    Data[i].Read(br);
                }
            }
        }

        /// <summary>
        /// Plane entry of 36 bytes: a 32-bit flag followed by a full pose.
        /// </summary>
        public class SPlaneSetData
        {
            public readonly SPose Pose = new SPose();
            public bool Defined;

            public void Read(BinaryReader br)
            {
                Defined = br.ReadInt32() != 0;
                Pose.Read(br);
            }
        }

        public class SPlaneSet
        {
            public SPlaneSetData[] Data;

            public SPlaneSet()
            {
                Data = new SPlaneSetData[16];
                for (int i = 0; i < 0x10; i++)
                {
                    Data[i] = new SPlaneSetData();
                }
            }

            public void Read(BinaryReader br)
            {
                for (int i = 0; i < 0x10; i++)
                {
                    Data[i].Read(br);
                }
            }
        }

        /// <summary>
        /// Sixty-four bytes: seven floats, four bytes, seven floats, four bytes.
        /// </summary>
        public class SArch
        {
            public float[] Arch_Up;
            public byte[] Reserve1;
            public float[] Arch_Down;
            public byte[] Reserve2;

            public SArch()
            {
                this.Arch_Up = new float[7];
                this.Reserve1 = new byte[4];
                this.Arch_Down = new float[7];
                this.Reserve2 = new byte[4];
            }

            public void Read(BinaryReader br)
            {
                for (int i = 0; i < 7; i++)
                {
                    this.Arch_Up[i] = br.ReadSingle();
                }

                for (int j = 0; j < 4; j++)
                {
                    this.Reserve1[j] = br.ReadByte();
                }
                for (int k = 0; k < 7; k++)
                {
                    this.Arch_Down[k] = br.ReadSingle();
                }
                for (int m = 0; m < 4; m++)
                {
                    this.Reserve2[m] = br.ReadByte();
                }
            }

        }

        /// <summary>
        /// Entry of 300 bytes. The description string is stored before the label, the reverse of
        /// the field declaration order.
        /// </summary>
        public class SVRTData
        {
            public bool Defined;
            public string Label;
            public int FilterFreq1;
            public int FilterFreq2;
            public string Description;

            public void Read(BinaryReader br)
            {
                Defined = br.ReadByte() != 0;
                // Skips three bytes after the flag byte so the two frequencies start at offset 4.
                br.ReadBytes(3);
                FilterFreq1 = br.ReadInt32();
                FilterFreq2 = br.ReadInt32();
                Description = SParams.ReadString(br, 256);
                Label = SParams.ReadString(br, 32);
            }
        }


        public class SVRT
        {
            public SVRTData[] Data;

            public SVRT()
            {
                Data = new SVRTData[16];
                for (int i = 0; i < 0x10; i++)
                {
                    Data[i] = new SVRTData();
                }
            }

            public void Read(BinaryReader br)
            {
                // Four bytes precede the entries, so the whole block is 4 + 16 * 300 = 4804 bytes.
                br.ReadBytes(4);
                for (int i = 0; i < 0x10; i++)
                {
                    Data[i].Read(br);
                }
            }
        }

        /// <summary>
        /// Same 68-byte layout as SBoxSetData: two poses followed by a trailing 32-bit flag.
        /// </summary>
        public class SXYLim
        {
            public readonly SPose MinPose = new SPose();
            public readonly SPose MaxPose = new SPose();
            public bool Defined;

            public void Read(BinaryReader br)
            {
                MinPose.Read(br);
                MaxPose.Read(br);
                Defined = br.ReadInt32() != 0;
            }
        }


        /// <summary>
        /// Root of the parameter tree. Every section object is created once with the instance, and
        /// Read fills them in place.
        /// </summary>
        public class SParams
        {
            /// <summary>
            /// The caller must fill these flags before Read, because Read checks RC71, RC713 and
            /// RC732 to decide which optional blocks are in the stream.
            /// </summary>
            public beldaNor.SSupportVersions SupportedVersions;
            public string Model;
            public int ArmNumber;
            public int ToolNumber;
            public int VRTNumber;
            public float Weight;
            public float WeightLength;
            public float WeightS;
            public float WeightSLength;
            public float WeightT;
            public float WeightTLength;
            public float Inertia;
            public float Eccentricity;
            public UInt32 MPID;
            /// <summary>
            /// Allocated anew near the end of each Read, so it stays null until a Read gets that
            /// far.
            /// </summary>
            public int[] BoxPolarity;

            public readonly SArch ArchParam = new SArch();
			public readonly SBase Base = new SBase();
            public readonly STLSet TLSet = new STLSet();
            public readonly SArmSet ArmSet = new SArmSet();
            public readonly SXYLim XYLim = new SXYLim();
            public readonly SRange Range = new SRange();
            public readonly SHomeSet HomeSet = new SHomeSet();
            public readonly SHomeOrder HomeOrder = new SHomeOrder();
            public readonly SMCOrder MCOrder = new SMCOrder();
            public readonly SLocal Locals = new SLocal();
            public readonly SEcp ECPs = new SEcp();
            public readonly SBoxSet BoxSet = new SBoxSet();
            public readonly SPlaneSet PlaneSet = new SPlaneSet();
            public readonly SPalletSet PalletSet = new SPalletSet();
            public readonly SPose FlangeOffset = new SPose();
            public readonly SPose GravityDirection = new SPose();
            public readonly SPose FCalPos = new SPose();
            public readonly SMPSet MP = new SMPSet();
            public readonly SVRT VRT = new SVRT();

            /// <summary>
            /// Reads a fixed field of maxLen bytes so the next field begins at a fixed offset, then
            /// decodes only the bytes before the first zero byte. Example: a 32-byte field holding
            /// "AB" followed by zeros gives length 2 and returns "AB". A field with no zero byte is
            /// decoded in full.
            /// </summary>
            public static string ReadString(BinaryReader br, int maxLen)
            {
                byte[] bytes = new byte[maxLen];
                br.Read(bytes, 0, maxLen);
                int length = maxLen;
                for (int i = 0; i < maxLen; i++)
                {
                    if (bytes[i] == '\0')
                    {
                        length = i;
                        break;
                    }
                }

				// The byte encoding of the stored text comes from
				// beldaNor.Utils.GetDefaultLangEncoding, not from the file.
				Encoding enc = beldaNor.Utils.GetDefaultLangEncoding();
                Encoding unicode = Encoding.Unicode;
                byte[] dst = Encoding.Convert(enc, unicode, bytes, 0, length);
                return unicode.GetString(dst);
            }

            /// <summary>
            /// Consumes the body in a fixed order that mirrors the file layout, so adding, removing
            /// or reordering any read shifts every later field. SupportedVersions and
            /// ArmSet.NumOfParams must already be set. Optional blocks absent from the file's
            /// version keep their previous contents.
            /// </summary>
            public void Read(BinaryReader br)
            {
                this.Model = ReadString(br, 256);
                this.ArmNumber = (int)br.ReadInt32();
                this.ToolNumber = (int)br.ReadInt32();
                // The VRT count is present only in RC732 files; otherwise the arch block follows
                // ToolNumber directly.
                if (SupportedVersions.RC732)
                {
                    this.VRTNumber = (int)br.ReadInt32();
                }
                ArchParam.Read(br);
                this.Weight = br.ReadSingle();
                this.WeightLength = br.ReadSingle();
                this.WeightS = br.ReadSingle();
                this.WeightSLength = br.ReadSingle();
                this.WeightT = br.ReadSingle();
                this.WeightTLength = br.ReadSingle();
                // Sixteen 36-byte tool entries.
                for (int i = 0; i < 0x10; i++)
                {
                    TLSet.Data[i].Read(br);
                }
                // Each of the sixteen arm entries reads NumOfParams floats. The block is therefore
                // 16 * 24 = 384 bytes for a 5-float header and 16 * 52 = 832 bytes for a 12-float
                // one.
                var armSet = ArmSet;
                for (int i = 0; i < 0x10; i++)
                {
                    armSet.Data[i].Read(br, armSet.NumOfParams);
                }
                XYLim.Read(br);
                Range.Read(br);
                HomeSet.Read(br);
                HomeOrder.Read(br);
                MCOrder.Read(br);
                Inertia = br.ReadSingle();
                Eccentricity = br.ReadSingle();
                var locals = Locals;
                for (int i = 0; i < 16; i++)
                {
                    locals.Data[i].Read(br);
                }

                var ecps = ECPs;
                for (int i = 0; i < 0x10; i++)
                {
                    ecps.Data[i].Read(br);
                }
                var boxSet = BoxSet;
                for (int i = 0; i < 0x10; i++)
                {
                    boxSet.Data[i].Read(br);
                }
                var planeSet = PlaneSet;
                for (int i = 0; i < 0x10; i++)
                {
                    planeSet.Data[i].Read(br);
                }
                // Pallet block of 4032 bytes. RC71 is set for every header CRobotParams.Read
                // accepts, so this block is read from each file it parses.
                if (SupportedVersions.RC71)
                {
                    PalletSet.Read(br);
                }
                // RC713 adds a 4-byte id, a 24-byte flange offset, 12 bytes of gravity direction,
                // 12 bytes of UVW and the 5120-byte MP block, 5172 bytes in all.
                if (SupportedVersions.RC713)
                {
                    MPID = br.ReadUInt32();
                    FlangeOffset.ReadXYZUVW(br);
                    GravityDirection.ReadXYZ(br);
                    FCalPos.ReadUVW(br);
                    MP.Read(br);
                }
                // RC732 adds the 4804-byte VRT block.
                if (SupportedVersions.RC732)
                {
                    VRT.Read(br);
                }
                // Skips 156 bytes before the base record without keeping them.
                br.ReadBytes(156);
                Base.Read(br);
                // Sixteen 32-bit values cast to int, so in the default unchecked context stored
                // values above int.MaxValue become negative.
                this.BoxPolarity = new int[16];
                for (int i = 0; i < 16; i++)
                {
                    BoxPolarity[i] = (int)br.ReadUInt32();
                }
            }
        }
    }
}
