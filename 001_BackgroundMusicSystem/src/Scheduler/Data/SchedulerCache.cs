/*
 * Keeps a song list in a LiteDB file under the machine-wide application data folder so the
 * scheduler can reuse it between runs. SetGenericSongList replaces the stored songs outright.
 * GetGenericSongList first empties the store if the file is over an hour old, then returns what
 * remains. Each call opens and disposes its own LiteDatabase, so no connection is held between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dapper;
using LiteDB;

namespace BackgroundMusicSystem.Scheduler.Data
{
    public class SchedulerCache
    {
        const string AppFolder = "BMS 10.0";
        public static IEnumerable<Song> GetGenericSongList()
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galmedex Systems Limited", AppFolder, "DatabaseCache");
            var cachePath = Path.Combine(folder, "schedulerCache.db");
            if(!Directory.Exists(folder)) Directory.CreateDirectory(folder);
            // Because purging runs before the read, a stale file gives back an empty list rather
            // than old songs, and callers should read empty as needing a reload.
            PurgeCache();
            using(var database = new LiteDatabase(cachePath))
            {
                var collection = database.GetCollection<Song>("songs");
                // ToList copies the results out before the database is disposed at the end of the
                // using block.
                return collection.FindAll().ToList();
            }
        }

        static void PurgeCache()
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galmedex Systems Limited", AppFolder, "DatabaseCache");
            var cachePath = Path.Combine(folder, "schedulerCache.db");
            if(!File.Exists(cachePath)) return;
            var lastwritetime = File.GetLastWriteTime(cachePath);
            // The file's last write time is compared with local now, and 3600 seconds is one hour:
            // a file written at 09:00 is emptied by a read at 10:01.
            if((DateTime.Now - lastwritetime).TotalSeconds > 3600)
            {
                using( var database = new LiteDatabase(cachePath)) {
                    var collection = database.GetCollection<Song>("songs");
                    collection.DeleteAll();
                }
            }
        }
        public static void SetGenericSongList(IEnumerable<Song> songs)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galmedex Systems Limited", AppFolder, "DatabaseCache");
            var cachePath = Path.Combine(folder, "schedulerCache.db");
            if(!Directory.Exists(folder)) Directory.CreateDirectory(folder);
            using(var database = new LiteDatabase(cachePath))
            {
                var collection = database.GetCollection<Song>("songs");
                // Deleting first makes the insert a full replacement, so songs from earlier calls
                // do not linger.
                collection.DeleteAll();
                collection.InsertBulk(songs);
            }
        }
    }

    /// <summary>
    /// NON-DB SYSTEM PORTABLE
    /// </summary>
    public class GenericSong
    {
        public Guid Id { get; set;}
        public string Artist1{ get; set;}
        public string Artist2{ get; set;}
        public string Artist3{ get; set;}
        public string Title{ get; set;}
        public int Priority{ get; set;}
        public int todStart{ get; set;}
        public int todEnd{ get; set;}
        public double CueMarkerMix { get; set;}
        public double CueMarkerStart { get; set;}
        public string[] songArtist
        {
            get 
            {
                // Builds a new three-element array on every read, in Artist1, Artist2, Artist3
                // order, with unset artists left as null.
                return new string[]{Artist1, Artist2, Artist3};
            }
        }
        public bool OK2Play { get; set;}
        public bool FeaturesInChannel { get; set;}
        public int YestSong { get; set;}
        public double LastPlayed { get; set;}
    }
}
