/*
 * Runs one SQL query through a connection opened by CMyDataTable.OpenConnection and walks the
 * result rows forward only, returning column values by name or index. The constructor opens the
 * connection and runs the reader at once. Callers then loop on Read and call Close to release both
 * the reader and the connection.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace beldaNor 
{
	public class CMyDataReader
	{
		private DbConnection m_connection;
		private DbDataReader m_dataReader;
		private bool  m_opened;
		private DataSet m_dataSet;

		public CMyDataReader (string dataBasePath, string sql)
		{
			DbCommand command;
			DbProviderFactory factory;
			m_connection = CMyDataTable.OpenConnection (dataBasePath, out factory);
			command = m_connection.CreateCommand ();
			command.CommandText = sql;
			m_dataReader = command.ExecuteReader ();
			m_opened = true;
		}
		public void Close ()
		{
			m_dataReader.Close ();
			m_connection.Close ();
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Read ()
		{
			if (!m_opened)
			{
				return false;
			}
			return m_dataReader.Read ();
		}
		public object GetField (string fieldName)
		{
			return m_dataReader [fieldName];
		}
		public object GetField (int fieldIndex)
		{
			return m_dataReader [fieldIndex];
		}
		/// <summary>
		/// Null and DBNull both give 0. The cast only unboxes a boxed int, so a column that holds
		/// another numeric type throws InvalidCastException.
		/// </summary>
		public int GetIntValue (string fieldName)
		{
			object obj = m_dataReader [fieldName];
			if ((obj != null) && (!(Convert.IsDBNull (obj))))
			{
				return (int) obj;
			}
			return 0;
		}
		/// <summary>
		/// Null and DBNull become the empty string, never null.
		/// </summary>
		public string GetStringValue (string fieldName)
		{
			object obj = m_dataReader [fieldName];
			string retVal;
			if ((obj != null) && (!(Convert.IsDBNull (obj))))
			{
				retVal = (string) obj;
			}
			else
			{
				retVal = "";
			}
			return retVal;
		}
		public object this [string fieldName]
		{
			get { return m_dataReader [fieldName]; }
		}
		public object this [int fieldIndex]
		{
			get { return m_dataReader [fieldIndex]; }
		}
	}
}
