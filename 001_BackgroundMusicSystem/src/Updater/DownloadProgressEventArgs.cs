/*
 * Event data pairing a file name with a whole-number download percentage; Downloader raises it
 * from WebClient progress reports.
 */
using System;

namespace BackgroundMusicSystem.Updater
{
    public class DownloadProgressEventArgs : EventArgs
    {
        public string Filename { get; set; }
        public int Percentage { get; set; }

        public DownloadProgressEventArgs(string filename, int progress)
        {
            Filename = filename;
            Percentage = progress;
        }
    }
}
