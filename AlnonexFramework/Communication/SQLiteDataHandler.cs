using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Alnonex.Framework.Communication
{
    /// <summary>
    /// Runs SQL on the client's local SQLite database file. A relative file name is taken from the
    /// program's folder. Each call opens its own connection; a reader closes its connection when
    /// it is disposed.
    /// The password is not applied: the SQLite provider used here (System.Data.SQLite 1.0.111 with
    /// its Linux native library) has no encryption, so the database file is a plain one.
    /// </summary>
    public class SQLiteDataHandler
    {
        private readonly string connectionString;

        public SQLiteDataHandler(string file, string password)
        {
            string path = Path.IsPathRooted(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            connectionString = new SQLiteConnectionStringBuilder { DataSource = path, FailIfMissing = true }.ToString();
        }

        private SQLiteCommand CreateCommand(string sql, List<SQLiteParameter> parameters)
        {
            SQLiteConnection connection = new SQLiteConnection(connectionString);
            SQLiteCommand command = new SQLiteCommand(sql, connection);
            if (parameters != null)
                command.Parameters.AddRange(parameters.ToArray());
            connection.Open();
            return command;
        }

        /// <summary>A reader over the rows of <paramref name="sql"/>; disposing it closes the connection.</summary>
        public SQLiteDataReader ExecuteReader(string sql, List<SQLiteParameter> parameters = null)
        {
            SQLiteCommand command = CreateCommand(sql, parameters);
            try
            {
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                command.Connection.Dispose();
                throw;
            }
        }

        /// <summary>Runs <paramref name="sql"/>; returns the number of rows changed.</summary>
        public int ExecuteNonQuery(string sql, List<SQLiteParameter> parameters = null)
        {
            using (SQLiteCommand command = CreateCommand(sql, parameters))
            using (command.Connection)
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>The first column of the first row, or null when there is no row.</summary>
        public object ExecuteScalar(string sql, List<SQLiteParameter> parameters = null)
        {
            using (SQLiteCommand command = CreateCommand(sql, parameters))
            using (command.Connection)
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>All rows of <paramref name="sql"/>.</summary>
        public DataTable ExecuteDataTable(string sql, List<SQLiteParameter> parameters = null)
        {
            using (SQLiteCommand command = CreateCommand(sql, parameters))
            using (command.Connection)
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>The first row of <paramref name="sql"/>, or null when there is no row.</summary>
        public DataRow ExecuteDataRow(string sql, List<SQLiteParameter> parameters = null)
        {
            DataTable table = ExecuteDataTable(sql, parameters);
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }
    }
}
