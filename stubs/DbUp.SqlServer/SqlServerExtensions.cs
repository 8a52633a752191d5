// Stand-in for DbUp's SQL Server target (the dbup-sqlserver package, which needs a native Windows
// network library and so cannot run on Mono): DeployChanges.To.SqlDatabase(connectionString) over
// System.Data.SqlClient, on the served dbup-core. Scripts are split on GO lines, run one command at
// a time, and each script run is recorded in DbUp's journal table SchemaVersions (SqlTableJournal.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DbUp.Builder;
using DbUp.Engine;
using DbUp.Engine.Output;
using DbUp.Engine.Transactions;
using DbUp.Support;

namespace DbUp
{
    public static class SqlServerExtensions
    {
        /// <summary>Upgrades the SQL Server database that the connection string names.</summary>
        public static UpgradeEngineBuilder SqlDatabase(this SupportedDatabases supported, string connectionString)
        {
            var builder = new UpgradeEngineBuilder();
            builder.Configure(c => c.ConnectionManager = new SqlConnectionManager(connectionString));
            builder.Configure(c => c.ScriptExecutor = new SqlScriptExecutor(() => c.ConnectionManager, () => c.Log,
                () => c.VariablesEnabled, c.ScriptPreprocessors, () => c.Journal));
            builder.Configure(c => c.Journal = new SqlTableJournal(() => c.ConnectionManager, () => c.Log, "SchemaVersions"));
            return builder;
        }
    }

    /// <summary>Opens one SqlConnection for an upgrade and splits scripts into commands on GO lines.</summary>
    public class SqlConnectionManager : DatabaseConnectionManager
    {
        public SqlConnectionManager(string connectionString)
            : base(log => new SqlConnection(connectionString))
        {
        }

        public override IEnumerable<string> SplitScriptIntoCommands(string scriptContents)
        {
            return new SqlCommandSplitter().SplitScriptIntoCommands(scriptContents);
        }
    }

    /// <summary>Runs the commands of a script, logging the failing one with the server's error.</summary>
    public class SqlScriptExecutor : ScriptExecutor
    {
        public SqlScriptExecutor(Func<IConnectionManager> connectionManagerFactory, Func<IUpgradeLog> log,
            Func<bool> variablesEnabled, IEnumerable<IScriptPreprocessor> scriptPreprocessors, Func<IJournal> journalFactory)
            : base(connectionManagerFactory, new SqlServerObjectParser(), log, null, variablesEnabled, scriptPreprocessors, journalFactory)
        {
        }

        protected override string GetVerifySchemaSql(string schema)
        {
            return $"IF NOT EXISTS (SELECT * FROM sys.schemas WHERE name = N'{schema}') EXEC('CREATE SCHEMA [{schema}]')";
        }

        protected override void ExecuteCommandsWithinExceptionHandler(int index, SqlScript script, Action executeCommand)
        {
            try
            {
                executeCommand();
            }
            catch (SqlException exception)
            {
                Log().LogInformation("SQL exception has occurred in script: '{0}'", script.Name);
                Log().LogError("Script block number: {0}; Error number: {1}; Message: {2}", index, exception.Number, exception.Message);
                throw;
            }
        }
    }

    /// <summary>Quotes SQL Server object names in square brackets.</summary>
    public class SqlServerObjectParser : SqlObjectParser
    {
        public SqlServerObjectParser()
            : base("[", "]")
        {
        }
    }
}
