using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    /// <summary>
    /// The navigation options dialog: how many items the bar shows, their display style and
    /// their order. OK applies the choices to the bar.
    /// </summary>
    internal class CustomizationDialog : Form
    {
        private readonly UltraOfficeNavBar navBar;
        private readonly NumericUpDown maxVisibleItems;
        private readonly ComboBox displayStyle;
        private readonly ListBox order;

        internal CustomizationDialog(UltraOfficeNavBar navBar, bool allowChangeMaxVisibleItems, bool allowChangeDisplayStyle,
            CustomizationDisplayStyleFlags displayStyleValues, bool allowReorder, bool useCustomFormBorders)
        {
            this.navBar = navBar;
            this.FormBorderStyle = useCustomFormBorders ? FormBorderStyle.FixedSingle : FormBorderStyle.FixedDialog;
            this.MinimizeBox = this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(320, 300);

            int y = 10;
            // The maximum is the item count, and never below 0.
            this.maxVisibleItems = new NumericUpDown { Location = new Point(220, y), Width = 80, Minimum = 0, Maximum = Math.Max(0, navBar.Items.Count), Enabled = allowChangeMaxVisibleItems };
            // NumericUpDown throws when Value is outside Minimum..Maximum, so the resolved value
            // is clamped: 8 with 5 items shows 5, and -1 shows 0.
            this.maxVisibleItems.Value = Math.Min(this.maxVisibleItems.Maximum, Math.Max(0, navBar.MaxVisibleItemsResolved));
            this.Controls.Add(new Label { Text = SR.GetString("CustomizationDialog_MaxVisibleItems"), Location = new Point(10, y + 3), AutoSize = true });
            this.Controls.Add(this.maxVisibleItems);

            y += 30;
            this.displayStyle = new ComboBox { Location = new Point(220, y), Width = 90, DropDownStyle = ComboBoxStyle.DropDownList, Enabled = allowChangeDisplayStyle };
            foreach (ItemDisplayStyle style in new ItemDisplayStyle[] { ItemDisplayStyle.Default, ItemDisplayStyle.Text, ItemDisplayStyle.Image, ItemDisplayStyle.ImageAndText })
                if ((displayStyleValues & (CustomizationDisplayStyleFlags)Enum.Parse(typeof(CustomizationDisplayStyleFlags), style.ToString())) != 0)
                    this.displayStyle.Items.Add(style);
            ItemDisplayStyle current = navBar.HasItemSettings ? navBar.ItemSettings.DisplayStyle : ItemDisplayStyle.Default;
            // When the bar's current style is not offered, nothing is selected and Apply leaves
            // the style as it is.
            this.displayStyle.SelectedItem = this.displayStyle.Items.Contains(current) ? (object)current : null;
            this.Controls.Add(new Label { Text = SR.GetString("CustomizationDialog_DisplayStyle"), Location = new Point(10, y + 3), AutoSize = true });
            this.Controls.Add(this.displayStyle);

            y += 30;
            this.Controls.Add(new Label { Text = SR.GetString("CustomizationDialog_DisplayInThisOrder"), Location = new Point(10, y), AutoSize = true });
            y += 20;
            this.order = new ListBox { Location = new Point(10, y), Size = new Size(200, 160), Enabled = allowReorder };
            foreach (NavBarItem item in navBar.VisibleItems)
                this.order.Items.Add(item);
            // This is a property name given as a string, so it must match the NavBarItem member.
            this.order.DisplayMember = "TextResolved";
            this.Controls.Add(this.order);

            Button up = new Button { Text = SR.GetString("CustomizationDialog_MoveUp"), Location = new Point(220, y), Width = 90, Enabled = allowReorder };
            up.Click += delegate { this.Move(-1); };
            Button down = new Button { Text = SR.GetString("CustomizationDialog_MoveDown"), Location = new Point(220, y + 30), Width = 90, Enabled = allowReorder };
            down.Click += delegate { this.Move(1); };
            // Reset stays enabled even when the other controls are disabled. Apply ignores the
            // values of disabled controls.
            Button reset = new Button { Text = SR.GetString("CustomizationDialog_Reset"), Location = new Point(220, y + 60), Width = 90 };
            reset.Click += delegate { this.ResetChoices(); };
            this.Controls.Add(up);
            this.Controls.Add(down);
            this.Controls.Add(reset);

            Button ok = new Button { Text = SR.GetString("CustomizationDialog_OK"), Location = new Point(150, 265), Width = 75, DialogResult = DialogResult.OK };
            // Apply runs in the Click handler, and the OK DialogResult then closes the form.
            // Cancel applies nothing.
            ok.Click += delegate { this.Apply(); };
            Button cancel = new Button { Text = SR.GetString("CustomizationDialog_Cancel"), Location = new Point(235, 265), Width = 75, DialogResult = DialogResult.Cancel };
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
        }

        /// <summary>Moves the selected item up (-1) or down (+1) in the order.</summary>
        internal void Move(int delta)
        {
            int index = this.order.SelectedIndex;
            int target = index + delta;
            // Nothing happens when no item is selected or the item is already at the top or
            // bottom.
            if (index < 0 || target < 0 || target >= this.order.Items.Count)
                return;
            object item = this.order.Items[index];
            // Removing the item and reinserting it at index ± 1 swaps it with its neighbour.
            // Moving index 2 down leaves it at 3, and the item that was at 3 moves to 2.
            this.order.Items.RemoveAt(index);
            this.order.Items.Insert(target, item);
            this.order.SelectedIndex = target;
        }

        private void ResetChoices()
        {
            int max = this.navBar.MaxVisibleItemsDefaultResolved;
            // -1 (all items) and any value above the count fall back to the item count.
            this.maxVisibleItems.Value = max < 0 ? this.maxVisibleItems.Maximum : Math.Min(this.maxVisibleItems.Maximum, max);
            ItemDisplayStyle style = this.navBar.DisplayStyleDefaultResolved;
            if (this.displayStyle.Items.Contains(style))
                this.displayStyle.SelectedItem = style;
            List<NavBarItem> items = new List<NavBarItem>();
            // Reset lists all of the bar's Items in collection order, not only the visible ones.
            foreach (NavBarItem item in this.navBar.Items)
                items.Add(item);
            this.order.Items.Clear();
            foreach (NavBarItem item in items)
                this.order.Items.Add(item);
        }

        /// <summary>Applies the dialog's choices to the bar.</summary>
        internal void Apply()
        {
            if (this.maxVisibleItems.Enabled)
                this.navBar.MaxVisibleItems = (int)this.maxVisibleItems.Value;
            if (this.displayStyle.Enabled && this.displayStyle.SelectedItem != null)
                this.navBar.ItemSettings.DisplayStyle = (ItemDisplayStyle)this.displayStyle.SelectedItem;
            if (this.order.Enabled)
            {
                for (int i = 0; i < this.order.Items.Count; i++)
                {
                    NavBarItem item = (NavBarItem)this.order.Items[i];
                    // Only items whose position changed are assigned.
                    if (item.VisibleIndex != i)
                        item.VisibleIndex = i;
                }
            }
        }
    }
}
