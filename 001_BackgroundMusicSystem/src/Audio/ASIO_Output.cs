using System;
using System.Collections.Generic;
using System.Threading;
using Un4seen.Bass;
using Un4seen.BassAsio;
using NLog;

namespace BackgroundMusicSystem.Audio
{
    /// <summary>
    /// Provides an interface to manage access to the ASIO Audio Devices
    /// </summary>
    internal sealed class ASIO_Output
    {
        // Provides a logging mechanism for the class
        private static readonly Logger Logger = LogManager.GetLogger("ASIO Handler");

        /// <summary>
        /// Manages devices that have been initialized.
        /// </summary>
        private static readonly List<int> AsioDevicesInit = new List<int>();

        /// <summary>
        /// Keep track of the device channel mappings
        /// </summary>
        private static readonly List<Tuple<int,int, int>> DeviceOutputAssignment = new List<Tuple<int, int, int>>();

        /// <summary>
        /// Reset function to reset the zones outputs when the audio device have issues.
        /// </summary>
        private static void Reset_ASIO_Device(object state)
        {
            var device = 0;
            try
            {
                device = Convert.ToInt32(state);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Unable to convert object parameter");
            }

            Logger.Debug($"Reset_ASIO_Device {device}");

            if (!BassAsio.BASS_ASIO_SetDevice(device))
            {
                Logger.Error(string.Format("Unable to set the ASIO device context for device {0}, {1}", device, Bass.BASS_ErrorGetCode()));
                return;
            }

            // The sequence stops at the first failure, which can leave the device stopped or freed
            // with its mappings still recorded.
            if (!BassAsio.BASS_ASIO_Stop())
            {
                Logger.Error(string.Format("Unable to stop ASIO device {0}, {1}", device, Bass.BASS_ErrorGetCode()));
                return;
            }

            if (!BassAsio.BASS_ASIO_Free())
            {
                Logger.Error(string.Format("Unable to free ASIO device {0}, {1}", device, Bass.BASS_ErrorGetCode()));
                return;
            }

            // The device is not removed from AsioDevicesInit, so later calls do not open it again.
            if (!BassAsio.BASS_ASIO_Init(device, BASSASIOInit.BASS_ASIO_THREAD))
            {
                Logger.Error(string.Format("Unable to re-init ASIO device {0}, {1}", device, Bass.BASS_ErrorGetCode()));
                return;
            }

            foreach(var deviceMapping in DeviceOutputAssignment)
            {
                if(deviceMapping.Item1 == device)
                {
                    // skipAssignmentTracking is true so replaying the saved mappings does not add
                    // duplicates to DeviceOutputAssignment.
                    EnableASIOOutputChannel(deviceMapping.Item1, deviceMapping.Item2, deviceMapping.Item3, true);
                }
            }
            Logger.Info("Re-assignment of zone mixers to outputs complete, starting device");
            StartASIOOutput(device);
        }

        /// <summary>
        /// ASIO output notification
        /// </summary>
        /// <param name="notify"></param>
        /// <param name="user"></param>
        private static void ASIO_Notify(BASSASIONotify notify, IntPtr user)
        {
            // user carries the device number that StartASIOOutput passed to BASS_ASIO_SetNotify.
            var device = user.ToInt32();
            switch (notify)
            {
                case BASSASIONotify.BASS_ASIO_NOTIFY_RATE:
                    Logger.Error("ASIO RATE NOTIFY Received");
                    break;
                case BASSASIONotify.BASS_ASIO_NOTIFY_RESET:
                    Logger.Error("ASIO RESET NOTIFY Received");
                    // The device is freed and re-initialised on a pool thread rather than inside
                    // this notification callback.
                    ThreadPool.QueueUserWorkItem(Reset_ASIO_Device, device);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Manages a channel to a device output
        /// </summary>
        /// <param name="device">The device id</param>
        /// <param name="channelHandle">The bass channel handler</param>
        /// <param name="outputOffset">The offset that should be used for the device</param>
        /// <param name="skipAssignmentTracking">When rebuilding to clear</param>
        /// <returns>If the mapping was successful</returns>
        public static bool EnableASIOOutputChannel(int device, int channelHandle, int outputOffset, bool skipAssignmentTracking = false)
        {
            Logger.Debug($"Device {device}, with offset {outputOffset} should play channel {channelHandle}");
            if (!AsioDevicesInit.Contains(device))
                if(!InitASIODevice(device))
                    return false;

            // The calls below act on whichever device was last selected, so it is selected again
            // each time.
            BassAsio.BASS_ASIO_SetDevice(device);

            // false selects an output channel; join set to true takes the following outputs for a
            // multi-channel stream, e.g. stereo at offset 2 uses outputs 2 and 3.
            if(!BassAsio.BASS_ASIO_ChannelEnableBASS(false, outputOffset, channelHandle, true))
            {
                Logger.Error("ASIO unable to enable the output channels, error {0}", BassAsio.BASS_ASIO_ErrorGetCode());
                return false;
            }

            // Tuple order is (device, channel handle, output offset), read back in that order by
            // Reset_ASIO_Device.
            if(!skipAssignmentTracking)
                DeviceOutputAssignment.Add(new Tuple<int, int, int>(device,channelHandle, outputOffset));
            
            return true;
        }

        /// <summary>
        /// Gets the default device samplerate
        /// </summary>
        /// <param name="device">The id of the device to interrogate</param>
        /// <returns>Samplerate the device is running at.</returns>
        public static double GetDeviceDefaultSampleRate(int device)
        {
            if(!AsioDevicesInit.Contains(device))
                if(!InitASIODevice(device))
                    return 0;

            BassAsio.BASS_ASIO_SetDevice(device);
            return BassAsio.BASS_ASIO_GetRate();
        }

        /// <summary>
        /// Checks that the device supports the samplerate provided
        /// </summary>
        /// <param name="device"></param>
        /// <param name="sampleRate"></param>
        /// <returns></returns>
        public static bool CheckDeviceSampleRate(int device, double sampleRate)
        {
            if (!AsioDevicesInit.Contains(device))
                if (!InitASIODevice(device))
                    return false;

            BassAsio.BASS_ASIO_SetDevice(device);
            return BassAsio.BASS_ASIO_CheckRate(sampleRate);
        }

        /// <summary>
        /// Checks to see if the device supports floating point hardware mixing
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public static bool CheckDeviceSupportsFloatingPt(int device)
        {
            if (!AsioDevicesInit.Contains(device))
                if (!InitASIODevice(device))
                    return false;

            BassAsio.BASS_ASIO_SetDevice(device);
            // The check works by setting output channel 0 to float, so on success that channel's
            // format is changed.
            return BassAsio.BASS_ASIO_ChannelSetFormat(false, 0, BASSASIOFormat.BASS_ASIO_FORMAT_FLOAT);
        }

        /// <summary>
        /// Starts output from the devices with enabled channels
        /// </summary>
        public static void StartEnabledASIODevices()
        {
            foreach (var device in AsioDevicesInit)
            {
                StartASIOOutput(device);
            }
        }

        /// <summary>
        /// Held in a static field so the delegate is not garbage collected while native code still
        /// holds the callback.
        /// </summary>
        private static ASIONOTIFYPROC _asioNotifyProc = null;

        /// <summary>
        /// Start the output device to actually run
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private static bool StartASIOOutput(int device)
        {
            BassAsio.BASS_ASIO_SetDevice(device);

            var info = BassAsio.BASS_ASIO_GetInfo();
            if (info == null)
            {
                Logger.Error(String.Format("Unable to retrieve ASIO device information for device {0}, {1}",device, Bass.BASS_ErrorGetCode()));
                return false;
            }

            Logger.Info(string.Format("ASIO starting for device {0}, with bufferlength of {1}",device, info.bufpref));
            if (!BassAsio.BASS_ASIO_Start(info.bufpref, 1))
            {
                Logger.Error("ASIO unable to start the device, error {0}", BassAsio.BASS_ASIO_ErrorGetCode());
                return false;
            }
            
            Logger.Info("ASIO device {0} has been started", device);
            if (_asioNotifyProc == null)
            {
                _asioNotifyProc = ASIO_Notify;
            }

            if(!BassAsio.BASS_ASIO_SetNotify(_asioNotifyProc, new IntPtr(device)))
            {
                // Failure is only logged and the start still counts as success, but a reset of
                // this device will not then be recovered automatically.
                Logger.Debug("Unable to set the ASIO Notification Callback for device {0}, error {1}", device, CommonAudioFunctions.BASS_GetErrorDescription(Convert.ToInt32(Bass.BASS_ErrorGetCode())));
            }

            // Set on every successful start, whether or not the notification was registered.
            CommonAudioFunctions.IsUsingAsio = true;

            return true;
        }

        /// <summary>
        /// Open the ASIO device
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private static bool InitASIODevice(int device)
        {
            double sampleRate = CommonAudioFunctions.SampleRate;
            var deviceInfo = BassAsio.BASS_ASIO_GetDeviceInfo(device);
            if (deviceInfo == null) return false;

            Logger.Debug("ASIO: device {0}, init device with name: {1}, driver: {2}", device, deviceInfo.name, deviceInfo.driver);

            if (!BassAsio.BASS_ASIO_Init(device, BASSASIOInit.BASS_ASIO_THREAD))
            {
                Logger.Error("ASIO: device {0}, unable to Init ASIO device with name: {1}, error is: {2}",device, deviceInfo.name, BassAsio.BASS_ASIO_ErrorGetCode());
                return false;
            }

            // check that the device supports the current samplerate. If not then use the preferred device sample rate
            if(!BassAsio.BASS_ASIO_CheckRate(sampleRate))
            {
                sampleRate = BassAsio.BASS_ASIO_GetRate();
                Logger.Error("ASIO: device {0}, does not support samplerate {1}, using device default {2}",device, CommonAudioFunctions.SampleRate, sampleRate);
            }
            BassAsio.BASS_ASIO_SetRate(sampleRate);

            // The guard keeps each device listed once, so it is started and torn down only once.
            if(!AsioDevicesInit.Contains(device))
                AsioDevicesInit.Add(device);

            return true;
        }

        /// <summary>
        /// Teardown the ASIO devices that are running
        /// </summary>
        public static void TeardownASIODevices()
        {
            foreach (var device in AsioDevicesInit)
            {
                Logger.Debug($"Tearing down ASIO device {device}");
                BassAsio.BASS_ASIO_SetDevice(device);
                
                // Channels, including joins, are reset on all outputs (-1) before the device is
                // stopped and freed.
                BassAsio.BASS_ASIO_ChannelReset(false, -1, BASSASIOReset.BASS_ASIO_RESET_JOIN);
                BassAsio.BASS_ASIO_Stop();
                BassAsio.BASS_ASIO_Free();
            } 
            // Mappings are cleared together with the devices so a later reset cannot replay old
            // channel handles.
            DeviceOutputAssignment.Clear();
            AsioDevicesInit.Clear();
        }
    }
}
