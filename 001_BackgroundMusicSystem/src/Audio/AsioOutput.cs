namespace BackgroundMusicSystem.Audio
{
    using System;
    using Un4seen.Bass;
    using Un4seen.BassAsio;
    using System.Collections.Generic;
    using System.Threading;
    using System.Collections.Concurrent;
    using NLog;

    /// <summary>
    /// Static ASIO state shared by every zone; it keeps the list of started devices and their
    /// channel assignments so a device can be rebuilt after a driver reset.
    /// </summary>
    internal sealed class AsioOutput
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetLogger("ASIO Handler");
        private static readonly List<int> AsioDevicesInit = new List<int>();
        /// <summary>
        /// Each tuple is (device, BASS channel handle, output offset) and is recorded only after
        /// the channel was enabled successfully.
        /// </summary>
        private static readonly List<Tuple<int, int, int>> DeviceOutputAssignment = new List<Tuple<int, int, int>>();
        /// <summary>
        /// Kept in a static field so the delegate handed to native BASS code is not collected while
        /// it can still be called back.
        /// </summary>
        private static ASIONOTIFYPROC _asioNotifyProc = null;

        /// <summary>
        /// Runs on a thread-pool thread: it stops, frees and re-initialises the device, replays its
        /// recorded channels and restarts it. Any failed step aborts the rest.
        /// </summary>
        private static void Reset_ASIO_Device(object state)
        {
            int device = 0;

            try
            {
                // If the conversion fails, device stays 0, so the reset is aimed at device 0.
                device = Convert.ToInt32(state);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Unable to convert object parameter");
            }

            Logger.Debug($"Reset_ASIO_Device {device}");

            //Select the ASIO Device
            if (!BassAsio.BASS_ASIO_SetDevice(device))
            {
                Logger.Error($"Unable to set the ASIO device context for device {device}, {Bass.BASS_ErrorGetCode()}");
                return;
            }
            
            //Stop the Device
            if (!BassAsio.BASS_ASIO_Stop())
            {
                Logger.Error($"Unable to stop ASIO device {device}, {Bass.BASS_ErrorGetCode()}");
                return;
            }

            //Free the device
            if (!BassAsio.BASS_ASIO_Free())
            {
                Logger.Error($"Unable to free ASIO device {device}, {Bass.BASS_ErrorGetCode()}");
                return;
            }
            // bass init device
            if (!BassAsio.BASS_ASIO_Init(device, BASSASIOInit.BASS_ASIO_THREAD))
            {
                Logger.Error($"Unable to re-init ASIO device {device}, {Bass.BASS_ErrorGetCode()}");
                return;
            }

            //Re-assign the device outputs to the correct channels
            foreach (Tuple<int, int, int> assignment in DeviceOutputAssignment)
            {
                if (assignment.Item1 == device)
                {
                    //For each assignment in the assignment list if it matches the current device being re-initialised enable the channels
                    //(skippig tracking to avoid adding dupes to the tracking list)
                    EnableAsioOutputChannel(assignment.Item1, assignment.Item2, assignment.Item3, true);
                }
            }

            Logger.Info("Re-assignment of zone mixers to outputs complete, starting device");

            //Start the device
            StartAsioOutput(device);
            
        }

        /// <summary>
        /// Configures the callback handler for use by ASIO.INIT in order to deal with ASIO_RESET commands from the driver to restart an interrupted
        /// ASIO device. BASS does not handle this without intervention by the host application.
        /// </summary>
        /// <param name="notify"></param>
        /// <param name="user"></param>
        private static void ASIO_Notify(BASSASIONotify notify, IntPtr user)
        {
            // The device number arrives in the user pointer that was set when the notify callback
            // was registered.
            int device = user.ToInt32();
            switch (notify)
            {
                case BASSASIONotify.BASS_ASIO_NOTIFY_RATE:
                    Logger.Error("ASIO RATE NOTIFY Received");
                    //The device rate has changed, CANNOT handle hot sample rate changes as well
                    break;

                case BASSASIONotify.BASS_ASIO_NOTIFY_RESET:
                    Logger.Error("ASIO RESET NOTIFY Received");
                    //A driver has asked us to restart it's device, This is VERY dangerous to do from where it was called so instead we are raising
                    //an event from the handler (this) back to the core class using the ThreadPool to deal with the reinit. 
                    //Windows will do a number of things with this event including resetting the clock on some devices and temporarily suspending this 
                    //handler, we can't trap the windows message without hooking an OLE service of somesort.

                    ThreadPool.QueueUserWorkItem(Reset_ASIO_Device, device);
                    break;
            }
        }

        /// <summary>
        /// Starts the device on first use, then routes a BASS channel to the output at
        /// outputOffset. Returns false if init or enable fails.
        /// </summary>
        public static bool EnableAsioOutputChannel(int device, int channelHandle, int outputOffset, Boolean skipAssignmentTracking = false)
        {
            Logger.Debug($"Device {device}, with offset {outputOffset} should play channel {channelHandle}");
            if (!AsioDevicesInit.Contains(device))
            {
                if (!InitAsioDevice(device))
                {
                    return false;
                }
            }

            //Select Device
            BassAsio.BASS_ASIO_SetDevice(device);

            //Set Channel
            if (!BassAsio.BASS_ASIO_ChannelEnableBASS(false, outputOffset, channelHandle, true))
            {
                Logger.Error<BASSError>("ASIO unable to enable the output channels, error {0}", BassAsio.BASS_ASIO_ErrorGetCode());
                return false;
            }

            if (!skipAssignmentTracking)
            {
                //done successfully so store the assignment
                DeviceOutputAssignment.Add(new Tuple<int, int, int>(device, channelHandle, outputOffset));
            }
            
            BASS_ASIO_CHANNELINFO channelInfo = BassAsio.BASS_ASIO_ChannelGetInfo(false, outputOffset);
            Logger.Info($"ASIO Device {device} with offset {outputOffset} has been initiated successfully. Native format of channel is {channelInfo.format}. Channel name is {channelInfo.name}");

            return true;
        }

        /// <summary>
        /// Returns 0 when the device cannot be started, so 0 means failure rather than a real rate.
        /// </summary>
        public static double GetDeviceDefaultSampleRate(int device)
        {
            //If the device wasn't already initiated try to initiate it, if can't this returns 0
            if (!AsioDevicesInit.Contains(device))
            {
                if (!InitAsioDevice(device))
                {
                    return 0;
                }
            }

            //Select Device
            BassAsio.BASS_ASIO_SetDevice(device);

            //Return the current sample rate of the device
            return BassAsio.BASS_ASIO_GetRate();
        }

        /// <summary>
        /// This checks pro-actively if the given sample rate is supported by the given audio device at all
        ///
        /// I've checked this call with a Sagantek Pro-Lynx ICE that had a single 192k entry in the sample rate table. 
        /// It does work with that so I think it is reliable
        /// 
        /// By default and in BASS in init, ASIO devices will be instructed to play at this sample rate. If it isn't supported
        /// BASS will generate an error and it will fall back to the devices default rate
        /// </summary>
        /// <param name="device"></param>
        /// <param name="sampleRate"></param>
        /// <returns></returns>
        public static Boolean CheckDeviceSampleRate(int device, double sampleRate)
        {
            //If the device wasn't already initiated try to initiate it, if can't this returns false
            if (!AsioDevicesInit.Contains(device))
            {
                if (!InitAsioDevice(device))
                {
                    return false;
                }
            }

            //Select Device
            BassAsio.BASS_ASIO_SetDevice(device);

            //Check if the device sample rate is supported at all with this device
            return BassAsio.BASS_ASIO_CheckRate(sampleRate);
        }

        /// <summary>
        /// Only tests channel 0 on the output device, wouldn't know which channels to test the other end of the device
        /// Appears to pass it on for onwards connections regardless/
        /// </summary>
        /// <param name="device"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static Boolean CheckDeviceSupports(int device, BASSASIOFormat format)
        {
            //If the device wasn't already initiated try to initiate it, if can't this returns false
            if (!AsioDevicesInit.Contains(device))
            {
                if (!InitAsioDevice(device))
                {
                    return false;
                }
            }

            //Select Device
            BassAsio.BASS_ASIO_SetDevice(device);

            //Check if the sample format is supported on the first output channel of this device
            return BassAsio.BASS_ASIO_ChannelSetFormat(false, 0, format);
        }

        public static void StartEnabledAsioDevices()
        {
            //Leave ASIO Running on standby to allow us to get ASAP responses from this system
            foreach (int device in AsioDevicesInit)
            {
                StartAsioOutput(device);
            }
        }

        /// <summary>
        /// The device must already be initialised. It starts with the driver's preferred buffer
        /// length and then registers the reset callback.
        /// </summary>
        private static Boolean StartAsioOutput(int device)
        {
            //Select Device
            BassAsio.BASS_ASIO_SetDevice(device);


            //Get ASIO device information
            BASS_ASIO_INFO bassASIOInfo = BassAsio.BASS_ASIO_GetInfo();
            if (bassASIOInfo == null)
            {
                Logger.Error($"Unable to retrieve ASIO device information for device {device}, {CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode())}");
                return false;
            }

            //start the device
            Logger.Info($"ASIO starting for device {device}, with bufferlength of {bassASIOInfo.bufpref}");
            // The second argument is 1 thread.
            if (!BassAsio.BASS_ASIO_Start(bassASIOInfo.bufpref, 1))
            {
                Logger.Error<String>("ASIO unable to start the device, error {0}", CommonAudioFunctions.BASS_GetErrorDescription(BassAsio.BASS_ASIO_ErrorGetCode()));
                return false;
            }
            Logger.Info($"ASIO device {device} has been started");

            //Set the reset notification callback function
            _asioNotifyProc ??= ASIO_Notify;
            if (!BassAsio.BASS_ASIO_SetNotify(_asioNotifyProc, new IntPtr(device)))
            {
                Logger.Debug("Unable to set the ASIO Notification Callback for device {0}, error {1}", device, CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()));
            }

            // Set only after a successful start, so a failed start leaves this flag unchanged.
            CommonAudioFunctions.IsUsingAsio = true;
            
            return true;
        }

        /// <summary>
        /// Falls back to the device's current rate when the configured rate is unsupported, so the
        /// device may run at a rate other than CommonAudioFunctions.SampleRate.
        /// </summary>
        private static bool InitAsioDevice(int device)
        {            
            double preferredSampleRate = CommonAudioFunctions.SampleRate;

            BASS_ASIO_DEVICEINFO deviceInfo = BassAsio.BASS_ASIO_GetDeviceInfo(device);
            if (deviceInfo == null)
            {
                return false;
            }

            Logger.Debug("ASIO: device {0}, init device with name: {1}, driver: {2}", device, deviceInfo.name, deviceInfo.driver);

            if (!BassAsio.BASS_ASIO_Init(device, BASSASIOInit.BASS_ASIO_THREAD))
            {
                Logger.Error("ASIO: device {0}, unable to Init ASIO device with name: {1}, error is: {2}", device, deviceInfo.name, BassAsio.BASS_ASIO_ErrorGetCode());
                return false;
            }

            //Haveing successifully selected an ASIO Device set the sample rate, first try to set it to the preferred rate
            if (!BassAsio.BASS_ASIO_CheckRate(preferredSampleRate))
            {
                //Check the device default rate is supported
                preferredSampleRate = BassAsio.BASS_ASIO_GetRate();
                Logger.Error("ASIO: device {0}, does not support samplerate {1}, using device default {2}", device, CommonAudioFunctions.SampleRate, preferredSampleRate);
            }

            //Sample rate supported, requested or device default configured
            BassAsio.BASS_ASIO_SetRate(preferredSampleRate);

            //Don't track device init if the device was already in the list
            //This is mainly a fault protection
            if(!AsioDevicesInit.Contains(device))
            {
                AsioDevicesInit.Add(device);
            }

            return true;
        }

        /// <summary>
        /// Resets channels, stops and frees every device, then clears both lists so that a later
        /// enable call initialises from scratch.
        /// </summary>
        public static void TeardownAsioDevices()
        {
            foreach (int device in AsioDevicesInit)
            {
                Logger.Debug($"Tearing down ASIO device {device}");
                BassAsio.BASS_ASIO_SetDevice(device);
                BassAsio.BASS_ASIO_ChannelReset(false, -1, BASSASIOReset.BASS_ASIO_RESET_JOIN);
                BassAsio.BASS_ASIO_Stop();
                BassAsio.BASS_ASIO_Free();
            }
            DeviceOutputAssignment.Clear();
            AsioDevicesInit.Clear();
        }
    }
}
