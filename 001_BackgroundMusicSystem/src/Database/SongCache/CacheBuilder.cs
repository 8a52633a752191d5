/*
 * Loads each characteristic that has a matching list row, with its name and list number, from SQL
 * Server through Dapper into category objects, using the connection string the caller sets
 * beforehand.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using BackgroundMusicSystem.Database.Model;

namespace BackgroundMusicSystem.Database.SongCache
{
    internal class CacheBuilder
    {
        public string ConnectionString { get; set; }
        public List<category> CacheAllCharacteristics()
        {
            using (var dbconnection = new SqlConnection(ConnectionString))
            {
                try
                {
                    dbconnection.Open();
                }
                catch (Exception)
                {
                    // A failed open returns null instead of throwing, so callers must treat null
                    // (database unreachable) differently from an empty list.
                    return null;
                }

                return dbconnection.Query<category>(@"SELECT characteristics.Id, characteristics.[Name], ListNumber 
                                                                    FROM characteristics
                                                                    JOIN characteristic_lists ON characteristics.fk_characteristic_list_ID = characteristic_lists.Id").ToList();
            }

        }
    }
}
