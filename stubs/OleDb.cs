// Stand-in for System.Data's OleDb classes, which throw NotImplementedException under Mono, and for
// the Jet provider, which these machines lack. Only the members that the module calls are here: the
// connection opens the file that its Data Source names as an SQLite database, and the adapter hands
// the SQL, with its positional ? parameters, to Mono.Data.Sqlite.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Integer,
        Variant,
    }

    public class OleDbConnection
    {
        internal SqliteConnection m_connection;

        /// <summary>
        /// Provider and password keys have no meaning for an SQLite file and are ignored. As with
        /// Jet, a missing file fails to open rather than being made.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            SqliteConnectionStringBuilder sqliteBuilder = new SqliteConnectionStringBuilder();
            sqliteBuilder.DataSource = WindowsPath((string)builder["Data Source"]);
            sqliteBuilder.FailIfMissing = true;
            m_connection = new SqliteConnection(sqliteBuilder.ConnectionString);
        }

        /// <summary>
        /// Reads the path as Windows does: a backslash is a separator, and a name's trailing dots
        /// are dropped, so "C:\App.\Database" is "C:\App\Database".
        /// </summary>
        private static string WindowsPath(string strPath)
        {
            string[] names = strPath.Replace('\\', '/').Split('/');
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i].Trim('.').Length != 0)
                {
                    names[i] = names[i].TrimEnd('.');
                }
            }
            return string.Join("/", names);
        }

        public void Open()
        {
            m_connection.Open();
        }

        public void Close()
        {
            m_connection.Close();
        }
    }

    public class OleDbParameter
    {
        internal OleDbType m_type;

        public object Value { get; set; }
    }

    public class OleDbParameterCollection : List<OleDbParameter>
    {
        /// <summary>
        /// The name does not bind; parameters fill the ? marks in the order they are added.
        /// </summary>
        public OleDbParameter Add(string parameterName, OleDbType oleDbType)
        {
            OleDbParameter parameter = new OleDbParameter();
            parameter.m_type = oleDbType;
            Add(parameter);
            return parameter;
        }
    }

    public class OleDbCommand
    {
        public OleDbCommand()
        {
            Parameters = new OleDbParameterCollection();
        }

        public OleDbCommand(string cmdText) : this()
        {
            CommandText = cmdText;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }
    }

    public class OleDbDataAdapter
    {
        private OleDbCommand m_selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            m_selectCommand = selectCommand;
        }

        /// <summary>
        /// Fills the data set's table of the given name; an Integer parameter's value is converted
        /// to int, as OLE DB does.
        /// </summary>
        public int Fill(DataSet dataSet, string srcTable)
        {
            SqliteCommand command = new SqliteCommand(m_selectCommand.CommandText, m_selectCommand.Connection.m_connection);
            foreach (OleDbParameter parameter in m_selectCommand.Parameters)
            {
                SqliteParameter sqliteParameter = new SqliteParameter();
                sqliteParameter.Value = parameter.m_type == OleDbType.Integer ? Convert.ToInt32(parameter.Value) : parameter.Value;
                command.Parameters.Add(sqliteParameter);
            }
            return new SqliteDataAdapter(command).Fill(dataSet, srcTable);
        }
    }
}
