using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using Dapper;
using NLog;

namespace BackgroundMusicSystem
{
    /// <summary>
    /// Adds, edits and deletes the exact-time events of a zone: an announcement (a chosen
    /// message, or one of a category) played at a time of day on a weekday.
    /// </summary>
    public partial class ExactManager
    {
        private readonly Logger _logger = LogManager.GetLogger("Non-music library manager");

        private class ListItem
        {
            public Guid Id { get; set; }
            public string Name { get; set; }
            public override string ToString() => Name;
        }

        private List<ExactTimedEvent> _events = new List<ExactTimedEvent>();

        public ExactManager()
        {
            InitializeComponent();
        }

        public void ExactManager_Load(object sender, EventArgs e)
        {
            // DayNames starts with Sunday, so an index in this combo equals the DayOfWeek value.
            // ClearEditor, the list view and the saved day_of_week all rely on this.
            ComboDay.Items.AddRange(CultureInfo.InvariantCulture.DateTimeFormat.DayNames);

            ComboZone.Items.AddRange(zonesDb.Select_All_Zones().Select(z => new ListItem { Id = z.Id, Name = $"{z.Zone_Number}: {z.Name}" }).ToArray());

            // Guid.Empty is the "nothing chosen" entry. It sits at index 0 so that Select falls
            // back to it.
            ComboCategory.Items.Add(new ListItem { Id = Guid.Empty, Name = "(none)" });
            ComboCategory.Items.AddRange((MessageCategories.Select_Message_Categories() ?? new List<message_category>())
                .OrderBy(c => c.Name).Select(c => new ListItem { Id = c.Id, Name = c.Name }).ToArray());

            ComboMessage.Items.Add(new ListItem { Id = Guid.Empty, Name = "(any of the category)" });
            ComboMessage.Items.AddRange(Query<ListItem>("SELECT ID AS Id, Title AS Name FROM messages ORDER BY Title ASC", null).ToArray());

            if (ComboZone.Items.Count > 0)
                ComboZone.SelectedIndex = 0;
            ClearEditor();
        }

        private Guid SelectedZone => (ComboZone.SelectedItem as ListItem)?.Id ?? Guid.Empty;

        private void LoadEvents()
        {
            _events = Query<ExactTimedEvent>("SELECT * FROM exact_timed_events WHERE fk_zone_id = @zoneId ORDER BY day_of_week ASC, event_time ASC", new { zoneId = SelectedZone });
            ListEvents.Items.Clear();
            foreach (var ev in _events)
            {
                var item = new ListViewItem(new[]
                {
                    CultureInfo.InvariantCulture.DateTimeFormat.GetDayName((DayOfWeek)ev.day_of_week), ev.event_time, ev.name,
                    NameOf(ComboMessage, ev.fk_message_id) ?? NameOf(ComboCategory, ev.fk_message_category), ev.immediate ? "Yes" : "No"
                }) { Tag = ev };
                ListEvents.Items.Add(item);
            }
        }

        private static string NameOf(ComboBox combo, Guid id)
        {
            // Guid.Empty means no link is set. Returning null lets LoadEvents show the category
            // name instead.
            if (id == Guid.Empty) return null;
            return combo.Items.Cast<ListItem>().FirstOrDefault(i => i.Id == id)?.Name;
        }

        private static void Select(ComboBox combo, Guid id)
        {
            // An id that is not in the combo falls back to item 0. That is the Guid.Empty
            // placeholder in the category and message combos.
            combo.SelectedItem = combo.Items.Cast<ListItem>().FirstOrDefault(i => i.Id == id) ?? (combo.Items.Count > 0 ? combo.Items[0] : null);
        }

        private void ClearEditor()
        {
            // With no row selected, the next save inserts a new event instead of updating one.
            ListEvents.SelectedItems.Clear();
            TextName.Text = string.Empty;
            ComboDay.SelectedIndex = (int)DateTime.Today.DayOfWeek;
            TimeEvent.Value = DateTime.Today.AddHours(12);
            Select(ComboCategory, Guid.Empty);
            Select(ComboMessage, Guid.Empty);
            NumericFade.Value = 0;
            NumericPad.Value = 0;
            CheckImmediate.Checked = false;
        }

        public void ComboZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reload the events for the new zone first, then reset the editor so it holds nothing
            // from the old zone.
            LoadEvents();
            ClearEditor();
        }

        public void ListEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This also fires when the selection is cleared. The editor then keeps its current
            // values.
            if (ListEvents.SelectedItems.Count == 0) return;
            var ev = (ExactTimedEvent)ListEvents.SelectedItems[0].Tag;
            TextName.Text = ev.name;
            ComboDay.SelectedIndex = ev.day_of_week;
            // If the stored time does not parse, the previous time stays in the picker.
            if (TimeSpan.TryParse(ev.event_time, out var time))
                TimeEvent.Value = DateTime.Today.Add(time);
            Select(ComboCategory, ev.fk_message_category);
            Select(ComboMessage, ev.fk_message_id);
            // NumericUpDown.Value throws outside Minimum..Maximum, so a stored value is clamped
            // into range first. For example, -90 with a minimum of -60 shows -60.
            NumericFade.Value = (decimal)Math.Max((double)NumericFade.Minimum, Math.Min((double)NumericFade.Maximum, ev.background_fade_dB));
            NumericPad.Value = (decimal)Math.Max(0, Math.Min((double)NumericPad.Maximum, ev.pad_message_seconds));
            CheckImmediate.Checked = ev.immediate;
        }

        public void ButtonNew_Click(object sender, EventArgs e)
        {
            ClearEditor();
        }

        /// <summary>
        /// Saves the editor as a new event, or over the selected one. An event needs a zone and a
        /// message or a category.
        /// </summary>
        public void ButtonSave_Click(object sender, EventArgs e)
        {
            var messageId = (ComboMessage.SelectedItem as ListItem)?.Id ?? Guid.Empty;
            var categoryId = (ComboCategory.SelectedItem as ListItem)?.Id ?? Guid.Empty;
            // A zone is always needed, and a specific message or a category must be set. The
            // "(none)" and "(any…)" entries carry Guid.Empty.
            if (SelectedZone == Guid.Empty || (messageId == Guid.Empty && categoryId == Guid.Empty))
            {
                MessageBox.Show(this, "Choose a zone and a message or a message category", "Exact time event", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The selected row decides between UPDATE and INSERT. An update keeps the row's id,
            // and an insert gets a new Guid.
            var selected = ListEvents.SelectedItems.Count > 0 ? (ExactTimedEvent)ListEvents.SelectedItems[0].Tag : null;
            // The time is written as invariant "HH:mm:ss", for example "14:05:00", so
            // TimeSpan.TryParse can read it back when a row is selected.
            var parameters = new
            {
                id = selected?.id ?? Guid.NewGuid(),
                name = TextName.Text.Trim(),
                zoneId = SelectedZone,
                messageId,
                categoryId,
                eventTime = TimeEvent.Value.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                fade = (double)NumericFade.Value,
                pad = (double)NumericPad.Value,
                day = ComboDay.SelectedIndex,
                immediate = CheckImmediate.Checked,
            };

            Execute(selected == null
                ? @"INSERT INTO exact_timed_events (id, name, fk_zone_id, fk_message_id, fk_message_category, event_time, background_fade_dB, pad_message_seconds, day_of_week, immediate)
                    VALUES (@id, @name, @zoneId, @messageId, @categoryId, @eventTime, @fade, @pad, @day, @immediate)"
                : @"UPDATE exact_timed_events SET name = @name, fk_zone_id = @zoneId, fk_message_id = @messageId, fk_message_category = @categoryId, event_time = @eventTime,
                    background_fade_dB = @fade, pad_message_seconds = @pad, day_of_week = @day, immediate = @immediate WHERE id = @id", parameters);
            // Reload before clearing, so the list shows the change and the editor returns to
            // insert mode.
            LoadEvents();
            ClearEditor();
        }

        public void ButtonDelete_Click(object sender, EventArgs e)
        {
            if (ListEvents.SelectedItems.Count == 0) return;
            var ev = (ExactTimedEvent)ListEvents.SelectedItems[0].Tag;
            if (MessageBox.Show(this, $"Delete the event '{ev.name}'?", "Delete?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            Execute("DELETE FROM exact_timed_events WHERE id = @id", new { ev.id });
            LoadEvents();
            ClearEditor();
        }

        public void ButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns an empty list when there is no connection or the query fails. Callers cannot
        /// tell that apart from having no rows.
        /// </summary>
        private List<T> Query<T>(string sql, object param)
        {
            using (DbConnection conn = DatabaseConnection.GetConnection())
            {
                if (conn != null && DatabaseConnection.OpenConnection(conn))
                {
                    try
                    {
                        return conn.Query<T>(sql, param).ToList();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }
            }
            return new List<T>();
        }

        /// <summary>
        /// A failure is logged and shown, but not rethrown. The callers still reload and clear
        /// afterwards.
        /// </summary>
        private void Execute(string sql, object param)
        {
            using (DbConnection conn = DatabaseConnection.GetConnection())
            {
                if (conn != null && DatabaseConnection.OpenConnection(conn))
                {
                    try
                    {
                        conn.Execute(sql, param);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                        MessageBox.Show(this, "Unable to save the change, please try again", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }
    }
}
