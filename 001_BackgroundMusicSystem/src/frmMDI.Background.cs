using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Import;
using BackgroundMusicSystem.Tools;
using Dapper;
using EasyNetQ;
using Microsoft.Extensions.DependencyInjection;
using Quartz;
using Quartz.Impl;
using Quartz.Spi;

namespace BackgroundMusicSystem
{
    /// <summary>
    /// The main window's background work: the content updates on the schedule of the updateConfig
    /// rows, the override messages of other workstations from the message bus, and one monitor
    /// per import folder.
    /// </summary>
    public partial class frmMDI : IJobFactory
    {
        private Quartz.IScheduler _updateScheduler;
        private ServiceProvider _overrideBus;
        private Task<SubscriptionResult> _overrideSubscription;
        private readonly List<MonitorFolder> _importMonitors = new List<MonitorFolder>();
        private frmOverridePlayer _networkOverridePlayer;

        public void Start_Background_Work()
        {
            Start_Update_Schedule();
            Start_Override_Listener();
            Start_Import_Monitors();
        }

        public void Stop_Background_Work()
        {
            _logger.Info("Stopping the update schedule, the override listener and the import monitors");
            _updateScheduler?.Shutdown(false).Wait();
            _updateScheduler = null;

            // The subscription ends before the bus, or disposing the bus may wait on its consumer.
            var bus = _overrideBus;
            var subscription = _overrideSubscription;
            _overrideBus = null;
            _overrideSubscription = null;
            if (bus != null)
            {
                try
                {
                    Task.Run(async () =>
                    {
                        try
                        {
                            await (await subscription).DisposeAsync();
                        }
                        finally
                        {
                            await bus.DisposeAsync();
                        }
                    }).Wait(TimeSpan.FromSeconds(10));
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Closing the override listener");
                }
            }

            foreach (var monitor in _importMonitors)
            {
                monitor.FinishMonitoring();
            }
            _importMonitors.Clear();
        }

        /// <summary>
        /// Settings may have changed the update schedule, the queue server or the import folders.
        /// </summary>
        public void Restart_Background_Work()
        {
            Stop_Background_Work();
            Start_Background_Work();
        }

        /// <summary>
        /// The first folder of updateBaseDirectory, where the updater stores audio and FileLocator
        /// looks first.
        /// </summary>
        private static string Audio_Folder()
        {
            return Properties.Settings.Default.updateBaseDirectory.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? "";
        }

        #region Update schedule

        private class UpdateConfig
        {
            public Guid id { get; set; }
            public string Name { get; set; }
            public string Expression { get; set; }
            public int Include { get; set; }
        }

        /// <summary>
        /// One Quartz job per updateConfig row: the row's cron Expression triggers it, its Include
        /// picks the content parts.
        /// </summary>
        private void Start_Update_Schedule()
        {
            List<UpdateConfig> configs;
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (!DatabaseConnection.OpenConnection(connection)) return;
                configs = connection.Query<UpdateConfig>("SELECT id, Name, Expression, Include FROM updateConfig").ToList();
            }

            Guid secretKey;
            try
            {
                Guid.TryParse(Encrypt.DecryptString(Properties.Settings.Default.SecretKey), out secretKey);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "The API secret key can't be read");
                secretKey = Guid.Empty;
            }

            try
            {
                _updateScheduler = new StdSchedulerFactory().GetScheduler().Result;
                _updateScheduler.JobFactory = this;
                foreach (var config in configs)
                {
                    if (string.IsNullOrEmpty(config.Expression) || !CronExpression.IsValidExpression(config.Expression))
                    {
                        _logger.Warn("Update schedule {0} has no valid expression ({1}), not scheduled", config.Name, config.Expression);
                        continue;
                    }

                    var job = JobBuilder.Create<Updater.Updater>()
                        .WithIdentity(config.id.ToString(), "updates")
                        .UsingJobData(new JobDataMap
                        {
                            ["audioFolder"] = Audio_Folder(),
                            ["ConnectionString"] = Properties.Settings.Default.Database_Connection_String,
                            ["SiteId"] = Properties.Settings.Default.EndPointCode,
                            ["SecretKey"] = secretKey,
                            ["EndPointURL"] = Properties.Settings.Default.EndPointAddress,
                            ["UpdateParts"] = (Updater.Updater.UpdateElements)config.Include,
                            ["updateJobId"] = config.id,
                        })
                        .Build();
                    var trigger = TriggerBuilder.Create()
                        .WithIdentity(config.id.ToString(), "updates")
                        .WithCronSchedule(config.Expression)
                        .Build();
                    _updateScheduler.ScheduleJob(job, trigger).Wait();
                    _logger.Info("Content update {0} scheduled ({1}), next at {2}", config.Name, config.Expression, trigger.GetNextFireTimeUtc()?.ToLocalTime());
                }

                _updateScheduler.Start().Wait();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to start the update schedule");
            }
        }

        /// <summary>
        /// Each run gets a new updater whose progress shows in the status bar.
        /// </summary>
        IJob IJobFactory.NewJob(TriggerFiredBundle bundle, Quartz.IScheduler scheduler)
        {
            var updater = new Updater.Updater();
            updater.UpdateProgress += Updater_UpdateProgress;
            return updater;
        }

        void IJobFactory.ReturnJob(IJob job)
        {
        }

        #endregion

        #region Override messages

        /// <summary>
        /// Each workstation has its own queue (named by the machine), removed when it disconnects,
        /// so a message sent while the program was closed doesn't start an override later.
        /// </summary>
        private void Start_Override_Listener()
        {
            if (string.IsNullOrEmpty(Properties.Settings.Default.QueueServer)) return;
            try
            {
                _overrideBus = new ServiceCollection().AddEasyNetQ(Properties.Settings.Default.QueueServer).Services.BuildServiceProvider();
                var bus = _overrideBus.GetRequiredService<IBus>();
                _overrideSubscription = Task.Run(() => bus.PubSub.SubscribeAsync<OverrideMessage>(MachineConfiguration.Machine_Name, On_Override_Message, c => c.WithAutoDelete()));
                _overrideSubscription.ContinueWith(t => _logger.Error(t.Exception, "Unable to subscribe to override messages at {0}", Properties.Settings.Default.QueueServer),
                    TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to connect to the queue server");
            }
        }

        /// <summary>
        /// A message from another workstation that names a zone of this one starts or ends the
        /// override here. The workstation that launched the override plays or stops it itself.
        /// </summary>
        internal void On_Override_Message(OverrideMessage message)
        {
            _logger.Debug("Override message {0} from {1}", message.Action, message.OriginComputer);
            if (message.OriginComputer == MachineConfiguration.Machine_Name || message.ZonesToPlay == null) return;
            var localZones = zonesDb.Select_Workstation_Zones(MachineConfiguration.Machine_Name).Select(z => z.Id);
            if (!message.ZonesToPlay.Intersect(localZones).Any()) return;

            BeginInvoke(new Action(() =>
            {
                bool playing = _networkOverridePlayer != null && !_networkOverridePlayer.IsDisposed;
                if (message.Action == OverrideMessage.OverideAction.StartPlayback && !playing)
                {
                    _networkOverridePlayer = new frmOverridePlayer { PreloadSettings_And_Play = message };
                    Show_Child(_networkOverridePlayer);
                }
                else if (message.Action == OverrideMessage.OverideAction.EndPlayback && playing)
                {
                    _networkOverridePlayer.CloseOverride();
                }
            }));
        }

        #endregion

        #region Import folders

        private void Start_Import_Monitors()
        {
            List<import_folder> folders;
            using (var connection = DatabaseConnection.GetConnection())
            {
                if (!DatabaseConnection.OpenConnection(connection)) return;
                folders = connection.Query<import_folder>("SELECT Id, FolderPath, fk_message_categories_id FROM import_folders").ToList();
            }

            foreach (var folder in folders)
            {
                var monitor = new MonitorFolder
                {
                    FolderPath = folder.FolderPath,
                    DatabaseConnectionString = Properties.Settings.Default.Database_Connection_String,
                    AudioFolder = Audio_Folder(),
                    ImportCategory = folder.fk_message_categories_id,
                };
                monitor.StartMonitoring();
                _importMonitors.Add(monitor);
            }
        }

        #endregion
    }
}
