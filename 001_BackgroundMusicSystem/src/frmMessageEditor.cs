/*
 * Edits one stored message and its audio file. When the form is shown it restores the saved window
 * metrics, fills the category list, then loads the row for MessageId into the controls, fills the
 * play-history grid and opens the audio. The audio is read through the callbacks over _fs and
 * played as a decode stream through the configured output mixer, and its waveform is drawn either
 * from a cached .wf file or by rendering. The start and mix markers, held in seconds in dblStart
 * and dblOutro, can be set by mouse, by button during playback or automatically, and Save writes
 * them with the other fields back to the messages table. Closing the form stops playback, frees
 * the stream and saves the window metrics.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraMessageBox;
using BackgroundMusicSystem.Tools;
using BackgroundMusicSystem.Tools.FormMetrics;
using Microsoft.VisualBasic;
using BackgroundMusicSystem.My.Resources;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.Misc;
using Position = Un4seen.Bass.Misc.WaveForm.MARKERDRAWTYPE;
using Volume = Un4seen.Bass.Misc.WaveForm.VOLUMEDRAWTYPE;

namespace BackgroundMusicSystem
{
	public partial class frmMessageEditor : Form
	{

		/// <summary>
		/// Numeric codes that BASS_GetErrorDescription maps to text.
		/// </summary>
		public enum Bass_ErrorCodes : int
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

		/// <summary>
		/// Named "MessageEditor" and used for waveform rendering and save failures.
		/// </summary>
		private static readonly NLog.Logger _logger = NLog.LogManager.GetLogger("MessageEditor");

		/// <summary>
		/// Path of the cached waveform, set in GetWaveForm and written by MyWaveFormCallback when
		/// rendering finishes.
		/// </summary>
		private string _waveFormFile;
		/// <summary>
		/// Decode stream used for playback, read through _fs[0]; 0 means no audio is loaded, and
		/// StopAudio and btnPlay_Click return early in that case.
		/// </summary>
		private int lAudioHandle;
		/// <summary>
		/// Second decode stream over the same file, read through _fs[1], used only to build the
		/// waveform.
		/// </summary>
		private int lWaveformHandle;
		string sAudioFilename;
		double dblOutro;
		double dblStart;
		/// <summary>
		/// Held in a field so the delegate passed to BASS_ChannelSetSync stays reachable for as
		/// long as the native library may call it.
		/// </summary>
		private SYNCPROC MySyncProc;
		private WaveForm WF;
		/// <summary>
		/// Gain factor for the waveform drawing, taken from LevelReference when the message loads.
		/// </summary>
		float sngLevelRef = 1.0f;
		private Database.Model.CommercialMessage MessageMeta;
		/// <summary>
		/// Slot 0 feeds the playback stream and slot 1 the waveform stream; the user pointer given
		/// to BASS_StreamCreateFileUser is the slot index the callbacks use.
		/// </summary>
		private readonly Stream[] _fs = new Stream[2];
		/// <summary>
		/// Callback set shared by both streams; kept in a field so the delegates stay reachable
		/// while native code holds them.
		/// </summary>
		private BASS_FILEPROCS _myStreamCreateUser;

        public frmMessageEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before the form is shown, because loadSongInfo, LoadSongHistory and
        /// btnSave_Click all key on it.
        /// </summary>
        public Guid MessageId { get; set; }

        /// <summary>
        /// Turns a BASS error code into display text through a switch over the enum values.
        /// </summary>
        public string BASS_GetErrorDescription(int ErrorCode)
		{
			switch (ErrorCode)
			{
				case (int)Bass_ErrorCodes.Bass_Error_Already:
					{
						return "Already Initialized";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Buflost:
					{
						return "The Sample Buffer Was Lost - Please Report This!";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Create:
					{
						return "Couldn't create the file";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Decode:
					{
						return "The channel is a 'decoding channel'";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Device:
					{
						return "Illegal Device Number";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Driver:
					{
						return "Can't Find a Free Sound Driver";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Empty:
					{
						return "The MOD music has no sequence data";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Fileform:
					{
						return "Unsupported file format";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Fileopen:
					{
						return "Can't Open the File";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Format:
					{
						return "Unsupported Format";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Freq:
					{
						return "Illegal Sample Rate";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Handle:
					{
						return "Invalid Handle";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Illparam:
					{
						return "An Illegal Parameter Was Specified";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Illtype:
					{
						return "An Illegal Type Was Specified";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Init:
					{
						return "BASS_Init Has Not Been Successfully Called";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Mem:
					{
						return "Memory Error";
					}

				case (int)Bass_ErrorCodes.Bass_Error_No3D:
					{
						return "No 3D Support";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Nochan:
					{
						return "Can't Get a Free Channel";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Noeax:
					{
						return "No EAX Support";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Nofx:
					{
						return "Effects are not enabled";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Nohw:
					{
						return "No Hardware Voices Available";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Nonet:
					{
						return "No Internet connection could be opened";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Nopause:
					{
						return "Not Paused";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Noplay:
					{
						return "Not Playing";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Notaudio:
					{
						return "Not An Audio Track";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Notavail:
					{
						return "The requested data is not available";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Notfile:
					{
						return "The Stream is Not a File Stream (WAV/MP3)";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Ok:
					{
						return "All is OK";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Playing:
					{
						return "The channel is playing";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Position:
					{
						return "Invalid Playback Position";
					}

				case (int)Bass_ErrorCodes.Bass_Error_Start:
					{
						return "BASS_Start Has Not Been Successfully Called";
					}

				// Same value as Bass_Error_Unknown.
				case -1:
					{
						return "Some Other Mystery Error";
					}

				// Any other code gets this generic text.
				default:
					{
						return "Unknown Error";
					}
			}
		}


		/// <summary>
		/// Close callback: closes the stream in the slot named by the user pointer and clears the
		/// slot, so the other callbacks then see null.
		/// </summary>
		private void MyFileProcUserClose(IntPtr user)
		{
			_fs[user.ToInt32()]?.Close();

			_fs[user.ToInt32()] =  null;
		}

		/// <summary>
		/// Length callback: the byte length of the slot's stream, or 0 once the slot has been
		/// cleared.
		/// </summary>
		private long MyFileProcUserLength(IntPtr user)
		{
			if (_fs[user.ToInt32()] != null)
			{
				return _fs[user.ToInt32()].Length;
			}

			return 0L;
		}

		/// <summary>
		/// Read callback: returns the number of bytes actually read, and 0 for a cleared slot,
		/// which the library reads as end of data.
		/// </summary>
		private int MyFileProcUserRead(IntPtr buffer, int length, IntPtr user)
		{
			if (_fs[user.ToInt32()] is null)
			{
				return 0;
			}

			// A managed buffer of the requested size is filled first, because Stream.Read cannot
			// write straight into the unmanaged pointer.
			var buf = new byte[length];

			int FR = _fs[user.ToInt32()].Read(buf, 0, length);

			Marshal.Copy(buf, 0, buffer, FR); // copy data to the unmanaged buffer

			return FR;
		}

		/// <summary>
		/// Seek callback: seeks to an absolute byte offset and reports false on a cleared slot or
		/// when Seek throws.
		/// </summary>
		private bool MyFileProcUserSeek(long offset, IntPtr user)
		{
			if (_fs[user.ToInt32()] == null)
			{
				return false;
			}
			try
			{
				_fs[user.ToInt32()].Seek(offset, SeekOrigin.Begin);
				return true;
			}
			catch
			{
				return false;
			}
		}


		/// <summary>
		/// Sets a property by name through reflection, re-invoking itself on the control's UI
		/// thread when called from another thread.
		/// </summary>
		private void SetControlPropertyValue(Control oControl, string propName, object propValue)
		{
			if (oControl.InvokeRequired)
			{
				var d = new SetControlValueCallback(SetControlPropertyValue);
				oControl.Invoke(d, oControl, propName, propValue);
			}
			else
			{
				// Names are compared upper-cased, so "Enabled" and "ENABLED" both match; every
				// property with a matching name is set.
				foreach (PropertyInfo prop in oControl.GetType().GetProperties())
				{
					if ((prop.Name.ToUpper() ?? "") == (propName.ToUpper() ?? ""))
					{
						prop.SetValue(oControl, propValue, null);
					}
				}
			}
		}

		private delegate void SetControlValueCallback(Control oControl, string propName, object propValue);

		/// <summary>
		/// Opens the message's audio for playback. The order matters: the output must be
		/// initialised before the stream is added to its mixer, and the end sync, marker text,
		/// track bar range, waveform and checksum are set up only once a valid handle exists.
		/// </summary>
		private void LoadAudioFile(string sFile)
		{
			// Both the playback stream and the waveform stream use this one callback set and are
			// told apart by their user pointer.
			_myStreamCreateUser = new BASS_FILEPROCS(MyFileProcUserClose, MyFileProcUserLength, MyFileProcUserRead, MyFileProcUserSeek);

			// If the device cannot be initialised a warning is shown and Close is requested, but
			// the method still goes on to the file checks below.
			if (!Audio.DefaultOutput.Init_Output(Properties.Settings.Default.AudioEditorDevice, Handle))
				if (MessageBox.Show("Unable to init the WASAPI preview output device", "Device issue", MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
					Close();

			// File.Exists returns false for a null path, so a message whose file could not be
			// located loads no audio and leaves Play disabled.
			if (File.Exists(sFile))
            {
				// A null stream leaves the method with nothing loaded.
				_fs[0] = Encryption.File.OpenFileStream(sFile);

				if (_fs[0] != null)
				{

					// load the audio
					lAudioHandle = Bass.BASS_StreamCreateFileUser(BASSStreamSystem.STREAMFILE_NOBUFFER, BASSFlag.BASS_SAMPLE_FLOAT | BASSFlag.BASS_STREAM_PRESCAN | BASSFlag.BASS_STREAM_DECODE, _myStreamCreateUser, new IntPtr(0));
				}
				else
                {
					return;
                }
				// The decode stream is added to the mixer paused, so it makes no sound until
				// btnPlay_Click calls BASS_Mixer_ChannelPlay.
				if (lAudioHandle != 0)
                {
					// assign to the mixer
					BassMix.BASS_Mixer_StreamAddChannel(Audio.DefaultOutput.OutputMixers[Properties.Settings.Default.AudioEditorDevice], lAudioHandle, BASSFlag.BASS_MIXER_PAUSE);

					// The END sync fires when the stream reaches its end and routes into StopAudio
					// through EndSyncProc.
					MySyncProc = EndSyncProc;
                    Bass.BASS_ChannelSetSync(lAudioHandle, BASSSync.BASS_SYNC_END, 0L, MySyncProc, IntPtr.Zero);

					// enable the buttons
					btnPlay.Enabled = true;

					txtMarkerMix.Text = Utils.FixTimespan(dblOutro, "MMSSFFF");
					txtMarkerStart.Text = Utils.FixTimespan(dblStart, "MMSSFFF");
					// The track bar works in bytes: its maximum is the stream length in bytes, and
					// the timer and Scroll handler both pass byte positions.
					trackBarPlayback.Maximum = Convert.ToInt32(Bass.BASS_ChannelGetLength(lAudioHandle));

					GetWaveForm();
					picWaveform.Enabled = true;


					// The value from GetFileMd5 over the file on disk is shown on the Tools tab.
					txtChecksum.Text = GalmedexTools.GetFileMd5(sFile);
				}
				else
				{
					// The playback handle is 0 here, so the slot-0 stream is closed directly; the
					// message shows the raw error code.
					_fs[0]?.Close();

                    MessageBox.Show($"Unable to create audio file handle: {Bass.BASS_ErrorGetCode()}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					picWaveform.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Registered as the END sync in LoadAudioFile.
		/// </summary>
		public void EndSyncProc(int handle, int channel, int data, IntPtr user)
		{
			// The sync fires on a library thread, so the stop runs on the thread pool, and StopAudio
			// moves itself onto the form's thread.
			ThreadPool.QueueUserWorkItem(StopAudio);  // stop
		}

		/// <summary>
		/// Draws the playback cursor on the picture box's foreground Image, leaving the waveform in
		/// BackgroundImage untouched. A length of 0 or a negative position clears the cursor
		/// instead.
		/// </summary>
		private void DrawWavePosition(long pos, long len)
		{
			Color col = Color.Yellow;
		
			if (picWaveform == null)
			{
				return;
			}
			else
			{
				if (len == 0L || pos < 0L)
				{
					picWaveform.Image = null;
					return;
				}
			}

			Bitmap bmp = null;
			Graphics gr = null;
			Pen pen = null;
			try
			{
				// ReSharper disable once PossibleLossOfFraction
				double xs = Convert.ToDouble(len / Convert.ToDouble(picWaveform.Width));

				// xs is bytes per pixel. With len 800,000 and a width of 400, xs is 2000, so pos
				// 300,000 gives x = 150.
				pen = new Pen(col);

				bmp = new Bitmap(picWaveform.Width, picWaveform.Height);

				pen.Width = 1;

				gr = Graphics.FromImage(bmp);
				gr.Clear(Color.White);

				// draw position
				int x = Convert.ToInt32(Math.Round(Convert.ToDecimal(pos / xs)));
                // A full-height line at x, with small filled triangles at the bottom and top
                // edges.
                gr.DrawLine(pen, x, 0, x, picWaveform.Height - 1);

				// triangle bottom
				var pt1 = new Point(x - 3, picWaveform.Height);
				var pt2 = new Point(x, picWaveform.Height - 3);
				var pt3 = new Point(x + 3, picWaveform.Height);
				// Three segments close the triangle so that Region can fill it.
				var myPath = new GraphicsPath();
				myPath.AddLine(pt1.X, pt1.Y, pt2.X, pt2.Y);
				myPath.AddLine(pt1.X, pt1.Y, pt3.X, pt3.Y);
				myPath.AddLine(pt3.X, pt3.Y, pt2.X, pt2.Y);
				var myRegion = new Region(myPath);

				var myBrush = new SolidBrush(Color.Yellow);

				gr.FillRegion(myBrush, myRegion);

				myRegion.Dispose();
				myBrush.Dispose();
				myPath.Dispose();

				// triangle top
				pt1 = new Point(x - 3, 0);
				pt2 = new Point(x, 3);
				pt3 = new Point(x + 3, 0);
				myPath = new GraphicsPath();
				myPath.AddLine(pt1.X, pt1.Y, pt2.X, pt2.Y);
				myPath.AddLine(pt1.X, pt1.Y, pt3.X, pt3.Y);
				myPath.AddLine(pt3.X, pt3.Y, pt2.X, pt2.Y);
				myRegion = new Region(myPath);

				myBrush = new SolidBrush(Color.Yellow);

				gr.FillRegion(myBrush, myRegion);

				// The white cleared background becomes transparent so the waveform shows through
				// everywhere except the cursor.
				bmp.MakeTransparent(Color.White);


				myRegion.Dispose();
				myBrush.Dispose();
				myPath.Dispose();
			}
            catch
			{
				// On any drawing failure the cursor image is cleared rather than left half-drawn.
				bmp = null; // something bad happened :(
			}
			finally
			{
				pen?.Dispose();

				gr?.Dispose();
			}
			// The new image is assigned before the old one is disposed, so the box never holds a
			// disposed bitmap.
			var oldImage = picWaveform.Image;
			picWaveform.Image = bmp;
			oldImage?.Dispose();
		}

		/// <summary>
		/// Builds WF from a second decode stream over sAudioFilename. A cached .wf file is used
		/// when it exists and loads; otherwise rendering starts and MyWaveFormCallback finishes the
		/// job.
		/// </summary>
		private void GetWaveForm()
		{
			// Uses slot 1, so reading the waveform does not move the playback stream's file
			// position.
			_fs[1] = Encryption.File.OpenFileStream(sAudioFilename);

			if (_fs[1] != null)
			{
				// get the waveform for the modified sample
				lWaveformHandle = Bass.BASS_StreamCreateFileUser(BASSStreamSystem.STREAMFILE_NOBUFFER, BASSFlag.BASS_SAMPLE_FLOAT | BASSFlag.BASS_STREAM_PRESCAN | BASSFlag.BASS_STREAM_DECODE, _myStreamCreateUser, new IntPtr(1));
			}
			else
			{
				return;
            }

			// If no stream could be created, the opened file stream is closed here because no
			// close callback will ever run for it.
			if (lWaveformHandle == 0)
			{
				_fs[1].Close();
				return;
			}
			else
			{
				// FrameResolution 0.01 gives one frame per 10 ms of audio.
				WF = new WaveForm();
				// default values are fine for the rest
				WF.FrameResolution = 0.01f; // 10 ms
				WF.CallbackFrequency = 1000; // get called every second
				WF.ColorLeft2 = Color.Lime;
				WF.ColorLeft = Color.Green;
				WF.ColorRight2 = Color.Lime;
				WF.ColorRight = Color.Green;
				WF.ColorBackground = Color.Black;
				WF.ColorMarker = Color.Red;
				WF.GainFactor = sngLevelRef;
				WF.MarkerLength = 0.5f;
				WF.DrawGradient = true;
				WF.NotifyHandler += MyWaveFormCallback;

				// check if the waveform is already saved
				_waveFormFile = Path.GetFileNameWithoutExtension(sAudioFilename) + ".wf";
				// Only the file name is kept, so the .wf path is relative and resolves against the
				// process's current directory.
				if (File.Exists(_waveFormFile) && WF.WaveFormLoadFromFile(_waveFormFile))
				{
					WF.DrawMarker = Position.Line | Position.Name | Position.NamePositionAlternate;
					WF.DrawVolume = Volume.Solid;
					WF.AddMarker("Start{color=Yellow}", dblStart);
					WF.AddMarker("Mix", dblOutro);
					DrawWave();
					// The waveform came from the cache, so the decode stream is no longer needed
					// and is freed.
					Bass.BASS_StreamFree(lWaveformHandle);
				}
				else
				{
					// generate the waveform
					try
					{
						// Rendering reports progress to MyWaveFormCallback; render errors are
						// logged only and leave the box without a waveform.
						WF.RenderStart(lWaveformHandle, false, true);
					}
					catch (Exception e)
					{
						_logger.Error(e, "Could not get waveform");
					}
				}
			}
		}

		/// <summary>
		/// Called as rendering progresses; only the final call adds the markers, writes the .wf
		/// cache for the next open and draws the result.
		/// </summary>
		private void MyWaveFormCallback(int framesDone, int framesTotal, TimeSpan elapsedTime, bool finished)
		{
			if (finished)
			{
				WF.DrawMarker = Position.Line | Position.Name | Position.NamePositionAlternate;
				WF.AddMarker("Start{color=Yellow}", dblStart);
				WF.AddMarker("Mix", dblOutro);
				WF.WaveFormSaveToFile(_waveFormFile);
				DrawWave();
			}
		}

		/// <summary>
		/// Renders the whole waveform at the picture box's current size, which is why the Resize
		/// handler calls it again.
		/// </summary>
		private void DrawWave()
		{
			if (WF is not null)
			{
				picWaveform.BackgroundImage = WF.CreateBitmap(picWaveform.Width, picWaveform.Height, -1, -1, true);
			}
			else
			{
				picWaveform.BackgroundImage = null;
			}
		}

		/// <summary>
		/// Fills the category drop-down from the database, sorted by name; frmMessageEditor_Shown
		/// calls it before loadSongInfo, so the list is bound when SelectedValue is set.
		/// </summary>
		private void openCategoryCombo()
		{
			string sqlCmd = "SELECT ID, Name FROM message_categories ORDER BY Name ASC";
			comboCategories.Items.Clear();

			using (var conn = Database.DatabaseConnection.GetConnection())
			{
				if (Database.DatabaseConnection.OpenConnection(conn))
				{
					var factory = Database.DatabaseConnection.GetFactory();

					using (var cmd = conn.CreateCommand())
					{
						cmd.CommandText = sqlCmd;

						using (var adapter = factory.CreateDataAdapter())
						{
							if (adapter != null)
							{
								adapter.SelectCommand = cmd;

								using (var ds = new DataSet())
								{
									adapter.Fill(ds);

									comboCategories.DisplayMember = "Name";
									comboCategories.ValueMember = "Id";

									// If the connection cannot be opened, the list is left empty.
									comboCategories.DataSource = ds.Tables[0];
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies the message row into the controls and marker fields, fills the history grid, then
		/// loads the audio. Returns at once if no row exists for MessageId.
		/// </summary>
		private void loadSongInfo()
		{
			MessageMeta = Database.NonMusicItems.Select_Message(MessageId);

			if (MessageMeta == null)
			{
				return;
			}

			txtTitle.Text = MessageMeta.Title;
			// Find_File may return null, which triggers the missing-file message below.
			sAudioFilename = File_Handling.FileLocator.Find_File(MessageMeta.AudioFilename);
			txtAudioFileName.Text = MessageMeta.AudioFilename;
			chkMon.Checked = MessageMeta.Monday;
			chkTue.Checked = MessageMeta.Tuesday;
			chkWeds.Checked = MessageMeta.Wednesday;
			chkThu.Checked = MessageMeta.Thursday;
			chkFri.Checked = MessageMeta.Friday;
			chkSat.Checked = MessageMeta.Saturday;
			chkSun.Checked = MessageMeta.Sunday;
			dblOutro = MessageMeta.CueMarkerMix;
			dblStart = MessageMeta.CueMarkerStart;
			sngLevelRef = (float)MessageMeta.LevelReference;
			// The four-digit format pads values to fit the "0000" masks: a todStart of 930 shows
			// as 0930.
			txtStartTime.Text = Strings.Format(MessageMeta.todStart, "0000");
			txtStartEnd.Text = Strings.Format(MessageMeta.todEnd, "0000");
			txtSeasonalityStart.Text = Strings.Format(MessageMeta.seasonalDateStart, "0000");
			txtSeasonalityEnd.Text = Strings.Format(MessageMeta.seasonalDateEnd, "0000");
			
			// When no date is stored, the picker is disabled and its box unchecked; the
			// CheckedChanged handlers keep the two in step from then on.
			if (MessageMeta.commenceDate.HasValue)
			{
				CommenceDate.Value = (DateTime)MessageMeta.commenceDate;
				chkUseCommence.Checked = true;
			}
			else
			{
				CommenceDate.Enabled = false;
				chkUseCommence.Checked = false;
			}

			if (MessageMeta.expireDate.HasValue)
			{
				expireDate.Value = (DateTime)MessageMeta.expireDate;
				chkUseExpire.Checked = true;
			}
			else
			{
				expireDate.Enabled = false;
				chkUseExpire.Checked = false;
			}
			
			// Matches on the ID column of the bound category table.
			comboCategories.SelectedValue = MessageMeta.fk_message_categories_id;

			// The columns and grouping must exist before FillWithData runs.
			configureHistoryGrid();
			LoadSongHistory();

			// The message is informational only; LoadAudioFile is still called and does nothing
			// with a null path.
			if (sAudioFilename == null)
			{
				ultraMessageBoxManager1.ShowMessageBox(new UltraMessageBoxInfo
				(
					MessageBoxStyle.Default,
					this,
					"Unable to find the audio file " + MessageMeta.AudioFilename,
					"Audio file missing",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1,
					Infragistics.Win.DefaultableBoolean.False
				));
			}

			// dblStart, dblOutro and sngLevelRef are set above and are used here for the marker
			// text and the waveform.
			LoadAudioFile(sAudioFilename);
		}

		/// <summary>
		/// Loads every play of this message with its zone name into the history grid and groups the
		/// rows by zone.
		/// </summary>
		private void LoadSongHistory()
		{

			string sqlCmd = @"SELECT playdate, zones.Name FROM message_history
            		    JOIN Zones ON message_history.fk_zone_id = Zones.id
		                WHERE message_history.fk_message_id = @ID";

			using (var conn = Database.DatabaseConnection.GetConnection())
			{
				if (Database.DatabaseConnection.OpenConnection(conn))
				{
					using (var cmd = conn.CreateCommand())
					{
						cmd.CommandText = sqlCmd;
						Database.DatabaseConnection.AddParameter(cmd, "@ID", MessageId);

						// The query's columns are matched to the grid columns set up in
						// configureHistoryGrid.
						iGridHistory.FillWithData(cmd, true);

						iGridHistory.Group();

					}
				}

			}


		}

		/// <summary>
		/// Adds the two read-only history columns and groups rows by zone name in ascending text
		/// order; only called once per load.
		/// </summary>
		private void configureHistoryGrid()
		{
			var col = iGridHistory.Cols.Add("playDate", "Play Date");

			col.Width = 200;
			col.CellStyle.TypeFlags = EvteRio.Windows.iGridLib.iGCellTypeFlags.NoTextEdit;

			col = iGridHistory.Cols.Add("Name", "Zone Name");

			col.Width = 200;
			col.CellStyle.TypeFlags = EvteRio.Windows.iGridLib.iGCellTypeFlags.NoTextEdit;

			// The group key is the "Name" column added just above.
			var sortSongArtist = iGridHistory.GroupObject.Add("Name");

			sortSongArtist.SortOrder = EvteRio.Windows.iGridLib.iGSortOrder.Ascending;
			sortSongArtist.SortType = EvteRio.Windows.iGridLib.iGSortType.ByText;
			iGridHistory.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.One;
			iGridHistory.ReadOnly = false;

			iGridHistory.DefaultRow.Height = iGridHistory.GetPreferredRowHeight(true, false);
			iGridHistory.RowMode = true;
			iGridHistory.GridLines.Mode = EvteRio.Windows.iGridLib.iGGridLinesMode.None;
			iGridHistory.AutoResizeCols = true;
		}
		/// <summary>
		/// Validates the four time and season boxes, writes every edited field to the messages row
		/// for MessageId, then closes the form.
		/// </summary>
		public void btnSave_Click(object sender, EventArgs e)
		{
			// Each box must parse as a 16-bit integer, so an empty box stops the save; the same
			// texts are converted again for the parameters below.
			if (!short.TryParse(txtStartTime.Text, out _) || !short.TryParse(txtStartEnd.Text, out _)
				|| !short.TryParse(txtSeasonalityStart.Text, out _) || !short.TryParse(txtSeasonalityEnd.Text, out _))
			{
				MessageBox.Show("Please enter a value in each time of day and seasonality box", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			string sqlCmd = @"UPDATE messages SET 
		    Title = @nmTitle,
			AudioFilename = @nmAudioFilename,
			CueMarkerStart = @nmCueMarkerStart,
			CueMarkerMix = @nmCueMarkerMix,
			todStart = @todStart,
			todEnd = @todEnd,
			seasonalDateStart = @seasonalDateStart,
			seasonalDateEnd = @seasonalDateEnd,
			fk_message_categories_id = @fk_nmCatID,
			Monday = @Monday,
			Tuesday = @Tuesday,
			Wednesday = @Wednesday,
			Thursday = @Thursday,
			Friday = @Friday,
			Saturday = @Saturday,
			Sunday = @Sunday,
			CommenceDate = @commenceDate,
			expireDate = @expireDate
		WHERE ID = @id";

			using (var conn = Database.DatabaseConnection.GetConnection())
			{
				if (Database.DatabaseConnection.OpenConnection(conn))
				{
					using (var cmd = conn.CreateCommand())
					{
						cmd.CommandText = sqlCmd;

						Database.DatabaseConnection.AddParameter(cmd, "@id", MessageId);
						Database.DatabaseConnection.AddParameter(cmd, "@nmTitle", txtTitle.Text);
						Database.DatabaseConnection.AddParameter(cmd, "@nmAudioFilename", txtAudioFileName.Text);
						Database.DatabaseConnection.AddParameter(cmd, "@nmCueMarkerStart", dblStart);
						Database.DatabaseConnection.AddParameter(cmd, "@nmCueMarkerMix", dblOutro);
						// Times and season dates are stored as plain numbers, so "0930" is saved
						// as 930.
						Database.DatabaseConnection.AddParameter(cmd, "@todStart", Convert.ToInt16(txtStartTime.Text));
						Database.DatabaseConnection.AddParameter(cmd, "@todEnd", Convert.ToInt16(txtStartEnd.Text));
						Database.DatabaseConnection.AddParameter(cmd, "@seasonalDateStart", Convert.ToInt16(txtSeasonalityStart.Text));
						Database.DatabaseConnection.AddParameter(cmd, "@seasonalDateEnd", Convert.ToInt16(txtSeasonalityEnd.Text));
						Database.DatabaseConnection.AddParameter(cmd, "@fk_nmCatID", comboCategories.SelectedValue);
						Database.DatabaseConnection.AddParameter(cmd, "@Monday", chkMon.Checked);
						Database.DatabaseConnection.AddParameter(cmd, "@Tuesday", chkTue.Checked);
						Database.DatabaseConnection.AddParameter(cmd, "@Wednesday", chkWeds.Checked);
						Database.DatabaseConnection.AddParameter(cmd, "@Thursday", chkThu.Checked);
						Database.DatabaseConnection.AddParameter(cmd, "@Friday", chkFri.Checked);
						Database.DatabaseConnection.AddParameter(cmd, "@Saturday", chkSat.Checked);
						Database.DatabaseConnection.AddParameter(cmd, "@Sunday", chkSun.Checked);
						
						// An unchecked box writes NULL, clearing any stored date.
						if (chkUseCommence.Checked)
						{
							Database.DatabaseConnection.AddParameter(cmd, "@commenceDate", CommenceDate.Value);
						}
						else
						{
							Database.DatabaseConnection.AddParameter(cmd, "@commenceDate", DBNull.Value);
						}

						if (chkUseExpire.Checked)
						{
							Database.DatabaseConnection.AddParameter(cmd, "@expireDate", expireDate.Value);
						}
						else
						{
							Database.DatabaseConnection.AddParameter(cmd, "@expireDate", DBNull.Value);
						}

						// Only SQL errors are caught; they are logged and shown, and the form
						// stays open so the edits are kept.
						try
						{
							cmd.ExecuteNonQuery();
						}
						catch (System.Data.SqlClient.SqlException ex)
						{
							_logger.Error(ex, "Could not save message");
							MessageBox.Show("Could not save message: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
							return;
						}
					}
				}
			}

			// Reached after a successful update, and also when the connection could not be opened,
			// in which case nothing was written.
			Close();
		}

		/// <summary>
		/// Stops playback before freeing the stream so the timer and buttons are reset first, then
		/// saves the window metrics.
		/// </summary>
		public void frmAudioEditor_FormClosed(object sender, FormClosedEventArgs e)
		{
			StopAudio(null);
			Bass.BASS_StreamFree(lAudioHandle);
			FormMetrics.SaveScreenMetrics(this);
		}

		public void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		public void frmAudioEditor_Resize(object sender, EventArgs e)
		{

			if (WF is not null)
			{
				DrawWave();
            }
		}

		/// <summary>
		/// Pauses playback and resets the transport controls. It takes an object so it matches
		/// WaitCallback for ThreadPool and Invoke; param is ignored.
		/// </summary>
		private void StopAudio(object param)
		{
			if (lAudioHandle == 0)
			{
				return;
			}

			// Calls from the sync thread or the thread pool are sent to the form's thread before
			// any control is touched.
			if (InvokeRequired)
			{
				Invoke(new WaitCallback(StopAudio), param);
				return;
			}

			// Pausing in the mixer keeps the channel attached, so Play can start it again after
			// seeking.
			BassMix.BASS_Mixer_ChannelPause(lAudioHandle);
			SetControlPropertyValue(btnPlay, "Enabled", true);
			SetControlPropertyValue(ButtonStop, "Enabled", false);
			SetControlPropertyValue(trackBarPlayback, "Value", 0);
			// Draws the cursor at byte 0, the left edge.
			DrawWavePosition(0L, Convert.ToInt64(Bass.BASS_ChannelGetLength(lAudioHandle)));
			tmrPosition.Enabled = false;
		}

		/// <summary>
		/// Runs every 25 ms while playing and moves the track bar and the cursor to the current
		/// byte position.
		/// </summary>
		public void tmrPosition_Tick(object sender, EventArgs e)
		{
			long currentPos = Bass.BASS_ChannelGetPosition(lAudioHandle);

			// Positions at or past the maximum leave the track bar where it is, since
			// TrackBar.Value throws outside its range.
			if (currentPos < trackBarPlayback.Maximum)
			{
				trackBarPlayback.Value = Convert.ToInt32(currentPos);
			}

			DrawWavePosition(currentPos, Bass.BASS_ChannelGetLength(lAudioHandle));
		}


		/// <summary>
		/// Disables itself first, so each enabling causes one stop.
		/// </summary>
		public void trmFinished_Tick(object sender, EventArgs e)
		{
			trmFinished.Enabled = false;
			StopAudio(null);
		}


		public void chkUseCommence_CheckedChanged_1(object sender, EventArgs e)
		{
			CommenceDate.Enabled = chkUseCommence.Checked;
		}

		public void chkUseExpire_CheckedChanged_1(object sender, EventArgs e)
		{
			expireDate.Enabled = chkUseExpire.Checked;
		}

		/// <summary>
		/// The track bar value is a byte offset, so it seeks the playback stream directly.
		/// </summary>
		public void trackBarPlayback_Scroll_1(object sender, EventArgs e)
		{
			Bass.BASS_ChannelSetPosition(lAudioHandle, trackBarPlayback.Value);
		}

		/// <summary>
		/// Left click sets the start marker and right click the mix marker, at the clicked position
		/// converted from x to bytes by WF and then to seconds.
		/// </summary>
		public void picWaveform_MouseDown1(object sender, MouseEventArgs e)
		{

			if (e.Button == MouseButtons.Right)
			{
				double position = Bass.BASS_ChannelBytes2Seconds(lAudioHandle, WF.GetBytePositionFromX(e.X, picWaveform.Width, 0, -1));

				dblOutro = position;

				txtMarkerMix.Text = Utils.FixTimespan(dblOutro, "MMSSFFF");

				WF.AddMarker("Mix", dblOutro);

				DrawWave();
			}

			if (e.Button == MouseButtons.Left)
			{
				double position = Bass.BASS_ChannelBytes2Seconds(lAudioHandle, WF.GetBytePositionFromX(e.X, picWaveform.Width, 0, -1));

				dblStart = position;

				txtMarkerStart.Text = Utils.FixTimespan(dblStart, "MMSSFFF");

				WF.AddMarker("Start{color=0xFFFB00}", dblStart);

				DrawWave();
			}

		}

		/// <summary>
		/// Loading happens on Shown, not Load, so the window is already visible while the database
		/// and audio work runs.
		/// </summary>
		public void frmMessageEditor_Shown(object sender, EventArgs e)
		{
			FormMetrics.ReturnScreenMetrics(this);
			openCategoryCombo();


			loadSongInfo();

		}
		public void frmMessageEditor_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Always starts from the start marker, whatever the track bar position.
		/// </summary>
		private void btnPlay_Click(object sender, EventArgs e)
		{
			if (lAudioHandle == 0)
			{
				return;
			}

			// dblStart is in seconds and is converted to a byte offset for the seek.
			Bass.BASS_ChannelSetPosition(lAudioHandle, Bass.BASS_ChannelSeconds2Bytes(lAudioHandle, dblStart));

			// start playing
			BassMix.BASS_Mixer_ChannelPlay(lAudioHandle);

			btnPlay.Enabled = false;
			ButtonStop.Enabled = true;
			tmrPosition.Enabled = true;
		}

		/// <summary>
		/// Only works while playing: takes the current playback position as the start marker and
		/// replaces the old marker on the waveform.
		/// </summary>
		private void ButtonSetStart_Click(object sender, EventArgs e)
		{
			if (Bass.BASS_ChannelIsActive(lAudioHandle) != BASSActive.BASS_ACTIVE_PLAYING)
			{
				return;
			}

			double position = Bass.BASS_ChannelBytes2Seconds(lAudioHandle, Bass.BASS_ChannelGetPosition(lAudioHandle));

			dblStart = position;

			txtMarkerStart.Text = Utils.FixTimespan(dblStart, "MMSSFFF");

			WF.RemoveMarker("Start");
			WF.AddMarker("Start{color=0xFFFB00}", dblStart);

			DrawWave();
		}

		/// <summary>
		/// Same as ButtonSetStart_Click, but for the mix marker.
		/// </summary>
		private void ButtonSetMix_Click(object sender, EventArgs e)
		{
			if (Bass.BASS_ChannelIsActive(lAudioHandle) != BASSActive.BASS_ACTIVE_PLAYING)
			{
				return;
			}

			double position = Bass.BASS_ChannelBytes2Seconds(lAudioHandle, Bass.BASS_ChannelGetPosition(lAudioHandle));

			dblOutro = position;

			txtMarkerMix.Text = Utils.FixTimespan(dblOutro, "MMSSFFF");

			WF.RemoveMarker("Mix");
			WF.AddMarker("Mix", dblOutro);

			DrawWave();
		}

		/// <summary>
		/// Needs a waveform; sets both markers from WF's level analysis with the intro and outro dB
		/// thresholds from settings.
		/// </summary>
		private void ButtonAutoSet_Click(object sender, EventArgs e)
		{
			if (WF is null)
				return;

			// Both marker fields are overwritten in place through ref.
			WF.GetCuePoints(ref dblStart, ref dblOutro, Properties.Settings.Default.studioIntroDB, Properties.Settings.Default.studioOutroDB, true);

			txtMarkerStart.Text = Utils.FixTimespan(dblStart, "MMSSFFF");
			txtMarkerMix.Text = Utils.FixTimespan(dblOutro, "MMSSFFF");
			WF.ClearAllMarker();
			WF.AddMarker("Start{color=0xFFFB00}", dblStart);
			WF.AddMarker("Mix", dblOutro);
			DrawWave();
		}

		private void ButtonStop_Click(object sender, EventArgs e)
		{
			StopAudio(null);
		}
	}
}
