/*
 * Hosts one ZonePlayer control for each zone assigned to this workstation inside FlowPanel1, and
 * routes external requests by zone id to the matching player: commercial insertion and removal,
 * now-playing lookup, ducking, start, stop, next and fades. On Load the form looks up the
 * workstation id by machine name, adds players up to the licensed zone count, then starts the
 * enabled ASIO devices. The Layout handler sizes every player as a grid tile chosen by the player
 * count, and FormClosed disposes the players. The zone-routing methods cast each panel child to
 * ZonePlayer, so the panel must hold nothing else.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BackgroundMusicSystem.Audio;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.License;
using BackgroundMusicSystem.Server.Models;
using BackgroundMusicSystem.Tools;
using BackgroundMusicSystem.Zone_Player;
using NLog;
using Math = System.Math;
using TimeSpan = System.TimeSpan;

#endregion

namespace BackgroundMusicSystem {
	public partial class frmZonePlayers {
		/// <summary>
		/// Margin on each side of every player; Layout subtracts it twice from the panel width and
		/// twice from each tile dimension.
		/// </summary>
		private const int ZonePlayerPadding = 1;
		private readonly Logger Logger;

		/// <summary>
		/// Does not stop at the first match, so every player carrying this zone id receives the
		/// message loaded by file name.
		/// </summary>
		public void Insert_Commercial_To_Top(Guid zoneId, string audioFilename) {
			foreach (ZonePlayer player in FlowPanel1.Controls) {
				if (zoneId != player.ZoneId) {
					continue;
				}

				var commercialMessage = NonMusicItems.Select_Message(audioFilename);
				player.Insert_Message_Into_Playlist(commercialMessage);
			}
		}

		/// <summary>
		///     Loops around all of the players to remove the supplied commercial message.
		///     This is used when a commercial is updated or removed.
		/// </summary>
		/// <returns>True if successful</returns>
		public bool Remove_Commercial_From_Players(string audioFilename) {
			// Reaches every player whatever its zone, and reports true in every case.
			foreach (ZonePlayer player in FlowPanel1.Controls) {
				player.Remove_Message_From_Players(audioFilename);
			}

			return true;
		}

		/// <summary>
		///     Gets the current playing channel NowPlaying object from the zone
		/// </summary>
		/// <param name="zoneId"></param>
		/// <returns></returns>
		public NowPlaying API_Current_Playing(Guid zoneId) {
			// Yields the default (null) when no player has the zone id, and also when the matching
			// player has no current item.
			return FlowPanel1.Controls.Cast<ZonePlayer>()
				.Where(player => player.ZoneId.Equals(zoneId))
				.Select(player => player.CurrentPlayingItem)
				.FirstOrDefault();
		}

		/// <summary>
		/// Only the first matching player is ducked and its own result is passed back; false means
		/// no player has the zone id.
		/// </summary>
		public bool Fade_Player_Seconds(Guid zoneId, double seconds) {
			foreach (ZonePlayer player in FlowPanel1.Controls) {
				if (!player.ZoneId.Equals(zoneId)) {
					continue;
				}

				var result = player.DuckPlayerMasterOutput(seconds);
				return result;
			}

			return false;
		}

		/// <summary>
		/// True once the first matching player has been told to stop; false means no player has the
		/// zone id. Start_Player and Next_Player follow the same rule.
		/// </summary>
		public bool Stop_Player(Guid zoneId) {
			foreach (ZonePlayer player in FlowPanel1.Controls) {
				if (!player.ZoneId.Equals(zoneId)) {
					continue;
				}

				player.API_StopPlayer();
				return true;
			}

			return false;
		}

		public bool Start_Player(Guid zoneId) {
			foreach (ZonePlayer player in FlowPanel1.Controls) {
				if (!player.ZoneId.Equals(zoneId)) {
					continue;
				}

				player.API_StartPlayer();
				return true;
			}

			return false;
		}

		public bool Next_Player(Guid zoneId) {
			foreach (ZonePlayer player in FlowPanel1.Controls) {
				if (!player.ZoneId.Equals(zoneId)) {
					continue;
				}

				player.API_Next();
				return true;
			}

			return false;
		}

		/// <summary>
		/// IncludedZones must not be null; each included player gets its override status set to the
		/// same flag before its fade starts.
		/// </summary>
		public void fadePlayers(bool bFadeOut, List<Guid> IncludedZones) {
			foreach (ZonePlayer player in FlowPanel1.Controls) {
				if (!IncludedZones.Contains(player.ZoneId)) {
					continue;
				}

				player.setOverridePlayerStatus(bFadeOut);
				player.FadePlayer(bFadeOut);
			}
		}

		private void createPlayerObjects() {
			DoubleBuffered = true;

			FlowPanel1.SuspendLayout();
			var size = new Size(
				100, 100);

			// Guid.Empty means this machine is not registered; the panel then stays empty, but the
			// ASIO devices are still started.
			var workstationId = machinesDb.Select_Workstation_Id(MachineConfiguration.Machine_Name);
			if (!workstationId.Equals(Guid.Empty)) {
				var zones = zonesDb.Select_Workstation_Zones(workstationId);

				var i = 0;
				// Add the players;
				foreach (var zone in zones) {
					var t1 = DateTime.Now.Ticks;
					// The 100x100 size is only a starting value; FlowPanel1_Layout replaces it
					// with the grid tile size.
					var player = new ZonePlayer {
						Size = size,
						Location = new Point(0, 0),
						Name = $"ZonePlayer{i}",
						ZoneId = zone.Id,
						TabIndex = i,
						Margin = new Padding(ZonePlayerPadding),
					};

					try {
						FlowPanel1.Controls.Add(player);
					} catch (Exception ex) {
						Console.WriteLine(ex);
						throw;
					}

					// Init runs only after the player has been parented in the panel.
					player.Init();
					i++;

					var t2 = DateTime.Now.Ticks;
					Logger.Debug($"It took {new TimeSpan(t2 - t1).TotalSeconds}sec to create zone {i}");

					// The check follows the increment, so with a licensed count of 4 and 6 zones
					// the loop stops after the fourth player, and a count of 0 still leaves one
					// player.
					if (i >= LicenseSystem.LicensedZoneCount) {
						break;
					}
				}
			}

			FlowPanel1.ResumeLayout();

			// Activate the ASIO subsystem
			AsioOutput.StartEnabledAsioDevices();
		}

		public void frmChannels_FormClosed(object sender, FormClosedEventArgs e) {
			// Mono disposes a closed MDI child's controls, the players with them, before FormClosed.
			if (FlowPanel1.IsDisposed) return;
			DrawingControl.SuspendDrawing(this.FlowPanel1);

			FlowPanel1.SuspendLayout();
			// Disposing a control removes it from its parent's Controls, so walking backwards
			// keeps the remaining indices valid.
			for (int i = FlowPanel1.Controls.Count - 1; i >= 0; i--) {
				ZonePlayer player = FlowPanel1.Controls[i] as ZonePlayer;
				player?.Dispose();
			}

			FlowPanel1.ResumeLayout();

			DrawingControl.ResumeDrawing(FlowPanel1);
		}

		public void frmChannels_Load(object sender, EventArgs e) {
			// The title shows the licensed zone count, not the number of players created.
			Text = $"Zone Players ({LicenseSystem.LicensedZoneCount})";
			Invalidate();

			createPlayerObjects();
		}

		public frmZonePlayers() {
			Logger = LogManager.GetLogger("Zone Player Form");
			InitializeComponent();
		}

		/// <summary>
		/// Runs on every panel layout and queries the database each time; the zone list is only
		/// checked for null and plays no part in sizing.
		/// </summary>
		public void FlowPanel1_Layout(object sender, LayoutEventArgs e) {
			FlowPanel1.SuspendLayout();

			Size size = new Size(10, 10);

			int height = FlowPanel1.ClientSize.Height;
			int width = FlowPanel1.ClientSize.Width;

			width -= (ZonePlayerPadding * 2);

			var workstationId = machinesDb.Select_Workstation_Id(MachineConfiguration.Machine_Name);
			var zones = zonesDb.Select_Workstation_Zones(workstationId);

			if (zones == null) {
				return;
			}

			int count = FlowPanel1.Controls.Count;

			// Example: 4 players in a 957x742 panel give a width of 955 after padding, so the tile
			// is 477x371 before the padding step. Counts without a case, such as 7 or 9, fall to a
			// fixed 258x293 tile.
			switch (count) {
				case 1:
					size.Height = height;
					size.Width = width;
					break;
				case 2: // Half screen
					size.Height = height;
					size.Width = (int)Math.Floor(width / 2.0);
					break;
				case 3:
					size.Height = height;
					size.Width = (int)Math.Floor(width / 3.0);
					break;
				case 4:
					size.Height = Convert.ToInt32(height / 2);
					size.Width = (int)Math.Floor(width / 2.0);
					break;
				case 5:
					size.Height = Convert.ToInt32(height / 2);
					size.Width = (int)Math.Floor(width / 3.0);
					break;
				case 6:
					size.Height = Convert.ToInt32(height / 2);
					size.Width = (int)Math.Floor(width / 3.0);
					break;
				case 8:
					size.Height = Convert.ToInt32(height / 2);
					size.Width = (int)Math.Floor(width / 4.0);
					break;
				case 12:
					size.Height = Convert.ToInt32(height / 2);
					size.Width = (int)Math.Floor(width / 6.0);
					break;
				case 16:
					size.Height = Convert.ToInt32(height / 3);
					size.Width = (int)Math.Floor(width / 2.0);
					break;
				case 20:
					size.Height = Convert.ToInt32(height / 2);
					size.Width = (int)Math.Floor(width / 4.0);
					break;
				case 30:
					size.Height = Convert.ToInt32(height / 2);
					size.Width = (int)Math.Floor(width / 3.0);
					break;
				case 32:
					size.Height = Convert.ToInt32(height / 2);
					size.Width = (int)Math.Floor(width / 4.0);
					break;
				default:
					size.Height = 258;
					size.Width = 293;
					break;
			}

			// Removing the margin makes tile plus margins fit the cell, so the example above ends
			// at 475x369.
			size.Width -= ZonePlayerPadding * 2;
			size.Height -= ZonePlayerPadding * 2;

			foreach (Control control in FlowPanel1.Controls) {
				control.Size = size;
			}

			FlowPanel1.ResumeLayout();
		}

		private void FlowPanel1_Paint(object sender, PaintEventArgs e) {

		}
	}
}
