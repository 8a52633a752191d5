/*
 * Pulls a site's music, commercial and time-schedule data from a REST endpoint into the local
 * database, downloads any missing audio files, and runs as a Quartz job. Execute copies settings
 * from the job's data map, StartUpdater launches RunThrough on a background thread, and Execute
 * polls the shared _bUpdateRunning flag until that thread clears it. RunThrough opens one
 * connection and passes it to each Sync_ method in a fixed order chosen by UpdateParts. Each of
 * those methods issues a GET with siteId and clientId headers, checks the reply with
 * CheckResponse, parses it with Json.NET and writes rows inside a transaction; several also delete
 * local rows whose ids the server no longer lists. After the selected groups, unsynced play
 * history is posted back to the server and history older than three months is deleted.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using BackgroundMusicSystem.Database;
using Dapper;
using Newtonsoft.Json;
using NLog;
using Quartz;
using RestSharp;

namespace BackgroundMusicSystem.Updater
{
    /// <summary>
    /// One instance carries the settings, the worker thread and the running flag for a sync run.
    /// The properties must be set, either by Execute from the job data map or directly, before
    /// StartUpdater is called, because every sync step reads them.
    /// </summary>
    public class Updater : IJob
    {
        /// <summary>
        /// Named logger shared by all methods. Most failures in the sync steps are caught and
        /// written here instead of being rethrown, so this log is the main record of which rows or
        /// requests failed.
        /// </summary>
        private readonly Logger _logger = LogManager.GetLogger("Updater");
        /// <summary>
        /// Holds the worker thread that StartUpdater creates; a new thread replaces the reference
        /// on each call.
        /// </summary>
        private Thread _runningThread;
        /// <summary>
        /// Set true as the first statement of RunThrough and false as its last. Execute polls it
        /// once a second to learn when the background run has ended, so it is the only link between
        /// the job thread and the worker thread.
        /// </summary>
        private bool _bUpdateRunning;

        #region `Constructors and Destructors
        public string ConnectionString { get; set; }
        /// <summary>
        /// Sent as the siteId header on every request. RunThrough refuses to sync anything when it
        /// is Guid.Empty.
        /// </summary>
        public Guid SiteId { get; set; }
        /// <summary>
        /// Sent as the clientId header alongside siteId on every request, including the history
        /// POST.
        /// </summary>
        public Guid SecretKey { get; set; }
        /// <summary>
        /// Base address for every RestClient built here. Each sync step checks it with IsValidURL
        /// first and returns without a log entry when it is not an absolute http or https URL.
        /// </summary>
        public string EndPointURL { get; set; }
        /// <summary>
        /// Folder where audio files are looked for with File.Exists and into which Downloader saves
        /// missing ones; Path.Combine joins it with each file name from the server.
        /// </summary>
        public string AudioFolder { get; set; }
        /// <summary>
        /// Applied as the Timeout of every RestClient created in this class. Execute does not read
        /// it from the job data map.
        /// </summary>
        public int ClientTimeoutMilliseconds { get; set; }

        /// <summary>
        /// Raised by Sync_Content and Sync_Music once per item with the item total and the running
        /// 1-based index; with 40 messages the index runs from 1 to 40.
        /// </summary>
        public event UpdateProgressEventHandler UpdateProgress;
        /// <summary>
        /// Raised with the audio file name just before a download of that file starts.
        /// </summary>
        public event UpdateDownloadEventHandler DownloadingContent;
        /// <summary>
        /// Relays progress reports from each Downloader through FileDownloadAgentOnDownloadEvent,
        /// with the Downloader as sender.
        /// </summary>
        public event UpdateDownloadProgressEventHandler DownloadProgress;
        #endregion

        #region Event Handlers
        public delegate void UpdateDownloadEventHandler(object sender, ContentUpdateEventArgs e);
        public delegate void UpdateDownloadProgressEventHandler(object sender, DownloadProgressEventArgs e);

        public delegate void UpdateProgressEventHandler(object sender, UpdateProgressEventArgs e);
        /// <summary>
        /// Raised at the end of RunThrough only when SiteId is set and the connection opened; the
        /// early exit paths skip it.
        /// </summary>
        public event EventHandler UpdateFinished;
        /// <summary>
        /// Raised after the connection opens and before the first sync step. A handler that throws
        /// is logged and the run continues.
        /// </summary>
        public event EventHandler UpdateStarted;
        #endregion
        /// <summary>
        /// Selects which groups RunThrough syncs. RunThrough compares UpdateParts with ==, so
        /// AllContent (0) selects all three groups and each other member selects only its own
        /// group. History upload and tidying run whatever the value.
        /// </summary>
        public enum UpdateElements : int
        {
            AllContent = 0,
            Music = 1,
            Commercials = 2,
            TimeSchedule = 4
        }

        public UpdateElements UpdateParts { get; set; }

  
        
        /// <summary>
        /// Quartz entry point. Settings come from the job data map; when the map is empty nothing
        /// runs and a completed task is returned. Otherwise the sync is started on its own thread
        /// and this method blocks the scheduler's thread, sleeping a second at a time, until that
        /// run clears _bUpdateRunning. Any exception, such as a missing or non-Guid SiteId or
        /// SecretKey entry making its cast throw, is rethrown wrapped in JobExecutionException so
        /// Quartz records the job as failed.
        /// </summary>
        public Task Execute(IJobExecutionContext context)
        {
            try
            {
              
                var jobDetail = context.JobDetail;
                var map = jobDetail.JobDataMap;
                // An empty map skips the whole run, and Result is left unset.
                if (!map.IsEmpty)
                {
                    AudioFolder = map.GetString("audioFolder");
                    ConnectionString = map.GetString("ConnectionString");
                    SiteId = (Guid) map["SiteId"];
                    SecretKey = (Guid) map["SecretKey"];
                    EndPointURL = map.GetString("EndPointURL");
                    UpdateParts = (UpdateElements) map["UpdateParts"];
                    // Read as a plain object and used only in the log message below.
                    object schedId = map["updateJobId"];

                    _logger.Info(
                        "Content update job (based on time schedule id {2}) is starting.  Fired at {0}, was due at {1}",
                        context.FireTimeUtc, context.ScheduledFireTimeUtc, schedId);

                    // Returns at once; the sync continues on the thread started there.
                    StartUpdater();
                    // The loop sleeps before its first check of the flag. If StartUpdater could
                    // not create the thread, the flag is never set and the loop ends after that
                    // single one-second sleep.
                    do
                    {
                        Thread.Sleep(1000); //Just waiting for the update process to complete before exitting.
                        //This is not ideal, but I couldn't get the CanInterrupt functionality to work.
                    } while (_bUpdateRunning);

                    // Stored on the Quartz context for job listeners; only reached when the map
                    // was not empty and the worker has cleared the flag.
                    context.Result = "Done";
                    _logger.Debug("Content sync has finished, job is complete");
                }
            }
            catch (Exception ex)
            {
                throw new JobExecutionException(ex);
            }

            return Task.CompletedTask;
        }


        /// <summary>
        /// Creates a new thread for RunThrough at below-normal priority. As a background thread it
        /// does not keep the process alive on shutdown. A failure to create or start the thread is
        /// logged and not rethrown, so the caller sees no error.
        /// </summary>
        public void StartUpdater()
        {
            _logger.Info("Content updater process has started");
            try
            {
                _runningThread = new Thread(RunThrough)
                {IsBackground = true, Priority = ThreadPriority.BelowNormal};
                _runningThread.Start();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Starting Updater - creating and launching thread");
            }
        }

        public void StopUpdater()
        {
            _logger.Info("Stop Updater");
        }

        /// <summary>
        /// Gate used after every GET. It returns false for a null response, any status other than
        /// 200, an empty body, or a body of exactly null, logging each case but the null response
        /// as an error. Callers return without touching the database when it is false, so a failed
        /// request leaves the local tables as they were.
        /// </summary>
        private bool CheckResponse(IRestResponse response)
        {
            _logger.Trace("Updater.CheckResponse {0} {1}", response?.StatusCode, response?.ResponseUri);
            if (response == null)
            {
                return false;
            }

            // Only 200 counts as success here; the history POST in UpdateHistoryToServer checks
            // for 204 on its own.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                _logger.Error("Received status code {0} from the request {1}", response.StatusCode,
                    response.ResponseUri);
                return false;
            }

            if (string.IsNullOrEmpty(response.Content))
            {
                _logger.Error("CheckResponse, content was null or empty, request status code was {0}", response.StatusCode);
                return false;
            }

            // A body of the JSON literal null would parse to a null array; rejecting it here
            // records it as an error rather than leaving it to the callers' quieter null checks.
            if (response.Content.Equals("null"))
            {
                _logger.Error("CheckResponse, content was null, request status code was {0}", response.StatusCode);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps a null reference to DBNull.Value for ADO.NET parameters and passes anything else
        /// through. A non-nullable Guid is never null here, so Guid.Empty passes through as a
        /// value; GuidEmptyToDbNull handles that case.
        /// </summary>
        public object DbNullOrObjectValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Treats year 1 as no date: default(DateTime) has year 1, so a date the JSON left unset
        /// becomes DBNull. Any later date is written unchanged.
        /// </summary>
        public object DbNullOrDateValue(DateTime value)
        {
            if (value.Year == 1)
            {
                return DBNull.Value;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Turns Guid.Empty into DBNull so an unset foreign key is stored as NULL rather than as an
        /// all-zero id; the schedule's wheel id goes through here.
        /// </summary>
        public object GuidEmptyToDbNull(Guid value)
        {
            if (value.Equals(Guid.Empty))
            {
                return DBNull.Value;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Treats 0 as no value: 0 becomes DBNull and every other int, negatives included, is
        /// passed through.
        /// </summary>
        public object DbNullOrIntegerValue(int value)
        {
            if (value == 0)
            {
                return DBNull.Value;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Normalises text before it reaches a parameter: a string that parses as Guid.Empty and a
        /// null string both become DBNull. Any other text, including a non-empty Guid string or an
        /// empty string, is returned unchanged. Song titles, artists, user-defined fields and wheel
        /// spoke conditions go through here.
        /// </summary>
        public object DbNullOrStringValue(string value)
        {
            // Only a holder for TryParse's out value; TryParse overwrites it before it is read.
            var guid = new Guid();

            if (Guid.TryParse(value, out guid))
            {
                if (guid.Equals(Guid.Empty))
                {
                    return DBNull.Value;
                }
            }

            if (value == null)
            {
                return DBNull.Value;
            }

            return value;
        }

        /// <summary>
        /// Accepts only non-empty absolute URLs with the http or https scheme, so a relative path,
        /// a file URI or an ftp address makes every network step return before any request is made.
        /// </summary>
        private bool IsValidURL(string url)
        {
            if (url == null)
            {
                return false;
            }

            if (url.Length == 0)
            {
                return false;
            }

            if (Uri.TryCreate(url, UriKind.Absolute, out var uriResult))
            {
                return uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps;
            }

            return false;
        }

        /// <summary>
        /// Body of the worker thread. One database connection is opened and reused by every step,
        /// so the steps run strictly one after another. In the music group characteristics and
        /// channels are written before songs, so those rows exist when songs are linked to them; in
        /// the commercial group categories come before messages and wheel spokes, which carry
        /// category ids. History is posted before TidyHistory so unsynced plays are offered to the
        /// server before old rows are deleted.
        /// </summary>
        private void RunThrough()
        {
            _bUpdateRunning = true;
            // Local-time ticks; the difference at the end gives the elapsed time for the log.
            long starttime = DateTime.Now.Ticks;
            _logger.Info("Running content update process");

            // With an empty SiteId nothing is synced: only an error is logged, and UpdateStarted
            // and UpdateFinished are not raised.
            if (!SiteId.Equals(Guid.Empty))
            {
                using (var connection = DatabaseConnection.GetConnection())
                {
                    // If the connection does not open, the whole block is skipped: no sync, no
                    // events, and nothing further here logs before the elapsed-time line.
                    if (DatabaseConnection.OpenConnection(connection))
                    {
                        _logger.Info("Starting content sync process, including elements {0}", UpdateParts);
                        try
                        {
                            UpdateStarted?.Invoke(this, EventArgs.Empty);
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }

                        _logger.Debug("Checking if music items should be updated");
                        // Music group: characteristics, then channels, then songs, which are
                        // linked to both.
                        if (UpdateParts == UpdateElements.AllContent || UpdateParts == UpdateElements.Music)
                        {
                            _logger.Debug("Updating music items");
                            Sync_Characteristics(connection);

                            Sync_Channels(connection);

                            Sync_Music(connection);
                        }

                        _logger.Debug("Checking if commercial items should be updated");
                        // Commercial group: categories first, then messages and wheels, whose
                        // spokes carry category ids.
                        if (UpdateParts == UpdateElements.AllContent || UpdateParts == UpdateElements.Commercials)
                        {
                            _logger.Debug("Updating commercial items");
                            Sync_ContentCategories(connection);

                            Sync_Content(connection);

                            Sync_ContentWheels(connection);
                        }

                        _logger.Debug("Checking if time schedule items should be updated");
                        // Time-schedule group: schedules, then seasonal mixins; both refer to
                        // channels and zones already in the database.
                        if (UpdateParts == UpdateElements.AllContent || UpdateParts == UpdateElements.TimeSchedule)
                        {
                            _logger.Debug("Updating time schedule items");
                            Sync_TimeSchedule(connection);

                            Sync_Mixins(connection);
                        }

                        // Runs for every UpdateParts value, after the selected groups have
                        // finished.
                        UpdateHistoryToServer(connection);
                        TidyHistory(connection);
                        UpdateFinished?.Invoke(this, EventArgs.Empty);
                    }
                }
            }
            else
            {
                _logger.Error("SiteId was empty, so can't do any updating");
            }

            // Elapsed time formatted as days.hours:minutes:seconds; a run of 3725 seconds prints
            // 00.01:02:05.
            long ticks = DateTime.Now.Ticks - starttime;
            _logger.Info("The updater process has finished in {0}",
                new TimeSpan(ticks).ToString("dd\\.hh\\:mm\\:ss"));
            // Clearing the flag lets Execute's wait loop end on its next poll.
            _bUpdateRunning = false;
        }

        #region Sync Content

        /// <summary>
        /// Brings the local message wheels and spokes in line with api/Wheel. Each wheel is
        /// upserted, then each of its spokes, all in one transaction; afterwards wheels and spokes
        /// whose ids were not in the response are deleted. A null or empty response returns before
        /// the transaction opens, so an empty list from the server leaves the local wheels in
        /// place. Each command failure is logged and the loop goes on, so one bad row does not stop
        /// the rest.
        /// </summary>
        private void Sync_ContentWheels(DbConnection connection)
        {
            // Every sync step starts with this check because they all share the connection
            // RunThrough opened; a closed connection skips only the current step.
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
            {
                _logger.Error("Sync_ContentWheels: The connection has gone away or is not open");
                return;
            }

            if (!IsValidURL(EndPointURL)) return;
            _logger.Debug("Sync_ContentWheels");
            // BypassCache sends each GET to the server instead of answering from a cache, so a
            // change made on the server is seen on the next run.
            var client = new RestClient(EndPointURL)
            {
                Timeout = ClientTimeoutMilliseconds,
                CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel
                    .BypassCache)
            };
            var downloadRequest = new RestRequest("api/Wheel", Method.GET);
            // The siteId and clientId headers identify this site on every request; all other GETs
            // in this class send the same pair.
            downloadRequest.AddHeader("siteId", SiteId.ToString());
            downloadRequest.AddHeader("clientId", SecretKey.ToString());

            IRestResponse response;

            try
            {
                response = client.Execute(downloadRequest);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }

            if (!CheckResponse(response))
            {
                return;
            }


            var json = response.Content;
            IEnumerable<Models.Wheel> array;

            try
            {
                // A JSON shape that does not match the model makes this throw; the error is logged
                // and the step ends before any database work.
                array = JsonConvert.DeserializeObject<Models.Wheel[]>(json);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }

            if (array == null)
            {
                return;
            }

            if (!array.Any())
            {
                return;
            }

            // Ids gathered while upserting decide what survives the delete step. If the server
            // sends wheels A and B while the table holds A, B and C, only C is deleted.
            var wheelIds = new List<Guid>();
            var wheelSpokeIds = new List<Guid>();

            try
            {
                using (DbTransaction SQLTransaction = connection.BeginTransaction())
                {
                    foreach (var element in array)
                    {
                        wheelIds.Add(element.ID);

                        using (var cmd = connection.CreateCommand())
                        {
                            cmd.Transaction = SQLTransaction;
                            cmd.CommandText = "Upsert_Message_Wheel";
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            DatabaseConnection.AddParameter(cmd, "@id", element.ID);
                            DatabaseConnection.AddParameter(cmd, "@Name", element.Name);
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex);
                            }
                        }

                        // Spokes are written right after their wheel within the same transaction,
                        // so each spoke's wheel row already exists.
                        foreach (var spoke in element.Spokes)
                        {
                            wheelSpokeIds.Add(spoke.ID);
                            using (var cmd2 = connection.CreateCommand())
                            {
                                cmd2.Transaction = SQLTransaction;
                                cmd2.CommandText = "Upsert_Message_Wheel_Spoke";
                                cmd2.CommandType = System.Data.CommandType.StoredProcedure;
                                DatabaseConnection.AddParameter(cmd2, "@Id", spoke.ID);
                                // fk_wheelID passes through DbNullOrObjectValue, which turns only
                                // a null reference into DBNull.
                                DatabaseConnection.AddParameter(cmd2, "@fk_message_wheel_id", DbNullOrObjectValue(spoke.fk_wheelID));

                                // An unset category (Guid.Empty) is stored as NULL; any other id
                                // is stored as is.
                                if (!spoke.fk_MessageCategoryID.Equals(Guid.Empty))
                                {
                                    DatabaseConnection.AddParameter(cmd2, "@fk_message_categories_id",
                                        DbNullOrObjectValue(spoke.fk_MessageCategoryID));
                                }
                                else
                                {
                                    DatabaseConnection.AddParameter(cmd2, "@fk_message_categories_id", DBNull.Value);
                                }

                                DatabaseConnection.AddParameter(cmd2, "@Position", spoke.Position);
                                DatabaseConnection.AddParameter(cmd2, "@fk_channel_id",
                                    DbNullOrObjectValue(spoke.fk_ChannelID));

                                DatabaseConnection.AddParameter(cmd2, "@ConditionColumn",
                                    DbNullOrStringValue(Convert.ToString(spoke.ConditionColumn)));
                                DatabaseConnection.AddParameter(cmd2, "@ConditionArgs",
                                    DbNullOrStringValue(Convert.ToString(spoke.ConditionArgs)));
                                DatabaseConnection.AddParameter(cmd2, "@ConditionPrevious",
                                    DbNullOrObjectValue(spoke.ConditionPrevious));
                                DatabaseConnection.AddParameter(cmd2, "@ConditionOperator",
                                    DbNullOrObjectValue(spoke.ConditionOperator));

                                try
                                {
                                    cmd2.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex);
                                }
                            }
                        }
                    }

                    // The guard keeps the NOT IN list from being empty. Since an empty response
                    // returned earlier, this list always holds at least one wheel id here.
                    if (wheelIds.Count > 0)
                    {
                        var deleteWheelCommand = "DELETE FROM message_wheels WHERE Id NOT IN ('" +
                                                 string.Join("','", wheelIds.ToArray()) + "')";
                        using (var cmd = connection.CreateCommand())
                        {
                            cmd.Transaction = SQLTransaction;
                            cmd.CommandText = deleteWheelCommand;
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex);
                            }
                        }
                    }

                    // When no wheel in the response has spokes, this list is empty, the spoke
                    // delete is skipped and existing spokes remain.
                    if (wheelSpokeIds.Count > 0)
                    {
                        var deleteWheelSpokeCommand = "DELETE FROM message_wheel_spokes WHERE Id NOT IN ('" +
                                                      string.Join("','", wheelSpokeIds.ToArray()) + "')";
                        using (var cmd = connection.CreateCommand())
                        {
                            cmd.Transaction = SQLTransaction;
                            cmd.CommandText = deleteWheelSpokeCommand;
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex);
                            }
                        }
                    }

                    try
                    {
                        // The upserts and both deletes take effect together. If Commit throws, the
                        // error is logged and the using block disposes the transaction
                        // uncommitted.
                        SQLTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Pulls the weekly schedule from api/Schedule and writes only entries for zones whose
        /// local Synchronise_Schedule flag is set, each through Upsert_Schedule and recorded in
        /// UpdateLog. Entries for other zones are ignored and their local rows are left as they
        /// are. Unlike the other sync steps, even a null array reaches the cleanup, and an empty
        /// one removes every schedule in the synced zones.
        /// </summary>
        private void Sync_TimeSchedule(DbConnection connection)
        {
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
            {
                _logger.Error("Sync_TimeSchedule: The connection has gone away or is not open");
                return;
            }

            if (!IsValidURL(EndPointURL)) return;
            var client = new RestClient(EndPointURL)
            {
                Timeout = ClientTimeoutMilliseconds,
                CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel
                    .BypassCache)
            };
            var downloadRequest = new RestRequest("api/Schedule", Method.GET);
            downloadRequest.AddHeader("siteId", SiteId.ToString());
            downloadRequest.AddHeader("clientId", SecretKey.ToString());
            IRestResponse response;
            try
            {
                response = client.Execute(downloadRequest);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }

            if (!CheckResponse(response))
            {
                return;
            }

            Models.schedule[] schedules;
            try
            {
                // A JSON shape that does not match the model throws here and the step ends before
                // the zone lookup and the transaction.
                schedules = JsonConvert.DeserializeObject<Models.schedule[]>(response.Content);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }

            var schedIds = new List<Guid>();

            // Zone number to sync flag, read once before the transaction; see GetZoneSyncStatus.
            var zoneSyncStatus = GetZoneSyncStatus();

            try
            {
                using (DbTransaction SQLTransaction = connection.BeginTransaction())
                {
                    if (schedules != null)
                        foreach (var element in schedules)
                        {
                            // The entry's zone number must exist locally: an unknown number makes
                            // the indexer throw, which ends the loop in the outer catch without a
                            // commit.
                            if (zoneSyncStatus[element.zone])
                            {
                                schedIds.Add(element.scheduleID);
                                using (var cmd = connection.CreateCommand())
                                {
                                    cmd.CommandText = "Upsert_Schedule";
                                    cmd.Transaction = SQLTransaction;
                                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                                    DatabaseConnection.AddParameter(cmd, "@id", element.scheduleID);
                                    DatabaseConnection.AddParameter(cmd, "@fk_channel_id",
                                        DbNullOrObjectValue(element.fk_setID));
                                    DatabaseConnection.AddParameter(cmd, "@fk_wheel_id",
                                        GuidEmptyToDbNull(element.fk_wheelID));
                                    DatabaseConnection.AddParameter(cmd, "@dow", element.day_of_week);
                                    DatabaseConnection.AddParameter(cmd, "@startminute", element.hhmm);
                                    DatabaseConnection.AddParameter(cmd, "@zoneNumber", element.zone);

                                    try
                                    {
                                        cmd.ExecuteNonQuery();
                                        // Each schedule's outcome is recorded in UpdateLog under
                                        // its id: 1 after a successful upsert, 0 when the upsert
                                        // threw.
                                        UpdateLog.CreateUpdateLogEvent(UpdateLog.update_type.Time_Schedule, 1,
                                            element.scheduleID.ToString());
                                    }
                                    catch (Exception ex)
                                    {
                                        UpdateLog.CreateUpdateLogEvent(UpdateLog.update_type.Time_Schedule, 0,
                                            element.scheduleID.ToString());
                                        _logger.Error(ex);
                                    }
                                }
                            }
                        }

                    //Cleanup removing any unrequired time_schedule records
                    //only remove where the sync status is enabled for the zone.
                    schedIds.Add(Guid.Empty);

                    // When some zones have schedule sync enabled, the cleanup deletes only from
                    // those zones, so schedules in zones that are not synced are kept. When no
                    // zone is enabled, the delete is not run and every schedule is kept.
                    var zonesToSync = zonesDb.Select_Zones_Number_To_Sync();
                    // Both strings list the received ids, padded with Guid.Empty so the NOT IN
                    // list is never empty. If zones 1 and 2 sync and the server sends only S1 for
                    // zone 1, a local S2 in zone 2 is deleted and a local S3 in unsynced zone 3
                    // stays.
                    var deleteScheduleCommand = zonesToSync.Any()
                                                    ? "DELETE FROM schedule WHERE Id NOT IN ('" +
                                                      string.Join("','", schedIds.ToArray()) + @"')
                                                  AND fk_zone_Id IN ('" +
                                                      string.Join("','", zonesToSync.ToArray()) + "')"
                                                    : "DELETE FROM schedule WHERE Id NOT IN ('" +
                                                      string.Join("','", schedIds.ToArray()) + "')";
                    using (var cmd = connection.CreateCommand())
                    {
                        cmd.CommandText = deleteScheduleCommand;

                        cmd.Transaction = SQLTransaction;
                        try
                        {
                            if (zonesToSync.Any()) cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }

                    try
                    {
                        // The upserts and the cleanup are committed together; a commit failure is
                        // only logged.
                        SQLTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Replaces the seasonal_mixins table wholesale from api/Mixin: within one transaction
        /// every row is deleted, then each mixin is inserted with plain SQL. A null or empty
        /// response returns first, so the existing mixins survive an empty list from the server.
        /// The delete only takes effect if the transaction commits.
        /// </summary>
        private void Sync_Mixins(DbConnection connection)
        {
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
            {
                _logger.Error("Sync_Sync_Mixins: The connection has gone away or is not open");
                return;
            }

            if (!IsValidURL(EndPointURL)) return;

            var client = new RestClient(EndPointURL)
            {
                Timeout = ClientTimeoutMilliseconds,
                CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel
                    .BypassCache)
            };
            var downloadRequest = new RestRequest("api/Mixin", Method.GET);
            downloadRequest.AddHeader("siteId", SiteId.ToString());
            downloadRequest.AddHeader("clientId", SecretKey.ToString());
            IRestResponse response;
            try
            {
                response = client.Execute(downloadRequest);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }

            if (!CheckResponse(response))
            {
                return;
            }

            var json = response.Content;
            IEnumerable<Models.Mixin> mixins;

            try
            {
                mixins = JsonConvert.DeserializeObject<Models.Mixin[]>(json);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }


            if (mixins == null || !mixins.Any())
            {
                _logger.Debug("Sync Mixins, no or empty content was found, skipping");
                return;
            }

            var deleteCommand = $@"DELETE FROM seasonal_mixins";
            // The zone column is filled by a subquery that maps the mixin's zone number to a zones
            // row Id; when no zone has that number, the subquery yields NULL.
            var command = $@"INSERT INTO [dbo].[seasonal_mixins]
                               ([Id]
                               ,[name]
                               ,[fk_channel_Id]
                               ,[fk_zone_Id]
                               ,[interval]
                               ,[mmdd_start]
                               ,[mmdd_end]
                               ,[specific_start_date]
                               ,[specific_end_date])
                         VALUES
                               (@Id
                               ,@Name
                               ,@fk_channel_Id
                               ,(SELECT TOP (1) Id FROM zones WHERE Zone_Number = @fk_zone_Id)
                               ,@interval
                               ,@mmdd_start
                               ,@mmdd_end
                               ,@specific_start_date
                               ,@specific_end_date)";

            using (DbTransaction SQLTransaction = connection.BeginTransaction())
            {
                using (var cmd = connection.CreateCommand())
                {
                    cmd.Transaction = SQLTransaction;
                    // Clearing the table first means every mixin is inserted fresh, with the
                    // server's id reused as the row id.
                    cmd.CommandText = deleteCommand;
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }

                }

                foreach (var element in mixins)
                {
                    using (var cmd = connection.CreateCommand())
                    {
                        cmd.Transaction = SQLTransaction;
                        cmd.CommandText = command;
                        cmd.CommandType = System.Data.CommandType.Text;


                        // A month-day of 0 means unset: the start becomes 101 and the end 1231,
                        // the first and last day of the year in mmdd form. The deserialized object
                        // is changed in place before its parameters are added.
                        if (element.start_mmdd == 0)
                        {
                            element.start_mmdd = 101;
                        }

                        if (element.end_mmdd == 0)
                        {
                            element.end_mmdd = 1231;
                        }

                        DatabaseConnection.AddParameter(cmd, "@Id", element.Id);
                        DatabaseConnection.AddParameter(cmd, "@fk_channel_Id",
                            DbNullOrObjectValue(element.fk_channel_Id));
                        DatabaseConnection.AddParameter(cmd, "@Name", element.Name);
                        DatabaseConnection.AddParameter(cmd, "@fk_zone_Id", element.ZoneNumber);
                        DatabaseConnection.AddParameter(cmd, "@interval", element.interval);
                        DatabaseConnection.AddParameter(cmd, "@mmdd_start", element.start_mmdd);
                        DatabaseConnection.AddParameter(cmd, "@mmdd_end", element.end_mmdd);

                        // Exact dates left unset arrive as default(DateTime) and are stored as
                        // NULL through DbNullOrDateValue.
                        DatabaseConnection.AddParameter(cmd, "@specific_start_date",
                            DbNullOrDateValue(element.exact_start));
                        DatabaseConnection.AddParameter(cmd, "@specific_end_date",
                            DbNullOrDateValue(element.exact_end));


                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                }

                try
                {
                    SQLTransaction.Commit();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Builds a lookup from each local zone's Zone_Number to its Synchronise_Schedule flag.
        /// Zone numbers must be distinct, since Dictionary.Add throws on a repeated key.
        /// </summary>
        private Dictionary<int, bool> GetZoneSyncStatus()
        {
            var allZones = zonesDb.Select_All_Zones();
            var statusDic = new Dictionary<int, bool>();
            foreach (var zone in allZones)
            {
                statusDic.Add(zone.Zone_Number, zone.Synchronise_Schedule);
            }

            return statusDic;
        }

        /// <summary>
        /// Upserts message categories (name and volume offset) from api/MessageCategory in one
        /// transaction. It deletes nothing, so categories dropped on the server stay in the local
        /// table. It runs before Sync_Content and Sync_ContentWheels, which write category ids.
        /// </summary>
        private void Sync_ContentCategories(DbConnection connection)
        {
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
            {
                _logger.Error("Sync_ContentCategories: The connection has gone away or is not open");
                return;
            }

            if (!IsValidURL(EndPointURL)) return;
            _logger.Debug("Sync_ContentCategories");
            var client = new RestClient(EndPointURL)
            {
                Timeout = ClientTimeoutMilliseconds,
                CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel
                    .BypassCache)
            };
            var downloadRequest = new RestRequest("api/MessageCategory", Method.GET);
            downloadRequest.AddHeader("siteId", SiteId.ToString());
            downloadRequest.AddHeader("clientId", SecretKey.ToString());
            IRestResponse response;
            try
            {
                response = client.Execute(downloadRequest);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }

            if (!CheckResponse(response))
            {
                return;
            }


            var json = response.Content;
            IEnumerable<Models.message_category> array;

            try
            {
                array = JsonConvert.DeserializeObject<Models.message_category[]>(json);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }


            if (array == null || !array.Any())
            {
                return;
            }

            try
            {
                using (var sqlTransaction = connection.BeginTransaction())
                {
                    foreach (var message in array)
                    {
                        using (var cmd = connection.CreateCommand())
                        {
                            cmd.Transaction = sqlTransaction;
                            cmd.CommandText = "Upsert_Message_Category";
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            DatabaseConnection.AddParameter(cmd, "@Id", message.ID);
                            DatabaseConnection.AddParameter(cmd, "@Name", message.Name);
                            DatabaseConnection.AddParameter(cmd, "@Volume_offset", message.VolumeOffset);

                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex);
                            }
                        }
                    }

                    try
                    {
                        sqlTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            // Logged whether or not the upserts succeeded, but not after an early return.
            _logger.Debug("Sync_ContentCategories has completed");
        }

        /// <summary>
        /// Syncs commercial messages from api/Message. For each one it raises UpdateProgress,
        /// upserts the row and, when AudioFolder lacks the file, downloads its audio. All of this
        /// happens inside one transaction, which therefore stays open for the length of every
        /// download. Afterwards messages missing from the response are deleted unless flagged
        /// Local, and the whole batch is committed.
        /// </summary>
        private void Sync_Content(DbConnection connection)
        {
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
            {
                _logger.Error("Sync_ContentCategories: The connection has gone away or is not open");
                return;
            }

            if (!IsValidURL(EndPointURL)) return;
            var client = new RestClient(EndPointURL)
            {
                Timeout = ClientTimeoutMilliseconds,
                CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel
                    .BypassCache)
            };
            var downloadRequest = new RestRequest("api/Message", Method.GET);
            downloadRequest.AddHeader("siteId", SiteId.ToString());
            downloadRequest.AddHeader("clientId", SecretKey.ToString());
            IRestResponse response;
            try
            {
                response = client.Execute(downloadRequest);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }

            if (!CheckResponse(response))
            {
                return;
            }


            var json = response.Content;
            IEnumerable<Models.Message> array;

            try
            {
                array = JsonConvert.DeserializeObject<Models.Message[]>(json);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }


            if (array == null || !array.Any())
            {
                return;
            }

            var contentIds = new List<Guid>();

            using (var SQLTransaction = connection.BeginTransaction())
            {
                // Counted once for the progress events; with 40 messages the events report indexes
                // 1 through 40.
                var total = array.Count();
                var i = 0;
                foreach (var element in array)
                {
                    i++;
                    UpdateProgress?.Invoke(this, new UpdateProgressEventArgs(total, i));
                    contentIds.Add(element.ID);

                    using (var cmd = connection.CreateCommand())
                    {
                        cmd.Transaction = SQLTransaction;

                        cmd.CommandText = "Upsert_Message";
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        // The title is trimmed of surrounding whitespace before it is stored.
                        DatabaseConnection.AddParameter(cmd, "@Title", element.Title.Trim());
                        DatabaseConnection.AddParameter(cmd, "@fk_message_categories_Id", element.fk_messageCategoryID);
                        DatabaseConnection.AddParameter(cmd, "@AudioFilename", element.AudioFileName);

                        // A null or empty checksum is stored as NULL.
                        if (!string.IsNullOrEmpty(element.AudioChecksum))
                        {
                            DatabaseConnection.AddParameter(cmd, "@AudioChecksum", element.AudioChecksum);
                        }
                        else
                        {
                            DatabaseConnection.AddParameter(cmd, "@AudioChecksum", DBNull.Value);
                        }

                        DatabaseConnection.AddParameter(cmd, "@CueMarkerStart", element.CueMarkerStart);
                        DatabaseConnection.AddParameter(cmd, "@CueMarkerMix", element.CueMarkerMix);

                        DatabaseConnection.AddParameter(cmd, "@Monday", element.Monday);
                        DatabaseConnection.AddParameter(cmd, "@Tuesday", element.Tuesday);
                        DatabaseConnection.AddParameter(cmd, "@Wednesday", element.Wednesday);
                        DatabaseConnection.AddParameter(cmd, "@Thursday", element.Thursday);
                        DatabaseConnection.AddParameter(cmd, "@Friday", element.Friday);
                        DatabaseConnection.AddParameter(cmd, "@Saturday", element.Saturday);
                        DatabaseConnection.AddParameter(cmd, "@Sunday", element.Sunday);

                        DatabaseConnection.AddParameter(cmd, "@LevelReference", element.LevelReference);

                        DatabaseConnection.AddParameter(cmd, "@todStart", element.todStart);
                        DatabaseConnection.AddParameter(cmd, "@todEnd", element.todEnd);
                        DatabaseConnection.AddParameter(cmd, "@seasonalDateStart", element.seasonalDateStart);
                        DatabaseConnection.AddParameter(cmd, "@seasonalDateEnd", element.seasonalDateEnd);
                        // Commence and expire dates are optional; a missing value is stored as
                        // NULL.
                        if (element.commenceDate.HasValue)
                        {
                            DatabaseConnection.AddParameter(cmd, "@commenceDate", element.commenceDate);
                        }
                        else
                        {
                            DatabaseConnection.AddParameter(cmd, "@commenceDate", DBNull.Value);
                        }

                        if (element.expireDate.HasValue)
                        {
                            DatabaseConnection.AddParameter(cmd, "@expireDate", element.expireDate);
                        }
                        else
                        {
                            DatabaseConnection.AddParameter(cmd, "@expireDate", DBNull.Value);
                        }

                        DatabaseConnection.AddParameter(cmd, "@Id", element.ID);
                        // Rows from the server are marked non-local; the cleanup below deletes
                        // only non-local rows, so messages created on this site survive.
                        DatabaseConnection.AddParameter(cmd, "@Local", false);

                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }

                        // Only absent files are fetched, so an existing file with the same name is
                        // kept even if the server's copy differs.
                        if (!File.Exists(Path.Combine(AudioFolder, element.AudioFileName)))
                        {
                            _logger.Debug(
                                "Attemping to download " + element.AudioFileName + " from central server");
                            // The Downloader gets the folder, the file name and the message's
                            // presigned URL; its progress is relayed through
                            // FileDownloadAgentOnDownloadEvent.
                            var content = new Downloader
                            {
                                AudioFolder = AudioFolder,
                                Filename = element.AudioFileName,
                                URL = element.PresignedURL
                            };
                            content.DownloadEvent += FileDownloadAgentOnDownloadEvent;
                            try
                            {
                                DownloadingContent?.Invoke(this, new ContentUpdateEventArgs(element.AudioFileName));
                                // The download result is recorded as 1 for success or 0 for
                                // failure, and a thrown exception is recorded as 0 below. The
                                // message row was written before the download either way.
                                UpdateLog.CreateUpdateLogEvent(UpdateLog.update_type.Commercial,
                                    content.DownloadFile()
                                        ? (short)1
                                        : (short)0, element.AudioFileName);
                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex);
                                UpdateLog.CreateUpdateLogEvent(UpdateLog.update_type.Commercial, 0,
                                    element.AudioFileName);
                            }
                        }
                    }
                }

                // Skipped while a debugger is attached, so debugging runs delete no messages here;
                // Local = 0 protects messages created on this site. If the server sends M1 and M2
                // and the table holds M1, M2, M3 (Local 0) and M4 (Local 1), only M3 is deleted.
                if (contentIds.Count > 0 && !Debugger.IsAttached)
                {
                    var deleteContentCommand = "DELETE FROM messages WHERE Id NOT IN ('" +
                                               string.Join("','", contentIds.ToArray()) + "') AND Local = 0";
                    using (var cmd = connection.CreateCommand())
                    {
                        // The delete joins the upserts' transaction, so both take effect at the
                        // same commit.
                        cmd.Transaction = SQLTransaction;
                        cmd.CommandText = deleteContentCommand;
                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                }

                try
                {
                    SQLTransaction.Commit();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Syncs songs in two network passes: api/Song returns only the list of song ids, then
        /// Get_Song fetches each song in full. Per song, the audio file is downloaded first if
        /// missing, then the song row, its characteristic links and its channel links are written
        /// in a serializable transaction of their own, so a failure in one song does not undo the
        /// others. After the loop, non-local songs missing from the id list are deleted and
        /// Refresh_Artist_Table is run.
        /// </summary>
        private void Sync_Music(DbConnection connection)
        {
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
            {
                _logger.Error("Sync_Music: The connection has gone away or is not open");
                return;
            }

            if (!IsValidURL(EndPointURL)) return;
            var client = new RestClient(EndPointURL)
            {
                Timeout = ClientTimeoutMilliseconds,
                CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel
                    .BypassCache)
            };
            var downloadRequest = new RestRequest("api/Song", Method.GET);
            downloadRequest.AddHeader("siteId", SiteId.ToString());
            downloadRequest.AddHeader("clientId", SecretKey.ToString());
            IRestResponse response;
            try
            {
                response = client.Execute(downloadRequest);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }

            if (!CheckResponse(response))
            {
                return;
            }

            var json = response.Content;

            IEnumerable<Guid> musicIds;
            try
            {
                // This endpoint returns only ids, as a JSON array of Guids.
                musicIds = JsonConvert.DeserializeObject<Guid[]>(json);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }

            // Only a null list stops here; an empty list still runs the cleanup and the artist
            // refresh with no songs processed.
            if (musicIds == null)
            {
                return;
            }

            var i = 0;
            var cnt = musicIds.Count();
            _logger.Debug(string.Format("Starting sync of {0} songs from the MLM server", cnt));
            foreach (var musicId in musicIds)
            {
                i++;
                UpdateProgress?.Invoke(this, new UpdateProgressEventArgs(cnt, i));
                // One GET per song. A song that cannot be fetched or parsed comes back null and is
                // skipped; its local row, if any, remains because its id is still in musicIds.
                var element = Get_Song(musicId);

                if (element == null)
                {
                    continue;
                }

                if (!File.Exists(Path.Combine(AudioFolder, element.AudioFileName)))
                {
                    _logger.Debug(
                        "Attemping to download " + element.AudioFileName + " from central server");
                    var content = new Downloader
                    {
                        AudioFolder = AudioFolder, Filename = element.AudioFileName, URL = element.PresignedURL
                    };

                    // If DownloadFile throws, the song is recorded as failed and skipped entirely;
                    // if it returns false, the failure is recorded but the row is still upserted
                    // below.
                    try
                    {
                        DownloadingContent?.Invoke(this, new ContentUpdateEventArgs(element.AudioFileName));
                        // The handler is attached before DownloadFile runs, so that call's
                        // progress reports are relayed.
                        content.DownloadEvent += FileDownloadAgentOnDownloadEvent;
                        UpdateLog.CreateUpdateLogEvent(UpdateLog.update_type.Music,
                            content.DownloadFile()
                                ? (short)1
                                : (short)0, element.AudioFileName);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                        UpdateLog.CreateUpdateLogEvent(UpdateLog.update_type.Music, 0, element.AudioFileName);
                        continue;
                    }
                }

                try
                {
                    // Serializable isolation for each song's upsert and link changes, committed
                    // once per song.
                    using (var transaction =
                        connection.BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        using (var cmd = connection.CreateCommand())
                        {
                            cmd.CommandText = "Upsert_Song";

                            cmd.Transaction = transaction;
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            // Text fields pass through DbNullOrStringValue so null becomes NULL;
                            // scheduling fields, priority and cue markers are passed as received.
                            DatabaseConnection.AddParameter(cmd, "@Id", element.SongId);
                            DatabaseConnection.AddParameter(cmd, "@Title", DbNullOrStringValue(element.Title));
                            DatabaseConnection.AddParameter(cmd, "@Artist1",
                                DbNullOrStringValue(element.Artist1));
                            DatabaseConnection.AddParameter(cmd, "@Artist2",
                                DbNullOrStringValue(element.Artist2));
                            DatabaseConnection.AddParameter(cmd, "@Artist3",
                                DbNullOrStringValue(element.Artist3));
                            DatabaseConnection.AddParameter(cmd, "@AudioFilename", element.AudioFileName);
                            DatabaseConnection.AddParameter(cmd, "@CueMarkerStart", element.CueMarkerStart);
                            DatabaseConnection.AddParameter(cmd, "@CueMarkerMix", element.CueMarkerMix);
                            DatabaseConnection.AddParameter(cmd, "@Priority", element.Priority);
                            DatabaseConnection.AddParameter(cmd, "@Monday", element.dowMonday);
                            DatabaseConnection.AddParameter(cmd, "@Tuesday", element.dowTuesday);
                            DatabaseConnection.AddParameter(cmd, "@Wednesday", element.dowWednesday);
                            DatabaseConnection.AddParameter(cmd, "@Thursday", element.dowThursday);
                            DatabaseConnection.AddParameter(cmd, "@Friday", element.dowFriday);
                            DatabaseConnection.AddParameter(cmd, "@Saturday", element.dowSaturday);
                            DatabaseConnection.AddParameter(cmd, "@Sunday", element.dowSunday);
                            DatabaseConnection.AddParameter(cmd, "@LevelReference", element.LevelReference);
                            DatabaseConnection.AddParameter(cmd, "@todStart", element.TodStart);
                            DatabaseConnection.AddParameter(cmd, "@todEnd", element.TodEnd);
                            DatabaseConnection.AddParameter(cmd, "@seasonalDateStart", element.SeasonalDateStart);
                            DatabaseConnection.AddParameter(cmd, "@seasonalDateEnd", element.SeasonalDateEnd);
                            DatabaseConnection.AddParameter(cmd, "@UserDef1", DbNullOrStringValue(element.UserDef1));
                            DatabaseConnection.AddParameter(cmd, "@UserDef2", DbNullOrStringValue(element.UserDef2));
                            DatabaseConnection.AddParameter(cmd, "@UserDef3", DbNullOrStringValue(element.UserDef3));
                            DatabaseConnection.AddParameter(cmd, "@UserDef4", DbNullOrStringValue(element.UserDef4));
                            DatabaseConnection.AddParameter(cmd, "@UserDef5", DbNullOrStringValue(element.UserDef5));
                            DatabaseConnection.AddParameter(cmd, "@UserDef6", DbNullOrStringValue(element.UserDef6));
                            DatabaseConnection.AddParameter(cmd, "@UserDef7", DbNullOrStringValue(element.UserDef7));
                            DatabaseConnection.AddParameter(cmd, "@UserDef8", DbNullOrStringValue(element.UserDef8));
                            DatabaseConnection.AddParameter(cmd, "@UserDef9", DbNullOrStringValue(element.UserDef9));
                            DatabaseConnection.AddParameter(cmd, "@UserDef10",
                                DbNullOrStringValue(element.UserDef10));
                            DatabaseConnection.AddParameter(cmd, "@Local", false);

                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex);
                            }
                        }


                        // With no characteristics in the song, neither the inserts nor the delete
                        // run, so the song's existing characteristic links are kept.
                        if (element.Characteristics.Any())
                        {
                            using (var cmd = connection.CreateCommand())
                            {
                                cmd.Transaction = transaction;
                                cmd.CommandText = "Upsert_Song_Characteristic";
                                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                                // One command serves every characteristic: the song id stays fixed
                                // and only @characteristic_id changes per pass, with empty ids
                                // skipped.
                                cmd.Prepare();
                                DatabaseConnection.AddParameter(cmd, "@song_id", element.SongId);
                                DatabaseConnection.AddParameter(cmd, "@characteristic_id", Guid.Empty);
                                foreach (var characteristicId in element.Characteristics)
                                {
                                    if (!characteristicId.Equals(Guid.Empty))
                                    {
                                        cmd.Parameters["@characteristic_id"].Value = characteristicId;

                                        try
                                        {
                                            cmd.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            _logger.Error(ex);
                                        }
                                    }
                                }
                            }

                            //Delete any unrequired song/characteristic mappings
                            if (!Debugger.IsAttached)
                            {
                                // Removes links to characteristics the server no longer lists for
                                // this song; the song id is a parameter while the kept ids are
                                // inlined into the SQL. Skipped under a debugger.
                                var deleteSongCommand =
                                    "DELETE FROM song_characteristics WHERE fk_song_Id = @Id AND fk_characteristic_Id NOT IN ('" +
                                    string.Join("','", element.Characteristics.ToArray()) + "')";

                                using (var cmd = connection.CreateCommand())
                                {
                                    cmd.CommandText = deleteSongCommand;
                                    cmd.Transaction = transaction;
                                    DatabaseConnection.AddParameter(cmd, "@Id", element.SongId);

                                    try
                                    {
                                        var res = cmd.ExecuteNonQuery();
                                        if (res > 0)
                                        {
                                            _logger.Trace(
                                                "Deleted {0} unrequired song/characteristic mapping records", res);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        _logger.Error(ex);
                                    }
                                }
                            }
                        }

                        // With an empty channel list nothing below runs and the song's existing
                        // channel links stay.
                        if (element.Channels.Any())
                        {
                            //Create missing channel/song mappings
                            foreach (var channelId in element.Channels)
                            {
                                // One command per channel link; Upsert_Channel_Song takes the song
                                // id and the channel id.
                                using (var cmd = connection.CreateCommand())
                                {
                                    cmd.Transaction = transaction;
                                    cmd.CommandText = "Upsert_Channel_Song";
                                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                                    DatabaseConnection.AddParameter(cmd, "@song_id", element.SongId);
                                    DatabaseConnection.AddParameter(cmd, "@channel_id", channelId);

                                    try
                                    {
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        _logger.Error(ex);
                                    }
                                }
                            }

                            //Delete any unrequired channel/song mappings
                            if (!Debugger.IsAttached)
                            {
                                // Stale channel links are deleted in batches of 50, repeating
                                // until a pass deletes nothing: 120 stale rows take passes of 50,
                                // 50, 20 and 0. A failure sets res to 0, so the loop stops instead
                                // of repeating the error.
                                var deleteSongCommand =
                                    "DELETE TOP (50) FROM channel_songs WHERE fk_song_id = @Id AND fk_channel_id NOT IN ('" +
                                    string.Join("','", element.Channels.ToArray()) + "')";
                                var res = 50;

                                do
                                {
                                    using (var cmd = connection.CreateCommand())
                                    {
                                        cmd.CommandText = deleteSongCommand;
                                        cmd.Transaction = transaction;
                                        // Each batch gets its own 120-second command timeout.
                                        cmd.CommandTimeout = 120; //2 mins
                                        DatabaseConnection.AddParameter(cmd, "@Id", element.SongId);
                                        try
                                        {
                                            res = cmd.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            res = 0;
                                            _logger.Error(ex);
                                        }
                                    }
                                } while (res > 0);
                            }
                        }

                        try
                        {
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }

            // Runs outside any transaction, after all songs. Rows flagged Local are kept, as is
            // every id the server listed, even one whose fetch failed.
            if (!Debugger.IsAttached)
            {
                //Cleanup single songs that might have been added

                var deleteSongCommand =
                    "DELETE FROM songs WHERE Id NOT IN ('" + string.Join("','", musicIds.ToArray()) + "') AND Local = 0";
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = deleteSongCommand;
                    try
                    {
                        var res = cmd.ExecuteNonQuery();
                        if (res > 0)
                            _logger.Trace("Deleted {0} un-required song(s) records", res);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }
            }

            // Runs after every song sync that passed the response checks, even when the id list
            // was empty.
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = "Refresh_Artist_Table";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Logs each progress report and re-raises it through DownloadProgress with the Downloader
        /// as sender, so subscribers of this class see download progress without subscribing to
        /// each Downloader.
        /// </summary>
        private void FileDownloadAgentOnDownloadEvent(object sender, DownloadProgressEventArgs e)
        {
            _logger.Debug("Download (2) {0}, {1}%", e.Filename, e.Percentage);
            DownloadProgress?.Invoke(sender, e);
        }

        #endregion

        #region Client Server Functions

        /// <summary>
        /// Fetches one full song by id from api/Song/{id}, the id filling the URL segment. It
        /// returns null when the endpoint is invalid, the request throws, CheckResponse rejects the
        /// reply, or the JSON cannot be parsed; Sync_Music skips those songs.
        /// </summary>
        private Models.Song Get_Song(Guid songId)
        {
            if (!IsValidURL(EndPointURL)) return null;
            var client = new RestClient(EndPointURL)
            {
                Timeout = ClientTimeoutMilliseconds,
                CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel
                    .BypassCache)
            };
            var downloadRequest = new RestRequest("api/Song/{id}", Method.GET);
            downloadRequest.AddUrlSegment("id", songId.ToString());
            downloadRequest.AddHeader("siteId", SiteId.ToString());
            downloadRequest.AddHeader("clientId", SecretKey.ToString());
            IRestResponse response;
            try
            {
                response = client.Execute(downloadRequest);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return null;
            }

            if (!CheckResponse(response))
            {
                return null;
            }

            var json = response.Content;

            try
            {
                var obj = JsonConvert.DeserializeObject<Models.Song>(json);
                return obj;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            return null;
        }

        #endregion

        #region Sync Tables from API Endpoint

        #region Channels & Characteristics

        /// <summary>
        /// Upserts every channel from api/Channel with its attribute amounts, breakable flags and
        /// replay rules, then deletes local channels not in the response, all in one transaction. A
        /// null or empty response returns first, leaving the table as it was. The delete is skipped
        /// while a debugger is attached.
        /// </summary>
        private void Sync_Channels(DbConnection connection)
        {
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
            {
                _logger.Error("Sync_Channels: The connection has gone away or is not open");
                return;
            }

            if (!IsValidURL(EndPointURL)) return;
            var client = new RestClient(EndPointURL) { Timeout = ClientTimeoutMilliseconds, CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.BypassCache) };
            var downloadRequest = new RestRequest("api/Channel", Method.GET);
            downloadRequest.AddHeader("siteId", SiteId.ToString());
            downloadRequest.AddHeader("clientId", SecretKey.ToString());
            IRestResponse response;
            try
            {
                response = client.Execute(downloadRequest);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }

            if (!CheckResponse(response))
            {
                return;
            }

            var json = response.Content;

            Models.Channel[] channels;

            try
            {
                channels = JsonConvert.DeserializeObject<Models.Channel[]>(json);
            }
            catch (Exception ex)
            {
                // A failed parse logs the HTTP status of the reply before the exception itself.
                _logger.Error("Sync_Channels, Unable to deserialize content {0}", response.StatusCode);
                _logger.Error(ex);
                return;
            }

            if (channels == null || !channels.Any())
            {
                _logger.Debug("Sync Channels - no channels returned from API, skipping");
                return;
            }

            // Seeded with Guid.Empty so the NOT IN list below is never empty; capacity 1 is only a
            // starting size and the list grows with each channel.
            var ids = new List<Guid>(1) { Guid.Empty };

            using (var SQLTransaction = connection.BeginTransaction())
            {
                foreach (var element in channels)
                {
                    ids.Add(element.ID);

                    using (var cmd = connection.CreateCommand())
                    {
                        cmd.Transaction = SQLTransaction;
                        cmd.CommandText = "Upsert_Channel";
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        DatabaseConnection.AddParameter(cmd, "@Id", element.ID);
                        DatabaseConnection.AddParameter(cmd, "@Name", element.Name);
                        DatabaseConnection.AddParameter(cmd, "@setAttrib_1_amount", element.setAttrib_1_amount);
                        DatabaseConnection.AddParameter(cmd, "@setAttrib_2_amount", element.setAttrib_2_amount);
                        DatabaseConnection.AddParameter(cmd, "@setAttrib_3_amount", element.setAttrib_3_amount);
                        DatabaseConnection.AddParameter(cmd, "@setAttrib_4_amount", element.setAttrib_4_amount);
                        DatabaseConnection.AddParameter(cmd, "@setAttrib_1_breakable", element.setAttrib_1_breakable);
                        DatabaseConnection.AddParameter(cmd, "@setAttrib_2_breakable", element.setAttrib_2_breakable);
                        DatabaseConnection.AddParameter(cmd, "@setAttrib_3_breakable", element.setAttrib_3_breakable);
                        DatabaseConnection.AddParameter(cmd, "@setAttrib_4_breakable", element.setAttrib_4_breakable);
                        DatabaseConnection.AddParameter(cmd, "@seasonalRestriction_breakable",
                            element.seasonalRestriction_breakable);
                        DatabaseConnection.AddParameter(cmd, "@dayRestrictions_breakable",
                            element.dayRestrictions_breakable);
                        DatabaseConnection.AddParameter(cmd, "@timeRestrictions_breakable",
                            element.timeRestrictions_breakable);
                        DatabaseConnection.AddParameter(cmd, "@last_play_song_rule_on", element.last_play_song_rule_on);
                        DatabaseConnection.AddParameter(cmd, "@last_play_song_rule_days", element.last_play_song_rule_days);
                        DatabaseConnection.AddParameter(cmd, "@last_play_song_rule_mins", element.last_play_song_rule_mins);
                        DatabaseConnection.AddParameter(cmd, "@yesterday_artist_rule_on", element.yesterday_artist_rule_on);
                        DatabaseConnection.AddParameter(cmd, "@yesterday_artist_rule_mins", element.yesterday_artist_rule_mins);
                        DatabaseConnection.AddParameter(cmd, "@yesterday_song_rule_on", element.yesterday_song_rule_on);
                        DatabaseConnection.AddParameter(cmd, "@yesterday_song_rule_mins", element.yesterday_song_rule_mins);

                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                }

                if (!Debugger.IsAttached)
                {
                    var deleteSongCommand = "DELETE FROM [channel] WHERE Id NOT IN ('" +
                                            string.Join("','", ids.ToArray()) + "')";
                    using (var cmd = connection.CreateCommand())
                    {
                        cmd.CommandText = deleteSongCommand;
                        cmd.Transaction = SQLTransaction;
                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                }

                try
                {
                    SQLTransaction.Commit();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// First step of the music group: upserts characteristics (id, name, list number) from
        /// api/Characteristic and deletes local ones not in the response, in one transaction. A
        /// parse failure is logged without the exception details. Because an empty response returns
        /// early, the id list is never empty when the delete runs.
        /// </summary>
        private void Sync_Characteristics(DbConnection connection)
        {
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
            {
                _logger.Error("Sync_Characteristics: The connection has gone away or is not open");
                return;
            }

            if (!IsValidURL(EndPointURL)) return;
            _logger.Trace("Sync_Characteristics against {0}", EndPointURL);
            var client = new RestClient(EndPointURL)
            {
                Timeout = ClientTimeoutMilliseconds,
                CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel
                    .BypassCache)
            };
            var downloadRequest = new RestRequest("api/Characteristic", Method.GET);
            downloadRequest.AddHeader("siteId", SiteId.ToString());
            downloadRequest.AddHeader("clientId", SecretKey.ToString());
            IRestResponse response;
            try
            {
                response = client.Execute(downloadRequest);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }

            if (!CheckResponse(response))
            {
                return;
            }

            var json = response.Content;
            Models.characteristic[] characteristicArray;

            try
            {
                characteristicArray = JsonConvert.DeserializeObject<Models.characteristic[]>(json);
            }
            catch (Exception)
            {
                _logger.Error("Sync_Characteristics, unable to deserialize content");
                return;
            }

            if (characteristicArray == null || !characteristicArray.Any())
            {
                _logger.Debug("Sync Characteristics, no chacacteristics returned from API, skipping");
                return;
            }
            
            var ids = new List<Guid>();

            _logger.Trace("There are {0} characteristics to sync from MLM to this database", characteristicArray.Length);
            
            using (var SQLTransaction = connection.BeginTransaction())
            {
                foreach (var element in characteristicArray)
                {
                    ids.Add(element.ID);

                    using (var cmd = connection.CreateCommand())
                    {
                        cmd.Transaction = SQLTransaction;

                        cmd.CommandText = "Upsert_Characteristic";
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;

                        DatabaseConnection.AddParameter(cmd, "@Id", element.ID);
                        DatabaseConnection.AddParameter(cmd, "@name", element.Name);
                        // attributeNumber from the JSON is written to the list_number column.
                        DatabaseConnection.AddParameter(cmd, "@list_number", element.attributeNumber);

                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                }

                // Skipped under a debugger; the deleted row count is traced even when it is 0.
                if (!Debugger.IsAttached)
                {
                    var deleteSongCommand = "DELETE FROM characteristics WHERE Id NOT IN ('" +
                                            string.Join("','", ids.ToArray()) + "')";
                    using (var cmd = connection.CreateCommand())
                    {
                        cmd.CommandText = deleteSongCommand;
                        cmd.Transaction = SQLTransaction;
                        try
                        {
                            var res = cmd.ExecuteNonQuery();
                            _logger.Trace("Deleted {0} un-required characteristics", res);
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                }

                try
                {
                    SQLTransaction.Commit();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }
        
        #endregion

        #endregion
        
        #region History

        /// <summary>
        /// Marks every song_history row as synced with one unfiltered UPDATE; called only after the
        /// server answers 204 No Content to the history POST.
        /// </summary>
        private void MarkSongHistoryAsUpdated(DbConnection dbConnection)
        {
            using (var cmd = dbConnection.CreateCommand())
            {
                cmd.CommandText = "UPDATE song_history SET hasSynced = 1";
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Deletes song, artist and message play history older than three months before the current
        /// local time, using one cutoff for all three tables. Each delete is a separate command
        /// outside any transaction, so one failure does not stop the others. RunThrough calls
        /// UpdateHistoryToServer first.
        /// </summary>
        private void TidyHistory(DbConnection DBConnection)
        {
            var deleteCmd = "DELETE FROM song_history WHERE playdate < @Date";
            // AddMonths keeps the time of day and clamps the day to the target month's length, so
            // a run on the 31st gives a cutoff on the last day of a shorter month.
            var res = DateTime.Now.AddMonths(-3);

            using (var cmd = DBConnection.CreateCommand())
            {
                cmd.CommandText = deleteCmd;
                DatabaseConnection.AddParameter(cmd, "@Date", res);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }

            deleteCmd = "DELETE FROM artist_history WHERE PlayDate < @Date";
            using (var cmd = DBConnection.CreateCommand())
            {
                cmd.CommandText = deleteCmd;
                DatabaseConnection.AddParameter(cmd, "@Date", res);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }

            deleteCmd = "DELETE FROM message_history WHERE PlayDate < @Date";
            using (var cmd = DBConnection.CreateCommand())
            {
                cmd.CommandText = deleteCmd;
                DatabaseConnection.AddParameter(cmd, "@Date", res);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Reads every song_history row with hasSynced = 0 through Dapper, joined to songs and
        /// zones so each play carries the song id, play date and zone number as playerID; rows
        /// whose song or zone no longer exists drop out of the inner joins. The list is posted as a
        /// JSON array to api/SongHistory. Only a 204 No Content reply marks history as synced; any
        /// other status traces the payload and leaves the rows to be sent again next run. An empty
        /// result is still posted, as [].
        /// </summary>
        private void UpdateHistoryToServer(DbConnection dbConnection)
        {
            _logger.Trace("Update song history to MLM");
            
            if (!IsValidURL(EndPointURL)) return;

            List<Models.SongPlay> songHistories;
            try
            {
                songHistories = dbConnection.Query<Models.SongPlay>(
                    @"SELECT songs.Id as fk_songID, 
	                              song_history.playdate as playdate, 
	                              zones.Zone_Number as playerID
	                              FROM song_history 
	                              JOIN songs ON song_history.fk_song_Id = songs.Id
	                              JOIN zones ON song_history.fk_zone_Id = zones.Id
	                              WHERE song_history.hasSynced = 0").ToList();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }

            var payload = JsonConvert.SerializeObject(songHistories);

            var client = new RestClient(EndPointURL)
            {
                Timeout = ClientTimeoutMilliseconds,
                CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel
                    .BypassCache)
            };
            var requestData = new RestRequest("api/SongHistory", Method.POST)
                { RequestFormat = DataFormat.Json };
            requestData.AddHeader("siteId", SiteId.ToString());
            requestData.AddHeader("clientId", SecretKey.ToString());
            // The JSON string is sent as the raw request body with this content type, so RestSharp
            // does not serialize anything itself.
            requestData.AddParameter("application/json; charset=utf-8", payload, ParameterType.RequestBody);
            IRestResponse response;
            try
            {
                response = client.Execute(requestData);
                _logger.Debug(response.StatusCode);
                if (response.StatusCode == HttpStatusCode.NoContent)
                {
                    MarkSongHistoryAsUpdated(dbConnection);
                }
                else
                {
                    _logger.Trace(payload);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return;
            }
        }

        #endregion

    }

}
