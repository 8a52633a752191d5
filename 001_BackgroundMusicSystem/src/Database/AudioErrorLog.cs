using System;
using NLog;

namespace BackgroundMusicSystem.Database
{
    /// <summary>
    /// Static-only helper that writes one row to audio_error_log per call, opening and disposing
    /// its own connection each time.
    /// </summary>
    sealed class AudioErrorLog
    {
        private static readonly Logger _logger = LogManager.GetLogger("Audio Error Logger");

        /// <summary>
        /// Logs the received <paramref name="errorNumber"/>, <paramref name="errorString"/> and <paramref name="audioFilename"/> to the database
        /// </summary>
        /// <param name="errorNumber">The error number to log to the database</param>
        /// <param name="errorString">The description of the error to log to the database</param>
        /// <param name="audioFilename">The audio file the error belongs to</param>
        public static void LogAudioError(int errorNumber, string errorString, string audioFilename)
        {
            const string sqlCommand = "INSERT INTO audio_error_log (AudioFilename, ErrorString, ErrorNumber) VALUES(@AudioFilename, @ErrorString, @ErrorNumber)";
            using (var db = DatabaseConnection.GetConnection())
            {
                // If the connection cannot be opened, the error is dropped and nothing reaches the
                // caller.
                if (DatabaseConnection.OpenConnection(db))
                {
                    using (var command = db.CreateCommand())
                    {
                        command.CommandText = sqlCommand;
                        DatabaseConnection.AddParameter(command, "@AudioFilename", audioFilename);
                        DatabaseConnection.AddParameter(command, "@ErrorString", errorString);
                        DatabaseConnection.AddParameter(command, "@ErrorNumber", errorNumber);

                        // A failed insert only goes to the NLog logger, so logging an audio error
                        // never throws from ExecuteNonQuery.
                        try
                        {
                            command.ExecuteNonQuery();
                        }
                        catch (Exception exception)
                        {
                            _logger.Error(exception);
                        }
                    }
                }
            }
        }

    }
}
