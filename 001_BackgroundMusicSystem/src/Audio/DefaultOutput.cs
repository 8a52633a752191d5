namespace BackgroundMusicSystem.Audio
{
    using NLog;
    using System;
    using System.Collections.Generic;
    using Un4seen.Bass;
    using Un4seen.Bass.AddOn.Mix;

    /// <summary>
    /// Shared-mode output: one BASS device plus one float stereo mixer per device number, kept in
    /// OutputMixers.
    /// </summary>
    internal sealed class DefaultOutput
    {
        private static readonly NLog.Logger Logger = LogManager.GetLogger("WASAPI Handler");

        /// <summary>
        /// Stores the handles for output mixers, there would typically be only one but on some MacCs this would need to change
        /// </summary>
        public static Dictionary<int,int> OutputMixers = new Dictionary<int, int>();

        /// <summary>
        /// Returns true when the device is already set up. Device 0 and numbers at or above the
        /// device count are refused.
        /// </summary>
        public static Boolean Init_Output(int device, IntPtr windowHandle)
        {
            //  Check the output device number for sanity
            int deviceCount = Bass.BASS_GetDeviceCount();
            if (deviceCount == 0)
            {
                Logger.Info("AudioEngine: Tried to initiate device {0}, but no devices exist", device);
                return false;
            }
            if (device == 0)
            {
                Logger.Info("AudioEngine: Cannot init device 0, this is a nosound device and therefore not usable for real playback");
                return false;
            }
            else if (device >= deviceCount)
            {
                Logger.Info("AudioEngine: The device number ({0}) is too high, there aren't that many devices", device);
                return false;
            }

            //Check if the device is already initiated and quit
            if(OutputMixers.ContainsKey(device))
            {
                return true;
            }

            //  Init the output device
            //  Hardcode 44.1khz for now, WASAPI may well do resampling
            Logger.Info("AudioEngine: WASAPI Output on device {0} is being started", device);
            // The device is opened at a fixed 44100 Hz, whatever the configured rate is.
            if (!Bass.BASS_Init(device, 44100, BASSInit.BASS_DEVICE_DEFAULT, (IntPtr)windowHandle))
            {
                Logger.Error("AudioEngine: Unable to start output device {0}, error {1}", device, Bass.BASS_ErrorGetCode());
                return false;
            }

            //  Init a mixer for the Output specified on this device
            //  At this point not worried about mono/stereo
            int mixerHandle = BassMix.BASS_Mixer_StreamCreate(44100, 2, BASSFlag.BASS_MIXER_NONSTOP | BASSFlag.BASS_SAMPLE_FLOAT);
            if (mixerHandle == 0)
            {
                Logger.Error("AudioEngine: Unable to create output mixer for device {0}, error {1}", device, Bass.BASS_ErrorGetCode());
                return false;
            }

            //  Bind it to the output device
            if (!Bass.BASS_ChannelSetDevice(mixerHandle, device))
            {
                BASSError error = Bass.BASS_ErrorGetCode();
                // ALREADY means the mixer is on this device already, which counts as success. Only
                // the MEM and FORMAT errors abort; any other error carries on to play.
                if (error != BASSError.BASS_ERROR_ALREADY)
                {
                    switch (error)
                    {
                        case BASSError.BASS_ERROR_MEM:
                            Logger.Error("AudioEngine: Unable to set the output device to device {0}, error {1}", device, Bass.BASS_ErrorGetCode());
                            return false;
                        case BASSError.BASS_ERROR_FORMAT:
                            Logger.Error("AudioEngine: Unable to set the output device to device {0}, error {1}", device, Bass.BASS_ErrorGetCode());
                            return false;
                    }
                }
            }

            //  Start it playing
            if (!Bass.BASS_ChannelPlay(mixerHandle, true))
            {
                Logger.Error("AudioEngine: Unable to start the output mixer for device {0}, error {1}", device, Bass.BASS_ErrorGetCode());
                return false;
            }

            try
            {
                // The mixer is stored only after it starts playing, so a mixer that failed is
                // never cached.
                OutputMixers.Add(device, mixerHandle);
            }
            catch (Exception ex)
            {
                //If the key already exists no biggor
                Logger.Error(ex);
                return true;
            }
            
            return true;
        }
    }
}
