/*
 * Seeds and reads the characteristic tables through DatabaseConnection and Dapper.
 * Init_Characteristics fills two tables in a fixed order on an empty database: first four
 * characteristic lists numbered 1 to 4, then one characteristic named Default for each list, found
 * through its ListNumber. The lists must therefore exist before the characteristics are inserted.
 * Select_Characteristic_Name reads a list's name back by that same number.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using NLog;

namespace BackgroundMusicSystem.Database
{
    sealed class CharacteristicDb
    {
        private static readonly Logger Logger = LogManager.GetLogger("Characteristic DB");
        /// <summary>
        /// Only meant to be executed on startup. This checks for existing characteristics and will create
        /// it if it involves and empty database
        /// </summary>
        public static void Init_Characteristics()
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                // If the connection cannot be opened, nothing is seeded and no error is raised
                // here.
                if (!DatabaseConnection.OpenConnection(connection)) return;

                // Counts by loading every row of the table. This Query call and the one for
                // characteristics sit outside any try, so a failing query escapes to the caller
                // instead of being logged.
                var characteristicListsCount = connection.Query("SELECT * FROM characteristic_lists").Count();
                if (characteristicListsCount == 0)
                {
                    Logger.Debug("No characteristic lists were found in the database, inserting default values now");
                    // Creates lists 1 to 4 named "List 1" to "List 4", each with a fresh Guid. A
                    // failed insert is logged and the loop goes on with the next number, so only
                    // part of the set may remain.
                    for (var i = 1; i <= 4; i++)
                    {
                        using (var command = connection.CreateCommand())
                        {
                            command.CommandText =
                                "INSERT INTO characteristic_lists (Id, Name, ListNumber) " +
                                "VALUES (@Id, @Name, @ListNumber)";
                            DatabaseConnection.AddParameter(command, "@Id", Guid.NewGuid());
                            DatabaseConnection.AddParameter(command, "@Name", $"List {i}");
                            DatabaseConnection.AddParameter(command, "@ListNumber", i);

                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (Exception exception)
                            {
                                Logger.Error(exception, "Unable to insert new characteristic list");
                            }
                        }
                    }
                }
                
                // Checked independently of the lists, so a database that already has lists but no
                // characteristics still gets the defaults.
                var characteristicsCount = connection.Query("SELECT * FROM characteristics").Count();
                if (characteristicsCount == 0)
                {
                    Logger.Debug("No characteristics were found in the database, inserting default values now");
                    for (var i = 1; i <= 4; i++)
                    {
                        using (var command = connection.CreateCommand())
                        {
                            // The subquery picks the list whose ListNumber equals i; if no such
                            // list exists it yields NULL for the foreign key column.
                            command.CommandText =
                                "INSERT INTO characteristics (Id, Name, fk_characteristic_list_Id) VALUES (@Id, @Name, " +
                                "(SELECT Id FROM characteristic_lists WHERE ListNumber = @ListNumber))";
                            DatabaseConnection.AddParameter(command, "@Id", Guid.NewGuid());
                            DatabaseConnection.AddParameter(command, "@Name", "Default");
                            DatabaseConnection.AddParameter(command, "@ListNumber", i);

                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (Exception exception)
                            {
                                Logger.Error(exception, "Unable to insert new characteristic into the database");
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns the list name for the characteristic at characteristic <paramref name="number"/>
        /// </summary>
        /// <param name="number">The characteristic list number to find the name for</param>
        /// <returns>The name of the characteristic list <paramref name="number"/> </returns>
        public static string Select_Characteristic_Name(int number)
        {
            using (var connection = DatabaseConnection.GetConnection())
            {
                // Returns null in three cases: when no connection opens, when no list has this
                // number (FirstOrDefault gives null and ?. carries it through), and when the query
                // throws.
                if (!DatabaseConnection.OpenConnection(connection)) return null;
                try
                {
                    // Dapper binds the anonymous object's number property to @number and maps the
                    // Name column onto Model.PlayerSettings, of which only Name is read.
                    var result = connection.Query<Model.PlayerSettings>(
                             "SELECT Name FROM [characteristic_lists] WHERE [ListNumber] = @number", new { number }).FirstOrDefault()?.Name;
                    return result;
                }
                catch (Exception exception)
                {
                    Logger.Error(exception, "Could not select characteristic name from the database");
                }
            }
            return null;
        }

    }
}
