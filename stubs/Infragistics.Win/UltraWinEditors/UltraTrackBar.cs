// Stand-in for the suite's track bar (Infragistics.Win.UltraWinEditors.UltraTrackBar): a TrackBar with the
// suite's names for its range, value and tick marks.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTrackBar : TrackBar
	{
		private readonly TrackBarTickmarkSettings tickmarkSettingsMajor;
		private readonly TrackBarTickmarkSettings tickmarkSettingsMinor;

		public UltraTrackBar()
		{
			this.tickmarkSettingsMajor = new TrackBarTickmarkSettings(this);
			this.tickmarkSettingsMinor = new TrackBarTickmarkSettings(this);
		}

		public int MinValue
		{
			get { return this.Minimum; }
			set { this.Minimum = value; }
		}

		public int MaxValue
		{
			get { return this.Maximum; }
			set { this.Maximum = value; }
		}

		/// <summary>The value as an object (an int), as the suite's editors expose it.</summary>
		public object ValueObject
		{
			get { return this.Value; }
			set { this.Value = System.Convert.ToInt32(value); }
		}

		public TrackBarTickmarkSettings TickmarkSettingsMajor
		{
			get { return this.tickmarkSettingsMajor; }
		}

		public TrackBarTickmarkSettings TickmarkSettingsMinor
		{
			get { return this.tickmarkSettingsMinor; }
		}

		internal void ApplyTickmarks()
		{
			// The plain track bar draws one row of ticks: the major ones, when shown.
			bool visible = this.tickmarkSettingsMajor.Visible != DefaultableBoolean.False;
			this.TickStyle = visible ? TickStyle.BottomRight : TickStyle.None;
			if (this.tickmarkSettingsMajor.Frequency > 0)
				this.TickFrequency = this.tickmarkSettingsMajor.Frequency;
		}
	}

	/// <summary>The tick mark settings of an <see cref="UltraTrackBar"/>.</summary>
	public class TrackBarTickmarkSettings
	{
		private readonly UltraTrackBar owner;
		private int frequency;
		private DefaultableBoolean visible = DefaultableBoolean.Default;

		internal TrackBarTickmarkSettings(UltraTrackBar owner)
		{
			this.owner = owner;
		}

		/// <summary>The distance in values between two tick marks.</summary>
		public int Frequency
		{
			get { return this.frequency; }
			set { this.frequency = value; this.owner.ApplyTickmarks(); }
		}

		public DefaultableBoolean Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.owner.ApplyTickmarks(); }
		}
	}
}
