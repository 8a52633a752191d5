/*
 * Sets up and tears down the process-wide BASS audio engine and turns BASS error codes into
 * readable text. Init_Audio_Engine loads the native libraries and plugins from the application
 * folder, takes the sample rate from settings and applies global BASS configuration before it
 * opens the output device, because each step relies on the one before. CloseAllAudioDevices undoes
 * this and stops ASIO first when IsUsingAsio is set. SampleRate, IsUsingAsio and ZoneMixerHandle
 * are public static fields with no locking, so any code in the program can read or change them.
 */
using System;
using System.Windows.Forms;
using NLog;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Cd;
using Un4seen.Bass.AddOn.Enc;
using Un4seen.Bass.AddOn.Fx;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.Misc;
using Un4seen.BassAsio;

namespace BackgroundMusicSystem.Audio
{
    // Bass Library Audio Constants
    internal sealed class CommonAudioFunctions
    {
        #region Constants

        /// <summary>
        /// Each value is the same integer that BASS_GetErrorDescription switches on, but Dx (39),
        /// Timeout (40) and Speaker (42) have no case there, so they are described as "Unknown
        /// Error".
        /// </summary>
        public enum Bass_ErrorCodes
        {
            Bass_Error_Already = 14,
            Bass_Error_Buflost = 4,
            Bass_Error_Create = 33,
            Bass_Error_Decode = 38,
            Bass_Error_Device = 23,
            Bass_Error_Driver = 3,
            Bass_Error_Dx = 39,
            Bass_Error_Empty = 31,
            Bass_Error_Fileform = 41,
            Bass_Error_Fileopen = 2,
            Bass_Error_Format = 6,
            Bass_Error_Freq = 25,
            Bass_Error_Handle = 5,
            Bass_Error_Illparam = 20,
            Bass_Error_Illtype = 19,
            Bass_Error_Init = 8,
            Bass_Error_Mem = 1,
            Bass_Error_No3D = 21,
            Bass_Error_Nochan = 18,
            Bass_Error_Noeax = 22,
            Bass_Error_Nofx = 34,
            Bass_Error_Nohw = 29,
            Bass_Error_Nonet = 32,
            Bass_Error_Nopause = 16,
            Bass_Error_Noplay = 24,
            Bass_Error_Notaudio = 17,
            Bass_Error_Notavail = 37,
            Bass_Error_Notfile = 27,
            Bass_Error_Ok = 0,
            Bass_Error_Playing = 35,
            Bass_Error_Position = 7,
            Bass_Error_Speaker = 42,
            Bass_Error_Start = 9,
            Bass_Error_Timeout = 40,
            Bass_Error_Unknown = -1
        }

        public enum BASSAttribute
        {
            BASS_ATTRIB_MIXER_THREADS = 0x15001
        }

        public enum AudioModes : byte
        {
            Windows = 0,
            ASIO = 1,
        }

        #endregion

        private static readonly Logger _logger = LogManager.GetLogger("Common Audio");


        /// <summary>
        /// The array has 65 entries, so indexes 0 through 64 are valid, and each entry stays 0
        /// until a mixer handle is stored in it.
        /// </summary>
        public static int[] ZoneMixerHandle = new int[65];

        // Current global sample rate of the audio subsystem / Bass output
        public static int SampleRate = 48000;

        /// <summary>
        /// CloseAllAudioDevices reads this flag to decide whether the ASIO teardown runs and
        /// BassAsio is unloaded; nothing in this class sets it to true.
        /// </summary>
        public static bool IsUsingAsio = false;

        /// <summary>
        /// LoadMe with the startup path makes each wrapper load its native library from the
        /// executable's folder. BASS_PluginLoadDirectory then loads the BASS plugins found there so
        /// their file formats can be decoded. Init_Audio_Engine calls this before any configuration
        /// or BASS_Init.
        /// </summary>
        private static void Load_Audio_DLLs()
        {
            var path = Application.StartupPath;

            Bass.LoadMe(path);
            BassMix.LoadMe(path);
            BassCd.LoadMe(path);
            BassFx.LoadMe(path);
            BassEnc.LoadMe(path);
            BassAsio.LoadMe(path);
            Bass.BASS_PluginLoadDirectory(path);
        }

        /// <summary>
        /// The window handle is passed on to BASS_Init. Registration, library loading, the sample
        /// rate and the config all come first because BASS_Init depends on them. A failed BASS_Init
        /// is logged and shown in a warning box, but nothing is thrown or returned, so the caller
        /// carries on with an engine that is not initialised.
        /// </summary>
        public static void Init_Audio_Engine(IntPtr handle)
        {

            _logger.Info("Configuring Audio Output Engine");
            BassNet.Registration("user@registration.example", "YOUR-BASS-REGISTRATION-KEY");
            BassNet.OmitCheckVersion = true;
            Load_Audio_DLLs();

            // This overwrites the 48000 default, so from here on SampleRate holds the configured
            // value, both for BASS_Init below and for any code that reads the field.
            SampleRate = Convert.ToInt32(Properties.Settings.Default.EngineSampleRate);

            _logger.Info("Configure output sample rate is {0}", SampleRate);


            // The global settings are applied before BASS_Init so the device and the channels
            // created afterwards use them.
            SetBASSConfigParams();

            if (!Bass.BASS_Init(0, SampleRate, BASSInit.BASS_DEVICE_DEFAULT, handle))
            {
                // BASS_ErrorGetCode reports the last BASS call on this thread. No BASS call
                // happens between the two reads, so the log and the message box show the same
                // code.
                _logger.Error("Unable to start audio engine, error: {0}", BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
                
                MessageBox.Show("There has been an error starting the audio engine\r\n" + BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()), "Audio Engine", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// FLOATDSP makes BASS give DSP callbacks 32-bit float samples, which suits DSPs such as
        /// BrickwallLimiter that only process 32-bit data. BUFFER (1000) and UPDATEPERIOD (100) are
        /// in milliseconds. UPDATETHREADS uses one update thread per logical processor, for example
        /// 8 threads on 8 logical processors.
        /// </summary>
        public static void SetBASSConfigParams()
        {
            Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_ASYNCFILE_BUFFER, Properties.Settings.Default.FileAsyncBufferLength);
            Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_FLOATDSP, true);

            Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_MIXER_BUFFER, 1);
            Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_UPDATEPERIOD, 100);
            Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_BUFFER, 1000);
            Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_SRC, 3);
            Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_UPDATETHREADS, Environment.ProcessorCount);

        }



        /// <summary>
        /// The ASIO output stops and BASS_Free frees the streams, the mixers among them, before the
        /// add-ons and then core BASS are unloaded, because each free call needs its library still
        /// loaded.
        /// </summary>
        public static void CloseAllAudioDevices()
        {
            _logger.Debug("Closing all audio devices");

            if (IsUsingAsio)
            {
                // The try keeps a failure in the ASIO teardown from stopping shutdown: the error
                // is logged, and the finally still unloads BassAsio before core BASS is freed.
                try
                {
                    AsioOutput.TeardownAsioDevices();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
                finally
                {
                    BassAsio.FreeMe();
                }
            }
            Bass.BASS_Free();
            BassMix.FreeMe();
            BassCd.FreeMe();
            BassFx.FreeMe();
            BassEnc.FreeMe();
            Bass.FreeMe();
        }

        /// <summary>
        /// Converts the enum to its integer value and hands it to the switch overload below.
        /// </summary>
        public static string BASS_GetErrorDescription(BASSError ErrorCode)
        {
            return BASS_GetErrorDescription(Convert.ToInt32(ErrorCode));
        }

        /// <summary>
        /// Codes with no case, such as 15, 39, 40 or anything above 41, fall to the default
        /// "Unknown Error", while -1 has its own text.
        /// </summary>
        public static string BASS_GetErrorDescription(int ErrorCode)
        {
            //‘ This function will return a string descibing an error code
            switch (ErrorCode)
            {
                case -1:
                    return "Some Other Mystery Error";
                case 0:
                    return "All is OK";
                case 1:
                    return "Memory Error";
                case 2:
                    return "Can't Open the File";
                case 3:
                    return "Can't Find a Free Sound Driver";
                case 4:
                    return "The Sample Buffer Was Lost - Please Report This!";
                case 5:
                    return "Invalid Handle";
                case 6:
                    return "Unsupported File Format";
                case 7:
                    return "Invalid Playback Position";
                case 8:
                    return "Audio engine has not been initialised successfully";
                case 9:
                    return "BASS_Start Has Not Been Successfully Called";
                case 14:
                    return "Already Initialized";
                case 16:
                    return "Not Paused";
                case 17:
                    return "Not An Audio Track";
                case 18:
                    return "Can't Get a Free Channel";
                case 19:
                    return "An Illegal Type Was Specified";
                case 20:
                    return "An Illegal Parameter Was Specified";
                case 21:
                    return "No 3D Support";
                case 22:
                    return "No EAX Support";
                case 23:
                    return "Illegal Device Number";
                case 24:
                    return "Not Playing";
                case 25:
                    return "Illegal Sample Rate";
                case 27:
                    return "The Stream is Not a File Stream (WAV/MP3)";
                case 29:
                    return "No Hardware Voices Available";
                case 31:
                    return "The MOD music has no sequence data";
                case 32:
                    return "No Internet connection could be opened";
                case 33:
                    return "Couldn't create the file";
                case 34:
                    return "Effects are not enabled";
                case 35:
                    return "The channel is playing";
                case 37:
                    return "The requested data is not available";
                case 38:
                    return "The channel is a 'decoding channel'";
                case 41:
                    return "Unsupported file format";
                default:
                    return "Unknown Error";
            }
        }
    }
}
