/*
 * Every public call goes through Run. Run opens a fresh connection, or reuses the one an open
 * transaction holds, then builds the command and executes a delegate the caller supplies.
 * Afterwards it copies output parameter values back into the caller's SpParameters. ExecuteDataSet
 * reads every result set into new DataTables, and ExecuteDataTable, ExecuteDBQuery and
 * ExecuteScalar are thin wrappers over the same path. BeginTransaction stores a connection and a
 * transaction in fields that Run uses until CommitTransaction or RollBackTransaction clears them,
 * so all calls between those points share one connection. A static cache remembers each MySQL
 * procedure's parameter names across instances.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using dal.TransactionManager;
using MySqlConnector;
using Newtonsoft.Json;

namespace dal
{
    /// <summary>
    /// Runs stored procedures over ADO.NET: SQL Server through System.Data.SqlClient, or MySQL/MariaDB through
    /// MySqlConnector when the appSettings key "RdbmsType" says MySql. For MySQL the T-SQL names the callers send
    /// are mapped: brackets and a dbo. prefix go, another schema prefix names a database, and a table-valued
    /// parameter goes as JSON text.
    /// </summary>
    public class CommandExecutor : ICommandExecutor, IDataHelper
    {
        /// <summary>
        /// Kept exactly as given; outside a transaction, each call builds and disposes its own
        /// connection from it.
        /// </summary>
        private readonly string connectionString;
        /// <summary>
        /// This field and transaction are set together by BeginTransaction and cleared together by
        /// EndTransaction. While they are set, Run reuses this open connection and attaches the
        /// transaction to every command.
        /// </summary>
        private DbConnection transactionConnection;
        private DbTransaction transaction;

        /// <summary>
        /// This is static and read from DALStrings.RDBMSType, so every instance in the process uses
        /// the same provider. CreateConnection branches on it.
        /// </summary>
        public static RdbmsType RdbmsType { get { return DALStrings.RDBMSType; } }

        /// <summary>
        /// Returns the same value as RdbmsType.
        /// </summary>
        public static RdbmsType ConnectionType { get { return DALStrings.RDBMSType; } }

        /// <summary>
        /// Uses the text directly as a connection string, with no config file lookup.
        /// </summary>
        public CommandExecutor(string connectionString, bool useStoredProcedure)
        {
            this.connectionString = connectionString;
        }

        /// <summary>Takes a named connection string from the config file, else the text itself.</summary>
        public CommandExecutor(string connectionName)
        {
            ConnectionStringSettings named = ConfigurationManager.ConnectionStrings[connectionName];
            // A name found under connectionStrings gives that entry's string. Any other text, such
            // as a full connection string, is used as it stands.
            connectionString = named != null ? named.ConnectionString : connectionName;
        }

        /// <summary>Fills ds with each result set in order, named by tableNames; returns the number of rows read.</summary>
        public int ExecuteDataSet(CommandType commandType, string commandText, DataSet ds, string[] tableNames, SpParameters parameters = null)
        {
            return Run(commandType, commandText, parameters, command =>
            {
                // rows sums the data rows over all tables. index counts only the result sets that
                // become tables and picks each table's name.
                int rows = 0, index = 0;
                using (DbDataReader reader = command.ExecuteReader())
                {
                    do
                    {
                        // A result set with no columns is skipped. Inside a do-while, continue
                        // still reaches the NextResult condition, and index does not advance, so
                        // names stay aligned with the sets that produce tables.
                        if (reader.FieldCount == 0)
                            continue;
                        // With tableNames {"A"} and three result sets, the tables are named "A",
                        // "Table1" and "Table2". With null tableNames they are "Table", "Table1"
                        // and "Table2".
                        string name = tableNames != null && index < tableNames.Length && tableNames[index] != null
                            ? tableNames[index] : "Table" + (index == 0 ? "" : index.ToString());
                        DataTable table = new DataTable(name);
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string column = reader.GetName(i);
                            // Duplicate column names get a numeric suffix. Three columns named
                            // "Id" become "Id", "Id1" and "Id2", because the third tries "Id1",
                            // finds it taken, then takes "Id2".
                            for (int n = 1; table.Columns.Contains(column); n++)
                                column = reader.GetName(i) + n;
                            table.Columns.Add(column, reader.GetFieldType(i));
                        }
                        // One buffer serves every row, because Rows.Add copies the values into the
                        // new row.
                        object[] values = new object[reader.FieldCount];
                        while (reader.Read())
                        {
                            reader.GetValues(values);
                            table.Rows.Add(values);
                        }
                        ds.Tables.Add(table);
                        rows += table.Rows.Count;
                        index++;
                    } while (reader.NextResult());
                }
                return rows;
            });
        }

        public int ExecuteDBQuery(CommandType commandType, string commandText, SpParameters parameters)
        {
            // Returns the affected-row count that ExecuteNonQuery reports.
            return Run(commandType, commandText, parameters, command => command.ExecuteNonQuery());
        }

        public DataTable ExecuteDataTable(CommandType commandType, string commandText, SpParameters parameters = null)
        {
            DataSet ds = new DataSet();
            // tableNames is null here, so the first table is named "Table".
            ExecuteDataSet(commandType, commandText, ds, null, parameters);
            // When no result set has columns, an empty DataTable is returned rather than null.
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        public object ExecuteScalar(CommandType commandType, string commandText, SpParameters parameters)
        {
            return Run(commandType, commandText, parameters, command => command.ExecuteScalar());
        }

        public void BeginTransaction()
        {
            // The connection is opened here, so Run finds it already open and does not open it
            // again.
            transactionConnection = CreateConnection();
            transactionConnection.Open();
            transaction = transactionConnection.BeginTransaction();
        }

        public int ExecuteDBQueryTransaction(CommandType commandType, string commandText, SpParameters parameters)
        {
            // Runs exactly like ExecuteDBQuery. It joins a transaction only if BeginTransaction
            // ran first, because Run picks the connection and transaction up from the fields.
            return ExecuteDBQuery(commandType, commandText, parameters);
        }

        /// <summary>Commits the open transaction; does nothing when none is open.</summary>
        public void CommitTransaction()
        {
            if (transaction != null)
                transaction.Commit();
            // EndTransaction always runs, so the connection is released even when no transaction
            // was open.
            EndTransaction();
        }

        /// <summary>Rolls the open transaction back; does nothing when none is open.</summary>
        public void RollBackTransaction()
        {
            if (transaction != null)
                transaction.Rollback();
            EndTransaction();
        }

        private void EndTransaction()
        {
            // After both fields are cleared, the next Run creates and disposes its own connection
            // again.
            transaction = null;
            if (transactionConnection != null)
                transactionConnection.Dispose();
            transactionConnection = null;
        }

        /// <summary>
        /// On MySQL, AutoEnlist is turned off through the connection string builder. The SQL Server
        /// connection string is used unchanged.
        /// </summary>
        private DbConnection CreateConnection()
        {
            // The dal runs its own transactions (BeginTransaction); a connection joins no ambient System.Transactions one,
            // which under Mono's WCF turns up unasked and would keep an XA transaction, and its locks, open.
            if (RdbmsType == RdbmsType.MySql)
                return new MySqlConnection(new MySqlConnectionStringBuilder(connectionString) { AutoEnlist = false }.ConnectionString);
            return new SqlConnection(connectionString);
        }

        private T Run<T>(CommandType commandType, string commandText, SpParameters parameters, Func<DbCommand, T> execute)
        {
            // During a transaction, this is the shared connection. Otherwise it is a new one that
            // the finally block disposes.
            DbConnection connection = transactionConnection ?? CreateConnection();
            try
            {
                // The shared transaction connection is already open, and opening it again would
                // throw, so only a closed connection is opened.
                if (connection.State != ConnectionState.Open)
                    connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    // The dialect is decided by the connection's actual type, not by the command
                    // or the parameters.
                    bool mySql = connection is MySqlConnection;
                    command.CommandType = commandType;
                    // On MySQL, a procedure name such as " dbo.GetList " becomes "`GetList`".
                    // Every other command text is only trimmed.
                    command.CommandText = mySql && commandType == CommandType.StoredProcedure ? MySqlName(commandText) : commandText.Trim();
                    // Stays null outside a transaction, which leaves the command unbound.
                    command.Transaction = transaction;
                    if (parameters != null)
                        foreach (SpParameters.Parameter p in parameters.Items)
                            command.Parameters.Add(mySql ? MySqlParameterOf(p) : SqlParameterOf(p));
                    // Only MySQL procedure calls fill in the parameters the caller left out. SQL
                    // Server applies a procedure's own defaults.
                    if (mySql && commandType == CommandType.StoredProcedure)
                        AddOmittedParameters((MySqlCommand)command);
                    // ExecuteDataSet disposes its reader inside this delegate. That matters
                    // because SQL Server output parameter values only become available once the
                    // reader is closed.
                    T result = execute(command);
                    // Only output, input-output and return parameters are copied back. The NULL
                    // inputs added by AddOmittedParameters are therefore skipped.
                    if (parameters != null)
                        foreach (DbParameter dbParameter in command.Parameters)
                            if (dbParameter.Direction != ParameterDirection.Input)
                                parameters.Find(dbParameter.ParameterName).Value = dbParameter.Value;
                    return result;
                }
            }
            finally
            {
                // A connection that belongs to an open transaction stays alive until Commit or
                // RollBack.
                if (transactionConnection == null)
                    connection.Dispose();
            }
        }

        private static SqlParameter SqlParameterOf(SpParameters.Parameter p)
        {
            // The caller's name is kept as given. The value and direction are set on construction.
            SqlParameter parameter = new SqlParameter(p.Name, p.Value) { Direction = p.Direction };
            // An explicit SqlDbType, such as Structured for a table-valued parameter, takes
            // precedence over DbType.
            if (p.SqlDbType.HasValue)
                parameter.SqlDbType = p.SqlDbType.Value;
            else
                parameter.DbType = p.DbType.Value;
            // SqlClient needs a size for an output string. An @Rmessage declared as String output
            // gets room for up to 4000 characters.
            if (p.Direction != ParameterDirection.Input && (p.DbType == DbType.String || p.DbType == DbType.AnsiString))
                parameter.Size = 4000;
            return parameter;
        }

        private static MySqlParameter MySqlParameterOf(SpParameters.Parameter p)
        {
            // The name is rebuilt as "@" plus SpParameters.Bare of the caller's name, which is
            // also the form AddOmittedParameters checks against.
            MySqlParameter parameter = new MySqlParameter("@" + SpParameters.Bare(p.Name), p.Value) { Direction = p.Direction };
            // A DataTable value is replaced with its JSON text, one object per row, and no DbType
            // is set for it.
            if (p.Value is DataTable)
                parameter.Value = JsonConvert.SerializeObject(p.Value);
            else if (p.DbType.HasValue)
                parameter.DbType = p.DbType.Value;
            return parameter;
        }

        /// <summary>A T-SQL procedure's parameters have defaults that callers leave out; MySQL's have none, so they go as NULL.</summary>
        private static void AddOmittedParameters(MySqlCommand command)
        {
            // "`refer`.`SaveX`" gives the parts {"refer", "SaveX"}. "`GetList`" gives one part, so
            // the schema passed below is null and DATABASE() is used instead.
            string[] parts = command.CommandText.Replace("`", "").Split('.');
            // The key includes the connection's current database, so the same procedure name in
            // two databases is cached separately.
            string key = command.Connection.Database + "." + command.CommandText;
            string[] names;
            if (!ProcedureParameters.TryGetValue(key, out names))
            {
                // The lookup uses the command's own connection and transaction, so it also works
                // while a transaction is open.
                using (MySqlCommand query = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = IFNULL(@schema, DATABASE()) AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' ORDER BY ORDINAL_POSITION", command.Connection, command.Transaction))
                {
                    query.Parameters.AddWithValue("@schema", parts.Length > 1 ? parts[0] : null);
                    query.Parameters.AddWithValue("@name", parts[parts.Length - 1]);
                    List<string> found = new List<string>();
                    using (MySqlDataReader reader = query.ExecuteReader())
                        while (reader.Read())
                            found.Add(reader.GetString(0));
                    names = found.ToArray();
                }
                // Concurrent first calls may each query information_schema, and the last write
                // wins with the same list.
                ProcedureParameters[key] = names;
            }
            // information_schema returns names without "@", so the prefix is added before
            // comparing. Only names the caller did not supply are added, each as a NULL input.
            foreach (string name in names)
                if (!command.Parameters.Contains("@" + name))
                    command.Parameters.AddWithValue("@" + name, DBNull.Value);
        }

        /// <summary>
        /// The cache is case-insensitive and lives for the life of the process. A procedure whose
        /// parameter list changes after its first call keeps the old list until restart.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string[]> ProcedureParameters = new ConcurrentDictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>[Fee].[X] -> `fee`.`X`; dbo.X and [dbo].[X] -> `X`.</summary>
        private static string MySqlName(string name)
        {
            // Brackets are removed and each part is trimmed, so "[Refer] . [X]" becomes {"Refer",
            // "X"}.
            string[] parts = name.Replace("[", "").Replace("]", "").Trim().Split('.').Select(part => part.Trim()).ToArray();
            // Only a leading dbo in a name with more than one part is dropped. A bare "dbo" stays
            // as it is.
            if (parts.Length > 1 && string.Equals(parts[0], "dbo", StringComparison.OrdinalIgnoreCase))
                parts = parts.Skip(1).ToArray();
            // MariaDB keeps database names in lower case (lower_case_table_names=1), and MySqlConnector finds a
            // procedure's parameters by a case-sensitive match on it; otherwise it binds them by position.
            if (parts.Length > 1)
                parts[0] = parts[0].ToLowerInvariant();
            // Each part is quoted with backticks: "Refer.SaveX" gives "`refer`.`SaveX`".
            return string.Join(".", parts.Select(part => "`" + part + "`"));
        }
    }
}
