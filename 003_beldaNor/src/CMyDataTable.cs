using System;
using System.Data;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace beldaNor 
{
	/// <summary>
	/// Open must be called before rows, Table, Execute or Update are used, since the connection,
	/// adapter and table are only created there.
	/// </summary>
	public class CMyDataTable
	{
		OleDbConnection m_connection;
		DataSet m_dataSet;
		DataTable m_dataTable;
		OleDbDataAdapter m_dataAdapter;
		private string m_dataBasePath;
		private bool m_opened;
		private string m_tableName;
		private string m_selectSql;
		private string m_autoIncField;

		public CMyDataTable (string dataBasePath, string tableName)
		{
			m_dataBasePath = dataBasePath;
			m_tableName = tableName;
			m_opened = false;
		}
		public string AutoIncField
		{
			get { return m_autoIncField; } 
			set { m_autoIncField = value; }
		}
		public DataRow this [int index] 
		{
			get { return m_dataTable.Rows[index]; }
		}
		public DataRowCollection Rows
		{
			get { return m_dataTable.Rows; }
		}
		public string SelectSql
		{
			get { return m_selectSql; } 
			set { m_selectSql = value; }
		}
		public DataTable Table
		{
			get { return m_dataTable; } 
		}
		public void Close ()
		{
			if (m_dataAdapter != null)
			{
				m_dataAdapter.Dispose ();
			}
			if (m_dataTable != null)
			{
				m_dataTable.Dispose ();
			}
			// Throws NullReferenceException if Open was never called, because m_connection is only
			// assigned in Open.
			m_connection.Close ();
			m_opened = false;
		}
		public void Execute (string sql)
		{
			OleDbCommand cmd = new OleDbCommand (sql, m_connection);
			cmd.ExecuteNonQuery ();
		}

		public DataRow NewRow ()
		{
			return m_dataTable.NewRow ();
		}
		public void Open ()
		{
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
				m_dataBasePath + ";";
			// Without an explicit SelectSql the whole table is loaded; the command builder in
			// Update needs a single-table select with a key to generate commands.
			if (String.IsNullOrEmpty (m_selectSql))
			{
				m_selectSql = "SELECT * FROM " + m_tableName;
			}
			m_connection = new OleDbConnection (connectionString);
			m_connection.Open ();
			m_dataAdapter = new OleDbDataAdapter (this.m_selectSql, this.m_connection);
			m_dataTable = new DataTable ();
			m_dataAdapter.Fill (m_dataTable);
			// The RowUpdated handler is attached only if AutoIncField is set before Open; setting
			// it afterwards has no effect on this adapter.
			if (!String.IsNullOrEmpty (m_autoIncField))
			{
				m_dataAdapter.RowUpdated += new OleDbRowUpdatedEventHandler (OnRowUpdated);
			}
			m_opened = true;
		}
		public void RejectChanges ()
		{
			if (m_opened)
			{
				m_dataTable.RejectChanges ();
			}
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Update ()
		{
			try
			{
				// Creating the builder registers it with the adapter so it can generate the
				// insert, update and delete commands for this call.
				OleDbCommandBuilder builder = new OleDbCommandBuilder(this.m_dataAdapter);
				this.m_dataAdapter.Update(this.m_dataTable);
			}
			catch (Exception ex)
			{
				// Errors are shown to the user and reported as false; nothing is rethrown.
				MessageBox.Show ("Datatable Update error:\n\n" + ex.Message);
				return false;
			}
			return true;
		}

		private void OnRowUpdated (object sender, OleDbRowUpdatedEventArgs args) 
		{ 
			int newID; 
			OleDbCommand commandIdent = new OleDbCommand 
				("SELECT @@IDENTITY", args.Command.Connection); 
 
			// If row inserted, get server-generated ID and store it 
			// in the auto increment field of the row. 
			if (args.StatementType == StatementType.Insert && !String.IsNullOrEmpty (m_autoIncField)) 
			{ 
				// @@IDENTITY is read on the same connection right after each insert, so the new
				// key is written back into the row before the next row is sent.
				newID = (int) commandIdent.ExecuteScalar (); 
				args.Row [m_autoIncField] = newID; 
			} 
		} 
	}
}
