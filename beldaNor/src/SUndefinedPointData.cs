/*
 * Packs eighteen boolean flags into the low 18 bits of an int and unpacks them again. GetValue
 * gives each field, in declaration order, one bit, from bit 0 (X, value 1) up to bit 17 (J4Angle,
 * 0x20000). SetValue reads the same bits back into every field, and Clear sets all of them to
 * false, which matches a default struct. As a result, SetValue(GetValue()) restores the same set
 * of flags.
 */
using System;

namespace beldaNor
{
	public struct SUndefinedPointData
	{
		public bool X;
		public bool Y; 
		public bool Z;
		public bool U; 
		public bool V; 
		public bool W;
		public bool R; 
		public bool S; 
		public bool T;
		public bool Hand;
		public bool Elbow;
		public bool Wrist;
		public bool J1Flag;
		public bool J2Flag;
		public bool J4Flag;
		public bool J6Flag;
		public bool J1Angle;
		public bool J4Angle;

		/// <summary>
		/// Gives the same result as SetValue(0).
		/// </summary>
		public void Clear()
		{
			this.X = false;
			this.Y = false;
			this.Z = false;
			this.U = false;
			this.V = false;
			this.W = false;
			this.R = false;
			this.S = false;
			this.T = false;
			this.Hand = false;
			this.Elbow = false;
			this.Wrist = false;
			this.J1Flag = false;
			this.J2Flag = false;
			this.J4Flag = false;
			this.J6Flag = false;
			this.J1Angle = false;
			this.J4Angle = false;
		}

		/// <summary>
		/// For example, with X, Z and Hand set the result is 1 | 4 | 0x200 = 0x205 (517); with no
		/// flags set it is 0.
		/// </summary>
		public int GetValue()
		{
			int value = 0;

			if (this.X)
				value |= 1;

			if (this.Y)
				value |= 2;

			if (this.Z)
				value |= 4;

			if (this.U)
				value |= 8;

			if (this.V)
				value |= 0x10;

			if (this.W)
				value |= 0x20;

			if (this.R)
				value |= 0x40;

			if (this.S)
				value |= 0x80;

			if (this.T)
				value |= 0x100;

			if (this.Hand)
				value |= 0x200;

			if (this.Elbow)
				value |= 0x400;

			if (this.Wrist)
				value |= 0x800;

			if (this.J1Flag)
				value |= 0x1000;

			if (this.J2Flag)
				value |= 0x2000;

			if (this.J4Flag)
				value |= 0x4000;

			if (this.J6Flag)
				value |= 0x8000;

			if (this.J1Angle)
				value |= 0x10000;

			if (this.J4Angle)
				value |= 0x20000;

			return value;
		}

		/// <summary>
		/// Every field is overwritten, so no earlier flag survives. Bits 18 and above are ignored,
		/// so SetValue(-1) sets all eighteen flags and SetValue(0x40000) sets none.
		/// </summary>
		public void SetValue(int data)
		{
			UInt32 value = (UInt32)data & ((UInt32)1);
			if (value != 0)
				this.X = true;
			else
				this.X = false;

			// Each step shifts the wanted bit down to bit 0 and masks it off; for example, 0x205
			// >> 9 is 1, so Hand becomes true.
			value = ((UInt32)data >> 1) & ((UInt32)1);
			if (value != 0)
				this.Y = true;
			else
				this.Y = false;

			value = ((UInt32)data >> 2) & ((UInt32)1);
			if (value != 0)
				this.Z = true;
			else
				this.Z = false;

			value = ((UInt32)data >> 3) & ((UInt32)1);
			if (value != 0)
				this.U = true;
			else
				this.U = false;

			value = ((UInt32)data >> 4) & ((UInt32)1);
			if (value != 0)
				this.V = true;
			else
				this.V = false;

			value = ((UInt32)data >> 5) & ((UInt32)1);
			if (value != 0)
				this.W = true;
			else
				this.W = false;
	
			value = ((UInt32)data >> 6) & ((UInt32)1);
			if (value != 0)
				this.R = true;
			else
				this.R = false;

			value = ((UInt32)data >> 7) & ((UInt32)1);
			if (value != 0)
				this.S = true;
			else
				this.S = false;

			value = ((UInt32)data >> 8) & ((UInt32)1);
			if (value != 0)
				this.T = true;
			else
				this.T = false;

			value = ((UInt32)data >> 9) & ((UInt32)1);
			if (value != 0)
				this.Hand = true;
			else
				this.Hand = false;

			value = ((UInt32)data >> 10) & ((UInt32)1);
			if (value != 0)
				this.Elbow = true;
			else
				this.Elbow = false;

			value = ((UInt32)data >> 11) & ((UInt32)1);
			if (value != 0)
				this.Wrist = true;
			else
				this.Wrist = false;

			value = ((UInt32)data >> 12) & ((UInt32)1);
			if (value != 0)
				this.J1Flag = true;
			else
				this.J1Flag = false;

			value = ((UInt32)data >> 13) & ((UInt32)1);
			if (value != 0)
				this.J2Flag = true;
			else
				this.J2Flag = false;

			value = ((UInt32)data >> 14) & ((UInt32)1);
			if (value != 0)
				this.J4Flag = true;
			else
				this.J4Flag = false;

			value = ((UInt32)data >> 15) & ((UInt32)1);
			if (value != 0)
				this.J6Flag = true;
			else
				this.J6Flag = false;

			value = ((UInt32)data >> 16) & ((UInt32)1);
			if (value != 0)
				this.J1Angle = true;
			else
				this.J1Angle = false;

			// Bit 17 is the highest bit read.
			value = ((UInt32)data >> 17) & ((UInt32)1);
			if (value != 0)
				this.J4Angle = true;
			else
				this.J4Angle = false;
		}
	}

}
