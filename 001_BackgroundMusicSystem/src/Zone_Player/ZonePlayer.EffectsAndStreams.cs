/*
 * Runs the zone player's playback plumbing: BASS sync callbacks, fade-outs, DSP effect chains,
 * taking the next item off the playlist and opening audio streams. Sync callbacks run on BASS's
 * thread and either queue UI work to the thread pool or move on to the next item through
 * SyncStartNextItem. Streams live in two slots, toggled by Switch_Handle, and per-slot arrays
 * (_audioChannelHandle, _gcHandles, _fs, _brickwallLimiter, _softSaturation) hold each slot's
 * resources. The slot number travels to callbacks as the BASS user pointer, and SyncChannelFree
 * uses it to release that slot's resources when the channel is freed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BackgroundMusicSystem.Audio;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Encryption;
using BackgroundMusicSystem.File_Handling;
using BackgroundMusicSystem.Tools;
using BackgroundMusicSystem.UI;
using ComponentFactory.Krypton.Toolkit;
using CronExpressionDescriptor;
using Dapper;
using Infragistics.Win.UltraWinEditors;
using Newtonsoft.Json;
using NLog;
using Quartz;
using Quartz.Impl;
using RestSharp;
using Rebex.Security.Cryptography;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using Un4seen.Bass.Misc;
using BrickwallLimiter = BackgroundMusicSystem.Audio.DSP.BrickwallLimiter;
using EasyNetQ;
using Infragistics.Win;
using Microsoft.CSharp;

namespace BackgroundMusicSystem.Zone_Player
{
    public partial class ZonePlayer : UserControl, IZonePlayer
    {
        /// <summary>
        /// Takes an unused object parameter so it matches WaitCallback and can be queued to the
        /// thread pool; it turns the clock red through SafeInvoke.
        /// </summary>
        void MarkClockColor(object param)
        {
            digitalClock1.SafeInvoke(d => d.ForeColor = Color.Red);
        }

        #region SyncProcedures
        /// <summary>
        /// BASS sync callback that does no UI work itself; it only queues MarkClockColor onto the
        /// thread pool.
        /// </summary>
        private void MySyncProc10Seconds(int handle, int channel, int data, IntPtr user)
        {
            ThreadPool.QueueUserWorkItem(MarkClockColor);
        }

        /// <summary>
        /// The channel arrives boxed as the WaitCallback state, so Convert.ToInt32 unboxes it.
        /// After stopping, the clock goes back to dark grey (64,64,64) and the position label to
        /// zero.
        /// </summary>
        void StopPlayback(object channel)
        {
            Bass.BASS_ChannelStop(Convert.ToInt32(channel));
            digitalClock1.SafeInvoke(d => d.ForeColor = Color.FromArgb(64, 64, 64));
            UpdatePositionLabel(0);
        }

        /// <summary>
        /// Stops the channel once its end envelope has been reached
        /// </summary>
        public void EndEnvelopeProc(int handle, int channel, int data, IntPtr user)
        {
            _logger.Debug("Zone {0}, EndEnvelopeProc callback for channel {1}", ZoneId, channel);

            // The channel handle is passed as the work item's state so StopPlayback knows which
            // stream to stop.
            ThreadPool.QueueUserWorkItem(StopPlayback, channel);
        }
        public void OutroSyncProc(int handle, int channel, int data, IntPtr user)
        {
            _logger.Debug($"Zone {_zoneSettings.Name}, OutroSyncProc callback for channel {channel}");

            // Starts the next item with a fade only when HasChannelMixed reports false for this
            // channel; otherwise it only logs. The user pointer is passed on unchanged.
            if (!HasChannelMixed(channel))
                ProceedToNextItemWithFade(channel, user);
            else
                _logger.Debug($"Zone {_zoneSettings.Name}, OutroSyncProc callback for channel {channel}, but the mix flag has already been removed, so not starting the next item");
        }
        public void SyncChannelFree(int handle, int channel, int data, IntPtr user)
        {
            _logger.Debug("Zone {0}, SyncChannelFree callback for channel {1}", ZoneId, channel);

            // The BASS user pointer is read back as the slot index, 0 or 1, into the per-slot
            // arrays, matching the new IntPtr(slot) values built elsewhere in this class.
            var slot = user.ToInt32();

            // Free the pinned memory pointer if it hasn't already been done
            if (_gcHandles[slot].IsAllocated)
            {
                _logger.Debug("Zone {0}, Free pinned memory pointer for channel {1}", ZoneId, channel);

                _gcHandles[slot].Free();
            }

            if ((_brickwallLimiter[slot] != null) && _brickwallLimiter[slot].IsAssigned)
            {
                _brickwallLimiter[slot].Stop();
            }
            if ((_softSaturation[slot] != null) && _softSaturation[slot].IsAssigned)
            {
                _softSaturation[slot].Stop();
            }
            // A zero handle marks the slot as holding no live stream.
            _audioChannelHandle[slot] = 0;

            // _agcHandles is keyed by the audio stream handle, the same key
            // setupFxAGCGainController adds under. Removing the entry here lets the same handle
            // value be added again later without Add throwing.
            if (_agcHandles.ContainsKey(channel))
            {
                _agcHandles.Remove(channel);
            }
            // Clears _exactHandle when the freed channel is the one it refers to, so it does not
            // keep pointing at a dead stream.
            if (channel == _exactHandle)
            {
                _exactHandle = 0;
            }

            if (!HasChannelMixed(channel))
                SyncStartNextItem();
        }
        #endregion

        /// <summary>
        /// Uses the configured FadeOutOnMixSeconds and schedules no end-of-fade sync, so the
        /// channel is faded but not freed by this call.
        /// </summary>
        private void Fade_Channel_Out(int handle, IntPtr user)
        {
            Fade_Channel_Out(handle, Properties.Settings.Default.FadeOutOnMixSeconds, false, user);
        }
        private void Fade_Channel_Out(int handle, bool freeAfterFadeOut, IntPtr user)
        {
            Fade_Channel_Out(handle, Properties.Settings.Default.FadeOutOnMixSeconds, freeAfterFadeOut, user);
        }
        /// <summary>
        /// The fade end is clamped to the stream length. Example: at 170 s, a 5 s fade and a 172 s
        /// track give eventSeconds 172, so the sync fires at the end of the data rather than past
        /// it.
        /// </summary>
        private void Fade_Channel_Out(int handle, double duration, bool freeAfterFadeOut, IntPtr user)
        {
            // Get current position in seconds
            var seconds = Bass.BASS_ChannelBytes2Seconds(handle, Bass.BASS_ChannelGetPosition(handle));

            var lengthInSeconds = Bass.BASS_ChannelBytes2Seconds(handle, Bass.BASS_ChannelGetLength(handle));

            var eventSeconds = seconds + duration;

            if (eventSeconds > lengthInSeconds)
                eventSeconds = lengthInSeconds;

            _logger.Debug("Fading out channel {0} over {1} seconds, from {2} to {3}", handle, duration, seconds, eventSeconds);

            // Use a volume fader
            var volumeHandle = Bass.BASS_ChannelSetFX(handle, BASSFXType.BASS_FX_VOLUME, 100);

            // Fades to a target of 0 from a start of -1, which keeps the current level, over
            // duration seconds with curve mode 1.
            var p = new BASS_FX_VOLUME_PARAM(0.0f, -1.0f, (float)duration, 1);

            // Fade from the current volume to silence
            Bass.BASS_FXSetParameters(volumeHandle, p);

            // With freeAfterFadeOut, a position sync at eventSeconds calls _mySyncProcFadeEnd with
            // the same slot user pointer.
            if (freeAfterFadeOut)
            {
                // Setup a sync event (just at the end of the outro, or when we should actually fade out
                Bass.BASS_ChannelSetSync(handle, BASSSync.BASS_SYNC_POS,
                    Bass.BASS_ChannelSeconds2Bytes(handle, eventSeconds), _mySyncProcFadeEnd, user);
            }
        }
        /// <summary>
        /// A slot index of -1 means no slot is playing, so there is nothing to fade. The current
        /// slot fades out and is set to be handled at fade end, and the next item starts at once,
        /// so the two overlap during the fade. Any exception is logged and not rethrown.
        /// </summary>
        private void FadeAndPlay()
        {
            if (_playerHandleIndex == -1)
                return;

            //Outro			
            try
            {
                Fade_Channel_Out(_audioChannelHandle[_playerHandleIndex], true, new IntPtr(_playerHandleIndex));

                SyncStartNextItem();
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// 
        /// Setups up compression effect
        /// 
        /// </summary>
        /// <param name="audioHandle">
        /// 
        /// The audio handle which we want to apply this effect
        /// 
        /// </param>
        /// <param name="threshold">
        /// 
        /// 
        /// A higher threshold means less compression.
        /// 
        /// 
        /// </param>
        private void setupFxCompressor(int audioHandle, float threshold)
        {
            _logger.Debug("Zone {0} creating compressor DSP on handle {1} with a threshold of {2}", ZoneId, audioHandle, threshold);

            // Calling BASS_FX_GetVersion makes sure the BASS_FX add-on is loaded before one of its
            // effect types is requested.
            BassFx.BASS_FX_GetVersion();

            // Priority 9 places the compressor after the damp (20) and volume (100) effects set up
            // in this class, since BASS applies higher priorities first.
            int compHandle = Bass.BASS_ChannelSetFX(audioHandle, BASSFXType.BASS_FX_BFX_COMPRESSOR2,
                9);//priority		

            if (compHandle != 0)
            {
                // apply desired compression parameters
                BASS_BFX_COMPRESSOR2 p = new BASS_BFX_COMPRESSOR2
                {
                    fThreshold = threshold,//HL2:14dB; HL3:14dB
                    fAttack = 5.0f,
                    fRelease = 400.0f,
                    fRatio = 5.0f,
                };
                // Calculate0dBGain works out fGain from the threshold and ratio to make up the
                // level the compressor takes away; the result is logged.
                p.Calculate0dBGain();

                _logger.Info("Compressor added with final gain of {0:00.0}dB", p.fGain);

                Bass.BASS_FXSetParameters(compHandle, p);
            }
            else
            {
                // ZoneId fills both {0} and {2}. The method returns without an effect, so playback
                // carries on uncompressed.
                _logger.Fatal("Zone {2} Unable to initiate Compressor on zone {0}, with error {1}", ZoneId, CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()), ZoneId);
                return;
            }
        }

        /// <summary>
        /// Unlike the overload above, every parameter is given by the caller, gain included, and no
        /// make-up gain is calculated.
        /// </summary>
        private void setupFxCompressor(int audioHandle, float threshold, float attack, float release, float ratio, float gain, int priority)
        {
            _logger.Debug($"Zone {_zoneSettings.Name} creating compressor DSP on handle {audioHandle} with: threshold: {threshold}; attack: {attack}; release: {release}; ratio: {ratio}:1; gain: {gain}");

            BassFx.BASS_FX_GetVersion();

            int compHandle = Bass.BASS_ChannelSetFX(audioHandle, BASSFXType.BASS_FX_BFX_COMPRESSOR2,
                priority);

            if (compHandle != 0)
            {
                // apply desired compression parameters
                BASS_BFX_COMPRESSOR2 p = new BASS_BFX_COMPRESSOR2
                {
                    fThreshold = threshold,//HL2:14dB; HL3:14dB
                    fAttack = attack,
                    fRelease = release,
                    fRatio = ratio,
                    fGain = gain,
                };

                Bass.BASS_FXSetParameters(compHandle, p);
            }
            else
            {
                _logger.Fatal("Zone {2} Unable to initiate Compressor on zone {0}, with error {1}", ZoneId, CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()), ZoneId);
                return;
            }
        }

        private void setupFxAGCGainController(int audioHandle, double target)
        {
            // With AGC deactivated, no damp effect is created and nothing is added to _agcHandles.
            if (_zoneSettings.AGC_Aggression == PlayerSettings.AGC_Agression.Deactivated) return;

            // setup FX gain
            BassFx.BASS_FX_GetVersion();

            BASS_BFX_DAMP dampening = new BASS_BFX_DAMP();

            // prevent compression distortion when gain is applied
            int agcHandle = Bass.BASS_ChannelSetFX(audioHandle, BASSFXType.BASS_FX_BFX_DAMP, 20);//priority			
            if (agcHandle != 0)
            {
                // VeryHard uses the same Hard preset. Any other setting leaves the BASS_BFX_DAMP
                // defaults apart from fTarget and fQuiet.
                if (_zoneSettings.AGC_Aggression == PlayerSettings.AGC_Agression.Soft)
                    dampening.Preset_Soft();
                else if (_zoneSettings.AGC_Aggression == PlayerSettings.AGC_Agression.Medium)
                    dampening.Preset_Medium();
                else if (_zoneSettings.AGC_Aggression == PlayerSettings.AGC_Agression.Hard)
                    dampening.Preset_Hard();
                else if (_zoneSettings.AGC_Aggression == PlayerSettings.AGC_Agression.VeryHard)
                    dampening.Preset_Hard();

                // Turns the decibel target into a linear level, 10^(dB/20). Example: -6 dB gives
                // about 0.501.
                var targetLevel = Math.Pow(10, target / 20);

                dampening.fTarget = (float)targetLevel;
                // -40 dB is a level of 0.01. Per the BASS_FX damp effect, quieter material below
                // this is not amplified.
                dampening.fQuiet = (float)Utils.DBToLevel(-40.0, 1.0);

                Bass.BASS_FXSetParameters(agcHandle, dampening);

                // Dictionary.Add throws ArgumentException if this audio handle already has an
                // entry, so this must run at most once per handle until SyncChannelFree removes
                // it.
                _agcHandles.Add(audioHandle, agcHandle);
            }
            else
            {
                _logger.Fatal("Zone {2} Unable to initiate AGC on zone {0}, with error {1}", ZoneId, CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()), ZoneId);
                return;
            }
        }

        /// <summary>
        /// Takes a linear level, where 1.0 leaves the signal unchanged. On failure it only logs,
        /// and the stream plays without the gain stage.
        /// </summary>
        private void setFXVolume(int AudioHandle, float Volume)
        {
            // setup FX gain
            BassFx.BASS_FX_GetVersion();

            // prevent compression distortion when gain is applied
            int decodeChan = Bass.BASS_ChannelSetFX(AudioHandle, BASSFXType.BASS_FX_BFX_VOLUME,
                100);//priority			
            BASS_BFX_VOLUME p = new BASS_BFX_VOLUME();
            if (decodeChan != 0)
            {
                p.fVolume = Volume;
                Bass.BASS_FXSetParameters(decodeChan, p);
            }
            else
            {
                _logger.Fatal("Zone {2} Unable to initiate volume gain on zone {0}, with error {1}", ZoneId, CommonAudioFunctions.BASS_GetErrorDescription(Bass.BASS_ErrorGetCode()), ZoneId);
                return;
            }
        }

        /// <summary>
        /// Converts decibels to linear before calling the float overload. For example, -6 dB
        /// becomes about 0.501 and 0 dB becomes 1.0. A double argument picks this overload.
        /// </summary>
        private void setFXVolume(int audioHandle, double volume)
        {
            this.setFXVolume(audioHandle, (float)Utils.DBToLevel(volume, 1.0));
        }

        private static void LogSongAsPlayed(Guid songId, Guid zoneId)
        {
            DBRoutines.LogSongPlayed(songId, zoneId);
        }

        /// <summary>
        /// Switches between slots 0 and 1; any value other than 0 maps to 0.
        /// </summary>
        private int Switch_Handle(int currentHandle)
        {
            return currentHandle == 0 ? 1 : 0;
        }

        private bool IsThereAnActiveSchedule()
        {
            // If a manual channel is selected then there is an active schedule, otherwise we have to check for a schedule
            if (_manuallySelectedChannel != Guid.Empty)
                return true;

            return _currentScheduleId != Guid.Empty;
        }
        /// <summary>
        /// Reports false when the playlist is empty and also when reading its count throws.
        /// </summary>
        private bool IsThereAnythingInThePlaylist()
        {
            // No playlist! -- I don't think this can ever happen
            try
            {
                if (_playlist.Count == 0)
                    return false;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Pops items off the head until one is scheduled and its file can be found. Items that
        /// fail either check are dropped for good. Returns null once the playlist runs out,
        /// including when it is empty on entry, where _playlist[0] throws and is caught.
        /// </summary>
        private WheelSpoke GetNextValidPlaylistItem()
        {
            // Loop until we find an item that is there, and is valid
            do
            {
                WheelSpoke item;

                // Check if the wheelspoke is already removed
                try
                {
                    item = _playlist[0];
                }
                catch (ArgumentOutOfRangeException e)
                {
                    _logger.Error(e, "Unable to get the top item, it doesn't appear to exist!");

                    return null;
                }

                lock (_playlist)
                {
                    try
                    {
                        // A failed RemoveAt is only logged, and _countItemsRemoved is still
                        // incremented afterwards.
                        _playlist.RemoveAt(0);
                    }
                    catch (ArgumentOutOfRangeException e)
                    {
                        _logger.Error(e);
                    }

                    _countItemsRemoved++;
                }

                // Replaces the stored filename with the path FileLocator resolves. A null or empty
                // result makes the item count as invalid below.
                item.AudioFilename = FileLocator.Find_File(item.AudioFilename);

                if (item.isScheduled && !String.IsNullOrEmpty(item.AudioFilename))
                {
                    return item;
                }

                // If the playlist is empty now, it's time to get bust and get out of here!
            } while (_playlist.Count != 0);

            return null;
        }

        private int GetValidAudioHandle(int index, WheelSpoke playlistItem)
        {
            return GetValidAudioHandle(index, playlistItem.AudioFilename);
        }

        private int GetValidAudioHandle(int index, string filename)
        {
            // Buffer_Audio_To_Memory chooses between a pinned in-memory copy of the file and a
            // user-file stream read through _fs. Both return a decode-only float stream handle, or
            // 0 on failure.
            return Properties.Settings.Default.Buffer_Audio_To_Memory ? GetMemoryStream(index, filename) : GetFileStream(index, filename);
        }

        private int GetMemoryStream(int index, string filename)
        {
            // Reads the whole file into a byte array, pins it in _gcHandles[index] and builds a
            // BASS stream over that memory. The pin is released in SyncChannelFree. Each failure
            // returns 0, the same value BASS uses for failure.
            _logger.Debug("Loading file " + filename + " into a memory object");

            Stream fs1 = Encryption.File.OpenFileStream(filename);

            if (fs1 is null)
            {
                _logger.Error("Could not load file " + filename + ", the filestream returned null");

                return 0;
            }

            var len = fs1.Length;
            var array1 = new byte[len];

            try
            {
                int total = 0, read;
                // Stream.Read may return fewer bytes than asked for, so it is read in a loop. len
                // is then set to the bytes actually read, so a short file does not hand BASS
                // unread zeroed bytes.
                while (total < len && (read = fs1.Read(array1, total, (int)len - total)) > 0)
                    total += read;
                len = total;
            }
            catch (Exception e)
            {
                _logger.Error(e, "Could not read the filestream");

                return 0;
            }
            finally
            {
                fs1.Close();
            }

            try
            {
                // The buffer is pinned so the garbage collector cannot move it while BASS reads
                // from its raw address.
                _gcHandles[index] = System.Runtime.InteropServices.GCHandle.Alloc(array1, System.Runtime.InteropServices.GCHandleType.Pinned);
            }
            catch (ArgumentException e)
            {
                _logger.Error(e, "Could not allocate a pinned handle");

                return 0;
            }

            _logger.Debug("Loaded {0} bytes from {1} into pinned memory object {2}", len, filename, _gcHandles[index].AddrOfPinnedObject());

            return Bass.BASS_StreamCreateFile(_gcHandles[index].AddrOfPinnedObject(), 0, len, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_SAMPLE_FLOAT);
        }

        private int GetFileStream(int index, string filename)
        {
            // Reuses a stream already open in this slot, and opens one only when the slot is
            // empty.
            if (_fs[index] == null)
            {
                _fs[index] = Encryption.File.OpenFileStream(filename);
            }

            if (Properties.Settings.Default.AsyncFileReading)
            {

                // BASS_ASYNCFILE makes BASS read the file ahead on its own thread. Both paths pass
                // the slot index as the user pointer for the _myStreamCreateUser callbacks.
                return Bass.BASS_StreamCreateFileUser(BASSStreamSystem.STREAMFILE_NOBUFFER, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_ASYNCFILE | BASSFlag.BASS_SAMPLE_FLOAT, _myStreamCreateUser, new IntPtr(index));
            }

            return Bass.BASS_StreamCreateFileUser(BASSStreamSystem.STREAMFILE_NOBUFFER, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_SAMPLE_FLOAT, _myStreamCreateUser, new IntPtr(index));
        }

        private void PlaybackStartError(string errorString)
        {
            _logger.Error("There was an issue starting playback in zone {0}.  The error returned was: {1}", ZoneId, errorString);

            _logger.Error("  ** Starting thread to try playing the next item in the playlist");

            // Clears _inStartPlayback and _haltTimer before trying the next item, so that attempt
            // is not blocked by state left from the failed one.
            _inStartPlayback = false;
            _haltTimer = false;
            SyncStartNextItem();
        }
    }
}
