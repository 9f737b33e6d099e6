/*
 * Builds the form's designer controls, then sets the constructor's state fields and public
 * settings to fixed starting values; if any of that throws, the form is disposed and the exception
 * passed on.
 */
using System;

namespace beldaTo
{
	internal partial class frmRobotManager : CMyMdiChild
	{
		private System.ComponentModel.IContainer
			components;


		public frmRobotManager(
			)
		{
			try
			{
				InitializeComponent();

				CanFindReplace = false;
				m_loaded = false;
				m_currPointFile = null;
				m_currForceFile = null;
				m_defaultCamera = 0;
				m_defaultVisSeq = "";
				m_teachingTool = false;
				m_teachPointNumber = -1;

				m_showCloseButton = false;
				m_showJogCommands = false;
				m_showVideo = false;

				DefaultCamera = 0;
				DefaultVisSeq = null;
				ParentHwnd = 0;
				RobotsAllowed = -1;
			}
			catch (Exception)
			{
				// Disposing the partly built form before rethrowing releases controls already
				// created; a bare throw keeps the original stack trace.
				base.Dispose(true);
				throw;
			}
		}


		public int ParentHwnd;

		public int RobotsAllowed;

		#region Private Methods

		private void DisposeComponents()
		{
			// Reading the field once into a local means the null check and Dispose act on the same
			// container.
			System.ComponentModel.IContainer container = components;
			if (container != null)
			{
				container.Dispose();
			}
		}

		#endregion

		private CForceFile m_currForceFile;
		private CPointFile m_currPointFile;
		private int m_defaultCamera;
		private string m_defaultVisSeq;
		private bool m_loaded;

		private bool m_showCloseButton;
		private bool m_showJogCommands;
		private bool m_showVideo;
		private int m_teachPointNumber;
		private bool m_teachingTool;
	}
}
