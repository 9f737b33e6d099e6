/*
 * Holds plain data for describing a function and its parameters, and list entries that pair
 * display text with an integer value and an optional tag. SListItem also shows its text through
 * ToString and offers a comparison that orders entries by text.
 */
namespace beldaNor 
{
	using System;
	using Infragistics.Win.UltraWinGrid;
	using System.Design;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	public class SFuncParamInfo
	{
		public SFuncParamInfo(String name, EDataType type, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool isArray, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool isVar, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool isByRef)
		{
			Name = name;
			Type = type;
			// Value starts as an empty string rather than null; the constructor takes no value for
			// it.
			Value = "";
			IsArray = isArray;
			IsVar = isVar;
			IsByRef = isByRef;

		}
		public String Name;
		public String Value;
		public EDataType Type;
		public bool IsArray;
		public bool IsByRef;
		public bool IsVar;
	}

	public class SFuncInfo
	{
		public String Name;
		public SFuncParamInfo[] Params;

	}

	//////////////////////////////////
	//
	//

	public class SListItem
	{
		public SListItem(String text, int value)
		{
			Text = text;
			Value = value;
			Tag = null;
		}
		public SListItem(String text, int value, Object tag)
		{
			Text = text;
			Value = value;
			Tag = tag;
		}
		public String Text;
		public int Value;
		public Object Tag;

		/// <summary>
		/// Returning Text makes list controls display the entry's text.
		/// </summary>
		public override String ToString()
		{
			return Text;
		}
		// Sort by text function
		public static int CompareByText(SListItem x, SListItem y)
		{
			// A null entry sorts before any non-null one, and two nulls count as equal.
			if(x == null)
			{
				if(y == null)
					return 0;
				else
					return -1;
			}
			else
			{
				// ...and y is null
				if(y == null)
					return 1;
			}
			
			// Uses String.CompareTo, which compares by the current culture.
			return x.Text.CompareTo(y.Text);
		}
	}
}
