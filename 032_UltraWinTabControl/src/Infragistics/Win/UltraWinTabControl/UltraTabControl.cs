using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The tab control over a WinForms TabControl: its tabs are <see cref="UltraTab"/>s, each shown by
	/// an <see cref="UltraTabPageControl"/>; controls of the shared page show on every tab.
	/// </summary>
	public class UltraTabControl : TabControl
	{
		private readonly UltraTabsCollection tabs;
		private UltraTab lastSelected;

		/// <summary>Raised after another tab was selected.</summary>
		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public UltraTabControl()
		{
			this.tabs = new UltraTabsCollection(this);
		}

		public UltraTabsCollection Tabs
		{
			get { return this.tabs; }
		}

		/// <summary>The page whose controls are shown on every tab.</summary>
		public UltraTabSharedControlsPage SharedControlsPage { get; set; }

		public new UltraTab SelectedTab
		{
			get
			{
				UltraTabPageControl page = base.SelectedTab as UltraTabPageControl;
				return page == null ? null : page.Tab;
			}
			set { base.SelectedTab = value == null ? null : value.TabPage; }
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			UltraTab selected = this.SelectedTab;
			if (this.SharedControlsPage != null && selected != null)
				this.SharedControlsPage.Parent = selected.TabPage;
			UltraTab previous = this.lastSelected;
			this.lastSelected = selected;
			if (previous != selected && this.SelectedTabChanged != null)
				this.SelectedTabChanged(this, new SelectedTabChangedEventArgs(previous, selected));
		}
	}

	/// <summary>One tab: its key, caption and page.</summary>
	public class UltraTab
	{
		private readonly UltraTabPageControl tabPage;
		private UltraTabControl control;
		private bool visible = true;

		public UltraTab(string key, string text)
		{
			this.Key = key;
			this.tabPage = new UltraTabPageControl(this) { Text = text };
		}

		public string Key { get; set; }

		public string Text
		{
			get { return this.tabPage.Text; }
			set { this.tabPage.Text = value; }
		}

		public UltraTabPageControl TabPage
		{
			get { return this.tabPage; }
		}

		public Appearance Appearance { get; set; } = new Appearance();

		/// <summary>Whether the tab is its control's selected tab; setting true selects it.</summary>
		public bool Selected
		{
			get { return this.control != null && this.control.SelectedTab == this; }
			set
			{
				if (value && this.control != null)
					this.control.SelectedTab = this;
			}
		}

		/// <summary>The tab's position among the control's tabs, or -1.</summary>
		public int Index
		{
			get { return this.control == null ? -1 : this.control.Tabs.IndexOf(this); }
		}

		/// <summary>Whether the tab shows; a hidden tab's page leaves the control.</summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.Attach(this.control);
			}
		}

		internal void Attach(UltraTabControl control)
		{
			this.control = control;
			if (control == null)
				return;
			bool shown = control.TabPages.Contains(this.tabPage);
			if (this.visible && !shown)
			{
				int position = 0;
				foreach (UltraTab tab in control.Tabs)
				{
					if (tab == this)
						break;
					if (tab.visible)
						position++;
				}
				control.TabPages.Insert(position, this.tabPage);
			}
			else if (!this.visible && shown)
				control.TabPages.Remove(this.tabPage);
		}

		public override string ToString()
		{
			return this.Text;
		}
	}

	/// <summary>The tabs of an <see cref="UltraTabControl"/>, by index or key.</summary>
	public class UltraTabsCollection : Collection<UltraTab>
	{
		private readonly UltraTabControl control;

		internal UltraTabsCollection(UltraTabControl control)
		{
			this.control = control;
		}

		public UltraTab this[string key]
		{
			get
			{
				foreach (UltraTab tab in this)
					if (tab.Key == key)
						return tab;
				return null;
			}
		}

		public UltraTab Add(string key, string text)
		{
			UltraTab tab = new UltraTab(key, text);
			this.Add(tab);
			return tab;
		}

		public void AddRange(UltraTab[] tabs)
		{
			foreach (UltraTab tab in tabs)
				this.Add(tab);
		}

		protected override void InsertItem(int index, UltraTab item)
		{
			base.InsertItem(index, item);
			item.Attach(this.control);
		}

		protected override void RemoveItem(int index)
		{
			UltraTab tab = this[index];
			base.RemoveItem(index);
			this.control.TabPages.Remove(tab.TabPage);
			tab.Attach(null);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			this.control.TabPages.Clear();
		}
	}

	/// <summary>The page of a tab.</summary>
	public class UltraTabPageControl : TabPage
	{
		public UltraTabPageControl()
		{
		}

		internal UltraTabPageControl(UltraTab tab)
		{
			this.Tab = tab;
		}

		/// <summary>The tab this page belongs to.</summary>
		public UltraTab Tab { get; set; }
	}

	/// <summary>The controls shown on every tab of the control.</summary>
	public class UltraTabSharedControlsPage : Panel
	{
	}

	/// <summary>The tabs before and after a selection change.</summary>
	public class SelectedTabChangedEventArgs : EventArgs
	{
		public SelectedTabChangedEventArgs(UltraTab previousSelectedTab, UltraTab tab)
		{
			this.PreviousSelectedTab = previousSelectedTab;
			this.Tab = tab;
		}

		public UltraTab PreviousSelectedTab { get; }

		public UltraTab Tab { get; }
	}

	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);
}
