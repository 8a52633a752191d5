/*
 * Looks up a machine's Id by its name. It returns the default Guid when the connection fails to
 * open, the query throws or no row matches, so callers cannot tell these cases apart.
 */
using System;
using System.Data.Common;
using System.Linq;
using Dapper;

// ReSharper disable AssignNullToNotNullAttribute

namespace BackgroundMusicSystem.Database
{
    internal sealed class machinesDb
    {
        public static Guid Select_Workstation_Id(string machineName)
        {
            using (DbConnection conn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(conn))
                {
                    try
                    {
                        // When no row matches, FirstOrDefault already yields the default Guid. The
                        // ?. and ?? only cover a null query result.
                        return conn.Query<Guid>("SELECT Id FROM [machines] WHERE [name] = @name", new { name = machineName })?.FirstOrDefault()??new Guid();
                    }
                    catch (Exception)
                    {
                        return new Guid();
                    }
                }
                return new Guid();
            }
        }
    }
}
