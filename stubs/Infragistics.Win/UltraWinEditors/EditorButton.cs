// Stand-in for the suite's editor buttons (Infragistics.Win.UltraWinEditors.EditorButton and its
// collection and event): a button shown beside an editor's text that raises EditorButtonClick.
using System;
using System.Collections.ObjectModel;

namespace Infragistics.Win.UltraWinEditors
{
	public class EditorButton
	{
		private string text = string.Empty;
		private int width;
		private Appearance appearance;

		public EditorButton()
		{
		}

		public EditorButton(string key)
		{
			this.Key = key;
		}

		/// <summary>The key the button is found by in its collection.</summary>
		public string Key { get; set; }

		private bool visible = true;

		/// <summary>A hidden button is neither shown nor clicked.</summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (this.visible == value)
					return;
				this.visible = value;
				this.OnChanged();
			}
		}

		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? string.Empty; this.OnChanged(); }
		}

		/// <summary>The button's width in pixels (0: as wide as the editor is high).</summary>
		public int Width
		{
			get { return this.width; }
			set { this.width = value; this.OnChanged(); }
		}

		public UIElementButtonStyle ButtonStyle { get; set; }

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = AppearanceBase.Rehook(this.appearance, value, this.OnAppearanceChanged);
				this.OnChanged();
			}
		}

		internal event EventHandler Changed;

		internal Appearance AppearanceIfSet
		{
			get { return this.appearance; }
		}

		private void OnAppearanceChanged(object sender, EventArgs e)
		{
			this.OnChanged();
		}

		private void OnChanged()
		{
			if (this.Changed != null)
				this.Changed(this, EventArgs.Empty);
		}
	}

	/// <summary>The buttons on one side of an editor.</summary>
	public class EditorButtonsCollection : Collection<EditorButton>
	{
		internal event EventHandler Changed;

		/// <summary>The button with the key, or null.</summary>
		public EditorButton this[string key]
		{
			get
			{
				foreach (EditorButton button in this)
					if (string.Equals(button.Key, key, StringComparison.OrdinalIgnoreCase))
						return button;
				return null;
			}
		}

		protected override void InsertItem(int index, EditorButton item)
		{
			base.InsertItem(index, item);
			this.OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			this.OnChanged();
		}

		protected override void SetItem(int index, EditorButton item)
		{
			base.SetItem(index, item);
			this.OnChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			this.OnChanged();
		}

		private void OnChanged()
		{
			if (this.Changed != null)
				this.Changed(this, EventArgs.Empty);
		}
	}

	public class EditorButtonEventArgs : EventArgs
	{
		private readonly EditorButton button;

		private readonly object context;

		public EditorButtonEventArgs(EditorButton button)
		{
			this.button = button;
		}

		public EditorButtonEventArgs(EditorButton button, object context)
			: this(button)
		{
			this.context = context;
		}

		/// <summary>What the button was clicked in (e.g. the control showing it).</summary>
		public object Context
		{
			get { return this.context; }
		}

		public EditorButton Button
		{
			get { return this.button; }
		}
	}

	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);
}
