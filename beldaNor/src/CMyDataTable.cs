/*
 * Loads one table, or the result of a custom SELECT, into a disconnected DataTable and writes
 * edits back through a generated command builder. The connection goes through a provider chosen
 * per machine. Open must run before the other data members, because it creates the connection,
 * adapter and table that Rows, NewRow, Execute, Update and Close use. When AutoIncField is set
 * before Open, each inserted row gets its database-generated key copied back once Update sends the
 * insert.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace beldaNor 
{
	public class CMyDataTable
	{
		DbConnection m_connection;
		DataSet m_dataSet;
		DataTable m_dataTable;
		DbDataAdapter m_dataAdapter;
		DbProviderFactory m_factory;
		private string m_dataBasePath;
		private bool m_opened;
		private string m_tableName;
		private string m_selectSql;
		/// <summary>
		/// Name of the column that receives the generated key after inserts. Open reads it to
		/// decide whether to hook RowUpdated, and OnRowUpdated writes to that column.
		/// </summary>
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
			// Throws if Open was never called, because the connection is only created there.
			m_connection.Close ();
			m_opened = false;
		}
		public void Execute (string sql)
		{
			DbCommand cmd = m_connection.CreateCommand ();
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery ();
		}

		public DataRow NewRow ()
		{
			return m_dataTable.NewRow ();
		}
		/// <summary>
		/// Opens the database file through the ADO.NET provider the machine setting
		/// Database\Provider names: System.Data.OleDb with the Jet engine on Windows, Mono.Data.Sqlite
		/// (the system's SQLite) elsewhere.
		/// </summary>
		internal static DbConnection OpenConnection (string dataBasePath, out DbProviderFactory factory)
		{
			// The registry value overrides the platform default. Any value other than
			// System.Data.OleDb gets the bare Data Source form below.
			string provider = Utils.GetMachineRegistryValue ("Database", "Provider",
				Environment.OSVersion.Platform == PlatformID.Win32NT ? "System.Data.OleDb" : "Mono.Data.Sqlite");
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
				dataBasePath + ";";
			if (provider != "System.Data.OleDb")
			{
				// The provider opens the file itself, past Mono's path mapping, so the path takes
				// this system's separators.
				connectionString = "Data Source=" + dataBasePath.Replace ('\\', Path.DirectorySeparatorChar);
			}
			// GetFactory throws for a provider name that is not registered, and Open throws if the
			// file cannot be opened. Neither exception is caught here.
			factory = DbProviderFactories.GetFactory (provider);
			DbConnection connection = factory.CreateConnection ();
			connection.ConnectionString = connectionString;
			connection.Open ();
			return connection;
		}
		public void Open ()
		{
			if (String.IsNullOrEmpty (m_selectSql))
			{
				// With no SelectSql set, the whole table is read. For example, table Items gives
				// SELECT * FROM Items.
				m_selectSql = "SELECT * FROM " + m_tableName;
			}
			m_connection = OpenConnection (m_dataBasePath, out m_factory);
			m_dataAdapter = m_factory.CreateDataAdapter ();
			m_dataAdapter.SelectCommand = m_connection.CreateCommand ();
			m_dataAdapter.SelectCommand.CommandText = this.m_selectSql;
			m_dataTable = new DataTable ();
			m_dataAdapter.Fill (m_dataTable);
			if (!String.IsNullOrEmpty (m_autoIncField))
			{
				if (m_dataAdapter is OleDbDataAdapter)
				{
					((OleDbDataAdapter) m_dataAdapter).RowUpdated += new OleDbRowUpdatedEventHandler (OnRowUpdated);
				}
				else
				{
					// Other providers declare the event on their own adapter class, with their own
					// handler type.
					EventInfo rowUpdated = m_dataAdapter.GetType ().GetEvent ("RowUpdated");
					// CreateDelegate binds the private OnRowUpdated to the provider's own handler
					// type. This is allowed when that type's argument derives from
					// RowUpdatedEventArgs.
					rowUpdated.AddEventHandler (m_dataAdapter, Delegate.CreateDelegate (rowUpdated.EventHandlerType, this,
						GetType ().GetMethod ("OnRowUpdated", BindingFlags.Instance | BindingFlags.NonPublic)));
				}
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
				// Once attached, the builder lets the adapter derive insert, update and delete
				// commands from the SELECT. For updates and deletes, the SELECT must return a key
				// column.
				DbCommandBuilder builder = this.m_factory.CreateCommandBuilder();
				builder.DataAdapter = this.m_dataAdapter;
				this.m_dataAdapter.Update(this.m_dataTable);
			}
			catch (Exception ex)
			{
				// Any failure is reported in a message box and becomes a false return instead of
				// propagating.
				MessageBox.Show ("Datatable Update error:\n\n" + ex.Message);
				return false;
			}
			return true;
		}

		private void OnRowUpdated (object sender, RowUpdatedEventArgs args) 
		{ 
			// Runs for every row the adapter sends. The identity query uses the same connection as
			// the insert, because both SELECT @@IDENTITY and last_insert_rowid() report per
			// connection.
			int newID; 
			IDbCommand commandIdent = args.Command.Connection.CreateCommand (); 
			commandIdent.CommandText = "SELECT @@IDENTITY"; 
			if (!(args.Command is OleDbCommand)) 
			{ 
				// SQLite's @@IDENTITY: the rowid of the last row inserted on this connection. 
				commandIdent.CommandText = "SELECT last_insert_rowid()"; 
			} 
 
			// If row inserted, get server-generated ID and store it 
			// in the auto increment field of the row. 
			if (args.StatementType == StatementType.Insert && !String.IsNullOrEmpty (m_autoIncField)) 
			{ 
				newID = Convert.ToInt32 (commandIdent.ExecuteScalar ()); 
				args.Row [m_autoIncField] = newID; 
			} 
		} 
	}
}
