/*
 * Watches one folder for .mxf import files, each a JSON description of a commercial, and applies
 * them on a foreground worker thread. StartMonitoring launches the thread, and FinishMonitoring
 * sets a flag that the thread polls. The thread waits ten seconds, then repeatedly scans
 * FolderPath and hands each file to ImportFile. An enabled import has its audio encrypted from
 * FolderPath into AudioFolder, is upserted under ImportCategory and is pushed to the players; a
 * disabled one is removed from the players and upserted. The .mxf file is deleted once handled,
 * and stays in place for the next scan when parsing, copying or encryption fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BackgroundMusicSystem.Import.Model;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Tools;
using Newtonsoft.Json;
using NLog;

namespace BackgroundMusicSystem.Import
{
    public class MonitorFolder
    {
        readonly Logger _logger = LogManager.GetLogger("Folder Import");

        /// <summary>
        /// Set by FinishMonitoring and read by the worker only at the end of each pass.
        /// </summary>
        private bool _haltMonitoring;
        private Thread _runningThread;

        public string FolderPath { get; set; }
        public string DatabaseConnectionString { get; set; }

        public string AudioFolder { get; set; }

        public Guid ImportCategory { get; set; }

        public void StartMonitoring()
        {
            // Only the empty string stops the start here; a null AudioFolder still starts the
            // thread.
            if (AudioFolder == "") return;
            _haltMonitoring = false;
            _logger.Info("Starting to monitor folder {0} for commercial imports", FolderPath);
            try
            {
                // Foreground, so the process does not exit while the loop runs; the loop ends only
                // after FinishMonitoring sets the flag.
                _runningThread = new Thread(StartThreadMonitoring)
                {
                    Priority = ThreadPriority.Lowest,
                    IsBackground = false
                };
                _runningThread.Start();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);

            }
        }

        public void FinishMonitoring()
        {
            _logger.Info("Finish monitoring folder {0} for commercial imports", FolderPath);
            _haltMonitoring = true;
        }

        private void StartThreadMonitoring()
        {
            try
            {
                // The first scan happens 10 s after start.
                Thread.Sleep(10000);
            }
            catch (ArgumentOutOfRangeException exception)
            {
                _logger.Error(exception);
            }
            // The flag is checked after the sleep. After FinishMonitoring, the current pass and
            // its 10 s wait still complete, and at least one pass always runs.
            do
            {
                List<string> files = new List<string>();
                try
                {
                    // Only the top level of FolderPath is scanned. A failure leaves the list
                    // empty, and the pass just sleeps.
                    files = Directory.GetFiles(FolderPath, "*.mxf").ToList();
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                }
                foreach (string file in files)
                {
                    ImportFile(file);
                }

                try
                {
                    Thread.Sleep(10000);
                }
                catch (ArgumentOutOfRangeException exception)
                {
                    _logger.Error(exception);
                }
            } while (!_haltMonitoring);
        }

        private void ImportFile(string file)
        {
            if (!File.Exists(file)) return;
            string json;
            try
            {
                json = File.ReadAllText(file);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                return;
            }
            CommercialImport import = ParseJson(json);
            // Unreadable JSON, or the JSON literal null, returns without deleting the file, so the
            // same file is tried again on each pass.
            if (import == null)
            {
                return;
            }
            string fromFile = Path.Combine(FolderPath, import.AudioFilename);
            string toFile = Path.Combine(AudioFolder, import.AudioFilename);

            if (import.Enabled)
            {
                // Both paths must resolve inside their folders, so an AudioFilename such as
                // ..\x.mp3, or a rooted path elsewhere, is refused. The .mxf file then stays in
                // the folder.
                if (!IsInsideFolder(FolderPath, fromFile) || !IsInsideFolder(AudioFolder, toFile))
                {
                    _logger.Warn("Commercial import file {0} names an audio file outside the import or audio folder, skipping", file);
                    return;
                }

                // If the audio file has not arrived yet, nothing happens and the import is retried
                // on the next pass.
                if (File.Exists(fromFile))
                {
                    if (File.Exists(toFile))
                    {
                        try
                        {
                            File.Delete(toFile);
                        }
                        catch (Exception exception)
                        {
                            _logger.Error(exception);
                            return;
                        }
                        
                    }
                    try
                    {
                        Encryption.File.EncryptFile(fromFile, toFile);
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                        return;
                    }

                    // The database is updated only after the encrypted copy exists in AudioFolder.
                    NonMusicItems.UpsertMessageApi(ImportCategory, import);

                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception, "Deleting import file exception");
                    }

                    // An import folder names no zone: the announcement goes in front of every zone of this machine.
                    foreach (var zone in zonesDb.Select_Workstation_Zones(MachineConfiguration.Machine_Name))
                        ObjectFinders.Get_Player_Form()?.Insert_Commercial_To_Top(zone.Id, import.AudioFilename);
                }
            } else
            {
                _logger.Debug("Commercial import file found, commercial has been disabled, removing item from database");
                // Disabled imports touch no audio files, so no path check is made on this branch.
                ObjectFinders.Get_Player_Form()?.Remove_Commercial_From_Players(import.AudioFilename);
                NonMusicItems.UpsertMessageApi(ImportCategory, import);

                try
                {
                    File.Delete(file);
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                }

            }
        }

        /// <summary>
        /// Resolves both paths and tests for a prefix match, ignoring case. The base always ends in
        /// one separator. For folder C:\Import, the path C:\Import\..\Audio\a.mp3 resolves to
        /// C:\Audio\a.mp3 and fails. C:\Import2\a.mp3 also fails, because it does not start with
        /// C:\Import\. An empty folder means the current directory, and any resolution error
        /// returns false.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static CommercialImport ParseJson(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<CommercialImport>(json);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
