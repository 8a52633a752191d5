/*
 * Declares the fields of a zone player user control that implements IZonePlayer. They cover
 * designer-made timers, popup containers, grids, buttons, labels, a digital clock, a peak meter
 * and a context menu, plus private state for Bass audio playback such as stream and mixer handles,
 * sync callback delegates, scheduling flags and expiry times. Dispose releases the component
 * container before the base control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using CronExpressionDescriptor;
using Infragistics.Win;
using Infragistics.Win.Misc;
using BackgroundMusicSystem.Database.Model;
using System.Threading;
using Un4seen.Bass;
using Un4seen.Bass.Misc;
using Un4seen.Bass.AddOn.Fx;
using System.Runtime.InteropServices;


namespace BackgroundMusicSystem.Zone_Player
{
    public partial class ZonePlayer : UserControl, IZonePlayer
    {
        internal Infragistics.Win.Misc.UltraPopupControlContainer PopupSetList;
        /// <summary>
        /// Windows Forms timers raise Tick through the UI message loop, so their handlers run on
        /// the control's thread and may touch controls directly, but a slow handler blocks the
        /// interface.
        /// </summary>
        internal System.Windows.Forms.Timer tmrUpdateDisplay;
        internal Infragistics.Win.Misc.UltraPopupControlContainer UltraPopupControlContainer1;
        internal System.Windows.Forms.Timer tmrSchedule;
        internal System.Windows.Forms.Timer tmrEnableButton;
        internal System.Windows.Forms.ImageList ImageList1;
        private EvteRio.Windows.iGridLib.iGrid iGridSetList;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel PanelManualChoice;
        internal Infragistics.Win.Misc.UltraPopupControlContainer PopupTimeChooser;
        internal System.Windows.Forms.Button Button_ChangeUntilNextSchedule;
        internal System.Windows.Forms.Button Button_60Minutes;
        internal System.Windows.Forms.Button Button_30Minutes;
        internal System.Windows.Forms.Button Button_15Minutes;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid1DefaultCellStyle2;
        internal EvteRio.Windows.iGridLib.iGColHdrStyle IGrid1DefaultColHdrStyle2;
        internal EvteRio.Windows.iGridLib.iGrid IGridPlaylist;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid1DefaultCellStyle;
        internal EvteRio.Windows.iGridLib.iGColHdrStyle IGrid1DefaultColHdrStyle;
        internal EvteRio.Windows.iGridLib.iGCellStyle IGrid1RowTextColCellStyle;
        internal Infragistics.Win.UltraWinProgressBar.UltraProgressBar UltraProgressScheduling;
        internal Infragistics.Win.Misc.UltraButton btnPlay;
        internal Infragistics.Win.Misc.UltraButton btnNext;
        internal Infragistics.Win.Misc.UltraButton btnStop;
        internal Infragistics.Win.Misc.UltraButton btnSelectChannel;
        internal System.Windows.Forms.Timer tmrReloadExactList;
        internal System.Windows.Forms.Timer tmrExactMessagePlayer;
        internal Infragistics.Win.Misc.UltraPanel UltraPanelManualSelection;
        internal System.Windows.Forms.Label LabelUntilDate;
        internal Infragistics.Win.Misc.UltraButton Button1Hour;
        internal Infragistics.Win.Misc.UltraButton Button30Minutes;
        internal Infragistics.Win.Misc.UltraButton Button15Minutes;
        internal Infragistics.Win.UltraWinEditors.UltraDateTimeEditor UltraDateTimeChannelEnd;
        internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel4;
        internal System.Windows.Forms.TableLayoutPanel TableLayoutPanelDisplay;
        internal System.Windows.Forms.Label LabelZoneName;
        internal System.Windows.Forms.Label LabelCurrentlyScheduled;
        /// <summary>
        /// Designer-created components can register with this container; it stays null unless
        /// assigned, and Dispose guards against that case.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraLabel LabelNowPlaying;
        private System.Windows.Forms.Label label1;
        private BackgroundMusicSystem.UI.DigitalClock digitalClock1;
        private BackgroundMusicSystem.UI.PeakMeter peakMeter1;
        private ContextMenuStrip contextMenuStripPlayer;
        private ToolStripMenuItem enableVUMetersToolStripMenuItem;
        private ToolStripMenuItem enableSoftSaturationToolStripMenuItem;
        private ToolStripMenuItem enableBrickwallLimiterToolStripMenuItem;

        private Thread _scheduleThread;
        private bool _quitScheduler;
        private bool _schedulerRunning;
        private bool _halt;
        /// <summary>
        /// Defaults to IntPtr.Zero until a window handle is stored.
        /// </summary>
        private IntPtr _playerHwnd;
        /// <summary>
        /// Being readonly, it can be set only in an initializer or a constructor; with no
        /// initializer here it is 0 unless a constructor assigns it.
        /// </summary>
        private readonly int _vstHandle;
        private bool _haltTimer;
        private bool _stopForced;
        private int _playerHandleIndex;
        private int _outputMixerHandle;
        private PlayerSettings _zoneSettings;
        /// <summary>
        /// Keeping each SYNCPROC in a field holds a managed reference to the delegate for as long
        /// as the control lives; a delegate known only to native code has no reference the garbage
        /// collector can see.
        /// </summary>
        private SYNCPROC _mySyncProcEnd;
        private SYNCPROC _mySyncProcChannelFree;
        private SYNCPROC _mySyncProcMix;
        private SYNCPROC _mySyncEndEnvelope;
        private SYNCPROC _mySyncProcFadeEnd;
        private SYNCPROC _mySyncProc10Seconds;
        private WheelSpoke _currentPlaylistItem;
        private int _countItemsRemoved;
        private int _exactHandle;
        private double _exactPadding;
        private double _exactdBDip = 0;
        /// <summary>
        /// DateTime fields start as DateTime.MinValue, so an unset value compares as already in the
        /// past.
        /// </summary>
        private DateTime _blockedUntil;
        /// <summary>
        /// The file-callback structure sits in a field for the same reason as the sync delegates:
        /// it keeps its callbacks reachable from managed code.
        /// </summary>
        private BASS_FILEPROCS _myStreamCreateUser;
        private DSP_PeakLevelMeter _plm;
        private bool _schedulingLock = false;
        private DateTime _manuallySelectedExpiry;
        private int mixinPosition;
        private bool _inStartPlayback;
        private Guid _defaultSchedulingChannelId;
        private bool _threadAbort;
        
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call, when managed objects may still
            // be touched; on the finalizer path they are left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Called last, so the base control releases its own resources, including its window
            // handle, after the owned components are gone.
            base.Dispose(disposing);
        }
    }
}
