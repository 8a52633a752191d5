/*
 * Event data reporting update progress as a Count paired with a Progress value, both set by the
 * constructor.
 */
using System;

namespace BackgroundMusicSystem.Updater
{
    public class UpdateProgressEventArgs : EventArgs
    {
        public int Count { get; set; }
        public int Progress { get; set; }

        public UpdateProgressEventArgs(int count, int progress)
        {
            Count = count;
            Progress = progress;
        }
    }
}
