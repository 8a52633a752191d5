/*
 * Lets the user edit application-wide settings, per-zone audio output, seasonal mixins, update
 * schedules and message import folders in one tabbed form, with every grid built and filled from
 * this code. frmSettings_Shown fills the dropdown lists, adds the grid columns and loads the data.
 * Selecting a zone in iGridZones then loads that zone's PlayerSettings into mSettings and its
 * mixins into iGridMixins. Application settings go back to Settings.Default only when the form
 * closes, and zone settings only when the save button is pressed. Mixin, schedule and
 * import-folder rows are written to the database on each committed edit, and new rows carry
 * Guid.Empty as their id until that first commit inserts them.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Properties;
using BackgroundMusicSystem.Tools;
using CronExpressionDescriptor;
using CronEspresso.NETCore;
using Microsoft.VisualBasic;
using NLog;
using Quartz;
using EvteRio.Windows.iGridLib;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Vst;
using Un4seen.BassAsio;
using Color = System.Drawing.Color;
using DataSet = System.Data.DataSet;

namespace BackgroundMusicSystem
{
    public partial class frmSettings
    {
        /// <summary>
        /// Errors from database calls, grid filling and VST handling are written to this logger and
        /// not rethrown, so a failed load or write usually leaves the grid as it was with only a
        /// log entry.
        /// </summary>
        private readonly Logger _logger = LogManager.GetLogger("Settings");
        /// <summary>
        /// Holds the output devices for the zone's Audio Endpoint cell. Load_ASIO_Devices and
        /// Load_WASAPI_Devices each clear and refill it, so its items are those of whichever loader
        /// ran last. The constructor subscribes to its selection change.
        /// </summary>
        private iGDropDownList comboDevices = new();
        /// <summary>
        /// Filled next to comboDevices in Load_WASAPI_Devices and used by the Audio Editor Device
        /// row of IGrid1. Its item values are BASS device numbers, which saveSettings stores as an
        /// int.
        /// </summary>
        private iGDropDownList comboWDMDevices = new();
        /// <summary>
        /// Items are keyed by the int value of PlayerSettings.SoundcardType and are added in
        /// frmSettings_Shown. This list feeds the Soundcard Type row of the zone grid.
        /// </summary>
        private iGDropDownList comboSoundcardTypes = new();
        /// <summary>
        /// Item values are bytes 0 and 1, so a choice made here is the same type that
        /// Settings.Default.AudioSystemType holds and that saveSettings converts back with
        /// Convert.ToByte.
        /// </summary>
        private iGDropDownList outputDriver = new();
        /// <summary>
        /// The read-only lists below are filled once, in frmSettings_Shown or in a dedicated
        /// loader. A cell stores the item value, not the text, so each value type must fit the cast
        /// that saveSettings or SaveZoneSettings applies later; for example comboSampleRate holds
        /// doubles because the samplerate cell is cast to double.
        /// </summary>
        private readonly iGDropDownList comboEncryptionMethod = new();
        private readonly iGDropDownList comboChannels = new();
        private readonly iGDropDownList comboFormats = new();
        private readonly iGDropDownList comboSampleRate = new();
        private readonly iGDropDownList comboBitrates = new();
        private readonly iGDropDownList comboOutputType = new();
        private readonly iGDropDownList comboEncodingType = new();
        private readonly iGDropDownList comboEncodingBitrate = new();
        private readonly iGDropDownList comboAGCType = new();
        /// <summary>
        /// Rebuilt by Load_ASIO_Speakers for one device at a time. Each item value is the 0-based
        /// index of the first output channel, which ends up in PlayerSettings.Flags.
        /// </summary>
        private readonly iGDropDownList comboASIOSpeakers = new();
        /// <summary>
        /// Values 0, 1, 2 and 4 are stored in the Include column of updateConfig; SetupUpdateGrid
        /// adds them and no value 3 is offered.
        /// </summary>
        private readonly iGDropDownList comboUpdateOptions = new();
        /// <summary>
        /// Filled by NonMusicItems.MessageCategoriesToGridCombo before the import folders are
        /// loaded, so the Category column can show a text for each stored id.
        /// </summary>
        private readonly iGDropDownList comboMessageCategories = new();
        /// <summary>
        /// Item values are float pan positions -1, 0 and 1, matching PlayerSettings.Panning, which
        /// SaveZoneSettings reads back with Convert.ToSingle.
        /// </summary>
        private readonly iGDropDownList comboLeftRight = new();
        /// <summary>
        /// An int copy of the selected zone's endpoint type. The device handlers compare it with 1,
        /// 2 and 3 to decide whether an ASIO speaker list is shown in the second setting column.
        /// LoadZoneSettingGrid and IGridZoneConfig_AfterCommitEdit update it.
        /// </summary>
        private int CurrentSoundcardType;
        /// <summary>
        /// The settings of the zone currently selected in iGridZones. It stays null until the first
        /// iGridZones_CurRowChanged, and LoadZoneSettingGrid, SaveZoneSettings, AutoConfigDevice
        /// and comboDevices_SelectedItemChanged all read it, so they need a zone to be selected
        /// first.
        /// </summary>
        private PlayerSettings mSettings;
        private Guid LoadedZoneIndex = Guid.Empty;
        /// <summary>
        /// Channel list for the mixin Channel column, ordered by name and with no "Not set" entry,
        /// so an empty channel can only be left by not choosing one.
        /// </summary>
        private readonly iGDropDownList _setDropDown = new();

        public frmSettings()
        {
            // Creates the designer controls; the grids stay empty until frmSettings_Shown adds
            // columns and data.
            InitializeComponent();

            // comboDevices is not a designer component, so its event has to be wired here by hand.
            comboDevices.SelectedItemChanged += comboDevices_SelectedItemChanged;
        }

        /// <summary>
        /// Cleared in frmSettings_Load and set by IGrid1_BeforeCommitEdit and SaveZoneSettings. No
        /// code in this form reads it; it is public so the caller can check it after the dialog
        /// closes.
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// Adds the three routing choices without clearing the list first, so it is meant to run
        /// once, from frmSettings_Shown. The first item, 0, means both sides.
        /// </summary>
        private void LoadLeftRightCombo()
        {
            comboLeftRight.Items.Add(0f, "Left + Right");
            comboLeftRight.Items.Add(-1f, "Left");
            comboLeftRight.Items.Add(1f, "Right");
        }

        /// <summary>
        /// Rebuilds comboChannels with a "Not set" entry keyed Guid.Empty followed by every channel
        /// row. When the connection cannot be opened the method returns with the list left empty.
        /// </summary>
        private void LoadChannelList()
        {
            var ds = new DataSet();
            string sql = "SELECT Id, Name FROM channel";
            comboChannels.Items.Clear();

            using (var cn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cn))
                {
                    var factory = DatabaseConnection.GetFactory();
                    using (var cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = sql;
                        using (var _da = factory.CreateDataAdapter())
                        {
                            if (_da is not null)
                            {
                                _da.SelectCommand = cmd;
                                // Fill creates the first table of the DataSet; the row loop below
                                // reads that table.
                                _ = _da.Fill(ds);
                            }

                            // Added first so that it heads the list and so a zone can point at no
                            // channel with Guid.Empty.
                            comboChannels.Items.Add(Guid.Empty, "Not set");
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // The query returns a column named Id, but DataRow lookups by name
                                // fall back to a case-insensitive match, so row["ID"] still finds
                                // it.
                                foreach (DataRow row in ds.Tables[0].Rows)
                                    comboChannels.Items.Add(row["ID"],
                                        row["Name"].ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists every ASIO device by its 0-based index; a machine with two ASIO drivers gives
        /// items 0 and 1 whose text reads "Device [0] / name" and "Device [1] / name".
        /// </summary>
        private void Load_ASIO_Devices()
        {
            comboDevices.Items.Clear();
            for (int i = 0, loopTo = BassAsio.BASS_ASIO_GetDeviceCount() - 1;
                 i <= loopTo;
                 i++)
            {
                BASS_ASIO_DEVICEINFO info = BassAsio.BASS_ASIO_GetDeviceInfo(i);
                comboDevices.Items.Add(i, string.Format("Device [{0}] / {1}", i,
                        info.name));
            }
        }

        /// <summary>
        /// Fills comboASIOSpeakers with the outputs of one ASIO device. If the device is not the
        /// current one it is initialised for the duration of this call only. When initialisation
        /// fails the list is left empty, and when the device has no outputs nothing is added.
        /// </summary>
        private void Load_ASIO_Speakers(int device, bool mono)
        {
            comboASIOSpeakers.Items.Clear();

            bool initted_asio = false;
            // BASS_ASIO_SetDevice succeeds only for a device that is already initialised, which is
            // the case while a zone is playing through it.
            if (!BassAsio.BASS_ASIO_SetDevice(device))
            {
                if (!BassAsio.BASS_ASIO_Init(device,
                                              BASSASIOInit.BASS_ASIO_THREAD))
                {
                    return;
                }

                initted_asio = true;
            }

            // GetInfo describes the current device and gives the output count used by both loops.
            var info = BassAsio.BASS_ASIO_GetInfo();
            if (info is object)
            {
                if (!mono)
                {
                    // In stereo the outputs are listed in pairs, and the item value is the first
                    // channel of the pair. Example: with 4 outputs the items are 0 "Outputs 1+2"
                    // and 2 "Outputs 3+4". With an odd output count the last output is not listed
                    // in stereo.
                    for (int i = 0, loopTo = info.outputs - 2;
                         i <= loopTo;
                         i += 2)
                    {
                        // Channel names come from the driver; both channels of the pair are shown
                        // in the item text.
                        var info1 = BassAsio.BASS_ASIO_ChannelGetInfo(false, i);
                        var info2 = BassAsio.BASS_ASIO_ChannelGetInfo(false,
                            i + 1);
                        comboASIOSpeakers.Items.Add(i,
                            string.Format("Outputs {0}+{1} ({2}/{3})", i + 1,
                                i + 2, info1.name, info2.name));
                    }
                }
                else
                {
                    // Labels count from 1 while item values stay 0-based: a device with 2 outputs
                    // gives 0 "Output 1" and 1 "Output 2".
                    int chan = 1;
                    for (int i = 0, loopTo1 = info.outputs - 1;
                         i <= loopTo1;
                         i++)
                    {
                        var info1 = BassAsio.BASS_ASIO_ChannelGetInfo(false, i);
                        comboASIOSpeakers.Items.Add(i,
                            string.Format("Output {0} ({1})", chan, info1.name));
                        chan++;
                    }
                }
            }

            // Only frees what this method initialised, so a device already open for playback is
            // left running.
            if (initted_asio)
                _ = BassAsio.BASS_ASIO_Free();
        }

        /// <summary>
        /// Adds each enabled output device to both comboDevices and comboWDMDevices. BASS numbers
        /// real devices from 1 upward because device 0 is its no-sound device, and GetDeviceInfo
        /// returns false once the index is past the last device, so the final pass, where i equals
        /// the count, adds nothing.
        /// </summary>
        private void Load_WASAPI_Devices()
        {
            var info = new BASS_DEVICEINFO();
            comboDevices.Items.Clear();
            for (int i = 1, loopTo = Bass.BASS_GetDeviceCount();
                 i <= loopTo;
                 i++)
            {
                _ = Bass.BASS_SetDevice(i);
                // Input devices and disabled devices are skipped, so the item values can have
                // gaps, for example 1, 2 and 4.
                if (Bass.BASS_GetDeviceInfo(i, info) && info.type != BASSDeviceInfo.BASS_DEVICE_INPUT && info.IsEnabled)
                {
                    comboDevices.Items.Add(i,
                        string.Format("Device [{0}] / {1}", i, info.name));
                    comboWDMDevices.Items.Add(i,
                        string.Format("Device [{0}] / {1}", i, info.name));
                }
            }
        }

        /// <summary>
        /// The category list is filled before the grid rows so the Category cells can show names
        /// for the stored category ids.
        /// </summary>
        private void LoadImportGrid()
        {
            NonMusicItems.MessageCategoriesToGridCombo(comboMessageCategories);
            NonMusicItems.ImportFoldersToGrid(IGridImportFolders);
        }

        /// <summary>
        /// Fills IGridUpdateSchedule from updateConfig. IGridUpdateSchedule_FillWithDataRowAdded
        /// runs for each loaded row and fills its English text and colour. Errors are logged and
        /// the grid keeps whatever was loaded before the failure.
        /// </summary>
        private void LoadUpdateGrid()
        {
            using (var cn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cn))
                {
                    using (var cmd = cn.CreateCommand())
                    {
                        cmd.CommandText =
                            "SELECT * FROM updateConfig ORDER BY Name ASC";
                        try
                        {
                            _ = IGridUpdateSchedule.FillWithData(cmd, true);
                            // The query already orders by name; Sort applies the grid's own sort
                            // settings on top of that.
                            IGridUpdateSchedule.Sort();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the import folder columns. Their keys are the ones that the toolbar and commit
        /// handlers use to find cells, so a renamed key breaks those lookups.
        /// </summary>
        private void SetupImportGrid()
        {
            // The assignment sets Visible to false; the id holds the import_folders key and is
            // never shown.
            _ = IGridImportFolders.Cols.Add("id", "id").Visible = false;
            var _with5 = IGridImportFolders.Cols.Add("FolderPath", "Path");
            _with5.CellStyle.Type = iGCellType.Text;
            // The ellipsis button opens the folder browser through
            // IGridImportFolders_CellEllipsisButtonClick.
            _with5.CellStyle.TypeFlags = iGCellTypeFlags.HasEllipsisButton;
            var col = IGridImportFolders.Cols.Add("fk_message_categories_id",
                "Category");
            col.CellStyle.Type = iGCellType.Text;
            col.CellStyle.DropDownControl = comboMessageCategories;
            IGridImportFolders.RowMode = true;
            // Runs after the columns exist so that a saved layout can be applied to them;
            // frmSettings_FormClosing saves it again.
            GridLayout.Load_Grid_Settings(IGridImportFolders);
        }

        /// <summary>
        /// Adds the columns of the update schedule grid. Keys name, Expression, English and Include
        /// are read by the commit handlers and the context menu handlers, and the Expression column
        /// is the third one added, index 2, which IGridUpdateSchedule_MouseUp checks for.
        /// </summary>
        private void SetupUpdateGrid()
        {
            // Dropdowns
            _ = comboUpdateOptions.Items.Add(0, "Everything");
            _ = comboUpdateOptions.Items.Add(1, "Music Only");
            _ = comboUpdateOptions.Items.Add(2, "Commercials Only");
            _ = comboUpdateOptions.Items.Add(4, "Time Schedule Only");

            // Columns
            _ = IGridUpdateSchedule.Cols.Add("id", "id").Visible = false;
            _ = IGridUpdateSchedule.Cols.Add("name", "Name").CellStyle.Type =
                iGCellType.Text;
            _ = IGridUpdateSchedule.Cols.Add("Expression",
                "Schedule Expression")
                .CellStyle.Type = iGCellType.Text;
            // Filled from the expression by ExpressionDescriptor and not written to the database.
            _ = IGridUpdateSchedule.Cols.Add("English", "English");
            var col = IGridUpdateSchedule.Cols.Add("Include", "Include");
            col.CellStyle.DropDownControl = comboUpdateOptions;

            GridLayout.Load_Grid_Settings(IGridUpdateSchedule);
        }

        /// <summary>
        /// Configures the iGrid with some basic layout
        /// </summary>
        private void setupSettingsGrid()
        {
            // Builds the three columns of the application settings grid in the order Option,
            // Setting, Group. LoadSettings addresses cells by index 0, 1 and 2, so that order must
            // be kept.
            _logger.Info("Loading settings grid");

            // Set theme, general settings
            IGrid1.Appearance = iGControlPaintAppearance.StyleOffice2007;
            IGrid1.UseXPStyles = false;
            IGrid1.ScrollBarSettings.Appearance = iGControlPaintAppearance.StyleOffice2007;
            IGrid1.FocusRect = false;

            // Setup preferred columns
            var _with1 = IGrid1.Cols.Add("Option", "Option");
            _with1.IncludeInSelect = false;
            _with1.Width = 150;
            // Option holds fixed labels, so text editing is turned off and only the Setting column
            // is edited.
            _with1.CellStyle.TypeFlags = iGCellTypeFlags.NoTextEdit;
            IGrid1.Cols.Add("Setting", "Setting").Width = 250;
            _ = IGrid1.Cols.Add("Group", "Group").Visible = false;

            IGrid1.SelectionMode = iGSelectionMode.One;
            IGrid1.ReadOnly = false;
            // The row height is taken from the grid's preferred height before any rows exist, so
            // every row added by LoadSettings gets it.
            IGrid1.DefaultRow.Height = IGrid1.GetPreferredRowHeight(true, false);
            IGrid1.RowMode = true;
            IGrid1.GridLines.Mode = iGGridLinesMode.None;

            // Grouping
            IGrid1.GroupObject.Add("Group");

            GridLayout.Load_Grid_Settings(IGrid1);
        }

        /// <summary>
        /// Configures the iGrid with some basic layout
        /// </summary>
        private void setupZoneGrid()
        {
            // Set theme, general settings
            IGridZoneConfig.Appearance = iGControlPaintAppearance.StyleOffice2007;
            IGridZoneConfig.UseXPStyles = false;
            IGridZoneConfig.ScrollBarSettings.Appearance = iGControlPaintAppearance.StyleOffice2007;
            IGridZoneConfig.FocusRect = false;

            // Setup preferred columns
            var _with2 = IGridZoneConfig.Cols.Add("Option", "Option");
            _with2.IncludeInSelect = false;
            _with2.Width = 150;
            _with2.CellStyle.TypeFlags = iGCellTypeFlags.NoTextEdit;
            IGridZoneConfig.Cols.Add("Setting", "Setting").Width = 250;
            IGridZoneConfig.Cols.Add("Setting2", "Setting2").Width = 250;
            _ = IGridZoneConfig.Cols.Add("Group", "Group").Visible = false;

            // Grouping
            IGridZoneConfig.GroupObject.Add("Group");

            IGridZoneConfig.SelectionMode = iGSelectionMode.One;
            IGridZoneConfig.ReadOnly = false;
            IGridZoneConfig.DefaultRow.Height = IGridZoneConfig.GetPreferredRowHeight(true, false);
            IGridZoneConfig.RowMode = true;
            IGridZoneConfig.GridLines.Mode = iGGridLinesMode.None;

            GridLayout.Load_Grid_Settings(IGridZoneConfig);
        }

        /// <summary>
        /// Copies each IGrid1 setting into Settings.Default by row key and column 1, then saves.
        /// The direct casts require each cell to still hold the boxed type LoadSettings put there,
        /// for example a double in fadeoutonstopseconds; any other boxed type throws
        /// InvalidCastException and nothing is saved.
        /// </summary>
        private void saveSettings()
        {
            _logger.Info("Saving settings");

            // Save output audio driver
            Settings.Default.AudioSystemType = Convert.ToByte(IGrid1.Cells["audiosystem", 1].Value);
            Settings.Default.EncryptionType =
                Convert.ToByte(IGrid1.Cells["encryption_method", 1].Value);
            Settings.Default.FadeOutOnStopCommand = (bool)IGrid1.Cells["fadeoutonstop", 1].Value;
            Settings.Default.FadeOutOnStopSeconds = (double)IGrid1.Cells["fadeoutonstopseconds", 1].Value;
            Settings.Default.FadeOutOnMixSeconds = (double)IGrid1.Cells["fadeoutonmix", 1].Value;
            Settings.Default.AudioEditorDevice = (int)IGrid1.Cells["device", 1].Value;
            Settings.Default.updateBaseDirectory = (string)IGrid1.Cells["audiodirectory", 1].Value;
            Settings.Default.studioIntroDB = (double)IGrid1.Cells["intro", 1].Value;
            Settings.Default.studioOutroDB = (double)IGrid1.Cells["outro", 1].Value;
            Settings.Default.Override_Player_Offset = (double)IGrid1.Cells["override_db", 1].Value;
            // Guid.Parse throws a FormatException on text that is not a GUID, which stops the
            // remaining settings from being copied.
            Settings.Default.EndPointCode =
                Guid.Parse(Convert.ToString(IGrid1.Cells["apikey", 1].Value));
            // The secret is kept encrypted in the settings; LoadSettings decrypts it only for
            // display in a password cell.
            Settings.Default.SecretKey =
                Encrypt.EncryptData(Convert.ToString(IGrid1.Cells["secretkey", 1].Value));
            Settings.Default.EngineSampleRate = (double)IGrid1.Cells["samplerate", 1].Value;
            Settings.Default.EndPointAddress = (string)IGrid1.Cells["apiendpoint", 1].Value;
            Settings.Default.ProxyHost = (string)IGrid1.Cells["proxyserver", 1].Value;
            Settings.Default.ProxyUsername = (string)IGrid1.Cells["proxyusername", 1].Value;
            Settings.Default.ProxyPassword =
                Encrypt.EncryptData(Convert.ToString(IGrid1.Cells["proxypassword", 1].Value));
            Settings.Default.ProxyPort = (int)IGrid1.Cells["proxyport", 1].Value;
            Settings.Default.QueueServer = (string)IGrid1.Cells["messagequeue", 1].Value;
            Settings.Default.Database_Connection_String = (string)IGrid1.Cells["connectionstring", 1].Value;
            Settings.Default.AsyncFileReading = (bool)IGrid1.Cells["asyncreading", 1].Value;
            Settings.Default.FileAsyncBufferLength = (int)IGrid1.Cells["asyncbufferlength", 1].Value;
            Settings.Default.Buffer_Audio_To_Memory = (bool)IGrid1.Cells["memorybuffer", 1].Value;
            Settings.Default.Compressor_Attack = (float)IGrid1.Cells["compressor_attack", 1].Value;
            Settings.Default.Compressor_Release = (float)IGrid1.Cells["compressor_release", 1].Value;
            Settings.Default.Compressor_Ratio = (float)IGrid1.Cells["compressor_ratio", 1].Value;
            Settings.Default.Compressor_Gain = (float)IGrid1.Cells["compressor_gain", 1].Value;
            // The standby row exists only when the failover flag is set, so this check has to
            // match the one in LoadSettings or the cell lookup fails.
            if (global::BackgroundMusicSystem.License.LicenseSystem.Get_Failover_Flag())
                Settings.Default.Standby_Connection_String = (string)IGrid1.Cells["standbyconnectionstring", 1].Value;

            Settings.Default.Save();
        }

        /// <summary>
        /// Saves the configured zone settings, updates the UI and flags the configuration as dirty in order to re-broadcast the zone configuration
        /// </summary>
        private void SaveZoneSettings()
        {
            mSettings.Endpoint_Device = Convert.ToInt32(IGridZoneConfig.Cells["0", 1].Value);
            // Column 2 of the device row holds the ASIO speaker choice, the first output channel
            // index, which is stored as Flags.
            mSettings.Flags = Convert.ToInt32(IGridZoneConfig.Cells["0", 2].Value);
            mSettings.Mono = Convert.ToBoolean(IGridZoneConfig.Cells["1", 1].Value);
            mSettings.Panning = Convert.ToSingle(IGridZoneConfig.Cells["2", 1].Value);
            // The cell holds the enum value loaded by LoadZoneSettingGrid or an item value chosen
            // from comboAGCType, and is unboxed straight to the enum.
            mSettings.AGC_Aggression = (PlayerSettings.AGC_Agression)IGridZoneConfig.Cells["3", 1].Value;
            mSettings.Music_TargetDB = Convert.ToSingle(IGridZoneConfig.Cells["4", 1].Value);
            mSettings.Name = Convert.ToString(IGridZoneConfig.Cells["5", 1].Value);
            // Row key "11" is the Soundcard Type row, which sits at row index 6; keys and indexes
            // differ from that row on.
            mSettings.Endpoint_Type = (PlayerSettings.SoundcardType)IGridZoneConfig.Cells["11", 1].Value;
            mSettings.Synchronise_Schedule = Convert.ToBoolean(IGridZoneConfig.Cells["12", 1].Value);
            mSettings.VST_File = Convert.ToString(IGridZoneConfig.Cells["vst_file", 1].Value);
            mSettings.VST_Config = Convert.ToString(IGridZoneConfig.Cells["vst_config", 1].Value);

            // The zone is saved before AutoConfigDevice, so the cascade reads the values just
            // stored and may save this zone a second time.
            Zones.Save_Zone_Settings(mSettings);
            // Auto set device numbers
            AutoConfigDevice();

            // Flag the config as being dirty
            IsDirty = true;
        }

        /// <summary>
        /// Rebuilds the zone settings grid as ten fixed rows from mSettings. Each row gets a string
        /// key that SaveZoneSettings looks up, and from row 6 on the keys ("11", "12", "vst_file",
        /// "vst_config") no longer match the row index.
        /// </summary>
        private void LoadZoneSettingGrid()
        {
            IGridZoneConfig.Rows.Clear();
            // Setting Count after Clear creates ten empty rows that the steps below fill by index.
            IGridZoneConfig.Rows.Count = 10;

            // Row 0: Device
            IGridZoneConfig.Rows[0].Key = "0";
            IGridZoneConfig.Cells[0, 1].DropDownControl = comboDevices;
            IGridZoneConfig.Cells[0, 0].Value = "Audio Endpoint";
            // Kept in step with the zone's type so that the device and speaker handlers know which
            // list applies.
            CurrentSoundcardType = (int)mSettings.Endpoint_Type;
            // Only the ASIO and WASAPI types load a device list here; for any other type
            // comboDevices keeps the items of the last loader.
            switch (mSettings.Endpoint_Type)
            {
                case var @case when @case == PlayerSettings.SoundcardType.ASIO:
                    {
                        // See ASIO devices
                        Load_ASIO_Devices();

                        // Set output speakers to an initial value
                        Load_ASIO_Speakers(mSettings.Endpoint_Device,
                            mSettings.Mono);
                        // The speaker dropdown goes into column 2 of the device row; its ellipsis
                        // button opens the ASIO control panel in
                        // IGridZoneConfig_CellEllipsisButtonClick.
                        IGridZoneConfig.Cells[0, 2].DropDownControl = comboASIOSpeakers;
                        IGridZoneConfig.Cells[0, 2].Value = mSettings.Flags;
                        IGridZoneConfig.Cells[0, 2].TypeFlags = iGCellTypeFlags.HasEllipsisButton;
                        break;
                    }

                case var case1 when case1 == PlayerSettings.SoundcardType.WASAPI:
                    {
                        Load_WASAPI_Devices();
                        // WASAPI has no speaker selection, so the second column is cleared of its
                        // dropdown and button.
                        IGridZoneConfig.Cells[0, 2].DropDownControl = null;
                        IGridZoneConfig.Cells[0, 2].TypeFlags = iGCellTypeFlags.NotSet;
                        break;
                    }
            }

            // Set after the device list is loaded so the dropdown can show the text of the
            // matching device.
            IGridZoneConfig.Cells[0, 1].Value = mSettings.Endpoint_Device;
            IGridZoneConfig.Cells[0, "Group"].Value = "Audio Output";

            // Row 1: Mono
            IGridZoneConfig.Rows[1].Key = "1";
            IGridZoneConfig.Cells[1, 0].Value = "Mono";
            IGridZoneConfig.Cells[1, 1].Type = iGCellType.Check;
            // SingleClickEdit lets one click toggle the check box.
            IGridZoneConfig.Cells[1, 1].SingleClickEdit = iGBool.True;
            IGridZoneConfig.Cells[1, 1].Value = mSettings.Mono;
            IGridZoneConfig.Cells[1, "Group"].Value = "Audio Output";

            // Row 2: Audio output routing
            IGridZoneConfig.Rows[2].Key = "2";
            IGridZoneConfig.Cells[2, 0].Value = "Output Routing";
            IGridZoneConfig.Cells[2, 1].DropDownControl = comboLeftRight;
            // The float pan value matches one of the comboLeftRight item values, so the cell shows
            // its routing text.
            IGridZoneConfig.Cells[2, 1].Value = mSettings.Panning;
            IGridZoneConfig.Cells[2, "Group"].Value = "Audio Output";

            // Row 3: AGC Agression
            IGridZoneConfig.Rows[3].Key = "3";
            IGridZoneConfig.Cells[3, 0].Value = "AGC Agression";
            IGridZoneConfig.Cells[3, 1].DropDownControl = comboAGCType;
            IGridZoneConfig.Cells[3, 1].Value = mSettings.AGC_Aggression;
            IGridZoneConfig.Cells[3, "Group"].Value = "Audio Processing";

            // Row 4: FileThreshold_Music
            IGridZoneConfig.Rows[4].Key = "4";
            IGridZoneConfig.Cells[4, 0].Value = "Target music dBv";
            // Shows the target level with one decimal place, for example -18 as "-18.0".
            IGridZoneConfig.Cells[4, 1].FormatString = "{0:0.0}";
            IGridZoneConfig.Cells[4, 1].Value = mSettings.Music_TargetDB;
            IGridZoneConfig.Cells[4, "Group"].Value = "Audio Processing";

            // Row 5: Zone title
            IGridZoneConfig.Rows[5].Key = "5";
            IGridZoneConfig.Cells[5, 0].Value = "Zone title";
            IGridZoneConfig.Cells[5, 1].Type = iGCellType.Text;
            IGridZoneConfig.Cells[5, 1].TypeFlags = iGCellTypeFlags.NotSet;
            IGridZoneConfig.Cells[5, 1].Value = mSettings.Name;
            IGridZoneConfig.Cells[5, "Group"].Value = "Zone config";

            // Row 6: Soundcard type
            IGridZoneConfig.Rows[6].Key = "11";
            IGridZoneConfig.Cells[6, 0].Value = "Soundcard Type";
            IGridZoneConfig.Cells[6, 1].DropDownControl = comboSoundcardTypes;
            // The cell holds the enum; the dropdown items are its int values.
            IGridZoneConfig.Cells[6, 1].Value = mSettings.Endpoint_Type;
            IGridZoneConfig.Cells[6, "Group"].Value = "Audio Output";

            // Row 7: Synchronise Schedule
            IGridZoneConfig.Rows[7].Key = "12";
            IGridZoneConfig.Cells[7, 0].Value = "Synchronise Schedule";
            IGridZoneConfig.Cells[7, 1].Type = iGCellType.Check;
            IGridZoneConfig.Cells[7, 1].Value = mSettings.Synchronise_Schedule;
            IGridZoneConfig.Cells[7, "Group"].Value = "General";

            // Row 8: VST File
            IGridZoneConfig.Rows[8].Key = "vst_file";
            IGridZoneConfig.Cells[8, 0].Value = "VST File";
            IGridZoneConfig.Cells[8, 1].Type = iGCellType.Text;
            IGridZoneConfig.Cells[8, 1].Value = mSettings.VST_File;
            // The ellipsis button lets the user browse for the effect DLL.
            IGridZoneConfig.Cells[8, 1].TypeFlags = iGCellTypeFlags.HasEllipsisButton;
            IGridZoneConfig.Cells[8, "Group"].Value = "External Effect";

            // Row 9: VST Config
            IGridZoneConfig.Rows[9].Key = "vst_config";
            // Both setting columns of this row get an ellipsis button; the ellipsis handler tells
            // them apart by column index, one browsing for a config file and the other opening the
            // VST editor.
            IGridZoneConfig.Cells[9, 2].TypeFlags = iGCellTypeFlags.HasEllipsisButton;
            IGridZoneConfig.Cells[9, 1].TypeFlags = iGCellTypeFlags.HasEllipsisButton;
            IGridZoneConfig.Cells[9, 0].Value = "VST Config File";
            IGridZoneConfig.Cells[9, 1].Type = iGCellType.Text;
            IGridZoneConfig.Cells[9, 1].Value = mSettings.VST_Config;
            IGridZoneConfig.Cells[9, "Group"].Value = "External Effect";
            // Grouping runs after every row has its Group value.
            IGridZoneConfig.Group();
        }

        /// <summary>
        /// Loads saved settigs into the grid
        /// </summary>
        private void LoadSettings()
        {
            _logger.Info("Loading settings");

            // Row 0: Output Audio driver
            var row0 = IGrid1.Rows.Add();
            row0.Key = "audiosystem";
            row0.Cells[0].Value = "Audio System Preferred";
            row0.Cells[1].Type = iGCellType.Text;
            row0.Cells[1].DropDownControl = outputDriver;
            // AudioSystemType is a byte, matching the byte item values of outputDriver.
            row0.Cells[1].Value = Settings.Default.AudioSystemType;
            // Column 2 is the hidden Group column; later rows set the same cell through the
            // "Group" key.
            row0.Cells[2].Value = "Devices";

            // row 1: fade on stop
            var row1 = IGrid1.Rows.Add();
            row1.Key = "fadeoutonstop";
            row1.Cells[0].Value = "Fade on zone stop";
            row1.Cells[1].Type = iGCellType.Check;
            row1.Cells[1].DropDownControl = null;
            row1.Cells[1].Value = Settings.Default.FadeOutOnStopCommand;
            row1.Cells[2].Value = "Devices";

            // row 2: fade on stop seconds
            var row2 = IGrid1.Rows.Add();
            row2.Key = "fadeoutonstopseconds";
            row2.Cells[0].Value = "Fade on zone stop - fade seconds";
            row2.Cells[1].Type = iGCellType.Text;
            // Format "{0:00.0}" pads to two integer digits, so 3 is shown as "03.0".
            row2.Cells[1].FormatString = "{0:00.0}";
            row2.Cells[1].DropDownControl = null;
            row2.Cells[1].Value = Settings.Default.FadeOutOnStopSeconds;
            row2.Cells[2].Value = "Devices";

            // Row 3: WAVFile BASSDevice
            var row3 = IGrid1.Rows.Add();
            row3.Key = "device";
            row3.Cells[0].Value = "Audio Editor Device";
            row3.Cells[1].Type = iGCellType.Text;
            row3.Cells[1].DropDownControl = comboWDMDevices;
            // The stored int is a BASS device number, matching the item values of comboWDMDevices.
            row3.Cells[1].Value = Settings.Default.AudioEditorDevice;
            row3.Cells[2].Value = "Devices";

            // Row 4: Audio Collection Directory
            var row4 = IGrid1.Rows.Add();
            row4.Key = "audiodirectory";
            row4.Cells[0].Value = "Default audio directory";
            row4.Cells[1].Type = iGCellType.Text;
            row4.Cells[1].DropDownControl = null;
            row4.Cells[1].Type = iGCellType.Text;
            row4.Cells[1].TypeFlags = iGCellTypeFlags.HasEllipsisButton;
            row4.Cells[1].Value = Settings.Default.updateBaseDirectory;
            row4.Cells["Group"].Value = "Locations";

            // Row 5: Intro dB detection
            var row5 = IGrid1.Rows.Add();
            row5.Key = "intro";
            row5.Cells[0].Value = "Intro dB detection";
            row5.Cells[1].FormatString = "{0:00.0}";
            row5.Cells[1].Type = iGCellType.Text;
            row5.Cells[1].DropDownControl = null;
            row5.Cells[1].Value = Settings.Default.studioIntroDB;
            row5.Cells["Group"].Value = "Levels";

            // Row 6: Outro dB detection
            var row6 = IGrid1.Rows.Add();
            row6.Key = "outro";
            row6.Cells[0].Value = "Outro dB detection";
            row6.Cells[1].FormatString = "{0:00.0}";
            row6.Cells[1].Type = iGCellType.Text;
            row6.Cells[1].DropDownControl = null;
            row6.Cells[1].Value = Settings.Default.studioOutroDB;
            row6.Cells["Group"].Value = "Levels";

            // Row 7: API Key
            var row7 = IGrid1.Rows.Add();
            row7.Key = "apikey";
            row7.Cells[0].Value = "API Key";
            // The GUID is shown as text; saveSettings parses it back with Guid.Parse.
            row7.Cells[1].Value = Settings.Default.EndPointCode.ToString();
            row7.Cells[1].Type = iGCellType.Text;
            row7.Cells["Group"].Value = "Updating";

            // Row 8: API Secret Key
            var row8 = IGrid1.Rows.Add();
            row8.Key = "secretkey";
            row8.Cells[0].Value = "API Secret Key";
            row8.Cells[1].Value = Encrypt.DecryptString(Settings.Default.SecretKey);
            row8.Cells[1].Type = iGCellType.Text;
            // The password flag masks the decrypted secret on screen.
            row8.Cells[1].TypeFlags = iGCellTypeFlags.Password;
            row8.Cells["Group"].Value = "Updating";

            // Row 9: MLM Server Address
            var row9 = IGrid1.Rows.Add();
            row9.Key = "apiendpoint";
            row9.Cells[0].Value = "MLM Server Address";
            row9.Cells[1].Value = Settings.Default.EndPointAddress;
            row9.Cells[1].Type = iGCellType.Text;
            row9.Cells["Group"].Value = "Updating";

            // Row 10: Proxy server
            var row10 = IGrid1.Rows.Add();
            row10.Key = "proxyserver";
            row10.Cells[0].Value = "Proxy Server";
            row10.Cells[1].Value = Settings.Default.ProxyHost;
            row10.Cells[1].Type = iGCellType.Text;
            row10.Cells["Group"].Value = "Updating";

            // Row 11: Proxy username
            var row11 = IGrid1.Rows.Add();
            row11.Key = "proxyusername";
            row11.Cells[0].Value = "Proxy Username";
            row11.Cells[1].Value = Settings.Default.ProxyUsername;
            row11.Cells[1].Type = iGCellType.Text;
            row11.Cells["Group"].Value = "Updating";

            // Row 12: Proxy password
            var row12 = IGrid1.Rows.Add();
            row12.Key = "proxypassword";
            row12.Cells[0].Value = "Proxy Password";
            row12.Cells[1].Value = Encrypt.DecryptString(Settings.Default.ProxyPassword);
            row12.Cells[1].Type = iGCellType.Text;
            row12.Cells[1].TypeFlags = iGCellTypeFlags.Password;
            row12.Cells["Group"].Value = "Updating";

            // Row 13: Proxy port
            var row13 = IGrid1.Rows.Add();
            row13.Key = "proxyport";
            row13.Cells[0].Value = "Proxy Port";
            row13.Cells[1].Value = Settings.Default.ProxyPort;
            row13.Cells[1].Type = iGCellType.Text;
            row13.Cells["Group"].Value = "Updating";

            // Row 14: Sample Rate
            var row14 = IGrid1.Rows.Add();
            row14.Key = "samplerate";
            row14.Cells[0].Value = "System Samplerate";
            row14.Cells[1].DropDownControl = comboSampleRate;
            // A double, matching the double item values of comboSampleRate and the cast in
            // saveSettings.
            row14.Cells[1].Value = Settings.Default.EngineSampleRate;
            row14.Cells["Group"].Value = "Devices";

            // Row 15: Asynchronous reading
            var row15 = IGrid1.Rows.Add();
            row15.Key = "asyncreading";
            row15.Cells[0].Value = "Async File Reading";
            row15.Cells[1].Type = iGCellType.Check;
            row15.Cells[1].Value = Settings.Default.AsyncFileReading;
            row15.Cells["Group"].Value = "Devices";

            // Row 16: Queue Server
            var row16 = IGrid1.Rows.Add();
            row16.Key = "messagequeue";
            row16.Cells[0].Value = "Message Queue Server";
            row16.Cells[1].Value = Settings.Default.QueueServer;
            row16.Cells["Group"].Value = "Queue Server";

            // Row 17: Encryption method
            var row17 = IGrid1.Rows.Add();
            row17.Key = "encryption_method";
            row17.Cells[0].Value = "Encryption Method";
            row17.Cells[1].Type = iGCellType.Text;
            row17.Cells[1].DropDownControl = comboEncryptionMethod;
            // A byte, matching the byte values 0 and 1 of comboEncryptionMethod.
            row17.Cells[1].Value = Settings.Default.EncryptionType;
            row17.Cells["Group"].Value = "Updating";

            // Row 18: Override Player Offset
            var row18 = IGrid1.Rows.Add();
            row18.Key = "override_db";
            row18.Cells[0].Value = "Override dB adjustment";
            row18.Cells[1].FormatString = "{0:00.0}";
            row18.Cells[1].Type = iGCellType.Text;
            row18.Cells[1].DropDownControl = null;
            row18.Cells[1].Value = Settings.Default.Override_Player_Offset;
            row18.Cells["Group"].Value = "Levels";

            // Row 19: Database connection string
            var row19 = IGrid1.Rows.Add();
            row19.Key = "connectionstring";
            row19.Cells["Option"].Value = "Primary Database Connection String";
            // The ellipsis opens the connection string dialog through IGrid1_EllipsisButtonClick.
            row19.Cells["Setting"].TypeFlags = iGCellTypeFlags.HasEllipsisButton;
            row19.Cells["Setting"].Value = Settings.Default.Database_Connection_String;
            row19.Cells["Group"].Value = "Database";

            // If the current instance has failovers enabled, show to user standby database
            if (global::BackgroundMusicSystem.License.LicenseSystem.Get_Failover_Flag())
            {
                // Added only in this branch, so the row count and every later row index depend on
                // the failover flag; lookups by key are not affected.
                var row20 = IGrid1.Rows.Add();
                row20.Key = "standbyconnectionstring";
                row20.Cells["Option"].Value = "Standby Database Connection String";
                row20.Cells["Setting"].TypeFlags = iGCellTypeFlags.HasEllipsisButton;
                row20.Cells["Setting"].Value = Settings.Default.Standby_Connection_String;
                row20.Cells["Group"].Value = "Database";
            }

            // Async buffer length
            var row21 = IGrid1.Rows.Add();
            row21.Key = "asyncbufferlength";
            row21.Cells["Option"].Value = "Async buffer length";
            row21.Cells["Setting"].TypeFlags = iGCellTypeFlags.NotSet;
            // "{0:g}" shows the int without padding or separators.
            row21.Cells["Setting"].FormatString = "{0:g}";
            row21.Cells["Setting"].Value = Settings.Default.FileAsyncBufferLength;
            row21.Cells["Group"].Value = "Devices";

            // Buffering config from RAM or HDD
            var row22 = IGrid1.Rows.Add();
            row22.Key = "memorybuffer";
            row22.Cells["Option"].Value = "Use memory buffer";
            row22.Cells["Setting"].Type = iGCellType.Check;
            row22.Cells["Setting"].DropDownControl = null;
            // Check cells hold a bool, which saveSettings casts back directly.
            row22.Cells["Setting"].Value = Settings.Default.Buffer_Audio_To_Memory;
            row22.Cells["Group"].Value = "Devices";

            // row 23: Silence fade on mix dB
            var row23 = IGrid1.Rows.Add();
            row23.Key = "fadeoutonmix";
            row23.Cells[0].Value = "Fade on zone mix seconds";
            row23.Cells[1].Type = iGCellType.Text;
            row23.Cells[1].FormatString = "{0:00.0}";
            row23.Cells[1].DropDownControl = null;
            row23.Cells[1].Value = Settings.Default.FadeOutOnMixSeconds;
            row23.Cells[2].Value = "Devices";

            // Compressor settings
            var row24 = IGrid1.Rows.Add();
            row24.Key = "compressor_attack";
            row24.Cells[0].Value = "Compressor Attack (ms)";
            row24.Cells[1].Type = iGCellType.Text;
            // Attack uses two decimals, for example 5 shown as "05.00"; the other compressor rows
            // use one.
            row24.Cells[1].FormatString = "{0:00.00}";
            row24.Cells[1].DropDownControl = null;
            row24.Cells[1].Value = Settings.Default.Compressor_Attack;
            row24.Cells[2].Value = "Levels";
            var row25 = IGrid1.Rows.Add();
            row25.Key = "compressor_release";
            row25.Cells[0].Value = "Compressor Release (ms)";
            row25.Cells[1].Type = iGCellType.Text;
            row25.Cells[1].FormatString = "{0:00.0}";
            row25.Cells[1].DropDownControl = null;
            row25.Cells[1].Value = Settings.Default.Compressor_Release;
            row25.Cells[2].Value = "Levels";
            var row26 = IGrid1.Rows.Add();
            row26.Key = "compressor_ratio";
            row26.Cells[0].Value = "Compressor Ratio";
            row26.Cells[1].Type = iGCellType.Text;
            row26.Cells[1].FormatString = "{0:00.0}";
            row26.Cells[1].DropDownControl = null;
            row26.Cells[1].Value = Settings.Default.Compressor_Ratio;
            row26.Cells[2].Value = "Levels";
            var row27 = IGrid1.Rows.Add();
            row27.Key = "compressor_gain";
            row27.Cells[0].Value = "Compressor Gain (dB)";
            row27.Cells[1].Type = iGCellType.Text;
            row27.Cells[1].FormatString = "{0:0.0}";
            row27.Cells[1].DropDownControl = null;
            row27.Cells[1].Value = Settings.Default.Compressor_Gain;
            row27.Cells[2].Value = "Levels";
            // Builds the groups from the Group values set above.
            IGrid1.Group();

            // Autosize the columns
            IGrid1.Cols.AutoWidth();
        }

        /// <summary>
        /// Runs on every close: the settings grid is written to Settings.Default and the layouts of
        /// all five grids are stored. Nothing here cancels the close, so an exception in
        /// saveSettings stops the layout saving.
        /// </summary>
        public void frmSettings_FormClosing(object sender,
                                             FormClosingEventArgs e)
        {
            saveSettings();
            GridLayout.Save_Grid_Settings(IGrid1);
            GridLayout.Save_Grid_Settings(IGridZoneConfig);
            GridLayout.Save_Grid_Settings(IGridUpdateSchedule);
            GridLayout.Save_Grid_Settings(IGridImportFolders);
            GridLayout.Save_Grid_Settings(iGridMixins);
        }

        // ==============================================================
        // ================== MIXIN CONFIG SECTION BELOW ================
        // ==============================================================

        private void Setup_Mixins_Dropdown_SetList()
        {
            _setDropDown.Items.Clear();

            using (var cn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cn))
                {
                    var factory = DatabaseConnection.GetFactory();
                    using (var cmd = cn.CreateCommand())
                    {
                        cmd.CommandText =
                            "SELECT ID, Name FROM channel ORDER BY Name ASC";
                        using (var _da = factory.CreateDataAdapter())
                        {
                            var ds = new DataSet();
                            if (_da is not null)
                            {
                                _da.SelectCommand = cmd;
                                _ = _da.Fill(ds);
                            }

                            // Unlike LoadChannelList, no "Not set" entry is added, which matches
                            // the channel check in iGridMixins_BeforeCommitEdit.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow row in ds.Tables[0].Rows)
                                    _setDropDown.Items.Add(row["ID"],
                                        row["Name"].ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the mixin grid columns after loading the channel list. The column keys are the
        /// names read by iGridMixins_AfterCommitEdit and the date editor code, so they must stay in
        /// step.
        /// </summary>
        private void Setup_Mixins_Grid()
        {
            Setup_Mixins_Dropdown_SetList();
            iGridMixins.GridLines.Mode = iGGridLinesMode.Both;
            // Rows are as tall as the date editor so that the overlay fits a cell.
            iGridMixins.DefaultRow.Height =
                UltraDateTimeEditor.Height;
            iGridMixins.RowMode = true;

            _ = iGridMixins.Cols.Add("id", "id").Visible = false;
            _ = iGridMixins.Cols.Add("name", "Name").Width = 200;
            var col = iGridMixins.Cols.Add("fk_channel_id", "Channel");
            col.Width = 200;
            col.CellStyle.DropDownControl = _setDropDown;
            _ = iGridMixins.Cols.Add("interval", "Every").CellStyle.FormatString =
                "{0:00}";
            // "{0:0000}" pads a month-day number, so 315 is shown as "0315".
            _ = iGridMixins.Cols.Add("mmdd_start", "Start").CellStyle.FormatString =
                "{0:0000}";
            _ = iGridMixins.Cols.Add("mmdd_end", "End").CellStyle.FormatString =
                "{0:0000}";
            // The date columns are edited through the UltraDateTimeEditor overlay set up in
            // iGridMixins_RequestEdit.
            _ = iGridMixins.Cols
                .Add("specific_start_date", "Start Date", 200)
                .CellStyle.FormatString = "{0:yyyy/MM/dd HH:mm:ss}";
            _ = iGridMixins.Cols
                .Add("specific_end_date", "End Date", 200)
                .CellStyle.FormatString = "{0:yyyy/MM/dd HH:mm:ss}";

            GridLayout.Load_Grid_Settings(iGridMixins);
        }

        // ==============================================================
        // =============== END MIXIN CONFIG SECTION =====================
        // ==============================================================

        private void Show_VST_Editor(string vstEffectFile)
        {
            _ = BassVst.LoadMe();
            int session = BassVst.BASS_VST_ChannelSetDSP(0, vstEffectFile,
                BASSVSTDsp.BASS_VST_DEFAULT, 1);
            // A handle of 0 means the load failed; a format error gets its own message because it
            // is reported for effect DLLs that do not match the 64-bit host.
            if (session == 0L)
            {
                if (Bass.BASS_ErrorGetCode() == BASSError.BASS_ERROR_FORMAT)
                {
                    _ = Interaction.MsgBox("BMS is a 64bit host and requires 64bit VST files", MsgBoxStyle.Exclamation);
                }

                return;
            }

            // A scope failure is only logged; the editor is still shown.
            if (!BassVst.BASS_VST_SetScope(session, 0))
            {
                var errorCode = Bass.BASS_ErrorGetCode();
                _logger.Error(
                    "Unable to set the VST Session Scope: {0}", errorCode);
            }

            var vstFXinfo = new BASS_VST_INFO();
            _ = BassVst.BASS_VST_GetInfo(session, vstFXinfo);
            if (vstFXinfo.hasEditor)
            {
                using var vstEditorForm = new Form();
                // The form adds fixed margins to the editor size: a 400x300 editor gives a 406x336
                // form.
                vstEditorForm.Width =
                    (int)Math.Round((double)vstFXinfo.editorWidth + 6.0);
                vstEditorForm.Height =
                    (int)Math.Round((double)vstFXinfo.editorHeight + 36.0);
                vstEditorForm.Text = "Configure " + vstFXinfo.effectName;
                // The editor is embedded before ShowDialog and detached after the dialog returns;
                // the detach can raise an access violation, which is logged.
                BassVst.BASS_VST_EmbedEditor(session, vstEditorForm.Handle);
                vstEditorForm.ShowDialog();
                try
                {
                    _ = BassVst.BASS_VST_EmbedEditor(session, IntPtr.Zero);
                }
                catch (AccessViolationException ex)
                {
                    _logger.Error(ex);
                }

                // The user decides whether to keep the changed parameters; saving writes the file
                // and puts its path in the vst_config cell, which is stored only when the zone is
                // saved.
                if (Interaction.MsgBox("Would you like to save the effect configuration?", MsgBoxStyle.YesNo | MsgBoxStyle.Question, "Save config") == MsgBoxResult.Yes)
                {
                    var saveFileDialog = new SaveFileDialog() { AddExtension = true, DefaultExt = ".config" };

                    // Give the file a .CONFIG extension.
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        Save_VST_settings(saveFileDialog.FileName,
                            Convert.ToInt32(session));
                        IGridZoneConfig.Cells["vst_config", 1].Value = saveFileDialog.FileName;
                    }
                }
            }
            else
            {
                _ = Interaction.MsgBox("This VST effect has no editor window for configuration", MsgBoxStyle.OkOnly);
            }

            // Runs on every path past a successful load, freeing the effect handle whether or not
            // an editor existed.
            _ = BassVst.BASS_VST_ChannelRemoveDSP(0, session);
            _ = BassVst.BASS_VST_ChannelFree(session);
        }

        /// <summary>
        /// Writes each parameter value on its own line in parameter index order, so a reader must
        /// apply line n to parameter n. An effect with no parameters creates no file.
        /// </summary>
        private void Save_VST_settings(string file, int vstHandle)
        {
            var vstFXinfo = new BASS_VST_INFO();
            _ = BassVst.BASS_VST_GetInfo(vstHandle, vstFXinfo);

            // Get the export program and settings files
            if (BassVst.BASS_VST_GetParamCount(vstHandle) > 0)
            {
                using var appStream = new System.IO.StreamWriter(file);
                int loopTo = BassVst.BASS_VST_GetParamCount(vstHandle) - 1;
                for (int i = 0; i <= loopTo; i++)
                    appStream.WriteLine(BassVst.BASS_VST_GetParam(vstHandle, i));
            }
        }

        public void frmSettings_Load(object sender, EventArgs e)
        {
            // Starts each showing of the form with no pending changes.
            IsDirty = false;
        }

        /// <summary>
        /// Dispatches on the row key, not the row index, because the optional standby row changes
        /// the positions of the rows after it.
        /// </summary>
        public void IGrid1_EllipsisButtonClick(object sender,
                                                iGEllipsisButtonClickEventArgs e)
        {
            string selected = IGrid1.Rows[e.RowIndex].Key;

            switch (selected ?? "")
            {
                case "audiodirectory":
                    {
                        FolderBrowserDialog1.Description = "Select path";
                        // The folder is stored only when the dialog returns OK; a cancel keeps the
                        // previous value.
                        if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
                            IGrid1.Rows[e.RowIndex].Cells[1].Value = FolderBrowserDialog1.SelectedPath;
                        break;
                    }

                case "connectionstring":
                    {
                        // The dialog starts from the current connection string and its result
                        // replaces the cell value.
                        string conString = Database.ConfigManager.SqlDialog.GetUserConnectionString((string)IGrid1.Rows[e.RowIndex].Cells[1].Value, "Configure primary database server");
                        IGrid1.Rows[e.RowIndex].Cells[1].Value = conString;
                        break;
                    }

                case "standbyconnectionstring":
                    {
                        string conString = Database.ConfigManager.SqlDialog.GetUserConnectionString((string)IGrid1.Rows[e.RowIndex].Cells[1].Value, "Configure standby database server");
                        IGrid1.Rows[e.RowIndex].Cells[1].Value = conString;
                        break;
                    }
            }
        }

        /// <summary>
        /// Adds the zone list columns and fills them with this machine's zones, ordered by zone
        /// number. Columns are added on each call, so it runs once from frmSettings_Shown; a failed
        /// query is logged and leaves the list empty.
        /// </summary>
        private void LoadZoneConfigList()
        {
            _ = iGridZones.Cols.Add("ID", "ID").Visible = false;
            _ = iGridZones.Cols.Add("Name", "Name", 400).Visible = true;

            _ = iGridZones.HScrollBar.Visibility = iGScrollBarVisibility.Hide;

            using (var cn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cn))
                {
                    using (var cmd = cn.CreateCommand())
                    {
                        // The machine is found by name through the @Name parameter, and TOP 1
                        // takes one machine id even if several rows share that name.
                        cmd.CommandText =
                            "SELECT ID, Name FROM zones WHERE fk_machine_id = (SELECT TOP 1 ID FROM machines WHERE[name] = @Name) ORDER BY zones.zone_number ASC";
                        DatabaseConnection.AddParameter(cmd, "@Name",
                            MachineConfiguration.Machine_Name);
                        try
                        {
                            _ = iGridZones.FillWithData(cmd, true);
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changes the selected instance's zone settings to follow indexed numbering where zone 1 has a device index of 1
        /// </summary>
        private void AutoConfigDevice()
        {
            // If the user has selected zone 1, ask to arrange the rest of the zones in a similar order
            if (mSettings.Zone_Number == 1 && MessageBox.Show(this, "Cascade this soundcard setting to all zones", "Mass change?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Copy the settings
                int deviceID = mSettings.Endpoint_Device;
                var soundCardType =
                    mSettings.Endpoint_Type;
                var deviceFlags = mSettings.Flags;
                bool mono = mSettings.Mono;
                float targetDB = mSettings.Music_TargetDB;
                PlayerSettings.AGC_Agression agression =
                    mSettings.AGC_Aggression;
                foreach (PlayerSettings zone in zonesDb.Select_Workstation_Zones(machinesDb.Select_Workstation_Id(Environment.MachineName)))
                {
                    zone.Endpoint_Device = deviceID;
                    zone.Endpoint_Type = soundCardType;
                    zone.Mono = mono;
                    zone.Flags = deviceFlags;
                    zone.Music_TargetDB = targetDB;
                    zone.AGC_Aggression = agression;
                    Zones.Save_Zone_Settings(zone);
                    // The flags advance by one channel in mono and two in stereo per zone, so each
                    // zone gets its own output: stereo starting at 0 gives zones flags 0, 2, 4 and
                    // so on.
                    if (mono)
                        deviceFlags += 1;
                    else
                        deviceFlags += 2;
                }
            }
        }

        /// <summary>
        /// Reacts to a committed edit by its row index; when the soundcard type is 2 it reloads the
        /// speaker or device lists so the second column offers matching choices, and refreshes the
        /// grid to show them.
        /// </summary>
        public void IGridZoneConfig_AfterCommitEdit(object sender,
                                                     iGAfterCommitEditEventArgs e)
        {
            switch (e.RowIndex)
            {
                case 1:
                    {
                        // Change the ASIO device
                        if (e.ColIndex == 1 && CurrentSoundcardType == 2)
                        {
                            Load_ASIO_Speakers(Convert.ToInt32(IGridZoneConfig.Cells[1, 1].Value), Convert.ToBoolean(IGridZoneConfig.Cells[2, 1].Value));
                            IGridZoneConfig.Cells[1, 2].DropDownControl = comboASIOSpeakers;
                            IGridZoneConfig.Cells[1, 2].Value = mSettings.Flags;
                            IGridZoneConfig.Cells[1, 2].TypeFlags = iGCellTypeFlags.HasEllipsisButton;
                            IGridZoneConfig.Refresh();
                            break;
                        }

                        break;
                    }

                case 2:
                    {
                        // Change the ASIO device output
                        object value = IGridZoneConfig.Cells[e.RowIndex, e.ColIndex].Value;
                        CurrentSoundcardType = Convert.ToInt32(IGridZoneConfig.Cells[4, e.ColIndex].Value);
                        if (CurrentSoundcardType == 2)
                        {
                            Load_ASIO_Speakers(Convert.ToInt32(IGridZoneConfig.Cells[1, 1].Value), Convert.ToBoolean(value));
                            IGridZoneConfig.Cells[1, 2].DropDownControl = comboASIOSpeakers;
                            IGridZoneConfig.Cells[1, 2].Value = 0;
                            IGridZoneConfig.Cells[1, 2].TypeFlags = iGCellTypeFlags.HasEllipsisButton;
                            IGridZoneConfig.Refresh();
                            break;
                        }

                        break;
                    }

                case 3:
                    {
                        // Do nothing
                        break;
                    }

                case 4:
                    {
                        // Change the soundcard type
                        if (e.ColIndex == 1)
                        {
                            // The new type is read from the edited cell; type 2 loads ASIO devices
                            // and type 3 loads WASAPI devices.
                            CurrentSoundcardType = Convert.ToInt32(IGridZoneConfig.Cells[e.RowIndex, e.ColIndex].Value);
                            switch (CurrentSoundcardType)
                            {
                                case 2:
                                    {
                                        Load_ASIO_Devices();
                                        IGridZoneConfig.Cells[1, 2].DropDownControl = comboASIOSpeakers;
                                        IGridZoneConfig.Cells[1, 2].Value = 0;
                                        IGridZoneConfig.Cells[1, 2].TypeFlags = iGCellTypeFlags.HasEllipsisButton;
                                        break;
                                    }

                                case 3:
                                    {
                                        Load_WASAPI_Devices();
                                        IGridZoneConfig.Cells[1, 2].DropDownControl = null;
                                        IGridZoneConfig.Cells[1, 2].Value = null;
                                        IGridZoneConfig.Cells[1, 2].TypeFlags = iGCellTypeFlags.NotSet;
                                        break;
                                    }
                            }

                            IGridZoneConfig.Refresh();
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Handles the ellipsis buttons of the zone grid by row index and, where needed, by column
        /// index.
        /// </summary>
        public void IGridZoneConfig_CellEllipsisButtonClick(object sender,
                                                             iGEllipsisButtonClickEventArgs e)
        {
            switch (e.RowIndex)
            {
                case 0:
                    {
                        // ASIO Device
                        int device = Convert.ToInt32(IGridZoneConfig.Cells["0", 1].Value);
                        bool initted_asio = false;
                        if (!BassAsio.BASS_ASIO_SetDevice(device))
                        {
                            // Backup plan if device isn't already used
                            initted_asio = true;
                            if (!BassAsio.BASS_ASIO_Init(device,
                                                          BASSASIOInit.BASS_ASIO_THREAD))
                            {
                                _ = Interaction.MsgBox("Unable to Initialize the output device, cannot open the settings", MsgBoxStyle.Exclamation, "Soundcard not available");
                                return;
                            }
                        }

                        // The control panel belongs to the ASIO driver and is shown while the
                        // device is current.
                        if (!BassAsio.BASS_ASIO_ControlPanel())
                        {
                            _ = Interaction.MsgBox(string.Format("Unable to load the settings dialog for this device: {0}", Bass.BASS_ErrorGetCode()), MsgBoxStyle.Information, "Unable to show settings");
                        }

                        if (initted_asio)
                            _ = BassAsio.BASS_ASIO_Free();
                        break;
                    }

                case 9:
                    {
                        // VST File
                        var ofd = new OpenFileDialog
                        {
                            Filter = "VST Effect File(*.dll)|*.DLL",
                            Multiselect = false
                        };
                        if (ofd.ShowDialog() == DialogResult.OK)
                        {
                            IGridZoneConfig.Cells["vst_file", 1].Value = ofd.FileName;
                        }

                        ofd.Dispose();
                        break;
                    }
                // VST config
                case 10:
                    {
                        switch (e.ColIndex)
                        {
                            case 1:
                                {
                                    // VST Config File
                                    var ofd = new OpenFileDialog
                                    {
                                        Filter = "VST Config File(*.config)|*.config",
                                        Multiselect = false
                                    };
                                    if (ofd.ShowDialog() == DialogResult.OK)
                                    {
                                        IGridZoneConfig.Cells["vst_config", 1].Value = ofd.FileName;
                                    }

                                    ofd.Dispose();
                                    break;
                                }

                            case 2:
                                {
                                    // VST Editor
                                    Show_VST_Editor(Convert.ToString(IGridZoneConfig.Cells["vst_file", 1].Value));
                                    break;
                                }
                        }

                        break;
                    }
            }
        }

        public void ButtonSaveZoneConfig_Click(object sender, EventArgs e)
        {
            // The only place where zone grid edits are written back; closing the form does not
            // save them.
            SaveZoneSettings();
        }

        /// <summary>
        /// Runs when a device is chosen in the Audio Endpoint dropdown. It returns on a cleared
        /// selection, rebuilds the speaker list for type 2 and puts the zone's saved flags back,
        /// and for types 1 and 3 clears the second column to -1 with no dropdown.
        /// </summary>
        public void comboDevices_SelectedItemChanged(object sender,
                                                      iGSelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem is null)
                return;

            // Detect which device was changed
            if (CurrentSoundcardType == 2)
            {
                Load_ASIO_Speakers(Convert.ToInt32(e.SelectedItem.Value), Convert.ToBoolean(IGridZoneConfig.Cells[2, 1].Value));
                IGridZoneConfig.Cells[0, 2].DropDownControl = comboASIOSpeakers;
                IGridZoneConfig.Cells[0, 2].Value = mSettings.Flags;
                IGridZoneConfig.Cells[0, 2].TypeFlags = iGCellTypeFlags.HasEllipsisButton;
                IGridZoneConfig.Refresh();
                return;
            }

            if (CurrentSoundcardType == 1)
            {
                // Specify BASS output
                IGridZoneConfig.Cells[0, 2].DropDownControl = null;
                // -1 is stored in the device flags cell when no speaker pair applies.
                IGridZoneConfig.Cells[0, 2].Value = -1;
                IGridZoneConfig.Cells[0, 2].TypeFlags = iGCellTypeFlags.NotSet;
                IGridZoneConfig.Refresh();
                return;
            }

            if (CurrentSoundcardType == 3)
            {
                // Default WASAPI Output
                IGridZoneConfig.Cells[0, 2].DropDownControl = null;
                IGridZoneConfig.Cells[0, 2].Value = -1;
                IGridZoneConfig.Cells[0, 2].TypeFlags = iGCellTypeFlags.NotSet;
                IGridZoneConfig.Refresh();
            }
        }

        public void iGridZones_CellClick(object sender,
                                          iGCellClickEventArgs e)
        {
        }

        // ================================================
        // ============= Mixin config code here ===========
        // ================================================
        private void Load_Mixins(Guid zoneId)
        {
            using (var cn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cn))
                {
                    using (var cmd = cn.CreateCommand())
                    {
                        cmd.CommandText =
                            "SELECT * FROM seasonal_mixins WHERE fk_zone_id = @id";
                        DatabaseConnection.AddParameter(cmd, "@id", zoneId);
                        try
                        {
                            _ = iGridMixins.FillWithData(cmd, true);
                            iGridMixins.Sort();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every selected mixin from the database by id, then removes those rows from the
        /// grid. A row not yet inserted has Guid.Empty as id, so its DELETE matches nothing but the
        /// row still leaves the grid. There is no confirmation, unlike RemoveUpdateConfig.
        /// </summary>
        private void RemoveMixins()
        {
            var removedRows = new System.Collections.Generic.List<int>();
            if (iGridMixins.Rows.Count > 0)
            {
                using (var cn = DatabaseConnection.GetConnection())
                {
                    if (DatabaseConnection.OpenConnection(cn))
                    {
                        foreach (iGRow selected in iGridMixins.SelectedRows)
                        {
                            using (var cmd = cn.CreateCommand())
                            {
                                cmd.CommandText =
                                    "DELETE FROM seasonal_mixins WHERE id = @id";
                                DatabaseConnection.AddParameter(cmd, "@id",
                                    selected.Cells["id"].Value);
                                try
                                {
                                    _ = cmd.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex);
                                }
                            }

                            removedRows.Add(selected.Index);
                        }
                    }
                }

                // Remove the rows from the backend list. Needs an offset
                int offset = default;
                foreach (int rowIndex in removedRows)
                {
                    iGridMixins.Rows.RemoveAt(rowIndex - offset);
                    offset += 1;
                }
            }
        }

        /// <summary>
        /// A new row gets Guid.Empty as id, which makes the first commit in
        /// iGridMixins_AfterCommitEdit an INSERT; the cursor moves to its Name cell for typing.
        /// </summary>
        public void ToolStripButton_AddMixin_Click(object sender, EventArgs e)
        {
            _ = iGridMixins.Rows.Add();
            iGridMixins.Cells[iGridMixins.Rows.Count - 1, "id"].Value = Guid.Empty;
            _ = iGridMixins.SetCurCell(iGridMixins.Rows.Count - 1, "name");
        }

        public void ToolStripButton_RemoveMixin_Click(object sender,
                                                       EventArgs e)
        {
            RemoveMixins();
        }

        /// <summary>
        /// Writes the whole row on each committed cell, INSERT when the id is Guid.Empty and UPDATE
        /// otherwise. The id cell must hold a Guid, which both Load_Mixins and the add button give
        /// it; null or empty values are sent as DBNULL, so a new row is stored with only the cells
        /// filled so far.
        /// </summary>
        public void iGridMixins_AfterCommitEdit(object sender,
                                                 iGAfterCommitEditEventArgs e)
        {
            var mixin_id = (Guid)iGridMixins.Cells[e.RowIndex, "id"].Value;
            string query = "";
            if (mixin_id == Guid.Empty)
            {
                query =
                    "INSERT INTO seasonal_mixins (id, fk_zone_ID, fk_channel_id, interval, mmdd_start, mmdd_end, name, specific_start_date, specific_end_date) VALUES(@id, @zoneID, @fk_channel_id, @interval, @mmdd_start, @mmdd_end, @name, @specific_start_date, @specific_end_date)";
                // The new id goes into the grid before the query runs, so the next edit of the
                // same row becomes an UPDATE.
                mixin_id = Guid.NewGuid();
                iGridMixins.Cells[e.RowIndex, "id"].Value = mixin_id;
            }
            else
            {
                query =
                    "UPDATE seasonal_mixins SET fk_zone_ID = @zoneID, fk_channel_id = @fk_channel_id, interval = @interval, mmdd_start = @mmdd_start, mmdd_end = @mmdd_end, name = @name, specific_start_date = @specific_start_date, specific_end_date = @specific_end_date WHERE id = @id";
            }

            using (var cn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cn))
                {
                    using (var cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = query;
                        // The zone id is the one set by iGridZones_CurRowChanged, not a value from
                        // the row.
                        DatabaseConnection.AddParameter(cmd, "@zoneID",
                            LoadedZoneIndex);
                        DatabaseConnection.AddParameter(cmd,
                            "@fk_channel_id",
                            iGridMixins.Cells[e.RowIndex, "fk_channel_id"]
                                .Value);
                        DatabaseConnection.AddParameter(cmd, "@interval",
                            iGridMixins.Cells[e.RowIndex, "interval"].Value);
                        DatabaseConnection.AddParameter(cmd, "@mmdd_start",
                            iGridMixins.Cells[e.RowIndex, "mmdd_start"].Value);
                        DatabaseConnection.AddParameter(cmd, "@mmdd_end",
                            iGridMixins.Cells[e.RowIndex, "mmdd_end"].Value);
                        DatabaseConnection.AddParameter(cmd,
                            "@specific_start_date",
                            iGridMixins.Cells[e.RowIndex,
                                "specific_start_date"].Value);
                        DatabaseConnection.AddParameter(cmd,
                            "@specific_end_date",
                            iGridMixins.Cells[e.RowIndex, "specific_end_date"]
                                .Value);
                        DatabaseConnection.AddParameter(cmd, "@name", iGridMixins.Cells[e.RowIndex, "name"].Value);
                        DatabaseConnection.AddParameter(cmd, "@id", mixin_id);

                        // Accept DBNULL
                        foreach (System.Data.SqlClient.SqlParameter pair in cmd.Parameters)
                        {
                            if (GalmedexTools.Is_Null_Or_Nothing(pair.Value))
                                pair.Value = Convert.DBNull;
                        }

                        try
                        {
                            _ = cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                            _ = MessageBox.Show(
                                "Unable to perform the requested edit", "Edit error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates a mixin edit by column key and cancels it with a message when the new value
        /// fails; a cancelled edit never reaches iGridMixins_AfterCommitEdit.
        /// </summary>
        public void iGridMixins_BeforeCommitEdit(object sender,
                                                  iGBeforeCommitEditEventArgs e)
        {
            // The column keys checked here must match the keys used in Setup_Mixins_Grid. Every
            // column not handled below is accepted.
            switch (iGridMixins.Cols[e.ColIndex].Key)
            {
                case "name":
                    {
                        // Rows longer than 30 characters are refused.
                        if (e.NewText.Length > 30)
                        {
                            _ = MessageBox.Show("Exceeds maximum name length (30 characters)", "Validation Error", MessageBoxButtons.OK,
                                 MessageBoxIcon.Information,
                                 MessageBoxDefaultButton.Button1);
                            e.Result = iGEditResult.Cancel;
                            return;
                        }

                        break;
                    }

                case "fk_channel_id":
                    {
                        // The value must be a non-empty Guid chosen from _setDropDown; anything
                        // else, including no selection, is refused.
                        if (e.NewValue is not Guid channel || channel == Guid.Empty)
                        {
                            _ = MessageBox.Show("Invalid mixin channel", "Validation Error", MessageBoxButtons.OK,
                                 MessageBoxIcon.Information,
                                 MessageBoxDefaultButton.Button1);
                            e.Result = iGEditResult.Cancel;
                            return;
                        }

                        break;
                    }

                case "interval":
                    {
                        // The text must parse as a positive int: "4" is accepted, while "0", "-3"
                        // and "abc" are refused.
                        if (!int.TryParse(e.NewText, out int every) || every <= 0)
                        {
                            _ = MessageBox.Show("Frequency of mixing should be greater than 0", "Validation Error", MessageBoxButtons.OK,
                                 MessageBoxIcon.Information,
                                 MessageBoxDefaultButton.Button1);
                            e.Result = iGEditResult.Cancel;
                            return;
                        }

                        break;
                    }

                case "mmdd_start":
                    {
                        // Accepts a month of 1 to 12 followed by a day of 1 to 31, each with an
                        // optional leading zero: "0315" and "315" pass, "1332" fails. Only the
                        // ranges are checked, so "0231" passes too.
                        var mmddRx = new System.Text.RegularExpressions.Regex("^(0?[1-9]|1[0-2])(0?[1-9]|[12][0-9]|3[01])$");
                        if (!mmddRx.IsMatch(e.NewText))
                        {
                            _ = MessageBox.Show("Invalid date format (mmdd)", "Validation Error", MessageBoxButtons.OK,
                                 MessageBoxIcon.Information,
                                 MessageBoxDefaultButton.Button1);
                            e.Result = iGEditResult.Cancel;
                            return;
                        }

                        break;
                    }

                case "mmdd_end":
                    {
                        var mmddRx = new System.Text.RegularExpressions.Regex("^(0?[1-9]|1[0-2])(0?[1-9]|[12][0-9]|3[01])$");
                        if (!mmddRx.IsMatch(e.NewText))
                        {
                            _ = MessageBox.Show("Invalid date format (mmdd)", "Validation Error", MessageBoxButtons.OK,
                                 MessageBoxIcon.Information,
                                 MessageBoxDefaultButton.Button1);
                            e.Result = iGEditResult.Cancel;
                            return;
                        }

                        break;
                    }
            }

            // Reached only when no check above cancelled, including for every column without a
            // rule.
            e.Result = iGEditResult.Proceed;
        }

        public void iGridMixins_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key removes the selected mixins at once, with no confirmation.
            if (e.KeyCode == Keys.Delete)
                RemoveMixins();
        }

        public void iGridMixins_QuitCustomEdit(object sender, EventArgs e)
        {
            // Hands focus back to the grid once a custom edit ends.
            _ = iGridMixins.Focus();
        }

        // Dateeditor code
        private iGCell fCell;
        /// <summary>
        /// True while an overlay edit should be kept; Escape clears it so the Leave handler drops
        /// the edit.
        /// </summary>
        private bool fAccept;

        /// <summary>
        /// For the two date columns, replaces the grid's own editor with UltraDateTimeEditor placed
        /// over the cell. The cell rectangle loses the gridline widths and is clipped to the
        /// visible cell area: bounds at x 100 with width 200 and a 1-pixel line give width 199, and
        /// a visible right edge at 250 cuts it to 150.
        /// </summary>
        public void iGridMixins_RequestEdit(object sender,
                                             iGRequestEditEventArgs e)
        {
            if (iGridMixins.Cols[e.ColIndex].Key == "specific_start_date")
            {
                e.DoDefault = false;
                fCell = iGridMixins.Cells[e.RowIndex, e.ColIndex];
                fCell.EnsureVisible();
                var rect = fCell.Bounds;
                rect.Width -= iGridMixins.GridLines.Vertical.Width;
                rect.Height -= iGridMixins.GridLines.Horizontal.Width;
                // A cell with no visible area after the gridlines are removed opens no editor.
                if (rect.Width <= 0 || rect.Height <= 0)
                    return;
                var visible = iGridMixins.CellsAreaBounds;
                if (rect.Right > visible.Right)
                    rect.Width -= rect.Right - visible.Right;
                if (rect.Bottom > visible.Bottom)
                    rect.Height -= rect.Bottom - visible.Bottom;
                // The editor and the grid share TabPage4 as parent, so offsetting by the grid's
                // location turns grid coordinates into parent coordinates.
                rect.Offset(iGridMixins.Location);
                UltraDateTimeEditor.Bounds = rect;
                // An empty cell starts the editor at the current time.
                UltraDateTimeEditor.Value = !GalmedexTools.Is_Null_Or_Nothing(fCell.Value) ? Convert.ToDateTime(fCell.Value) : DateAndTime.Now;
                UltraDateTimeEditor.Visible = true;
                _ = UltraDateTimeEditor.Focus();
                // Marks the edit as accepted unless Escape clears it before focus leaves the
                // editor.
                fAccept = true;
            }
            else if (iGridMixins.Cols[e.ColIndex].Key == "specific_end_date")
            {
                e.DoDefault = false;
                fCell = iGridMixins.Cells[e.RowIndex, e.ColIndex];
                fCell.EnsureVisible();
                var rect = fCell.Bounds;
                rect.Width -= iGridMixins.GridLines.Vertical.Width;
                rect.Height -= iGridMixins.GridLines.Horizontal.Width;
                if (rect.Width <= 0 || rect.Height <= 0)
                    return;
                var visible = iGridMixins.CellsAreaBounds;
                if (rect.Right > visible.Right)
                    rect.Width -= rect.Right - visible.Right;
                if (rect.Bottom > visible.Bottom)
                    rect.Height -= rect.Bottom - visible.Bottom;
                rect.Offset(iGridMixins.Location);
                UltraDateTimeEditor.Bounds = rect;
                UltraDateTimeEditor.Value = !GalmedexTools.Is_Null_Or_Nothing(fCell.Value) ? Convert.ToDateTime(fCell.Value) : DateAndTime.Now;
                UltraDateTimeEditor.Visible = true;
                _ = UltraDateTimeEditor.Focus();
                fAccept = true;
            }
        }

        /// <summary>
        /// Moving focus back to the grid triggers UltraDateTimeEditor_Leave; Return keeps fAccept
        /// so the value is stored, Escape clears it first so the edit is dropped.
        /// </summary>
        public void UltraDateTimeEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                _ = iGridMixins.Focus();
            else if (e.KeyCode == Keys.Escape)
            {
                fAccept = false;
                _ = iGridMixins.Focus();
            }
        }

        /// <summary>
        /// Hides the overlay and, when accepted, writes the date into fCell, fills the matching
        /// month-day column and stores the row. The Visible check makes a second Leave do nothing.
        /// </summary>
        public void UltraDateTimeEditor_Leave(object sender, EventArgs e)
        {
            if (UltraDateTimeEditor.Visible)
            {
                UltraDateTimeEditor.Visible = false;
                if (fAccept)
                {
                    fCell.Value = UltraDateTimeEditor.Value;
                    if (fCell.Value is not null)
                    {
                        // This was erroring out sometimes - unsure of reason.
                        // suspecting rounding errors in the maskeditbox data
                        try
                        {
                            var value = (DateTime)UltraDateTimeEditor.Value;
                            if (iGridMixins.Cols[fCell.ColIndex].Key ==
                                "specific_start_date")
                            {
                                // The month-day column gets the date as MMdd text, so a date on
                                // the 5th of March gives "0305".
                                iGridMixins.Cells[fCell.RowIndex,
                                        "mmdd_start"]
                                    .Value = value.ToString("MMdd");
                            }
                            else if (iGridMixins.Cols[fCell.ColIndex].Key ==
                                     "specific_end_date")
                            {
                                iGridMixins.Cells[fCell.RowIndex, "mmdd_end"].Value =
                                 value.ToString("MMdd");
                            }
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                    else
                    {
                        // A null editor value is stored as DBNull.
                        fCell.Value = Convert.DBNull;
                    }

                    // The grid's own commit events never ran for this cell, so the database write
                    // is triggered here by calling the commit handler directly.
                    iGridMixins_AfterCommitEdit(iGridMixins,
                        new iGAfterCommitEditEventArgs(
                            fCell.RowIndex, fCell.ColIndex));
                }
            }
        }

        /// <summary>
        /// Runs once the form is visible. Dropdowns are filled first because grid cells take their
        /// values and texts from them, then the grid columns are built, and only then is data
        /// loaded into them. Load_WASAPI_Devices runs before LoadSettings so the Audio Editor
        /// Device cell can show a device name.
        /// </summary>
        public void frmSettings_Shown(object sender, EventArgs e)
        {
            comboSampleRate.Items.Add(32000.0d, "32 kHz");
            comboSampleRate.Items.Add(44100.0d, "44.1 kHz");
            comboSampleRate.Items.Add(48000.0d, "48 kHz");
            comboSampleRate.Items.Add(96000.0d, "96 kHz");

            comboFormats.Items.Add("MP3", "MP3");
            comboFormats.Items.Add("WAV", "WAV");

            comboBitrates.Items.Add(128, "128 kbps");
            comboBitrates.Items.Add(192, "192 kbps");
            comboBitrates.Items.Add(256, "256 kbps");
            comboBitrates.Items.Add(384, "384 kbps");

            comboOutputType.Items.Add(1, "Soundcard");
            comboOutputType.Items.Add(2, "Icecast Server");

            comboEncodingType.Items.Add(1, "MP3");
            comboEncodingType.Items.Add(2, "OGG");

            comboEncodingBitrate.Items.Add(32, "32 kbps");
            comboEncodingBitrate.Items.Add(48, "48 kbps");
            comboEncodingBitrate.Items.Add(64, "64 kbps");
            comboEncodingBitrate.Items.Add(96, "96 kbps");
            comboEncodingBitrate.Items.Add(112, "112 kbps");
            comboEncodingBitrate.Items.Add(128, "128 kbps");
            comboEncodingBitrate.Items.Add(160, "160 kbps");
            comboEncodingBitrate.Items.Add(192, "192 kbps");

            comboAGCType.Items.Add(0, "Deactivated");
            comboAGCType.Items.Add(1, "Soft");
            comboAGCType.Items.Add(2, "Medium");
            comboAGCType.Items.Add(3, "Hard");
            comboAGCType.Items.Add(4, "Very Hard");

            // Byte values match the byte type of AudioSystemType.
            outputDriver.Items.Add(Convert.ToByte(0), "Windows");
            outputDriver.Items.Add(Convert.ToByte(1), "ASIO");

            comboEncryptionMethod.Items.Add(Convert.ToByte(0), "Legacy");
            comboEncryptionMethod.Items.Add(Convert.ToByte(1), "Current");

            // The soundcard type list holds the int values of the enum.
            comboSoundcardTypes.Items.Add((int)PlayerSettings.SoundcardType.WASAPI, "Windows");
            comboSoundcardTypes.Items.Add((int)PlayerSettings.SoundcardType.ASIO, "ASIO");
            LoadLeftRightCombo();

            // Columns are built before any loader adds rows or fills data.
            setupSettingsGrid();
            SetupUpdateGrid();
            SetupImportGrid();

            // Load the output config settings
            setupZoneGrid();
            Load_WASAPI_Devices();
            LoadChannelList();
            LoadZoneConfigList();
            LoadSettings();
            LoadUpdateGrid();
            LoadImportGrid();
            Setup_Mixins_Grid();
        }

        public void IGrid1_BeforeCommitEdit(object sender,
                                             iGBeforeCommitEditEventArgs e)
        {
            // Any commit attempt in the settings grid marks the form dirty, even if the value is
            // unchanged; e.Result is left as it is, so the edit goes ahead.
            IsDirty = true;
        }

        /// <summary>
        /// Same pattern as the mixin grid: a Guid.Empty id makes the first commit an INSERT into
        /// updateConfig.
        /// </summary>
        public void ToolStripButtonNewUpdate_Click(object sender, EventArgs e)
        {
            _ = IGridUpdateSchedule.Rows.Add();
            IGridUpdateSchedule.Cells[IGridUpdateSchedule.Rows.Count - 1, "id"].Value = Guid.Empty;
            _ = IGridUpdateSchedule.SetCurCell(IGridUpdateSchedule.Rows.Count - 1,
                "name");
        }

        /// <summary>
        /// Cancels names longer than 100 characters. An expression is checked with Quartz's
        /// CronExpression: a valid one gets an English description and a green cell, an invalid one
        /// a red cell, and both are still committed and stored.
        /// </summary>
        public void IGridUpdateSchedule_BeforeCommitEdit(object sender,
                                                          iGBeforeCommitEditEventArgs e)
        {
            switch (IGridUpdateSchedule.Cols[e.ColIndex].Key)
            {
                case "name":
                    {
                        if (e.NewText.Length > 100)
                        {
                            _ = Interaction.MsgBox("Exceeds maximum name length (100 characters)", MsgBoxStyle.Information);
                            e.Result = iGEditResult.Cancel;
                        }

                        break;
                    }

                case "Expression":
                    {
                        if (e.NewValue is not null)
                        {
                            // Quartz expressions start with a seconds field, so "0 0 3 * * ?" is
                            // valid while a five-field expression is not.
                            bool isValid = CronExpression.IsValidExpression(e.NewValue.ToString());
                            if (isValid)
                            {
                                IGridUpdateSchedule.Cells[e.RowIndex,
                                    "English"].Value = ExpressionDescriptor
                                    .GetDescription(
                                        e.NewValue.ToString());
                                IGridUpdateSchedule.Cells[e.RowIndex, e.ColIndex].BackColor = Color.Green;
                            }
                            else
                            {
                                IGridUpdateSchedule.Cells[e.RowIndex, e.ColIndex].BackColor = Color.Red;
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Writes the whole schedule row on each commit, INSERT for a Guid.Empty id and UPDATE
        /// otherwise; the new id goes into the grid first so later edits update. Null values are
        /// sent as DBNULL, and failures are logged and reported.
        /// </summary>
        public void IGridUpdateSchedule_AfterCommitEdit(object sender,
                                                         iGAfterCommitEditEventArgs e)
        {
            var updateId = (Guid)IGridUpdateSchedule.Cells[e.RowIndex, "id"].Value;
            string query = "";
            if (updateId == Guid.Empty)
            {
                query =
                    "INSERT INTO updateConfig (id, Name, Expression, Include) VALUES(@id, @name, @expression, @include)";
                updateId = Guid.NewGuid();
                IGridUpdateSchedule.Cells[e.RowIndex, "id"].Value = updateId;
            }
            else
            {
                query =
                    "UPDATE updateConfig SET Name = @name, Expression = @expression, Include = @include WHERE id=@id";
            }

            using (var cn = DatabaseConnection.GetConnection())
            {
                if (DatabaseConnection.OpenConnection(cn))
                {
                    using (var cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = query;
                        DatabaseConnection.AddParameter(cmd, "@include",
                            IGridUpdateSchedule.Cells[e.RowIndex, "Include"]
                                .Value);
                        DatabaseConnection.AddParameter(cmd, "@expression",
                            IGridUpdateSchedule.Cells[e.RowIndex, "Expression"]
                                .Value);
                        DatabaseConnection.AddParameter(cmd, "@name",
                            IGridUpdateSchedule.Cells[e.RowIndex, "Name"]
                                .Value);
                        DatabaseConnection.AddParameter(cmd, "@id", updateId);

                        // Accept DBNULL
                        foreach (System.Data.SqlClient.SqlParameter pair in cmd.Parameters)
                        {
                            if (GalmedexTools.Is_Null_Or_Nothing(pair.Value))
                                pair.Value = Convert.DBNull;
                        }

                        try
                        {
                            _ = cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                            _ = Interaction.MsgBox("Unable to perform the requested edit, please try again", MsgBoxStyle.Exclamation, "Error!");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, with No as the default button, then deletes each selected
        /// schedule by id and removes the rows from the grid. A failed DELETE is only logged, and
        /// its row is still removed from the grid.
        /// </summary>
        private void RemoveUpdateConfig()
        {
            var removedRows = new System.Collections.Generic.List<int>();
            if (IGridUpdateSchedule.SelectedRows.Count > 0)
            {
                if (MessageBox.Show(
                        string.Format(
                            "Delete {0} item(s)? from the update schedule?",
                            IGridUpdateSchedule.SelectedRows.Count),
                        "Remove update schedule", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) ==
                    DialogResult.No)
                    return;

                using (var cn = DatabaseConnection.GetConnection())
                {
                    if (DatabaseConnection.OpenConnection(cn))
                    {
                        foreach (iGRow selected in IGridUpdateSchedule.SelectedRows)
                        {
                            using (var cmd = cn.CreateCommand())
                            {
                                cmd.CommandText =
                                    "DELETE FROM updateConfig WHERE id = @id";
                                DatabaseConnection.AddParameter(cmd, "@id",
                                    selected.Cells["id"].Value);
                                try
                                {
                                    _ = cmd.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex);
                                }
                            }

                            removedRows.Add(selected.Index);
                        }
                    }
                }

                // Remove the rows from the backend list. Needs an offset
                int offset = default;
                foreach (int rowIndex in removedRows)
                {
                    IGridUpdateSchedule.Rows.RemoveAt(rowIndex - offset);
                    offset += 1;
                }
            }
        }

        public void ToolStripButtonDeleteupdate_Click(object sender,
                                                       EventArgs e)
        {
            RemoveUpdateConfig();
        }

        public void IGridUpdateSchedule_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs once per loaded row; a non-null expression is validated like an edit and the row
        /// gets its English text and a green or red cell. A NULL expression leaves both unset.
        /// </summary>
        public void IGridUpdateSchedule_FillWithDataRowAdded(object sender,
                                                              iGFillWithDataRowAddedEventArgs e)
        {
            int index = e.DataReader.GetOrdinal("Expression");
            if (!e.DataReader.IsDBNull(index))
            {
                string expression = e.DataReader.GetString(index);
                bool isValid = CronExpression.IsValidExpression(expression);
                if (isValid)
                {
                    IGridUpdateSchedule.Cells[e.RowIndex, "English"].Value = ExpressionDescriptor.GetDescription(expression);
                    IGridUpdateSchedule.Cells[e.RowIndex, "Expression"].BackColor = Color.Green;
                }
                else
                {
                    IGridUpdateSchedule.Cells[e.RowIndex, "Expression"].BackColor = Color.Red;
                }
            }
        }

        // Context menu stuff
        public void EveryDayAt3amToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // RowIndex is the row last clicked or made current; the handler does nothing when it
            // is -1.
            if (RowIndex != -1)
            {
                // The right-clicked row gets the generated expression and is marked valid. The
                // row is then stored in the database as after an edit.
                IGridUpdateSchedule.Cells[RowIndex, "Expression"].Value = CronGenerator.GenerateDailyCronExpression(new TimeSpan(3, 0, 0));
                IGridUpdateSchedule.Cells[RowIndex, "English"].Value = ExpressionDescriptor.GetDescription(IGridUpdateSchedule.Cells[RowIndex, "Expression"].Value.ToString());
                IGridUpdateSchedule.Cells[RowIndex, "Expression"].BackColor = Color.Green;
                IGridUpdateSchedule_AfterCommitEdit(IGridUpdateSchedule, new iGAfterCommitEditEventArgs(RowIndex, IGridUpdateSchedule.Cols["Expression"].Index));
            }
        }

        /// <summary>
        /// Shared by the four cron menu handlers. IGridUpdateSchedule_MouseUp and
        /// IGridUpdateSchedule_CurRowChanged set it, and it starts at 0.
        /// </summary>
        private int RowIndex { get; set; } = default;

        public void IGridUpdateSchedule_CurRowChanged(object sender, EventArgs e)
        {
            if (IGridUpdateSchedule.CurRow is null)
                return;
            // Keeps the menu target on the current row when the cursor moves by keyboard.
            RowIndex = IGridUpdateSchedule.CurRow.Index;
        }

        /// <summary>
        /// Writes a 15-minute expression into the remembered row, describes it, marks it valid and
        /// stores it, the same steps as the daily item.
        /// </summary>
        public void Every15MinutesToolStripMenuItem_Click(object sender,
                                                           EventArgs e)
        {
            if (RowIndex != -1)
            {
                IGridUpdateSchedule.Cells[RowIndex, "Expression"].Value = CronGenerator.GenerateMinutesCronExpression(15);
                IGridUpdateSchedule.Cells[RowIndex, "English"].Value = ExpressionDescriptor.GetDescription(IGridUpdateSchedule.Cells[RowIndex, "Expression"].Value.ToString());
                IGridUpdateSchedule.Cells[RowIndex, "Expression"].BackColor = Color.Green;
                IGridUpdateSchedule_AfterCommitEdit(IGridUpdateSchedule, new iGAfterCommitEditEventArgs(RowIndex, IGridUpdateSchedule.Cols["Expression"].Index));
            }
        }

        /// <summary>
        /// Writes a Monday 5am expression into the remembered row and stores it in the same way.
        /// </summary>
        public void MondayAt5amToolStripMenuItem_Click(object sender,
                                                        EventArgs e)
        {
            if (RowIndex != -1)
            {
                IGridUpdateSchedule.Cells[RowIndex, "Expression"].Value = CronGenerator.GenerateSetDayCronExpression(new TimeSpan(5, 0, 0), DayOfWeek.Monday);
                IGridUpdateSchedule.Cells[RowIndex, "English"].Value = ExpressionDescriptor.GetDescription(IGridUpdateSchedule.Cells[RowIndex, "Expression"].Value.ToString());
                IGridUpdateSchedule.Cells[RowIndex, "Expression"].BackColor = Color.Green;
                IGridUpdateSchedule_AfterCommitEdit(IGridUpdateSchedule, new iGAfterCommitEditEventArgs(RowIndex, IGridUpdateSchedule.Cols["Expression"].Index));
            }
        }

        /// <summary>
        /// Passes the generator 3pm, the Last position, Friday and 1, then describes, marks and
        /// stores the row in the same way as the other items.
        /// </summary>
        public void LastFridayOfTheMonthAt3pmToolStripMenuItem_Click(object sender,
                                                                  EventArgs e)
        {
            if (RowIndex != -1)
            {
                IGridUpdateSchedule.Cells[RowIndex, "Expression"].Value = CronGenerator.GenerateSetDayMonthlyCronExpression(new TimeSpan(15, 0, 0), CronEspresso.NETCore.Enums.TimeOfMonthToRun.Last, DayOfWeek.Friday, 1);
                IGridUpdateSchedule.Cells[RowIndex, "English"].Value = ExpressionDescriptor.GetDescription(IGridUpdateSchedule.Cells[RowIndex, "Expression"].Value.ToString());
                IGridUpdateSchedule.Cells[RowIndex, "Expression"].BackColor = Color.Green;
                IGridUpdateSchedule_AfterCommitEdit(IGridUpdateSchedule, new iGAfterCommitEditEventArgs(RowIndex, IGridUpdateSchedule.Cols["Expression"].Index));
            }
        }

        /// <summary>
        /// Records the row under the pointer for any button, and for a right click on column index
        /// 2, the Expression column, opens the common cron menu at the pointer.
        /// </summary>
        public void IGridUpdateSchedule_MouseUp(object sender,
                                                 MouseEventArgs e)
        {
            var cell = IGridUpdateSchedule.Cells.FromPoint(e.X, e.Y);
            if (cell is not null)
            {
                int colIndex = cell.ColIndex;
                RowIndex = cell.RowIndex;
                if (e.Button == MouseButtons.Right && colIndex == 2)
                {
                    ContextMenuCommonCron.Show(IGridUpdateSchedule, e.X, e.Y);
                }
            }
        }

        /// <summary>
        /// A new import folder row gets Guid.Empty as id so its first complete commit inserts it;
        /// the cursor moves to the path cell.
        /// </summary>
        public void ToolStripButtonAddImportFolder_Click(object sender,
                                                          EventArgs e)
        {
            _ = IGridImportFolders.Rows.Add();
            IGridImportFolders.Cells[IGridImportFolders.Rows.Count - 1, "Id"].Value = Guid.Empty;
            _ = IGridImportFolders.SetCurCell(IGridImportFolders.Rows.Count - 1,
                "FolderPath");
        }

        /// <summary>
        /// Stores an import folder only once both the category and the path are set, so a row whose
        /// path was chosen first is written when its category is picked. Then the same upsert
        /// pattern as the other grids is used: Guid.Empty triggers an INSERT with a new id placed
        /// in the grid, otherwise an UPDATE.
        /// </summary>
        public void IGridImportFolders_AfterCommitEdit(object sender,
                                                        iGAfterCommitEditEventArgs e)
        {
            if (IGridImportFolders.Cells[e.RowIndex,
                    "fk_message_categories_id"]
                .Value is null)
                return;
            if (IGridImportFolders.Cells[e.RowIndex, "FolderPath"].Value is null)
                return;

            // If this is a new item, put a new id in the grid and insert it, otherwise just update
            var id = (Guid)IGridImportFolders.Cells[e.RowIndex, "id"].Value;
            string query = "UPDATE import_folders SET FolderPath = @folderpath, fk_message_categories_id = @category WHERE Id = @id";
            if (id == Guid.Empty)
            {
                id = Guid.NewGuid();
                IGridImportFolders.Cells[e.RowIndex, "id"].Value = id;
                query = "INSERT INTO import_folders (Id, FolderPath, fk_message_categories_id) VALUES (@id, @folderpath, @category)";
            }
            {
                using (var cn = DatabaseConnection.GetConnection())
                {
                    if (DatabaseConnection.OpenConnection(cn))
                    {
                        using (var cmd = cn.CreateCommand())
                        {
                            cmd.CommandText = query;
                            DatabaseConnection.AddParameter(cmd,
                                "@folderpath",
                                IGridImportFolders.Cells[e.RowIndex,
                                    "folderpath"].Value);
                            DatabaseConnection.AddParameter(cmd, "@category",
                                IGridImportFolders.Cells[e.RowIndex,
                                    "fk_message_categories_id"]
                                    .Value);
                            DatabaseConnection.AddParameter(cmd, "@id", id);
                            // Accept DBNULL
                            foreach (System.Data.SqlClient.SqlParameter pair in cmd
                                         .Parameters)
                            {
                                if (GalmedexTools.Is_Null_Or_Nothing(pair.Value))
                                    pair.Value = Convert.DBNull;
                            }

                            try
                            {
                                _ = cmd.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex);
                                _ = Interaction.MsgBox("Unable to perform the requested edit, please try again", MsgBoxStyle.Exclamation, "Error!");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refuses an empty path or no category, so neither value can be cleared once set.
        /// </summary>
        public void IGridImportFolders_BeforeCommitEdit(object sender,
                                                         iGBeforeCommitEditEventArgs e)
        {
            switch (IGridImportFolders.Cols[e.ColIndex].Key)
            {
                case "FolderPath":
                    {
                        if (e.NewText.Length == 0)
                            e.Result = iGEditResult.Cancel;
                        break;
                    }

                case "fk_message_categories_id":
                    {
                        if (e.NewValue is null)
                            e.Result = iGEditResult.Cancel;
                        break;
                    }
            }
        }

        /// <summary>
        /// After a folder is chosen, the path is written and the grid is asked to start and commit
        /// an edit of its current cell so the commit handlers run and the row can be stored without
        /// the user typing.
        /// </summary>
        public void IGridImportFolders_CellEllipsisButtonClick(object sender,
                                                                iGEllipsisButtonClickEventArgs e)
        {
            FolderBrowserDialog1.Description = "Select import path";
            if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                IGridImportFolders.Rows[e.RowIndex].Cells["FolderPath"].Value = FolderBrowserDialog1.SelectedPath;
                _ = IGridImportFolders.RequestEditCurCell();
                _ = IGridImportFolders.CommitEditCurCell();
            }
        }

        /// <summary>
        /// Runs when another zone is chosen: loads its settings into mSettings, rebuilds the
        /// settings grid, loads its mixins and only then records its id for later mixin writes.
        /// </summary>
        public void iGridZones_CurRowChanged(object sender, EventArgs e)
        {
            var zoneId = (Guid)iGridZones.CurRow.Cells["ID"].Value;
            mSettings = Zones.Get_Zone_Settings(zoneId);
            LoadZoneSettingGrid();
            Load_Mixins(zoneId);
            LoadedZoneIndex = zoneId;
        }

        /// <summary>
        /// Removes only the first selected import folder. An unsaved row, with a Guid.Empty id, is
        /// just dropped from the grid; a saved one leaves the grid only after its DELETE succeeds,
        /// and a failure is logged with the row kept.
        /// </summary>
        public void ToolStripButton2_Click(object sender, EventArgs e)
        {
            if (IGridImportFolders.SelectedRows.Count > 0)
            {
                int index = IGridImportFolders.SelectedRows[0].Index;
                var id = (Guid)IGridImportFolders.Cells[index, "id"].Value;
                if (id == Guid.Empty)
                {
                    // Not saved yet
                    IGridImportFolders.Rows.RemoveAt(index);
                }
                else
                {
                    using (var cn = DatabaseConnection.GetConnection())
                    {
                        if (DatabaseConnection.OpenConnection(cn))
                        {
                            using (var cmd = cn.CreateCommand())
                            {
                                cmd.CommandText = "DELETE FROM import_folders WHERE Id = @id";
                                DatabaseConnection.AddParameter(cmd, "@id",
                                    id);
                                try
                                {
                                    _ = cmd.ExecuteNonQuery();
                                    IGridImportFolders.Rows.RemoveAt(index);
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
