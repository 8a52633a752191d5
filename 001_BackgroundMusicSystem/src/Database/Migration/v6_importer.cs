/*
 * Copies machine and zone configuration from an older database into the current one. Each method
 * opens a reader on the source connection, opens a separate destination connection and streams the
 * rows with SqlBulkCopy into a fixed table. Exceptions raised during the write are printed to the
 * console and not rethrown, so the caller sees no failure. The reader is closed in a finally block
 * whether or not the write succeeded.
 */
namespace BackgroundMusicSystem.Database.Migration
{
    using System;
    using System.Data.SqlClient;

    class v6_importer
    {
        public string ConnectionStringOrigin { get; set; }
        
        public string ConnectionStringDestination { get; set; }

        private void importMachineConfiguration()
        {
            using (SqlConnection sourceConnection = new SqlConnection(ConnectionStringOrigin))
            {
                sourceConnection.Open();
                // No column mappings are set for this copy, so SqlBulkCopy matches columns by
                // position: Name, Zones_Start, Zones_End and Is_HotSpare must line up, in that
                // order, with the leading columns of dbo.Machines.
                SqlCommand cmdReader = new SqlCommand(@"SELECT
                             [Name]
                            ,[Zones_Start]
                            ,[Zones_End]
                            ,[Is_HotSpare]
                            FROM [Machines]", sourceConnection);
                SqlDataReader reader = cmdReader.ExecuteReader();

                using (SqlConnection destinationConnection = new SqlConnection(ConnectionStringDestination))
                {
                    destinationConnection.Open();
                    using (var bulkCopy = new SqlBulkCopy(destinationConnection))
                    {
                        bulkCopy.DestinationTableName = "dbo.Machines";

                        try
                        {
                            bulkCopy.WriteToServer(reader);
                        }
                        catch (Exception ex)
                        {
                            // Only the message is written, and the method then returns normally.
                            Console.WriteLine(ex.Message);
                        }
                        finally
                        {
                            // Closing the reader frees the source connection; the reader is not in
                            // a using block, so this finally is where it gets closed.
                            reader.Close();
                        }
                    }
                }
            }
        }

        private void importZoneConfiguration()
        {
            using (SqlConnection sourceConnection = new SqlConnection(ConnectionStringOrigin))
            {
                sourceConnection.Open();
                SqlCommand cmdReader = new SqlCommand(@"SELECT [ID]
                              ,[Name]
                              ,[fk_machine_ID]
                              ,[Output_Flags]
                              ,[Panning]
                              ,[Mono]
                              ,[Endpoing_Type]
                              ,[AGC_Aggression]
                              ,[Music_TargetDB]
                              ,[Output_Endpoint]
                              ,[Output_Type]
                              ,[Synchronise_Schedule]
                          FROM [Zones]", sourceConnection);
                SqlDataReader reader = cmdReader.ExecuteReader();

                using (SqlConnection destinationConnection = new SqlConnection(ConnectionStringDestination))
                {
                    destinationConnection.Open();
                    using (var bulkCopy = new SqlBulkCopy(destinationConnection))
                    {

                        // Zone rows go to dbo.Zones with explicit mappings, so destination column
                        // names need not match the source.
                        bulkCopy.DestinationTableName = "dbo.Zones";
                        // Once any mapping is added, only mapped columns are copied: ID goes to
                        // Zone_Number, Output_Flags to Flags and Endpoing_Type to Endpoint_Type,
                        // while fk_machine_ID, AGC_Aggression, Music_TargetDB, Output_Endpoint,
                        // Output_Type and Synchronise_Schedule are selected but not written.
                        bulkCopy.ColumnMappings.Add("ID", "Zone_Number");
                        bulkCopy.ColumnMappings.Add("Name", "Name");
                        bulkCopy.ColumnMappings.Add("Output_Flags", "Flags");
                        bulkCopy.ColumnMappings.Add("Panning", "Panning");
                        bulkCopy.ColumnMappings.Add("Mono", "Mono");
                        bulkCopy.ColumnMappings.Add("Endpoing_Type", "Endpoint_Type");

                        try
                        {
                            bulkCopy.WriteToServer(reader);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                        finally
                        {
                            // As in the machine import, the reader is closed here whether or not
                            // WriteToServer threw.
                            reader.Close();
                        }
                    }
                }
            }
        }
    }
}
