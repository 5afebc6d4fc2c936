/*
 * Turns table-level reads and writes into parameterized SQL on the organization's database. A
 * fresh connection is opened through the configured provider factory for every call and closed
 * when the call ends. Insert, Update, DeleteItem and ExecuteCommand go through execute, and
 * GetDataTable goes through a data adapter. Both paths build their command with createCommand,
 * which binds arguments by position as @p0, @p1 and so on. The writes log the table, row id and
 * user through Trace only after the statement has run, so a statement that throws logs nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;

namespace QuaviRa.DataAccess.Client
{
    /// <summary>
    /// Reads and writes the tables of an organization's database through its ADO.NET provider
    /// </summary>
    public class DataAccessClient : IDataAccessClient
    {
        /// <summary>
        /// Prefixes of each log line written by the write methods, shaped as [assembly]
        /// class.method : message.
        /// </summary>
        static readonly string _AssemblyName = "QuaviRa.DataAccess";
        static readonly string _ClassName = "QuaviRa.DataAccess.Client.DataAccessClient";

        /// <summary>
        /// Set once from the provider invariant name. Every connection, command, parameter and
        /// adapter comes from it, so the same code serves whichever provider is configured.
        /// </summary>
        private readonly DbProviderFactory _factory;
        private readonly string _connectionString;

        /// <summary>
        /// GetFactory resolves the provider name here, so an unregistered provider fails at
        /// construction rather than on the first query. The connection string is only stored here
        /// and is first used by open.
        /// </summary>
        public DataAccessClient(OrganizationSetting settings)
        {
            _factory = DbProviderFactories.GetFactory(settings.ProviderName);
            _connectionString = settings.ConnectionString;
        }

        /// <summary>
        /// Runs the text as one command with no parameters and returns the provider's affected-row
        /// count. The fixture uses it to run a whole schema script.
        /// </summary>
        public int ExecuteCommand(string commandText)
        {
            return execute(commandText);
        }

        /// <summary>
        /// Inserts the row of the given Id; a value named Id is that Id and is not inserted twice
        /// </summary>
        public void Insert(string tableName, List<DbParameterModel> values, Guid id, string userName)
        {
            // A value named Id, in any letter case, is dropped, so the id argument is the only Id
            // written. For Code=FR, Name=France this gives INSERT INTO T (Id, Code, Name) VALUES
            // (@p0, @p1, @p2) with arguments id, FR, France. Names and arguments come from the
            // same filtered list, which keeps @p(i+1) aligned with the column at index i.
            var columns = values.Where(x => !isId(x)).ToList();
            execute(string.Format("INSERT INTO {0} (Id{1}) VALUES (@p0{2})", tableName,
                    string.Concat(columns.Select(x => ", " + x.Name)),
                    string.Concat(columns.Select((x, i) => ", @p" + (i + 1)))),
                new object[] { id }.Concat(columns.Select(x => x.Value)).ToArray());
            LogInfo(_AssemblyName, _ClassName, "Insert", tableName + "/" + id + " par " + userName);
        }

        public void Update(string tableName, List<DbParameterModel> values, Guid id, string userName)
        {
            // Only the listed columns are set, so columns left out keep their stored values. With
            // Name=X the statement is UPDATE T SET Name = @p1 WHERE Id = @p0, and the row is
            // chosen by the id argument, never by an Id among the values.
            var columns = values.Where(x => !isId(x)).ToList();
            execute(string.Format("UPDATE {0} SET {1} WHERE Id = @p0", tableName,
                    string.Join(", ", columns.Select((x, i) => x.Name + " = @p" + (i + 1)))),
                new object[] { id }.Concat(columns.Select(x => x.Value)).ToArray());
            LogInfo(_AssemblyName, _ClassName, "Update", tableName + "/" + id + " par " + userName);
        }

        public void DeleteItem(string tableName, Guid id, string userName)
        {
            // The id is bound as @p0. The affected count is discarded, so a missing row deletes
            // nothing and raises no error here.
            execute("DELETE FROM " + tableName + " WHERE Id = @p0", id);
            LogInfo(_AssemblyName, _ClassName, "DeleteItem", tableName + "/" + id + " par " + userName);
        }

        public DataTable GetDataTable(string tableName)
        {
            // No filter, no sort and a page size of 0, so every row is read.
            return GetDataTable(tableName, null, null, null, 0, 0);
        }

        /// <summary>
        /// Reads the rows of a table; the where clause names its arguments @p0, @p1... in their order
        /// and pageIndex counts from 0 when pageSize is set
        /// </summary>
        public DataTable GetDataTable(string tableName, string where, WhereParameter[] whereArguments, string sort, int pageSize, int pageIndex)
        {
            // The table name, where clause and sort are joined in as text, and only the
            // whereArguments values become parameters. Their Name is ignored: the value at index i
            // is bound as @pi, so Name = @p0 takes whereArguments[0].
            var sql = "SELECT * FROM " + tableName;
            if (!string.IsNullOrEmpty(where))
            {
                sql += " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(sort))
            {
                sql += " ORDER BY " + sort;
            }
            var table = new DataTable(tableName);
            using (var connection = open())
            using (var adapter = _factory.CreateDataAdapter())
            {
                // A null whereArguments binds no parameters.
                adapter.SelectCommand = createCommand(connection, sql, (whereArguments ?? new WhereParameter[0]).Select(x => x.Value).ToArray());
                if (pageSize > 0)
                {
                    // Fill skips pageIndex * pageSize rows and keeps at most pageSize. With size 2
                    // and index 1 over C, B, A, it skips C and B and returns A. A pageSize of 0 or
                    // less reads everything and ignores pageIndex.
                    adapter.Fill(pageIndex * pageSize, pageSize, table);
                }
                else
                {
                    adapter.Fill(table);
                }
            }
            return table;
        }

        public void LogInfo(string assemblyName, string className, string methodName, string message)
        {
            // Both log methods write through System.Diagnostics.Trace, so the output reaches
            // whatever listeners are registered; the schema tests capture it with a
            // TextWriterTraceListener.
            Trace.TraceInformation("[{0}] {1}.{2} : {3}", assemblyName, className, methodName, message);
        }

        public void LogError(string assemblyName, string className, string methodName, string message)
        {
            Trace.TraceError("[{0}] {1}.{2} : {3}", assemblyName, className, methodName, message);
        }

        private static bool isId(DbParameterModel value)
        {
            // Ordinal and case-insensitive, so Id, ID and id all count as the key.
            return string.Equals(value.Name, "Id", StringComparison.OrdinalIgnoreCase);
        }

        private DbConnection open()
        {
            // Each caller receives a new open connection it must dispose; execute and GetDataTable
            // do this with using blocks.
            var connection = _factory.CreateConnection();
            connection.ConnectionString = _connectionString;
            connection.Open();
            return connection;
        }

        private int execute(string sql, params object[] arguments)
        {
            using (var connection = open())
            using (var command = createCommand(connection, sql, arguments))
            {
                return command.ExecuteNonQuery();
            }
        }

        private static DbCommand createCommand(DbConnection connection, string sql, object[] arguments)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < arguments.Length; i++)
            {
                var parameter = command.CreateParameter();
                // Names follow argument position, @p0 for index 0, matching the placeholders
                // Insert, Update and DeleteItem build.
                parameter.ParameterName = "@p" + i;
                // A null argument becomes DBNull.Value so that it is sent as SQL NULL; ADO.NET
                // does not treat a null Value as NULL.
                parameter.Value = arguments[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
