using System;
using System.Data;
using Npgsql;

namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// The data library every business class hands on to its data-access factory: it carries the
    /// PostgreSQL connection string and runs the data layer's commands on it.
    /// </summary>
    public class DataLib
    {
        #region member variables

        /// <summary>
        /// The local database that db/start makes.
        /// </summary>
        private const string DefaultConnectionString = "Host=localhost;Port=5432;Database=bralerio;Username=bralerio;Password=bralerio";

        #endregion

        #region Constructor

        /// <summary>
        /// Reads the connection string from DATALIB_CONNECTION and falls back to the local database
        /// that db/start makes.
        /// </summary>
        public DataLib()
            : this(Environment.GetEnvironmentVariable("DATALIB_CONNECTION"))
        {
        }

        public DataLib(string connectionString)
        {
            this.ConnectionString = string.IsNullOrEmpty(connectionString) ? DefaultConnectionString : connectionString;
        }

        #endregion

        public string ConnectionString { get; private set; }

        /// <summary>
        /// Runs the command with $1, $2 … bound to the values and returns what it read, with the
        /// table's key and NOT NULL columns marked. Every column is left editable, and none
        /// numbers itself, so a new row keeps a DBNull key until it is saved.
        /// </summary>
        public DataTable LoadTable(string commandText, params object[] values)
        {
            NpgsqlConnection connection = null;
            NpgsqlCommand command = null;
            NpgsqlDataReader reader = null;
            DataTable table = null;
            try
            {
                connection = new NpgsqlConnection(this.ConnectionString);
                connection.Open();
                command = new NpgsqlCommand(commandText, connection);
                foreach (object value in values)
                {
                    command.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
                }
                reader = command.ExecuteReader(CommandBehavior.KeyInfo);
                table = new DataTable();
                table.Load(reader);
                foreach (DataColumn column in table.Columns)
                {
                    column.ReadOnly = false;
                    column.AutoIncrement = false;
                }
                return table;
            }
            catch
            {
                throw;
            }
            finally
            {
                reader?.Dispose();
                command?.Dispose();
                connection?.Dispose();
            }
        }
    }
}
