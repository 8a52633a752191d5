/*
 * Settings object made of public get/set properties, several with default values. It covers the
 * update endpoint and client credentials, proxy details, database connection strings, the
 * commercial import folder, playback levels and fades, and BASS file buffering options.
 */
namespace BackgroundMusicSystem.Config
{
    using System;


    internal class Config
    {
        #region Properties

        public String BackupDatabaseConnectionString { get; set; }

        public String ClientId { get; set; }

        public String SecretKey { get; set; }

        public String EndPoint { get; set; } = "https://updates.galmedex-systems.example/r";

        public byte EncryptionType { get; set; } = 1;

        public Boolean ConnectViaProxy { get; set; }

        public String ProxyHost { get; set; }

        public String ProxyUsername { get; set; }

        public String ProxyPassword { get; set; }

        /// <summary>
        /// ProxyPort has no initializer, so it is 0 until set, and the proxy strings start as null.
        /// </summary>
        public Int32 ProxyPort { get; set; }

        public String QueueServer { get; set; }

        /// <summary>
        /// The default attaches a database file under the common application data folder to a
        /// LocalDB instance, using Windows integrated security and a 30 second connect timeout.
        /// </summary>
        public String DatabaseConnectionString { get; set; } = "Data Source=(LocalDB)\\MSSQLLocalDB;AttachDbFilename='C:\\ProgramData\\Galmedex Systems Limited\\BMS 8.0\\DB\\bms_v7_new.mdf';Initial Catalog = bms_v7_new; Integrated Security = True; Connect Timeout = 30";

        public String CommercialImportFolder { get; set; }

        public double StartDb { get; set; } = -12;

        public double mixDb { get; set; } = -30;

        /// <summary>
        /// FadeOutOnStopCommand defaults to true and FadeOutMixSeconds to 2.0 seconds.
        /// </summary>
        public Boolean FadeOutOnStopCommand { get; set; } = true;

        public Double FadeOutMixSeconds { get; set; } = 2.0;

        public Double OverRidePlayerOffset { get; set; }
        
        #endregion Properties

        #region BASS Settings

        public bool BufferAudioToMemory { get; set; } = true;

        public bool AsyncFileReading { get; set; } = true;

        public int AsyncBufferLength { get; set; } = 65536;

        #endregion BASS Settings
    }
}
