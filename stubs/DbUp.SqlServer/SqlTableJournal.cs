// Stand-in for DbUp's SQL Server journal (dbup-sqlserver): the table SchemaVersions that records
// each script run, by name and time. Its statements are plain T-SQL, the values parameters:
//   select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = @tableName
//   create table [SchemaVersions] ([Id] int identity(1,1) not null primary key,
//       [ScriptName] nvarchar(255) not null, [Applied] datetime not null)
//   select [ScriptName] from [SchemaVersions] order by [ScriptName]
//   insert into [SchemaVersions] ([ScriptName], [Applied]) values (@scriptName, @applied)
using System;
using System.Collections.Generic;
using System.Data;
using DbUp.Engine;
using DbUp.Engine.Output;
using DbUp.Engine.Transactions;

namespace DbUp
{
    public class SqlTableJournal : IJournal
    {
        private readonly Func<IConnectionManager> _connectionManager;
        private readonly Func<IUpgradeLog> _log;
        private readonly string _table;
        private bool _tableChecked;

        public SqlTableJournal(Func<IConnectionManager> connectionManager, Func<IUpgradeLog> log, string table)
        {
            _connectionManager = connectionManager;
            _log = log;
            _table = table;
        }

        public string[] GetExecutedScripts()
        {
            return _connectionManager().ExecuteCommandsWithManagedConnection(dbCommandFactory =>
            {
                if (!DoesTableExist(dbCommandFactory))
                {
                    _log().LogInformation("Journal table [{0}] does not exist", _table);
                    return new string[0];
                }
                var scripts = new List<string>();
                using (IDbCommand command = dbCommandFactory())
                {
                    command.CommandText = $"select [ScriptName] from [{_table}] order by [ScriptName]";
                    using (IDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            scripts.Add(reader.GetString(0));
                }
                return scripts.ToArray();
            });
        }

        public void StoreExecutedScript(SqlScript script, Func<IDbCommand> dbCommandFactory)
        {
            EnsureTableExistsAndIsLatestVersion(dbCommandFactory);
            using (IDbCommand command = dbCommandFactory())
            {
                command.CommandText = $"insert into [{_table}] ([ScriptName], [Applied]) values (@scriptName, @applied)";
                AddParameter(command, "@scriptName", script.Name);
                AddParameter(command, "@applied", DateTime.Now);
                command.ExecuteNonQuery();
            }
        }

        public void EnsureTableExistsAndIsLatestVersion(Func<IDbCommand> dbCommandFactory)
        {
            if (_tableChecked)
                return;
            if (!DoesTableExist(dbCommandFactory))
            {
                _log().LogInformation("Creating the [{0}] table", _table);
                using (IDbCommand command = dbCommandFactory())
                {
                    command.CommandText = $"create table [{_table}] ([Id] int identity(1,1) not null primary key, " +
                                          "[ScriptName] nvarchar(255) not null, [Applied] datetime not null)";
                    command.ExecuteNonQuery();
                }
                _log().LogInformation("The [{0}] table has been created", _table);
            }
            _tableChecked = true;
        }

        private bool DoesTableExist(Func<IDbCommand> dbCommandFactory)
        {
            using (IDbCommand command = dbCommandFactory())
            {
                command.CommandText = "select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = @tableName";
                AddParameter(command, "@tableName", _table);
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        private static void AddParameter(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
