/*
 * Carries an error number and message text for a scheduling error event.
 */
using System;

namespace BackgroundMusicSystem.Scheduler
{
    public class ScheduledErrorEventArgs : EventArgs
    {
        public int ErrorNumber { get; set; }
        public string ErrorText { get; set; }

        public ScheduledErrorEventArgs(int errorNumber, string errorText) 
        { 
            this.ErrorNumber = errorNumber; this.ErrorText = errorText;
        }
        /// <summary>
        /// Returns only the text, so string formatting or logging of these args omits the error
        /// number.
        /// </summary>
        public override string ToString()
        {
            return this.ErrorText;
        }
    }

}
