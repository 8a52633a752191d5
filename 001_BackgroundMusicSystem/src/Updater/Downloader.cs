/*
 * Downloads one file over HTTP with WebClient and stores it under AudioFolder through the
 * encrypted file writer. DownloadFile starts an asynchronous read, then blocks on a monitor until
 * the completion callback wakes it. OpenReadComplete saves the stream, records success in the
 * shared _saved flag and pulses that monitor. Progress reports are relayed to DownloadEvent
 * subscribers as they arrive. AudioFolder, URL and Filename must be set before DownloadFile is
 * called.
 */
using System;
using System.IO;
using System.Net;
using BackgroundMusicSystem.Encryption;
using NLog;
using static System.IO.Path;
using static System.Net.WebUtility;
using Monitor = System.Threading.Monitor;

namespace BackgroundMusicSystem.Updater
{
    public class Downloader
    {
        private readonly Logger _logger = LogManager.GetLogger("Cloud Downloader");
        /// <summary>
        /// Written by saveStreamToDisc on the completion callback and read by DownloadFile after
        /// the wait returns; reset to false before each download.
        /// </summary>
        private bool _saved;

        // Declarations
        public event DownloadProgressEventHandler DownloadEvent;
        public delegate void DownloadProgressEventHandler(object sender, DownloadProgressEventArgs e);

        public string AudioFolder { get; set; }
        public string URL { get; set; }
        public string Filename { get; set; }


        /// <summary>
        /// Blocks until the asynchronous read completes, then returns true only when the file
        /// was saved. Failures are also written to the log.
        /// </summary>
        public bool DownloadFile()
        {
            // Both checks throw before the try block, so a missing Filename or URL reaches the
            // caller instead of being logged and turned into false.
            if (string.IsNullOrEmpty(Filename) )
            {
                throw new ArgumentNullException(Filename, "Filename was not specified");
            }
            
            if (string.IsNullOrEmpty(URL))
            {
                throw new ArgumentNullException(URL, "URL was not specified");
            }

            using (var client = new WebClient())
            {
                client.DownloadProgressChanged += DownloadProgress;
                client.OpenReadCompleted += OpenReadComplete;

                // Starts the download

                try
                {
                    //Create a wait handle and wait until we're told it's been released
                    var waitHandle = new object();
                    var wasSuccess = false;

                    // The lock is held while the read starts, so OpenReadComplete cannot take it
                    // to pulse until Monitor.Wait releases it; an early completion therefore
                    // cannot pulse before the wait begins and leave this thread blocked.
                    lock (waitHandle)
                    {
                        _saved = false;
                        client.OpenReadAsync(new Uri(URL), waitHandle);
                        Monitor.Wait(waitHandle);

                        //The saveStreamToDisc should already have been called
                        wasSuccess = _saved;

                    }
                    return wasSuccess;
                }
                catch (ArgumentNullException ex)
                {
                    _logger.Error(ex, "No URL was supplied");
                }
                catch (WebException ex)
                {
                    _logger.Error(ex, "WebException");
                }
                catch (NotSupportedException ex)
                {
                    _logger.Error(ex, "Not Supported");
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }

            return false;
        }


        private void saveStreamToDisc(Stream content)
        {
            string saveTo;

            //Store on disk
            try
            {
                // Path.Combine throws on null parts or invalid path characters; the method then
                // returns with _saved still false, so DownloadFile reports failure.
                saveTo = Combine(AudioFolder, Filename);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to build path to save filename");
                return;
            }

            // An exception from the encrypted write skips the flag and is caught and logged by
            // OpenReadComplete.
            Encryption.File.SaveStreamToEncryptedFile(content, saveTo);
            _saved = true;
        }

        private void OpenReadComplete(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // A 404 reply is logged as NotFound; a failure with no HTTP response logs 0.
                var httpError = GetHttpStatusCode(e.Error);
                _logger.Debug(string.Format("Async download of {0} has failed with error {1}", Filename, httpError));
            }
            else if (!(e.Cancelled))
            {
                _logger.Debug("Async download of " + Filename + " has completed");

                try
                {
                    saveStreamToDisc(e.Result);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Unable to save " + Filename);
                }
                
                // Close the stream
                e.Result.Close();
            }

            // Unlock the wait handle
            lock (e.UserState)
            {
                // The error, cancelled and saved paths all reach this pulse, which lets
                // DownloadFile's Monitor.Wait return and read _saved.
                Monitor.Pulse(e.UserState);
            }
        }

        private void DownloadProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            if (DownloadEvent != null)
            {
                // Forwards WebClient's percentage together with the current Filename; nothing is
                // raised when there are no subscribers.
                DownloadEvent(this, new DownloadProgressEventArgs(Filename, e.ProgressPercentage));
            }
        }

        private static HttpStatusCode GetHttpStatusCode(Exception err)
        {
            if (err is WebException)
            {
                var webEx = err as WebException;
                // Only a WebException carrying an HttpWebResponse yields a status code; other
                // exceptions, and web failures without a response, fall through to 0.
                if (webEx?.Response is HttpWebResponse httpResponse)
                    return httpResponse.StatusCode;
            }

            return 0;
        }
    }
}
