using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Design;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// The dialog the chart's collection editors open: the collection's items in a list, the
	/// selected item in a property grid, an Add drop-down with one tool per item type
	/// (<see cref="TypeNames"/>/<see cref="ItemTypes"/>), Remove, Up and Down.
	/// </summary>
	public abstract class ChartCollectionEditorBaseForm : Form
	{
		private readonly IChartCollection collection;
		private readonly PropertyDescriptor property;

		protected System.Windows.Forms.PropertyGrid propertyGrid;
		protected RoundBorderListBox listBox;
		protected System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.Button okButton;
		protected System.Windows.Forms.Button cancelButton;
		protected System.Windows.Forms.Button addButton;
		protected System.Windows.Forms.Button removeButton;
		protected System.Windows.Forms.Button upButton;
		protected System.Windows.Forms.Button downButton;
		protected UltraToolbarsManager ultraToolbarsManager1;
		private readonly ContextMenuStrip addMenu = new ContextMenuStrip();

		protected ChartCollectionEditorBaseForm( IChartCollection collection, PropertyDescriptor property )
		{
			this.collection = collection;
			this.property = property;

			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.listBox = new RoundBorderListBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.upButton = new System.Windows.Forms.Button();
			this.downButton = new System.Windows.Forms.Button();
			this.ultraToolbarsManager1 = new EditorToolsManager();

			this.listBox.Dock = DockStyle.Left;
			this.listBox.Width = 200;
			this.listBox.L.SelectedIndexChanged += delegate { this.propertyGrid.SelectedObject = this.listBox.SelectedItem; };
			this.propertyGrid.Dock = DockStyle.Fill;
			this.propertyGrid.PropertyValueChanged += delegate { this.RefreshChart(); };

			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.Height = 34;
			Button[] buttons = { this.addButton, this.removeButton, this.upButton, this.downButton, this.okButton, this.cancelButton };
			string[] texts = { "Add", "Remove", "Up", "Down", "OK", "Cancel" };
			for ( int i = 0; i < buttons.Length; i++ )
			{
				buttons[ i ].Text = SR.GetString( "SR_Button_" + texts[ i ] ) ?? texts[ i ];
				buttons[ i ].SetBounds( 6 + i * 80, 5, 75, 24 );
				this.panel1.Controls.Add( buttons[ i ] );
			}
			this.okButton.DialogResult = DialogResult.OK;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.addButton.Click += delegate { this.addMenu.Show( this.addButton, new Point( 0, this.addButton.Height ) ); };
			this.removeButton.Click += delegate { this.RemoveSelected(); };
			this.upButton.Click += delegate { this.MoveSelected( -1 ); };
			this.downButton.Click += delegate { this.MoveSelected( 1 ); };

			this.Controls.Add( this.propertyGrid );
			this.Controls.Add( this.listBox );
			this.Controls.Add( this.panel1 );
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
		}

		/// <summary>The collection being edited.</summary>
		protected IChartCollection Collection
		{
			get { return this.collection; }
		}

		/// <summary>The property of the edited object that holds the collection.</summary>
		protected PropertyDescriptor Property
		{
			get { return this.property; }
		}

		/// <summary>The names the Add menu shows, one per entry of <see cref="ItemTypes"/>.</summary>
		protected virtual string[] TypeNames
		{
			get { return new string[ 0 ]; }
		}

		/// <summary>The types of item the Add menu creates.</summary>
		protected abstract Type[] ItemTypes { get; }

		/// <summary>Creates an item of the type and adds it to the collection and the list.</summary>
		protected virtual void AddItem( Type type )
		{
			object item = Activator.CreateInstance( type );
			IProvideChartComponent provider = item as IProvideChartComponent;
			if ( provider != null )
				provider.ChartComponent = this.collection.ChartComponent;
			this.collection.Add( item );
			this.listBox.SelectedIndex = this.listBox.Items.Add( item );
			this.RefreshChart();
		}

		/// <summary>Called once the list is filled; derived forms hook their tools here.</summary>
		protected virtual void OnLoaded()
		{
		}

		/// <summary>Redraws the chart after an edit.</summary>
		protected void RefreshChart()
		{
			if ( this.collection != null && this.collection.ChartComponent != null )
				this.collection.ChartComponent.Invalidate( CacheLevel.ChartLevelCache );
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			this.listBox.Items.Clear();
			if ( this.collection != null )
				foreach ( object item in this.collection )
					this.listBox.Items.Add( item );
			if ( this.listBox.Items.Count > 0 )
				this.listBox.SelectedIndex = 0;

			string[] names = this.TypeNames;
			Type[] types = this.ItemTypes;
			this.addMenu.Items.Clear();
			for ( int i = 0; i < types.Length; i++ )
			{
				string name = i < names.Length ? names[ i ] : types[ i ].Name;
				Type type = types[ i ];
				ButtonTool tool = new ButtonTool( "Add " + name );
				this.addMenu.Items.Add( name, null, delegate
				{
					this.AddItem( type );
					( (EditorToolsManager)this.ultraToolbarsManager1 ).Click( tool );
				} );
			}
			this.OnLoaded();
		}

		/// <summary>The form's tools manager: the Add menu's entries click its tools.</summary>
		private sealed class EditorToolsManager : UltraToolbarsManager
		{
			internal void Click( ToolBase tool )
			{
				this.OnToolClick( new ToolClickEventArgs( tool ) );
			}
		}

		private void RemoveSelected()
		{
			object item = this.listBox.SelectedItem;
			if ( item == null )
				return;
			int index = this.listBox.SelectedIndex;
			this.collection.Remove( item );
			this.listBox.Items.RemoveAt( index );
			this.listBox.SelectedIndex = Math.Min( index, this.listBox.Items.Count - 1 );
			this.RefreshChart();
		}

		private void MoveSelected( int step )
		{
			int index = this.listBox.SelectedIndex;
			int target = index + step;
			if ( index < 0 || target < 0 || target >= this.listBox.Items.Count )
				return;
			object item = this.listBox.SelectedItem;
			this.collection.RemoveAt( index );
			this.collection.Insert( target, item );
			this.listBox.Items.RemoveAt( index );
			this.listBox.Items.Insert( target, item );
			this.listBox.SelectedIndex = target;
			this.RefreshChart();
		}
	}
}
