// Stand-in for the suite's combo editor (Infragistics.Win.UltraWinEditors.UltraComboEditor): a ComboBox
// bound to a list, whose Value is the ValueMember of the chosen row.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		private bool binding;

		/// <summary>Raised when <see cref="Value"/> changes, by the user or in code.</summary>
		public event EventHandler ValueChanged;

		public UltraComboEditor()
		{
			this.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>Binds the list to the data source (and member); no item is chosen until Value is set.</summary>
		public void SetDataBinding(object dataSource, string dataMember)
		{
			this.binding = true;
			try
			{
				string displayMember = this.DisplayMember;
				string valueMember = this.ValueMember;
				this.DataSource = null;
				this.DisplayMember = string.IsNullOrEmpty(dataMember) ? displayMember : dataMember + "." + displayMember;
				this.ValueMember = string.IsNullOrEmpty(dataMember) ? valueMember : dataMember + "." + valueMember;
				this.DataSource = dataSource;
				this.SelectedIndex = -1;
			}
			finally
			{
				this.binding = false;
			}
		}

		/// <summary>The value of the chosen item (its ValueMember when bound), or null when none is chosen.</summary>
		public object Value
		{
			get
			{
				if (this.SelectedIndex < 0)
					return null;
				return this.DataSource != null && !string.IsNullOrEmpty(this.ValueMember) ? this.SelectedValue : this.SelectedItem;
			}
			set
			{
				if (value == null)
					this.SelectedIndex = -1;
				else if (this.DataSource != null && !string.IsNullOrEmpty(this.ValueMember))
					this.SelectedValue = value;
				else
					this.SelectedItem = value;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (!this.binding && this.ValueChanged != null)
				this.ValueChanged(this, EventArgs.Empty);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
