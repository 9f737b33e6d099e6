namespace beldaNor
{	
	using Infragistics.Win.UltraWinToolbars;	
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinTabs;	
	using System.Design;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	///////////////////////////////////////////

	public struct SCVClientSupportedVersions
	{
		/// <summary>
		/// Every flag takes the same value, so true marks all client versions as supported and
		/// false marks none. A flag added to this struct must also be set here, or it keeps its
		/// default.
		/// </summary>
		public SCVClientSupportedVersions([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool allSupported)
		{
			/// Pre VG70
			PreVG70 = allSupported;

			/// VG70
			VG70 = allSupported;

			/// VG71
			VG71 = allSupported;

			/// VG711
			VG711 = allSupported;

			/// VG714
			VG714 = allSupported;

			/// VG730
			VG730 = allSupported;
			
			/// VG731
			VG731 = allSupported;

			/// VG740
			VG740 = allSupported;
		}
		/// <summary>
		/// Each flag is independent. Support for one version implies nothing about any other.
		/// </summary>
		public bool PreVG70;

		/// VG70
		public bool VG70;

		/// VG71
		public bool VG71;

		/// VG711
		public bool VG711;

		/// VG714
		public bool VG714;

		/// VG730
		public bool VG730;
			
		/// VG731
		public bool VG731;

		/// VG740
		public bool VG740;
	}

	///////////////////////////////////////////

	public struct SSupportVersions
	{
		/// <summary>
		/// Chaining to this() zeroes every field first, which the struct needs before
		/// SetAllSupported can be called from the constructor.
		/// </summary>
		public SSupportVersions([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool allSupported) : this()
		{
			SetAllSupported(allSupported);		

		}
		/// <summary>
		/// Sets every RC flag to one value. The CV1_CV2 variants are separate flags from their base
		/// versions, so each must be set on its own.
		/// </summary>
		public void SetAllSupported([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool allSupported)
		{
			/// RC70
			RC70 = allSupported;

			/// RC71
			RC71 = allSupported;

			/// RC711
			RC711 = allSupported;

			/// RC712
			RC712 = allSupported;

			/// RC713
			RC713 = allSupported;

			/// RC714
			RC714 = allSupported;

			/// RC720
			RC720 = allSupported;
				
			/// RC730_CV1_CV2
			RC730_CV1_CV2 = allSupported;
			
			/// RC730
			RC730 = allSupported;
			
			/// RC731_CV1_CV2
			RC731_CV1_CV2 = allSupported;

			/// RC731
			RC731 = allSupported;
			
			/// RC732_CV1_CV2
			RC732_CV1_CV2 = allSupported;

			/// RC732
			RC732 = allSupported;
			
			/// RC733
			RC733 = allSupported;

			/// RC734
			RC734 = allSupported;

			/// RC740
			RC740 = allSupported;

			/// RC741
			RC741 = allSupported;

		}

		/// RC70
		public bool RC70;

		/// RC71
		public bool RC71;

		/// RC711
		public bool RC711;

		/// RC712
		public bool RC712;

		/// RC713
		public bool RC713;

		/// RC714
		public bool RC714;

		/// RC720
		public bool RC720;

		/// RC730_CV1_CV2
		public bool RC730_CV1_CV2;
		
		/// RC730
		public bool RC730;

		/// RC731_CV1_CV2
		public bool RC731_CV1_CV2;

		/// RC731
		public bool RC731;
		
		/// RC732_CV1_CV2
		public bool RC732_CV1_CV2;

		/// RC732
		public bool RC732;
		
		/// RC733
		public bool RC733;

		/// RC734
		public bool RC734;

		/// RC740
		public bool RC740;

		/// RC741
		public bool RC741;
	}
}
