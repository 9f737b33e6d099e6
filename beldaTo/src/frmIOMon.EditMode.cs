using beldaNor;
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace beldaTo
{
	internal partial class frmIOMon : Form
	{
		/// <summary>
		/// The two pulse generator status tables: m_pgStatusTables[0] holds the inputs and
		/// m_pgStatusTables[1] the outputs.
		/// </summary>
		private enum eTABLE_TYPES
		{
			ePGSTATUS_INPUT,
			ePGSTATUS_OUTPUT
		}

		/// <summary>
		/// Tab 0 is the standard view, tabs 1 to 3 the custom views and tab 4 the pulse generators.
		/// </summary>
		private enum eTAB_PAGE_INDICES
		{
			eSTANDARDVIEW,
			eCUSTOMVIEW1,
			eCUSTOMVIEW2,
			eCUSTOMVIEW3,
			ePGSTATUS,
			ePGIO
		}

		/// <summary>
		/// Edit mode lets the byte and word values of a standard view be typed in and sent with
		/// Write; a view is in edit mode only while its selection can be changed.
		/// </summary>
		private void chkEdit_CheckedChanged(object sender, EventArgs e)
		{
			m_stdView1EditMode = chkEdit.Checked && m_canEdit1;
			m_stdView2EditMode = chkEdit.Checked && m_canEdit2;
			SetStandardGridEditMode(dgStandard1, m_stdView1EditMode);
			SetStandardGridEditMode(dgStandard2, m_stdView2EditMode);
			btnRead.Enabled = m_stdView1EditMode || m_stdView2EditMode;
			btnWrite.Enabled = btnRead.Enabled;
		}

		private static void SetStandardGridEditMode(UltraGrid grid, bool editMode)
		{
			if (grid.DisplayLayout.Bands.Count > 0 && grid.DisplayLayout.Bands[0].Columns.Count > STD_COL_STATUS)
			{
				grid.DisplayLayout.Bands[0].Columns[STD_COL_STATUS].CellActivation = editMode ? Activation.AllowEdit : Activation.NoEdit;
			}
		}

		/// <summary>
		/// Stores the rows of the custom view on the selected tab in the project.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			int index = tabIOMon.SelectedTab.Index - 1;
			DataTable table = m_customTables[index];
			CProject.SIOCustomView view = AppMain.Project.IOCustomViews[index];
			CProject.SIOCustomView.SRow[] rows = new CProject.SIOCustomView.SRow[table.Rows.Count];
			for (int i = 0; i < table.Rows.Count; i++)
			{
				rows[i].ioGroup = (int)table.Rows[i]["Type"];
				rows[i].port = (int)table.Rows[i]["Port"];
			}
			view.Rows = rows;
			AppMain.Project.Changed = true;
			AppMain.Project.SaveProjectFile();
			m_customChanged = false;
			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			LoadCustomGrid(index);
			UpdateCustomGrid(index);
		}

		/// <summary>
		/// The tab popup menu: rename a custom view, show or hide a custom view, and show or hide
		/// the pulse generator tab.
		/// </summary>
		private void tbarMgr_ToolClick(object sender, ToolClickEventArgs e)
		{
			string key = e.Tool.Key;
			if (key == "btnRename")
			{
				int index = tabIOMon.SelectedTab.Index - 1;
				if (index < 0 || index >= AppMain.Project.IOCustomViews.Length)
				{
					return;
				}
				string name = Microsoft.VisualBasic.Interaction.InputBox(CCaptions.GetCaption(970), Text, tabIOMon.SelectedTab.Text, -1, -1);
				if (name.Length > 0)
				{
					AppMain.Project.IOCustomViews[index].Name = name;
					AppMain.Project.Changed = true;
					UpdateCustomViews();
				}
			}
			else if (key.StartsWith("btnCustView"))
			{
				int index = int.Parse(key.Substring(11)) - 1;
				AppMain.Project.IOCustomViews[index].Visible = ((StateButtonTool)e.Tool).Checked;
				AppMain.Project.Changed = true;
				UpdateCustomViews();
			}
			else if (key == "btnPGStatus")
			{
				m_showPGStatus = ((StateButtonTool)e.Tool).Checked;
				Utils.SetUserRegistryValue("Misc", "ShowIOMonPGStatus", m_showPGStatus);
				tabIOMon.Tabs[IOMON_TAB_PGSTATUS].Visible = !RunForOperator && m_showPGStatus;
			}
		}
	}
}
