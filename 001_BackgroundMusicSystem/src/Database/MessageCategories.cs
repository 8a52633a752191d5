/*
 * Reads message categories from the database, either every row or a single row by Id. Each call
 * opens and disposes its own connection. A null return means the connection could not be opened.
 * Query errors are not caught here, so they reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BackgroundMusicSystem.Database.Model;
using Dapper;

namespace BackgroundMusicSystem.Database
{
    internal class MessageCategories
    {
        public static IEnumerable<message_category> Select_Message_Categories()
        {
            using (var conn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(conn))
                {
                    const string sql = "SELECT * FROM message_categories";
                    // ToList reads all rows into memory before the using block disposes the
                    // connection.
                    var result = conn.Query<message_category>(sql).ToList();
                    return result;
                }

                return null;
            }
        }

        public static message_category Select_Message_category(Guid Id)
        {
            using (var conn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(conn))
                {
                    const string sql = "SELECT * FROM message_categories WHERE Id = @ID";
                    // SingleOrDefault returns null when no row matches and throws when more than
                    // one row has the same Id.
                    var result = conn.Query<message_category>(sql, new { ID = Id}).SingleOrDefault();
                    return result;
                }

                return null;
            }
        }
    }
}
