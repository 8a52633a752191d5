namespace Infragistics.UltraGauge.Design
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Infragistics.Win.UltraWinTabControl;

	/// <summary>
	/// Lists the presets embedded in this assembly (Infragistics.UltraGauge.Design.Presets.[Category].[Name].xml),
	/// one tab per category; double-clicking (or Enter on) a preset raises PresetChosen with its resource name.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	internal class PresetChooser : UserControl
	{
		private const string PresetPrefix = "Infragistics.UltraGauge.Design.Presets.";

		private readonly UltraTabControl tabControl = new UltraTabControl();

		internal event LoadPresetEventHandler PresetChosen;

		public PresetChooser()
		{
			this.tabControl.Dock = DockStyle.Fill;
			this.Controls.Add(this.tabControl);
			// Sorted keys put the category tabs in sorted order by name.
			SortedDictionary<string, List<string>> categories = new SortedDictionary<string, List<string>>();
			foreach (string name in typeof(PresetChooser).Assembly.GetManifestResourceNames())
			{
				// Only resources under the prefix and ending in ".xml" count as presets.
				if (!name.StartsWith(PresetPrefix) || !name.EndsWith(".xml"))
					continue;
				// "Radial.Clock.xml" splits into Radial, Clock and xml. With fewer than three
				// parts there is no category, so the resource is skipped. Extra dots stay in the
				// name, so "Radial.Big.Clock.xml" is filed under Radial.
				string[] parts = name.Substring(PresetPrefix.Length).Split('.');
				if (parts.Length < 3)
					continue;
				if (!categories.ContainsKey(parts[0]))
					categories[parts[0]] = new List<string>();
				categories[parts[0]].Add(name);
			}
			foreach (KeyValuePair<string, List<string>> category in categories)
			{
				ListBox list = new ListBox();
				list.Dock = DockStyle.Fill;
				list.IntegralHeight = false;
				foreach (string resource in category.Value)
					list.Items.Add(new PresetItem(resource));
				// Each category gets a new list, so the handlers choose from their own tab.
				list.DoubleClick += delegate { this.Choose(list); };
				list.KeyDown += delegate(object sender, KeyEventArgs e)
				{
					if (e.KeyCode == Keys.Enter)
						this.Choose(list);
				};
				// The category name serves as both the tab's key and its caption.
				this.tabControl.Tabs.Add(category.Key, category.Key).TabPage.Controls.Add(list);
			}
		}

		/// <summary>The tabs of preset categories.</summary>
		internal UltraTabControl TabControl
		{
			get { return this.tabControl; }
		}

		/// <summary>Lays the lists out again for the chooser's current size.</summary>
		internal void ReLayout()
		{
			this.tabControl.PerformLayout();
			foreach (UltraTab tab in this.tabControl.Tabs)
				tab.TabPage.PerformLayout();
		}

		private void Choose(ListBox list)
		{
			PresetItem item = list.SelectedItem as PresetItem;
			if (item != null && this.PresetChosen != null)
				this.PresetChosen(this, new LoadPresetEventArgs(item.ResourceName, true));
		}

		private sealed class PresetItem
		{
			internal PresetItem(string resourceName)
			{
				this.ResourceName = resourceName;
			}

			internal string ResourceName { get; }

			public override string ToString()
			{
				// Shows the last dot-separated part before ".xml", so
				// "...Presets.Radial.Big.Clock.xml" is listed as "Clock".
				string name = this.ResourceName.Substring(0, this.ResourceName.Length - ".xml".Length);
				return name.Substring(name.LastIndexOf('.') + 1);
			}
		}
	}
}
