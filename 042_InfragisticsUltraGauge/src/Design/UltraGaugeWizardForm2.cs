/*
 * Edits a working copy of an UltraGauge inside a designer dialog and writes it back to the
 * component being designed. On load, the component is saved as preset XML and loaded into the
 * form's own ultraGauge1. The tree on the left mirrors that copy, and each node's Tag holds the
 * gauge object or collection it stands for; selecting a node feeds the property pane
 * (selectionTab1) and the gauge's design highlight. Toolbar and popup commands add or remove
 * elements on the copy and patch the tree in place, while presets and reset rebuild the tree from
 * scratch. Apply serializes the copy back onto the component and notifies the designer host, and a
 * user close asks first unless a close command has already set OkToClose.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGauge;
using Infragistics.Win.UltraWinTree;
using Infragistics.UltraGauge.Resources;
using System.Windows.Forms.Design;
using System.Text;
using System.Text.RegularExpressions;

namespace Infragistics.UltraGauge.Design
{
	/// <summary>
	/// Summary description for UltraGaugeWizardForm2.
	/// </summary>
	public class UltraGaugeWizardForm2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set to true by the close-and-apply and close-and-cancel commands just before Close, so
		/// FormClosing skips the confirmation prompt; FormClosed puts it back to false.
		/// </summary>
		private bool _OkToClose = false;
		private bool _suspendUpdates = false;
		private Infragistics.Win.UltraWinGauge.UltraGauge _GaugeComponent;
		/// <summary>
		/// Rank of the most specific gauge element hit by the current click, where lower means more
		/// specific. PrimitiveMouseDown resets it to 999 and PrimitiveMouseUp only lowers it, so
		/// the narrowest element wins whatever order the primitives arrive in.
		/// </summary>
		private int _gaugeElementRank;
		/// <summary>
		/// Read with ActiveRange by ultraGauge1_MouseUp: only when this flag is true and
		/// ActiveRange is set does releasing the mouse over the gauge select that range's tree
		/// node.
		/// </summary>
		private bool mouseOverRange = false;
		private GaugeRange _activeRange = null;
		/// <summary>
		/// Node under the pointer at the last tree MouseDown, or null if the press hit empty space.
		/// MouseMove uses it in preference to the node under the current point, so a drag keeps the
		/// node that was pressed even after the pointer leaves it.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTreeNode _selectedNode;
		/// <summary>
		/// Created on first use by the PresetDialog property and reused for every later opening of
		/// the presets dialog.
		/// </summary>
		private PresetDialog _PresetDialog = null;
		/// <summary>
		/// Cached node appearances, each built on first use by the matching Node*Appearance
		/// property. One instance is shared by every tree node of that kind, so rebuilding the tree
		/// creates no new Appearance objects.
		/// </summary>
		private Infragistics.Win.Appearance nodeAnnotationAppearance = null;
		private Infragistics.Win.Appearance nodeGaugeAppearance = null;
		private Infragistics.Win.Appearance nodeGaugeLinearAppearance = null;
		private Infragistics.Win.Appearance nodeGaugeDigitalAppearance = null;
		private Infragistics.Win.Appearance nodeBarMarkerAppearance = null;
		private Infragistics.Win.Appearance nodeAnchorAppearance = null;
		private Infragistics.Win.Appearance nodeBackAnchorAppearance = null;
		private Infragistics.Win.Appearance nodeEffectAppearance = null;
		private Infragistics.Win.Appearance nodeLabelAppearance = null;
		private Infragistics.Win.Appearance nodeMajorTickmarkAppearance = null;
		private Infragistics.Win.Appearance nodeMinorTickmarkAppearance = null;
		private Infragistics.Win.Appearance nodeNeedleAppearance = null;
		private Infragistics.Win.Appearance nodeRangesAppearance = null;
		private Infragistics.Win.Appearance nodeRemoveAppearance = null;
		private Infragistics.Win.Appearance nodeScaleAppearance = null;
		private Infragistics.Win.Appearance nodeDialAppearance = null;
		private Infragistics.Win.Appearance nodeOverDialAppearance = null;
		private Infragistics.Win.Appearance nodeAddAppearance = null;
		/// <summary>
		/// Keys of the three fixed "add" link nodes under the gauges, annotations and effects
		/// groups. These nodes carry no Tag, and ultraTree1_MouseUp compares against these exact
		/// keys to open the matching add menu; the scale, marker and range links are found by key
		/// suffix instead.
		/// </summary>
		private const string NODEKEY_ADD_GAUGE = "ADD_GAUGE";
		private const string NODEKEY_ADD_ANNOTATION = "ADD_ANNOTATION";
		private const string NODEKEY_ADD_EFFECT = "ADD_EFFECT";

		#region Constructors, Destructors, and Component methods

		/// <summary>
		/// Chains with a null component, which SetComponent can fill in later. A component must be
		/// present before the form loads, because Load copies from it and UpdateTree reads its Name
		/// for the root node.
		/// </summary>
		public UltraGaugeWizardForm2() : this(null) 	{}
		
		/// <summary>
		/// Only replaces the reference. The content is copied into ultraGauge1 in the Load handler,
		/// so this has to be called before the form is shown for the copy to take effect.
		/// </summary>
		internal void SetComponent(Infragistics.Win.UltraWinGauge.UltraGauge gaugeComponent)
		{
			this._GaugeComponent = gaugeComponent;
		}

		/// <summary>
		/// Builds the controls first, because the handlers attached below need ultraGauge1 to
		/// exist. The component is stored before InitializeComponent, and nothing is copied from it
		/// until Load.
		/// </summary>
		internal UltraGaugeWizardForm2(Infragistics.Win.UltraWinGauge.UltraGauge gaugeComponent)
		{
			this._GaugeComponent = gaugeComponent;
			this.InitializeComponent();
			// Primitive mouse events drive the gauge-to-tree selection: mouse-down resets the rank
			// and mouse-up picks the most specific element under the pointer.
			this.ultraGauge1.PrimitiveMouseDown += new GaugePrimitiveMouseEventHandler(this.ultraGauge1_PrimitiveMouseDown);
			this.ultraGauge1.PrimitiveMouseUp += new GaugePrimitiveMouseEventHandler(this.ultraGauge1_PrimitiveMouseUp);
			// Hands the working gauge to FactoryClass through a member reached by type name, so
			// every later FactoryClass call made by this form (IsRemovable, RemoveElement,
			// ClearCollection) relates to this copy. The last form constructed sets this shared
			// value.
			FactoryClass.Gauge = this.ultraGauge1;
			// FormClosing can veto a user close through ConfirmClose, and FormClosed runs the
			// clean-up once the close has gone through.
			this.FormClosing += new FormClosingEventHandler(UltraGaugeWizardForm2_FormClosing);
			this.FormClosed += new FormClosedEventHandler(UltraGaugeWizardForm2_FormClosed);
			this.Text = "Gauge Designer";
		
			Infragistics.Win.Utilities.ForceNativeMessageFilter();
		}

		/// <summary>
		/// Repaints the designed component so changes written by Apply show at once. It also clears
		/// OkToClose so the flag does not carry over.
		/// </summary>
		private void UltraGaugeWizardForm2_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (this.GaugeComponent != null)
				this.GaugeComponent.Invalidate();

			this.OkToClose = false;

			// Explicitly reset the style manager.  We can't rely on it getting finalized
			// as part of the AppDomain triggered CLR teardown process as it isn't guaranteed to
			// happen during application exit.
			Infragistics.Win.AppStyling.StyleManager.Reset();
		}

		/// <summary>
		/// Gate consulted by ConfirmClose; while true, closing proceeds without a prompt and
		/// without applying.
		/// </summary>
		private bool OkToClose
		{
			get
			{
				return this._OkToClose;
			}
			set
			{
				this._OkToClose = value;
			}
		}

		/// <summary>
		/// Returns whether the close may proceed. When OkToClose is set it returns true at once.
		/// Otherwise the user chooses: Yes applies the working copy to the component and closes, No
		/// closes and discards the edits, and Cancel keeps the form open.
		/// </summary>
		private bool ConfirmClose()
		{
			if (this.OkToClose)
				return true;

			DialogResult result = MessageBox.Show(this, 
				SR.GetString("SR_DESIGNER_CONFIRM_CLOSE"),
				SR.GetString("SR_DESIGNER_CONFIRM_CLOSE_CAPTION"),
				MessageBoxButtons.YesNoCancel );

			switch ( result )
			{
				case DialogResult.Yes:
					this.Apply();
					return true;
				case DialogResult.No:
					return true;
				// The default label shares the Cancel branch, so any result other than Yes or No
				// keeps the form open rather than losing or applying edits.
				default:
				case DialogResult.Cancel:
					return false;
			}

		}

		/// <summary>
		/// Prompts only for user-initiated closes. Closes for other reasons, such as owner or
		/// application shutdown, pass without a prompt and without applying.
		/// </summary>
		private void UltraGaugeWizardForm2_FormClosing(object sender, FormClosingEventArgs e)
		{
			if ( System.Windows.Forms.CloseReason.UserClosing == e.CloseReason )
			{
				// ConfirmClose returns true to allow the close, so it is inverted into the Cancel
				// flag.
				e.Cancel = !this.ConfirmClose();
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The design-time component being edited. The form changes it only in Apply, through
		/// CopyGauge, and reads it in Load, UpdateTree and FormClosed.
		/// </summary>
		public virtual Infragistics.Win.UltraWinGauge.UltraGauge GaugeComponent
		{
			get
			{
				return this._GaugeComponent;
			}
		}

		internal bool SuspendUpdates
		{
			get
			{
				return this._suspendUpdates;
			}
			set
			{
				this._suspendUpdates = value;
			}
		}

		private GaugeRange ActiveRange
		{
			get
			{
				return this._activeRange;
			}
			set
			{
				this._activeRange = value;
			}
		}

		/// <summary>
		/// Created lazily, so a form that never opens the presets dialog never builds one.
		/// </summary>
		private Design.PresetDialog PresetDialog
		{
			get
			{
				if (this._PresetDialog == null)
					this._PresetDialog = new PresetDialog();

				return this._PresetDialog;
			}
		}

		/// <summary>
		/// On first access, builds an Appearance whose image is looked up in treeIcons by key. The
		/// key must match a name given with SetKeyName in InitializeComponent; ImageList returns
		/// null for an unknown key, so a mismatch gives an icon-less node rather than an error. The
		/// same pattern applies to the other Node*Appearance properties below.
		/// </summary>
		private Infragistics.Win.Appearance NodeAnnotationAppearance
		{
			get
			{
				if (this.nodeAnnotationAppearance == null)
				{
					this.nodeAnnotationAppearance = new Infragistics.Win.Appearance();
					this.nodeAnnotationAppearance.Image = this.treeIcons.Images["Annotation.png"];
				}

				return this.nodeAnnotationAppearance;
			}
		}

		/// <summary>
		/// Used for the root node and for radial gauge nodes, both in UpdateTree and in the
		/// add-radial-gauge command.
		/// </summary>
		private Infragistics.Win.Appearance NodeGaugeAppearance
		{
			get
			{
				if (this.nodeGaugeAppearance == null)
				{
					this.nodeGaugeAppearance = new Infragistics.Win.Appearance();
					this.nodeGaugeAppearance.Image = this.treeIcons.Images["Gauge.png"];
				}

				return this.nodeGaugeAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeGaugeLinearAppearance
		{
			get
			{
				if (this.nodeGaugeLinearAppearance == null)
				{
					this.nodeGaugeLinearAppearance = new Infragistics.Win.Appearance();
					this.nodeGaugeLinearAppearance.Image = this.treeIcons.Images["GaugeLinear.png"];
				}

				return this.nodeGaugeLinearAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeGaugeDigitalAppearance
		{
			get
			{
				if (this.nodeGaugeDigitalAppearance == null)
				{
					this.nodeGaugeDigitalAppearance = new Infragistics.Win.Appearance();
					this.nodeGaugeDigitalAppearance.Image = this.treeIcons.Images["GaugeDigital.png"];
				}

				return this.nodeGaugeDigitalAppearance;
			}
		}

		/// <summary>
		/// Shared by the markers group nodes and by bar-marker nodes, which is why marker groups
		/// show the bar-marker icon.
		/// </summary>
		private Infragistics.Win.Appearance NodeBarMarkerAppearance
		{
			get
			{
				if (this.nodeBarMarkerAppearance == null)
				{
					this.nodeBarMarkerAppearance = new Infragistics.Win.Appearance();
					this.nodeBarMarkerAppearance.Image = this.treeIcons.Images["BarMarker.png"];
				}

				return this.nodeBarMarkerAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeAnchorAppearance
		{
			get
			{
				if (this.nodeAnchorAppearance == null)
				{
					this.nodeAnchorAppearance = new Infragistics.Win.Appearance();
					this.nodeAnchorAppearance.Image = this.treeIcons.Images["Anchor.png"];
				}

				return this.nodeAnchorAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeBackAnchorAppearance
		{
			get
			{
				if (this.nodeBackAnchorAppearance == null)
				{
					this.nodeBackAnchorAppearance = new Infragistics.Win.Appearance();
					this.nodeBackAnchorAppearance.Image = this.treeIcons.Images["BackAnchor.png"];
				}

				return this.nodeBackAnchorAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeEffectAppearance
		{
			get
			{
				if (this.nodeEffectAppearance == null)
				{
					this.nodeEffectAppearance = new Infragistics.Win.Appearance();
					this.nodeEffectAppearance.Image = this.treeIcons.Images["Effect.png"];
				}

				return this.nodeEffectAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeLabelAppearance
		{
			get
			{
				if (this.nodeLabelAppearance == null)
				{
					this.nodeLabelAppearance = new Infragistics.Win.Appearance();
					this.nodeLabelAppearance.Image = this.treeIcons.Images["Label.png"];
				}

				return this.nodeLabelAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeMajorTickmarkAppearance
		{
			get
			{
				if (this.nodeMajorTickmarkAppearance == null)
				{
					this.nodeMajorTickmarkAppearance = new Infragistics.Win.Appearance();
					this.nodeMajorTickmarkAppearance.Image = this.treeIcons.Images["MajorTickmark.png"];
				}

				return this.nodeMajorTickmarkAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeMinorTickmarkAppearance
		{
			get
			{
				if (this.nodeMinorTickmarkAppearance == null)
				{
					this.nodeMinorTickmarkAppearance = new Infragistics.Win.Appearance();
					this.nodeMinorTickmarkAppearance.Image = this.treeIcons.Images["MinorTickmark.png"];
				}

				return this.nodeMinorTickmarkAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeNeedleAppearance
		{
			get
			{
				if (this.nodeNeedleAppearance == null)
				{
					this.nodeNeedleAppearance = new Infragistics.Win.Appearance();
					this.nodeNeedleAppearance.Image = this.treeIcons.Images["Needle.png"];
				}

				return this.nodeNeedleAppearance;
			}
		}

		/// <summary>
		/// Used both for the ranges group node and for each individual range node.
		/// </summary>
		private Infragistics.Win.Appearance NodeRangesAppearance
		{
			get
			{
				if (this.nodeRangesAppearance == null)
				{
					this.nodeRangesAppearance = new Infragistics.Win.Appearance();
					this.nodeRangesAppearance.Image = this.treeIcons.Images["Ranges.png"];
				}

				return this.nodeRangesAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeRemoveAppearance
		{
			get
			{
				if (this.nodeRemoveAppearance == null)
				{
					this.nodeRemoveAppearance = new Infragistics.Win.Appearance();
					this.nodeRemoveAppearance.Image = this.treeIcons.Images["Remove.png"];
				}

				return this.nodeRemoveAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeScaleAppearance
		{
			get
			{
				if (this.nodeScaleAppearance == null)
				{
					this.nodeScaleAppearance = new Infragistics.Win.Appearance();
					this.nodeScaleAppearance.Image = this.treeIcons.Images["Scale.png"];
				}

				return this.nodeScaleAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeDialAppearance
		{
			get
			{
				if (this.nodeDialAppearance == null)
				{
					this.nodeDialAppearance = new Infragistics.Win.Appearance();
					this.nodeDialAppearance.Image = this.treeIcons.Images["Dial.png"];
				}

				return this.nodeDialAppearance;
			}
		}

		private Infragistics.Win.Appearance NodeOverDialAppearance
		{
			get
			{
				if (this.nodeOverDialAppearance == null)
				{
					this.nodeOverDialAppearance = new Infragistics.Win.Appearance();
					this.nodeOverDialAppearance.Image = this.treeIcons.Images["OverDial.png"];
				}

				return this.nodeOverDialAppearance;
			}
		}

		/// <summary>
		/// Add-link nodes get no image. Dark blue underlined text makes them look like hyperlinks,
		/// so they stand out from element nodes.
		/// </summary>
		private Infragistics.Win.Appearance NodeAddAppearance
		{
			get
			{
				if (this.nodeAddAppearance == null)
				{
					this.nodeAddAppearance = new Infragistics.Win.Appearance();
					this.nodeAddAppearance.ForeColor = Color.FromArgb(21, 28, 85);
					this.nodeAddAppearance.FontData.Underline = DefaultableBoolean.True;
				}

				return this.nodeAddAppearance;
			}
		}

		#endregion

		#region Main Windows Forms Form and Control Event Handlers

		/// <summary>
		/// Keeps the gauge centred with a 25-pixel margin. The group box is 50 pixels larger than
		/// the gauge in each direction, the gauge sits at (25, 25) inside it, and the box is
		/// centred in mainPanel using integer division. Example: a 300x200 gauge in a 700x500 panel
		/// gives a 350x250 box at (175, 125).
		/// </summary>
		private void ReLayout()
		{
			this.gbGauge.Size = new Size(this.ultraGauge1.Width + 50, this.ultraGauge1.Height + 50);
			this.ultraGauge1.Location = new Point(25, 25);
			// If the box is larger than mainPanel, these offsets go negative and the box is cut
			// off equally on both sides.
			this.gbGauge.Location = new Point(this.mainPanel.Width/2 - this.gbGauge.Width/2, this.mainPanel.Height/2 - this.gbGauge.Height/2);
		}
		
		/// <summary>
		/// Replaces the working gauge's content with a preset. When embeddedResource is true,
		/// preset is a manifest resource name in this assembly; otherwise it is a file path. The
		/// tree is rebuilt from scratch afterwards, so any prior selection falls back to the root.
		/// </summary>
		public void ApplyPreset(string preset, bool embeddedResource)
		{
			// Clears existing gauges first so the preset's gauges are not appended to the old
			// ones.
			this.ultraGauge1.Gauges.Clear();

			if (embeddedResource)
				this.ultraGauge1.LoadPreset(typeof(UltraGaugeWizardForm2).Assembly.GetManifestResourceStream( preset ), true );
			else
			{
				try
				{
					// An InvalidOperationException from a file load is swallowed, leaving the
					// gauge with its gauges cleared and nothing loaded; other exceptions propagate
					// to the caller.
					this.ultraGauge1.LoadPreset(preset, true);
				}
				catch (InvalidOperationException)
				{
				}
			}
			// Relayout comes before the tree rebuild because the loaded preset can change the
			// gauge's size.
			this.ReLayout();
            this.ultraGauge1.Invalidate();
			// The rebuild selects the root node, which points the property pane at the whole
			// gauge.
			this.UpdateTree();
		}

		/// <summary>
		/// Relayout runs after the base resize so mainPanel already has its new size when the gauge
		/// box is re-centred.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.ReLayout();
		}

		/// <summary>
		/// Only rebuilds the tree; the property pane is refreshed through the selection that the
		/// rebuild makes.
		/// </summary>
		private void UpdatePage()
		{			
			this.UpdateTree();
		}

		/// <summary>
		/// Convenience method to replace the root node of an xml document fragment i.e. &lt;testNode&gt;&lt;/testNode&gt;
		/// </summary>
		/// <param name="fullXml">xml to find the root node and replace</param>
		/// <param name="rootNodeName">root node replacement</param>
		/// <returns>new xml with the root node replaced</returns>
		private string ReplaceRootXmlNode(string fullXml, string rootNodeName)
		{
			// this regex finds the root node name by capturing the string preceding the following pattern: '</'{'\w'+}{'>'} 
			// assumes that the node name consists only of alpha-numeric characters
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(fullXml, @"(</)(\w+)(>$)");
			// The pattern needs the closing tag at the very end of the text, and \w+ accepts only
			// letters, digits and underscores. A name with a colon or a dot, or trailing text
			// after the final '>' (other than one closing newline, which $ allows), leaves the XML
			// unchanged. Example: text ending in "</Preset>" captures "Preset" in group 2.
			if (m != null && m.Groups.Count == 4)
			{
				string customUltraGaugeNode = m.Groups[2].Value;
				// Renames every opening tag that starts with the captured name, then each exact
				// closing tag. Example: "<Preset ...>" becomes "<igGauge:UltraGauge ...>" and
				// "</Preset>" becomes "</igGauge:UltraGauge>".
				fullXml = fullXml.Replace("<" + customUltraGaugeNode, "<" + rootNodeName);
				fullXml = fullXml.Replace("</" + customUltraGaugeNode + ">", "</" + rootNodeName + ">");
			}
			return fullXml;
		}

		/// <summary>
		/// Copies one gauge onto another by saving the source as a full preset into a string,
		/// renaming its root element, and loading it into the destination. It runs in both
		/// directions: Load copies the component into ultraGauge1, and Apply copies ultraGauge1
		/// back. If either argument is null, nothing happens.
		/// </summary>
		private void CopyGauge(Infragistics.Win.UltraWinGauge.UltraGauge source, Infragistics.Win.UltraWinGauge.UltraGauge destination)
		{
			if (null != source && null != destination)
			{
				using (StringWriter s = new StringWriter())
				{		
					// An empty name and description are passed because this preset is only an
					// in-memory carrier; PresetType.All asks for the whole gauge.
					source.SavePreset(s, "", "", PresetType.All);
					// The destination's gauges are cleared after the source is saved, so the load
					// replaces its gauges rather than adding to them.
					destination.Gauges.Clear();
					
					string preset = s.ToString();

					// The loaded preset is given the root element name used here for an UltraGauge
					// before it is read.
					preset = this.ReplaceRootXmlNode(preset, "igGauge:UltraGauge");

					using (StringReader sr = new StringReader(preset))
					{
						destination.LoadPreset(sr, true);
					}
				}
        
				// maintain height and width
				//
				int h = source.Height;
				int w = source.Width;
				// The source's size is copied last, after the preset load. In Load this makes
				// ultraGauge1 the component's size before ReLayout and FactoryClass.GaugeSize read
				// it.
				destination.Height = h;
				destination.Width = w;
			}
		}

		/// <summary>
		/// Writes the working copy into the component, then notifies the designer host through
		/// IComponentChangeService. The whole component is reported as changed, with no member and
		/// no old or new values, so the host treats it as modified. It needs a non-null component,
		/// because the Site check below dereferences it.
		/// </summary>
		private void Apply()
		{
			this.CopyGauge(this.ultraGauge1, this.GaugeComponent);
			
			// Make sure the site gets notified of modification.
			if (this.GaugeComponent.Site != null)
			{
				IComponentChangeService cs =
					(IComponentChangeService)this.GaugeComponent.Site.GetService(typeof(IComponentChangeService));

				if (cs != null)
					cs.OnComponentChanged(this.GaugeComponent, null, null, null);
			}
		}


		#endregion

		#region Tree-Related Code

		/// <summary>
		/// Rebuilds with no object to reselect, so the root node ends up selected.
		/// </summary>
		private void UpdateTree( )
		{
			this.UpdateTree(null);
		}

		/// <summary>
		/// Discards and rebuilds the whole tree from ultraGauge1. Element nodes carry the live
		/// object or collection in Tag, while add-link nodes have a null Tag. Group keys end in
		/// "gauges", "scales", "markers", "ranges", "annotations" or "effects", and link keys end
		/// in the add suffixes; ultraTree1_MouseUp depends on those endings. Afterwards it
		/// reselects the node tagged with selectedObject, or the root.
		/// </summary>
		private void UpdateTree( object selectedObject )
		{
			// Add-link key suffixes matched by EndsWith in ultraTree1_MouseUp; changing them here
			// means changing them there.
			const string addMarkerSuffix = "addMarker";
			const string addRangeSuffix = "addRange";
			const string addScaleSuffix = "addScale";
			
			// Clearing first means no node from the old tree survives, so earlier Tag references
			// and the old selection are dropped.
			this.ultraTree1.Nodes.Clear();

            // The root shows the designed component's name, but its Tag is the working copy, so
            // selecting the root edits ultraGauge1.
            string rootNodeText = GaugeComponent.Name; 
            UltraTreeNode rootNode = this.ultraTree1.Nodes.Add(rootNodeText);
			rootNode.Tag = this.ultraGauge1;
			rootNode.Override.NodeAppearance = this.NodeGaugeAppearance;
			rootNode.Expanded = true;

			// Each group node's Tag is the live collection, so the add commands,
			// FactoryClass.ClearCollection and the property pane work on the real collection.
			UltraTreeNode nodeGauges = rootNode.Nodes.Add("gauges", SR.GetString("SR_GaugeTree_Gauges"));
			nodeGauges.Tag = this.ultraGauge1.Gauges;
			// This add link is the group's first child; the clear command depends on that when it
			// keeps Nodes[0] and drops the rest.
			nodeGauges.Nodes.Add(NODEKEY_ADD_GAUGE, SR.GetString("SR_GaugeTree_AddGauge")).Override.NodeAppearance = this.NodeAddAppearance;

			UltraTreeNode nodeAnnotations = rootNode.Nodes.Add("annotations", SR.GetString("SR_GaugeTree_Annotations"));
			nodeAnnotations.Tag = this.ultraGauge1.Annotations;
			nodeAnnotations.Override.NodeAppearance = this.NodeAnnotationAppearance;
			nodeAnnotations.Nodes.Add(NODEKEY_ADD_ANNOTATION, SR.GetString("SR_GaugeTree_AddAnnotation")).Override.NodeAppearance = this.NodeAddAppearance;


			UltraTreeNode nodeEffects = rootNode.Nodes.Add("effects", SR.GetString("SR_GaugeTree_Effects"));
			nodeEffects.Tag = this.ultraGauge1.Effects;
			nodeEffects.Override.NodeAppearance = this.NodeEffectAppearance;
			nodeEffects.Nodes.Add(NODEKEY_ADD_EFFECT, SR.GetString("SR_GaugeTree_AddEffect")).Override.NodeAppearance = this.NodeAddAppearance;

			// populate gauges
			for (int g = 0; g < this.ultraGauge1.Gauges.Count; g++)
			{
				Gauge gauge = this.ultraGauge1.Gauges[g];
				RadialGauge radialGauge = gauge as RadialGauge;
				LinearGauge linearGauge = gauge as LinearGauge;
				SegmentedDigitalGauge segmentedDigitalGauge = gauge as SegmentedDigitalGauge;

				if (null != radialGauge)
				{
					// Keys built from the gauge index are unique within one rebuild. Every child
					// key starts with this prefix, so "radialGauge0scales" ends in "scales" and
					// opens the scale menu on right-click.
					string nodeGaugeKey = "radialGauge" + g.ToString();
					UltraTreeNode nodeGauge = nodeGauges.Nodes.Add(nodeGaugeKey, SR.GetString("SR_GaugeTree_RadialGauge"));
					nodeGauge.Tag = radialGauge;
					nodeGauge.Override.NodeAppearance = this.NodeGaugeAppearance;
			
					UltraTreeNode nodeDial = nodeGauge.Nodes.Add( nodeGaugeKey + "dial", SR.GetString("SR_GaugeTree_Dial") );
					nodeDial.Tag = radialGauge.Dial;
					nodeDial.Override.NodeAppearance = this.NodeDialAppearance;
			
					UltraTreeNode nodeDial2 = nodeGauge.Nodes.Add( nodeGaugeKey + "overDial", SR.GetString("SR_GaugeTree_OverDial"));
					nodeDial2.Tag = radialGauge.OverDial;
					nodeDial2.Override.NodeAppearance = this.NodeOverDialAppearance;

					UltraTreeNode nodeScales = nodeGauge.Nodes.Add(nodeGaugeKey + "scales", SR.GetString("SR_GaugeTree_Scales"));
					nodeScales.Tag = radialGauge.Scales;
					nodeScales.Override.NodeAppearance = this.NodeScaleAppearance;
					nodeScales.Nodes.Add(nodeGaugeKey + addScaleSuffix, SR.GetString("SR_GaugeTree_AddScale")).Override.NodeAppearance = this.NodeAddAppearance;

					// populate scales
					for (int s = 0; s < radialGauge.Scales.Count; s++)
					{
						RadialGaugeScale scale = radialGauge.Scales[s];
						// Angles are rounded with Convert.ToInt32, which rounds halves to the even
						// integer. Example: StartAngle 110 and EndAngle 430 show as "<Scale>: 110
						// - 430", while 110.5 shows as 110 and 111.5 as 112.
						string scaleText = SR.GetString("SR_GaugeTree_Scale") + ": " + Convert.ToInt32(scale.StartAngle) + " - " + Convert.ToInt32(scale.EndAngle);

						UltraTreeNode nodeScale = nodeScales.Nodes.Add(nodeGaugeKey + "scale" + s.ToString(), scaleText);
						nodeScale.Tag = scale;
						nodeScale.Override.NodeAppearance = this.NodeScaleAppearance;

						// Child keys insert the scale index after the gauge key, such as
						// "radialGauge01labels" for scale 1 of gauge 0, so group keys still end in
						// their suffix.
						UltraTreeNode nodeLabels = nodeScale.Nodes.Add(nodeGaugeKey + s.ToString() + "labels", SR.GetString("SR_GaugeTree_Labels"));
						nodeLabels.Tag = scale.Labels;
						nodeLabels.Override.NodeAppearance = this.NodeLabelAppearance;

						UltraTreeNode nodeMajorTickmarks = nodeScale.Nodes.Add(nodeGaugeKey + s.ToString() + "majorTickmarks", SR.GetString("SR_GaugeTree_MajorTickmarks"));
						nodeMajorTickmarks.Tag = scale.MajorTickmarks;
						nodeMajorTickmarks.Override.NodeAppearance = this.NodeMajorTickmarkAppearance;

						UltraTreeNode nodeMinorTickmarks = nodeScale.Nodes.Add(nodeGaugeKey + s.ToString() + "minorTickmarks", SR.GetString("SR_GaugeTree_MinorTickmarks"));
						nodeMinorTickmarks.Tag = scale.MinorTickmarks;
						nodeMinorTickmarks.Override.NodeAppearance = this.NodeMinorTickmarkAppearance;

						UltraTreeNode nodeBarMarkers = nodeScale.Nodes.Add(nodeGaugeKey + s.ToString() + "markers", SR.GetString("SR_GaugeTree_Markers"));
						nodeBarMarkers.Tag = scale.Markers;
						nodeBarMarkers.Override.NodeAppearance = this.NodeBarMarkerAppearance;
						// The add-marker link comes before the marker nodes, keeping it at
						// Nodes[0] of the markers group.
						nodeBarMarkers.Nodes.Add(nodeGaugeKey + s.ToString() + addMarkerSuffix, SR.GetString("SR_GaugeTree_AddMarker")).Override.NodeAppearance = this.NodeAddAppearance;

						// populate markers
						for (int m = 0; m < scale.Markers.Count; m++)
						{
							// Markers get a number in their label only when Value is set and the
							// axis is numeric. Value is converted to double and then rounded to
							// int, so 42.7 shows as 43; a FormatException from a non-numeric
							// string drops back to the plain label.
							RadialGaugeMarker marker = scale.Markers[m];
							Infragistics.Win.Appearance nodeAppearance = null;
							string nodeMarkerText = "";
							RadialGaugeNeedle needle = marker as RadialGaugeNeedle;
							if ( null != needle )
							{
								if ( null != needle.Value
									&& needle.Scale.Axis is NumericAxis )
								{
									try
									{
										nodeMarkerText = SR.GetString("SR_GaugeTree_Needle") + ": " + Convert.ToInt32(Convert.ToDouble(needle.Value));
									}
									catch (FormatException)
									{
										nodeMarkerText = SR.GetString("SR_GaugeTree_Needle");
									}
								}
								else
								{
									nodeMarkerText = SR.GetString("SR_GaugeTree_Needle");
								}

								nodeAppearance = this.NodeNeedleAppearance;
							}
							// Separate from the needle test, so a marker that is neither a needle
							// nor a bar marker keeps an empty label and no icon.
							if (marker is RadialGaugeBarMarker)
							{
								if (null != marker.Value
									&& marker.Scale.Axis is NumericAxis)
								{
									try
									{
										nodeMarkerText = SR.GetString("SR_GaugeTree_BarMarker") + ": " + Convert.ToInt32(Convert.ToDouble(marker.Value));
									}
									catch (FormatException)
									{
										nodeMarkerText = SR.GetString("SR_GaugeTree_BarMarker");
									}
								}
								else
								{
									nodeMarkerText = SR.GetString("SR_GaugeTree_BarMarker");
								}
							
								nodeAppearance = this.NodeBarMarkerAppearance;
							}

							UltraTreeNode nodeMarker = nodeBarMarkers.Nodes.Add(nodeGaugeKey + "marker" + s.ToString() + m.ToString(), nodeMarkerText);
							nodeMarker.Tag = marker;
							nodeMarker.Override.NodeAppearance = nodeAppearance;
							
							// Only needles get Anchor and BackAnchor child nodes. The earlier
							// as-cast bound needle to this same object, so it is non-null here.
							if (marker is RadialGaugeNeedle)
							{
								UltraTreeNode nodeAnchor = nodeMarker.Nodes.Add(nodeMarker.Key + "anchor", SR.GetString("SR_GaugeTree_Anchor"));
								nodeAnchor.Tag = needle.Anchor;
								nodeAnchor.Override.NodeAppearance = this.NodeAnchorAppearance;
								UltraTreeNode nodeBackAnchor = nodeMarker.Nodes.Add(nodeMarker.Key + "backanchor", SR.GetString("SR_GaugeTree_BackAnchor"));
								nodeBackAnchor.Tag = needle.BackAnchor;
								nodeBackAnchor.Override.NodeAppearance = this.NodeBackAnchorAppearance;
							}
						}

						// The ranges group follows the markers group, which gives each scale the
						// order labels, major tickmarks, minor tickmarks, markers, ranges.
						UltraTreeNode nodeRanges = nodeScale.Nodes.Add(nodeGaugeKey + s.ToString() + "ranges", SR.GetString("SR_GaugeTree_Ranges"));
						nodeRanges.Tag = scale.Ranges;
						nodeRanges.Override.NodeAppearance = this.NodeRangesAppearance;
						nodeRanges.Nodes.Add(nodeGaugeKey + s.ToString() + addRangeSuffix, SR.GetString("SR_GaugeTree_AddRange")).Override.NodeAppearance = this.NodeAddAppearance;

						// populate ranges
						for (int r = 0; r < scale.Ranges.Count; r++)
						{
							RadialGaugeRange range = scale.Ranges[r];
							string nodeRangeText = "";

							// A numeric range label needs both ends and a numeric axis. Example:
							// StartValue 0 and EndValue 50 show as "<Range>: 0 - 50"; if either
							// end is null the label carries no numbers.
							if (null != range.StartValue
								&& null != range.EndValue
								&& range.Scale.Axis is NumericAxis)
							{
								try
								{
									nodeRangeText = SR.GetString("SR_GaugeTree_Range") + ": " + Convert.ToInt32(Convert.ToDouble(range.StartValue)) + " - " + Convert.ToInt32(Convert.ToDouble(range.EndValue));
								}
								catch (FormatException)
								{
									nodeRangeText = SR.GetString("SR_GaugeTree_Range");
								}
							}
							else
							{
								nodeRangeText = SR.GetString("SR_GaugeTree_Range");
							}

							UltraTreeNode nodeRange = nodeRanges.Nodes.Add(nodeGaugeKey + "range" + s.ToString() + r.ToString(), nodeRangeText);
							nodeRange.Tag = range;
							nodeRange.Override.NodeAppearance = this.NodeRangesAppearance;
						}
					}
				}
				else if (null != linearGauge)
				{
					// Linear gauges use the same key scheme with a "linearGauge" prefix, so the
					// suffix-based menus in MouseUp behave the same way.
					string nodeGaugeKey = "linearGauge" + g.ToString();
					UltraTreeNode nodeGauge = nodeGauges.Nodes.Add(nodeGaugeKey, SR.GetString("SR_GaugeTree_LinearGauge"));
					nodeGauge.Tag = linearGauge;
					nodeGauge.Override.NodeAppearance = this.NodeGaugeLinearAppearance;
				
					// the linear gauge has no dial, so only its scales are listed.
					//
					UltraTreeNode nodeScales = nodeGauge.Nodes.Add(nodeGaugeKey + "scales", SR.GetString("SR_GaugeTree_Scales"));
					nodeScales.Tag = linearGauge.Scales;
					nodeScales.Override.NodeAppearance = this.NodeScaleAppearance;
					nodeScales.Nodes.Add(nodeGaugeKey + addScaleSuffix, SR.GetString("SR_GaugeTree_AddScale")).Override.NodeAppearance = this.NodeAddAppearance;

					for (int s = 0; s < linearGauge.Scales.Count; s++)
					{
						LinearGaugeScale scale = linearGauge.Scales[s];
						// Extents are rounded with Convert.ToInt32 like the radial angles; a scale
						// from 5 to 95 shows as "<Scale>: 5 - 95".
						string scaleText = SR.GetString("SR_GaugeTree_Scale") + ": " + Convert.ToInt32(scale.StartExtent) + " - " + Convert.ToInt32(scale.EndExtent);

						UltraTreeNode nodeScale = nodeScales.Nodes.Add(nodeGaugeKey + "scale" + s.ToString(), scaleText);
						nodeScale.Tag = scale;
						nodeScale.Override.NodeAppearance = this.NodeScaleAppearance;

						UltraTreeNode nodeLabels = nodeScale.Nodes.Add(nodeGaugeKey + s.ToString() + "labels", SR.GetString("SR_GaugeTree_Labels"));
						nodeLabels.Tag = scale.Labels;
						nodeLabels.Override.NodeAppearance = this.NodeLabelAppearance;

						UltraTreeNode nodeMajorTickmarks = nodeScale.Nodes.Add(nodeGaugeKey + s.ToString() + "majorTickmarks", SR.GetString("SR_GaugeTree_MajorTickmarks"));
						nodeMajorTickmarks.Tag = scale.MajorTickmarks;
						nodeMajorTickmarks.Override.NodeAppearance = this.NodeMajorTickmarkAppearance;

						UltraTreeNode nodeMinorTickmarks = nodeScale.Nodes.Add(nodeGaugeKey + s.ToString() + "minorTickmarks", SR.GetString("SR_GaugeTree_MinorTickmarks"));
						nodeMinorTickmarks.Tag = scale.MinorTickmarks;
						nodeMinorTickmarks.Override.NodeAppearance = this.NodeMinorTickmarkAppearance;

						UltraTreeNode nodeMarkers = nodeScale.Nodes.Add(nodeGaugeKey + s.ToString() + "markers", SR.GetString("SR_GaugeTree_Markers"));
						nodeMarkers.Tag = scale.Markers;
						nodeMarkers.Override.NodeAppearance = this.NodeBarMarkerAppearance;
						nodeMarkers.Nodes.Add(nodeGaugeKey + s.ToString() + addMarkerSuffix, SR.GetString("SR_GaugeTree_AddMarker")).Override.NodeAppearance = this.NodeAddAppearance;

						// Unlike the radial loop, any linear marker that is not a needle is
						// labelled and iconed as a bar marker.
						for (int m = 0; m < linearGauge.Scales[s].Markers.Count; m++)
						{
							LinearGaugeMarker marker = scale.Markers[m];
							Infragistics.Win.Appearance nodeAppearance = null;
							string nodeMarkerText = "";

							if (marker is LinearGaugeNeedle)
							{
								if ( null != marker.Value
									&& marker.Scale.Axis is NumericAxis )
								{
									try
									{
										nodeMarkerText = SR.GetString("SR_GaugeTree_Needle") + ": " + Convert.ToInt32(Convert.ToDouble(marker.Value));
									}
									catch (FormatException)
									{
										nodeMarkerText = SR.GetString("SR_GaugeTree_Needle");
									}
								}
								else
								{
									nodeMarkerText = SR.GetString("SR_GaugeTree_Needle");
								}

								nodeAppearance = this.NodeNeedleAppearance;
							}
							else
							{
								if ( null != marker.Value
									&& marker.Scale.Axis is NumericAxis )
								{
									try
									{
										nodeMarkerText = SR.GetString("SR_GaugeTree_BarMarker") + ": " + Convert.ToInt32(Convert.ToDouble(marker.Value));
									}
									catch (FormatException)
									{
										nodeMarkerText = SR.GetString("SR_GaugeTree_BarMarker");
									}
								}
								else
								{
									nodeMarkerText = SR.GetString("SR_GaugeTree_BarMarker");
								}

								nodeAppearance = this.NodeBarMarkerAppearance;
							}

							UltraTreeNode nodeMarker = nodeMarkers.Nodes.Add(nodeGaugeKey + "marker" + s.ToString() + m.ToString(), nodeMarkerText);
							nodeMarker.Tag = marker;
							nodeMarker.Override.NodeAppearance = nodeAppearance;
						}

						UltraTreeNode nodeRanges = nodeScale.Nodes.Add(nodeGaugeKey + s.ToString() + "ranges", SR.GetString("SR_GaugeTree_Ranges"));
						nodeRanges.Tag = scale.Ranges;
						nodeRanges.Override.NodeAppearance = this.NodeRangesAppearance;
						nodeRanges.Nodes.Add(nodeGaugeKey + s.ToString() + addRangeSuffix, SR.GetString("SR_GaugeTree_AddRange")).Override.NodeAppearance = this.NodeAddAppearance;

						for (int r = 0; r < linearGauge.Scales[s].Ranges.Count; r++)
						{
							LinearGaugeRange range = scale.Ranges[r];
							string nodeRangeText = "";

							if (null != range.StartValue
								&& null != range.EndValue
								&& range.Scale.Axis is NumericAxis )
							{
								try
								{
									nodeRangeText = SR.GetString("SR_GaugeTree_Range") + ": " + Convert.ToInt32(Convert.ToDouble(range.StartValue)) + " - " + Convert.ToInt32(Convert.ToDouble(range.EndValue));
								}
								catch (FormatException)
								{
									nodeRangeText = SR.GetString("SR_GaugeTree_Range");
								}
							}
							else
							{
								nodeRangeText = SR.GetString("SR_GaugeTree_Range");
							}

							UltraTreeNode nodeRange = nodeRanges.Nodes.Add(nodeGaugeKey + "range" + s.ToString() + r.ToString(), nodeRangeText);
							nodeRange.Tag = range;
							nodeRange.Override.NodeAppearance = this.NodeRangesAppearance;
						}
					}
				}
				else if (null != segmentedDigitalGauge)
				{
					// Digital gauges are leaf nodes with no scale, marker or range children.
					string nodeGaugeKey = "segmentedDigitalGauge" + g.ToString();
					UltraTreeNode nodeGauge = nodeGauges.Nodes.Add(nodeGaugeKey, SR.GetString("SR_GaugeTree_DigitalGauge"));
					nodeGauge.Tag = segmentedDigitalGauge;
					nodeGauge.Override.NodeAppearance = this.NodeGaugeDigitalAppearance;
				}
			}

			//  populate annotations
			for (int a = 0; a < this.ultraGauge1.Annotations.Count; a++)
			{
				GaugeAnnotation annotation = this.ultraGauge1.Annotations[a];
				UltraTreeNode nodeAnnotation = nodeAnnotations.Nodes.Add(nodeAnnotations.Key + a.ToString(), SR.GetString("SR_GaugeTree_Annotation"));
				nodeAnnotation.Tag = this.ultraGauge1.Annotations[a];
				nodeAnnotation.Override.NodeAppearance = this.NodeAnnotationAppearance;
			}

			// populate effects
			for (int e = 0; e < this.ultraGauge1.Effects.Count; e++)
			{
				GaugeEffect effect =	this.ultraGauge1.Effects[e];
				UltraTreeNode nodeEffect = nodeEffects.Nodes.Add(nodeEffects.Key + e.ToString(), SR.GetString("SR_GaugeTree_Effect"));
				nodeEffect.Tag = this.ultraGauge1.Effects[e];
				nodeEffect.Override.NodeAppearance = this.NodeEffectAppearance;
			}

			// Reselects the node whose Tag is the given object and expands every ancestor so it is
			// visible. If no node carries that object, nothing is selected.
			if (null != selectedObject)
			{
				UltraTreeNode nSelectedObject = this.GetNodeByTag(this.ultraTree1.Nodes, selectedObject);
				if (null != nSelectedObject)
				{
					nSelectedObject.Selected = true;

					while (null != nSelectedObject.Parent)
					{
						nSelectedObject = nSelectedObject.Parent;
						nSelectedObject.Expanded = true;
					}
				}
			}
			else
			{
				// Selecting the root raises AfterSelect, which points the property pane at the
				// working gauge.
				rootNode.Selected = true;
			}
		}

		/// <summary>
		/// Lets other designer classes repaint the working gauge after changing it.
		/// </summary>
		internal void InvalidateGauge()
		{
			this.ultraGauge1.Invalidate();
		}

		/// <summary>
		/// Depth-first, pre-order search that returns the first node whose Tag is the very same
		/// object; == on object compares references, so an equal but distinct value does not match.
		/// A null tag matches the first untagged add-link node. Returns null if no node matches.
		/// </summary>
		private UltraTreeNode GetNodeByTag(TreeNodesCollection nodes, Object tag)
		{
			foreach (UltraTreeNode n in nodes)
			{
				if (n.Tag == tag)
				{
					return n;
				}

				UltraTreeNode child = this.GetNodeByTag(n.Nodes, tag);
				if (null != child)
				{
					return child;
				}
			}
			return null;
		}

		/// <summary>
		/// Selects and activates the node that already shows element, without rebuilding. Add
		/// commands call it after inserting their node by hand, and gauge clicks call it to follow
		/// the hit element; if no node carries element, it does nothing.
		/// </summary>
		internal void PartialTreeUpdate(Object element)
		{
			UltraTreeNode NodeToBeSelected = GetNodeByTag(ultraTree1.Nodes, element);
			if (null != NodeToBeSelected)
			{
				NodeToBeSelected.Selected = true;
				this.ultraTree1.ActiveNode = NodeToBeSelected;
			}
		}

		#endregion

		#region Gauge Designer UI Events

		/// <summary>
		/// Copies the component into the working gauge first, so everything after it (size capture,
		/// tree and layout) sees the component's content. It then wires the remaining events,
		/// applies the embedded style libraries and sets localized captions.
		/// </summary>
		private void UltraGaugeWizardForm2_Load(object sender, System.EventArgs e)
		{
			this.CopyGauge(this.GaugeComponent, this.ultraGauge1);
			this.ultraGauge1.Visible = true;

			this.ultraGauge1.PrimitiveMouseDown += new GaugePrimitiveMouseEventHandler(this.ultraGauge1_PrimitiveMouseDown);
			this.ultraGauge1.PrimitiveMouseUp += new GaugePrimitiveMouseEventHandler(this.ultraGauge1_PrimitiveMouseUp);

			this.selectionTab1.ValueChanged += new EventHandler(this.selectionTab1_ValueChanged);

			this.ultraDockManager1.AfterSplitterDrag += new Infragistics.Win.UltraWinDock.PanesEventHandler(ultraDockManager1_AfterSplitterDrag);
			this.ultraDockManager1.AfterDockChange += new Infragistics.Win.UltraWinDock.PaneEventHandler(ultraDockManager1_AfterDockChange);

			this.Text = SR.GetString("SR_UltraGaugeDesigner");
            
			// Recorded after CopyGauge, so FactoryClass gets the component's size rather than the
			// designer default.
			FactoryClass.GaugeSize = this.ultraGauge1.Size;

			// remove the focus rectangle for the remove node button
			//
			this.btnRemoveNode.DrawFilter = new RemoveFocusRectangle();
			
			// UpdatePage also calls UpdateTree, so the tree is rebuilt here from the copied gauge.
			this.UpdatePage();
			this.UpdateTree();
			// Relayout after the copy, because CopyGauge has resized ultraGauge1 to match the
			// component.
			this.ReLayout();

			// Style libraries come from embedded .isl resources in this assembly. The second is
			// loaded under its own name, "ComboScrollLibrary". FormClosed calls StyleManager.Reset
			// to undo these loads.
			Infragistics.Win.AppStyling.StyleManager.Load(this.GetType().Assembly.GetManifestResourceStream("Infragistics.UltraGauge.Design.UltraWinGaugeDesigner.isl"));
			Infragistics.Win.AppStyling.StyleManager.Load(this.GetType().Assembly.GetManifestResourceStream("Infragistics.UltraGauge.Design.ComboScroll.isl"), true, "ComboScrollLibrary");

			// Captions are set through each tool's shared properties, so every instance with the
			// same key, whether on the main toolbar or in a popup menu, shows the localized text.
			this.ultraToolbarsManager1.Tools["newChart"].SharedProps.Caption = SR.GetString("SR_Reset");
			this.ultraToolbarsManager1.Tools["openPresetsDialog"].SharedProps.Caption = SR.GetString("SR_ChooseAPreset");
			this.ultraToolbarsManager1.Tools["saveAsPreset"].SharedProps.Caption = SR.GetString("SR_SaveAsPreset");
			this.ultraToolbarsManager1.Tools["closeAndCancel"].SharedProps.Caption = SR.GetString("SR_Cancel");
			this.ultraToolbarsManager1.Tools["applyChanges"].SharedProps.Caption = SR.GetString("SR_Apply");
			this.ultraToolbarsManager1.Tools["closeAndApply"].SharedProps.Caption = SR.GetString("SR_ApplyAndClose");

			// Indices follow the order used in InitializeComponent's DockAreas.AddRange: 0 is the
			// left area holding the tree panel, 1 is the floating area with no panes added, and 2
			// is the top area holding selectionTab1.
			this.ultraDockManager1.DockAreas[0].Panes[0].Text = SR.GetString("SR_GaugeExplorer");
			this.ultraDockManager1.DockAreas[2].Panes[0].Text = SR.GetString("SR_GaugePropertiesTab");

			this.ultraToolbarsManager1.Tools["addRadialGaugeButtonTool"].SharedProps.Caption = SR.GetString("SR_GaugeTree_NewRadialGauge");
			this.ultraToolbarsManager1.Tools["addLinearGaugeButtonTool"].SharedProps.Caption = SR.GetString("SR_GaugeTree_NewLinearGauge");
			this.ultraToolbarsManager1.Tools["addDigitalGaugeButtonTool"].SharedProps.Caption = SR.GetString("SR_GaugeTree_NewDigitalGauge");
			this.ultraToolbarsManager1.Tools["addScaleButtonTool"].SharedProps.Caption = SR.GetString("SR_GaugeTree_NewScale");
			this.ultraToolbarsManager1.Tools["addNeedleButtonTool"].SharedProps.Caption = SR.GetString("SR_GaugeTree_NewNeedle");
			this.ultraToolbarsManager1.Tools["addBarMarkerButtonTool"].SharedProps.Caption = SR.GetString("SR_GaugeTree_NewBarMarker");
			this.ultraToolbarsManager1.Tools["addRangeButtonTool"].SharedProps.Caption = SR.GetString("SR_GaugeTree_NewRange");
			this.ultraToolbarsManager1.Tools["addBoxAnnotationButtonTool"].SharedProps.Caption = SR.GetString("SR_GaugeTree_NewBoxAnnotation");
			this.ultraToolbarsManager1.Tools["addEllipseAnnotationButtonTool"].SharedProps.Caption = SR.GetString("SR_GaugeTree_NewEllipseAnnotation");
			this.ultraToolbarsManager1.Tools["removeElementButtonTool"].SharedProps.Caption = SR.GetString("SR_GaugeTree_Remove");
			this.ultraToolbarsManager1.Tools["addEffectButtonTool"].SharedProps.Caption = SR.GetString("SR_GaugeTree_NewEffect");
		}


		#region Properties Form
		/// <summary>
		/// Refreshes the selected tree node's label after a property edit, so values such as scale
		/// angles or needle positions stay in step with the gauge. Only the scale, marker and range
		/// types named in the cases are handled; other objects leave the label unchanged.
		/// </summary>
		private void selectionTab1_ValueChanged(object sender, EventArgs e)
		{
			// Returns at once when raised with no sender.
			if (sender == null) 
				return;

			string text = "";

			Object obj = this.selectionTab1.Element;

			// Matches on the exact runtime type name, so a subclass of one of these types has a
			// different name and falls through with no label update.
			switch (obj.GetType().Name)
			{
				case "RadialGaugeScale":
				
					RadialGaugeScale radialGaugeScale = obj as RadialGaugeScale;
					if (null == radialGaugeScale)
						break;

					text = SR.GetString("SR_GaugeTree_Scale") + ": " + Convert.ToInt32(radialGaugeScale.StartAngle) + " - " + Convert.ToInt32(radialGaugeScale.EndAngle);
					break;

				case "LinearGaugeScale":

					LinearGaugeScale linearGaugeScale = obj as LinearGaugeScale;
					if (null == linearGaugeScale)
						break;

					text = SR.GetString("SR_GaugeTree_Scale") + ": " + Convert.ToInt32(linearGaugeScale.StartExtent) + " - " + Convert.ToInt32(linearGaugeScale.EndExtent);
					break;

				case "RadialGaugeBarMarker":

					RadialGaugeBarMarker radialGaugeBarMarker = obj as RadialGaugeBarMarker;
					// The marker cast reaches the Scale member as declared on RadialGaugeMarker. A
					// null Value or a non-numeric axis gives the plain label.
					if (null == radialGaugeBarMarker.Value
						|| !( ((RadialGaugeMarker)radialGaugeBarMarker).Scale.Axis is NumericAxis )  )
					{
						text = SR.GetString("SR_GaugeTree_BarMarker");
					}
					else
					{
						double number1;
						// Unlike UpdateTree, this path goes through the value's string form and
						// TryParse, so an unparseable value simply gives the plain label. Example:
						// 42.5 parses and rounds to even as 42, and 43.5 gives 44.
						if (Double.TryParse(radialGaugeBarMarker.Value.ToString(), out number1))
						{
							text = SR.GetString("SR_GaugeTree_BarMarker") + ": " + Convert.ToInt32(number1);
						}
						else
						{
							text = SR.GetString("SR_GaugeTree_BarMarker");
						}
					}
					break;

				case "RadialGaugeNeedle":

					RadialGaugeNeedle radialGaugeNeedle = obj as RadialGaugeNeedle;
					if (null == radialGaugeNeedle.Value
						|| !( ((RadialGaugeMarker)radialGaugeNeedle).Scale.Axis is NumericAxis )  )
					{
						text = SR.GetString("SR_GaugeTree_Needle");
					}
					else
					{
						double number1;
						if (Double.TryParse(radialGaugeNeedle.Value.ToString(), out number1))
						{
							text = SR.GetString("SR_GaugeTree_Needle") + ": " + Convert.ToInt32(number1);
						}
						else
						{
							text = SR.GetString("SR_GaugeTree_Needle");
						}
					}
					break;

				case "LinearGaugeBarMarker":

					LinearGaugeBarMarker linearGaugeBarMarker = obj as LinearGaugeBarMarker;
					// The linear branch mirrors the radial one, casting to LinearGaugeMarker to
					// reach the scale's axis.
					if (null == linearGaugeBarMarker.Value
						|| !( ((LinearGaugeMarker)linearGaugeBarMarker).Scale.Axis is NumericAxis ) )
					{
						text = SR.GetString("SR_GaugeTree_BarMarker");
					}
					else
					{
						double number2;
						if (Double.TryParse(linearGaugeBarMarker.Value.ToString(), out number2))
						{
							text = SR.GetString("SR_GaugeTree_BarMarker") + ": " + Convert.ToInt32(number2);
						}
						else
						{
							text = SR.GetString("SR_GaugeTree_BarMarker");
						}
					}
					break;

				case "LinearGaugeNeedle":

					LinearGaugeNeedle linearGaugeNeedle = obj as LinearGaugeNeedle;
					if (null == linearGaugeNeedle.Value
						|| !( ((LinearGaugeMarker)linearGaugeNeedle).Scale.Axis is NumericAxis ) )
					{
						text = SR.GetString("SR_GaugeTree_Needle");
					}
					else
					{
						double number2;
						if (Double.TryParse(linearGaugeNeedle.Value.ToString(), out number2))
						{
							text = SR.GetString("SR_GaugeTree_Needle") + ": " + Convert.ToInt32(number2);
						}
						else
						{
							text = SR.GetString("SR_GaugeTree_Needle");
						}
					}
					break;

				// Both range types share one branch through the GaugeRange base type.
				case "RadialGaugeRange":
				case "LinearGaugeRange":

					GaugeRange range = obj as GaugeRange;
					if (null != range.StartValue
						&& null != range.EndValue
						&& range.Scale.Axis is NumericAxis )
					{
						double number4;
						double number5;
						// Both ends must parse, or the label carries no numbers. Example:
						// StartValue 0 and EndValue 75.4 give "<Range>: 0 - 75".
						if (Double.TryParse(range.StartValue.ToString(), out number4) && Double.TryParse(range.EndValue.ToString(), out number5))
						{
							text = SR.GetString("SR_GaugeTree_Range") + ": " + Convert.ToInt32(number4) + " - " + Convert.ToInt32(number5);
						}
						else
						{
							text = SR.GetString("SR_GaugeTree_Range");
						}
					}
					else
					{
						text = SR.GetString("SR_GaugeTree_Range");
					}
					break;
			}

			// An empty text means no case produced a label, so the node keeps its current text.
			// When there is a label, it is written to the first selected node, which is the node
			// whose Tag is shown in selectionTab1.
			if (text != "")
				this.ultraTree1.SelectedNodes[0].Text = text;
		}
		
		#endregion

		#region Dock Manager Events

		/// <summary>
		/// Moving the panes changes mainPanel's size, so the gauge box is re-centred.
		/// </summary>
		private void ultraDockManager1_AfterDockChange(object sender, Infragistics.Win.UltraWinDock.PaneEventArgs e)
		{
			ReLayout();
		}

		/// <summary>
		/// A splitter drag resizes mainPanel, so the box is re-centred and the gauge repainted.
		/// </summary>
		private void ultraDockManager1_AfterSplitterDrag(object sender, Infragistics.Win.UltraWinDock.PanesEventArgs e)
		{
			this.ReLayout();
			this.InvalidateGauge();
		}

		#endregion

		#region Tree-Related Control Events

		/// <summary>
		/// Keeps the property pane, the gauge highlight and the remove button in step with the tree
		/// selection. An add link (null Tag) hides the pane; any other node pushes its Tag into the
		/// pane and highlights it on the gauge. The remove button is hidden first and shown again
		/// only when FactoryClass accepts the Tag as removable.
		/// </summary>
		private void ultraTree1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			if (null == e.NewSelections || e.NewSelections.Count == 0)
				return;
		     
			UltraTreeNode node = e.NewSelections[0];

            this.btnRemoveNode.Visible = false;

			if (node != null)
			{
				if (node.Tag == null)
				{
					this.selectionTab1.Visible = false;
				}
				else
				{
					this.selectionTab1.Visible = true;
					this.selectionTab1.Element = node.Tag;
					this.ultraGauge1.DesignInteraction.HighlightSelected = true;
					// Collections are not GaugeAppearanceObject, so the as-cast yields null for
					// them and no element is highlighted.
					this.ultraGauge1.DesignInteraction.SelectedObject = node.Tag as GaugeAppearanceObject;
				}

                if (FactoryClass.IsRemovable(node.Tag) )
                {
                    this.btnRemoveNode.Visible = true;
                }
			}
			else
			{
				selectionTab1.Visible = false;
			}
		}

		/// <summary>
		/// Right-click on a tagged node selects it and opens a context menu chosen by key suffix.
		/// Example: "radialGauge0scales" opens the add-scale menu and "radialGauge01markers" opens
		/// the add-marker menu, while "annotations0" matches no suffix and gets the remove menu if
		/// it is removable. Left-click on an untagged add link opens its add menu.
		/// </summary>
		private void ultraTree1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			UltraTreeNode node = this.ultraTree1.GetNodeFromPoint(e.X, e.Y);
			if ( e.Button == MouseButtons.Right )
			{
				if ( null != node && null != node.Tag )
				{
					// The node is selected and made active before the popup opens, because
					// ToolClick acts on SelectedNodes[0].
					node.Selected = true;
					ultraTree1.ActiveNode = node;
					string popUp = string.Empty;

					if (node.Key.EndsWith("gauges"))
					{
						popUp = "addGaugeMenuTool";
					}
					else if (node.Key.EndsWith("scales"))
					{
						popUp = "addScaleMenuTool";
					}
					else if (node.Key.EndsWith("markers"))
					{
						popUp = "addMarkerMenuTool";
					}
					else if (node.Key.EndsWith("ranges"))
					{
						popUp = "addRangeMenuTool";
					}
					else if (node.Key.EndsWith("annotations"))
					{
						popUp = "addAnnotationMenuTool";
					}
					else if (node.Key.EndsWith("effects"))
					{
						popUp = "addEffectMenuTool";
					}
					else if ( null != node.Tag && FactoryClass.IsRemovable(node.Tag) )
					{
						popUp = "removeMenuTool";					
					}

					if (popUp != string.Empty)
					{
						this.ultraToolbarsManager1.ShowPopup(popUp);
					}
				}
			}
			else if ( e.Button == MouseButtons.Left )
			{
				if ( null != node && null == node.Tag )
				{
					node.Selected = true;

					// The three fixed link keys are compared exactly. None of them ends in an add
					// suffix, so the suffix checks below never open a second menu for the same
					// node.
					switch ( node.Key )
					{
						case NODEKEY_ADD_GAUGE:
							this.ultraToolbarsManager1.ShowPopup("addGaugeMenuTool");
							break;
						case NODEKEY_ADD_ANNOTATION:
							this.ultraToolbarsManager1.ShowPopup("addAnnotationMenuTool");
							break;
						case NODEKEY_ADD_EFFECT:
							this.ultraToolbarsManager1.ShowPopup("addEffectMenuTool");
							break;
					}

					if ( node.Key.EndsWith("addScale") )
					{
						this.ultraToolbarsManager1.ShowPopup("addScaleMenuTool");
					}
					else if ( node.Key.EndsWith("addMarker") )
					{
						this.ultraToolbarsManager1.ShowPopup("addMarkerMenuTool");
					}
					else if ( node.Key.EndsWith("addRange") )
					{
						this.ultraToolbarsManager1.ShowPopup("addRangeMenuTool");
					}
				}
			}
		}

		/// <summary>
		/// Captured on press, so a drag that starts after the pointer moves still drags the node
		/// that was pressed.
		/// </summary>
		private void ultraTree1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this._selectedNode = this.ultraTree1.GetNodeFromPoint(e.X, e.Y);
		}

		#endregion

        #region RemoveNode

        /// <summary>
        /// Asks for confirmation, then hands the selected node's Tag to FactoryClass.RemoveElement.
        /// The parent is selected before the node is removed, so AfterSelect moves the pane and
        /// highlight off the removed element.
        /// </summary>
        private void btnRemoveNode_Click(object sender, System.EventArgs e)
        {
            if ( this.ultraTree1.SelectedNodes.Count > 0 )
            {
                UltraTreeNode selectedNode = this.ultraTree1.SelectedNodes[0];
                if (FactoryClass.IsRemovable(selectedNode.Tag) )
                {
                    Object removableObject = selectedNode.Tag;

                    DialogResult result = MessageBox.Show(this,
                         SR.GetString("SR_CONFIRM_REMOVE_ELEMENT"),
                         SR.GetString("SR_CONFIRM_REMOVE_ELEMENT_CAPTION"),
                         MessageBoxButtons.OKCancel);

                    if (result == DialogResult.OK)
                    {

                        FactoryClass.RemoveElement(removableObject);
                        this.ultraTree1.ActiveNode = selectedNode.Parent;
                        selectedNode.Parent.Selected = true;
                        selectedNode.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Starts a drag of a removable node while the left button is held. DoDragDrop does not
        /// return until the drop or cancel, and the node itself is the drag data that
        /// btnRemoveNode_DragDrop reads back.
        /// </summary>
        private void ultraTree1_MouseMove(object sender, MouseEventArgs e)
        {
            UltraTreeNode node;
            if (null != this._selectedNode)
                node = this._selectedNode;
            else
                node = this.ultraTree1.GetNodeFromPoint(e.X, e.Y);

            if ( null != node && null != node.Tag && e.Button == MouseButtons.Left )
            {
                if (FactoryClass.IsRemovable( node.Tag ) )
                {
                    ultraTree1.DoDragDrop(node, DragDropEffects.All);
                }
            }
        }

        /// <summary>
        /// Dropping a node on the remove button removes it with no confirmation, unlike clicking
        /// the button. The element goes through FactoryClass first, then the parent is selected and
        /// the node is removed from the tree.
        /// </summary>
        private void btnRemoveNode_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            UltraTreeNode node = e.Data.GetData(typeof(UltraTreeNode)) as UltraTreeNode;
            if (null != node)
            {
                FactoryClass.RemoveElement(node.Tag);
                this.ultraTree1.ActiveNode = node.Parent;
                node.Parent.Selected = true;
                node.Remove();
            }
        }

        /// <summary>
        /// Accepts any drag over the button; DragDrop ignores data that is not an UltraTreeNode.
        /// </summary>
        private void btnRemoveNode_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Starts a fresh ranking for this click. 999 is above every real rank, so the first
        /// classified element always replaces it.
        /// </summary>
        private void ultraGauge1_PrimitiveMouseDown(object sender, GaugePrimitiveMouseEventArgs e)
		{
			this._gaugeElementRank = 999;
		}

		/// <summary>
		/// Ranks the element behind the released primitive and selects it only if it is more
		/// specific than anything seen since the mouse-down. Example: a tickmark (0) then its scale
		/// (5) keeps the tickmark, while a scale then a tickmark switches to the tickmark. An
		/// element of an unlisted type keeps rank 999 and never wins.
		/// </summary>
		private void ultraGauge1_PrimitiveMouseUp(object sender, GaugePrimitiveMouseEventArgs e)
		{
			int rank = 999;
			if (null != e.Primitive.Element)
			{
				// The order of these is-tests matters, because each also matches subclasses;
				// anchors are tested before GaugeMarker so they rank 3 rather than 4.
				if (e.Primitive.Element is GaugeScaleTickmarkAppearance)
				{
					rank = 0;
				}
				else if (e.Primitive.Element is GaugeScaleLabelsAppearance)
				{
					rank = 1;
				}
				else if (e.Primitive.Element is GaugeRange)
				{
					rank = 2;
				}
				else if (e.Primitive.Element is RadialGaugeNeedleAnchor)
				{
					rank = 3;
				}
				else if (e.Primitive.Element is GaugeMarker)
				{
					rank = 4;
				}
				else if (e.Primitive.Element is GaugeScale)
				{
					rank = 5;
				}
				else if (e.Primitive.Element is DialAppearance)
				{
					rank = 6;
				}
				else if (e.Primitive.Element is Gauge)
				{
					rank = 7;
				}

				if (this._gaugeElementRank > rank)
				{
					this._gaugeElementRank = rank;
					// The gauge highlight and the tree selection are both moved to the winning
					// element; PartialTreeUpdate does nothing if the element has no node.
					this.ultraGauge1.DesignInteraction.SelectedObject = e.Primitive.Element;
					this.PartialTreeUpdate(e.Primitive.Element);						
				}
			}
		}

		/// <summary>
		/// Moves the tree selection to ActiveRange only while mouseOverRange is true and
		/// ActiveRange is set.
		/// </summary>
		private void ultraGauge1_MouseUp(object sender, MouseEventArgs e)
		{
			if (true == this.mouseOverRange && null != this.ActiveRange)
			{
				this.PartialTreeUpdate(this.ActiveRange);
			}
		}
		#endregion

		#region Tool Events

		/// <summary>
		/// Handles every toolbar and popup command by tool key. Commands act on the selected node;
		/// an add link is first swapped for its parent group, so node is the collection node and
		/// node.Parent is the gauge or scale that owns it. Each add command changes the model,
		/// inserts a matching subtree by hand, and selects the new element with PartialTreeUpdate.
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			UltraTreeNode node = this.ultraTree1.SelectedNodes[0];

			if (null == node)
				return;

			// Example: the add-scale link under "radialGauge0scales" is replaced by that scales
			// node, whose parent carries the RadialGauge.
			if (null == node.Tag && null != node.Parent)
				node = node.Parent;

            switch (e.Tool.Key)
            {
                case "addRadialGaugeButtonTool":  	//Add Radial Gauge Button
			        RadialGauge radGauge = new RadialGauge();
					this.ultraGauge1.Gauges.Add(radGauge);

					// Key uniqueness comes from DateTime.Now.Ticks rather than an index; the next
					// full rebuild replaces these keys with index-based ones.
					UltraTreeNode newRadialGaugeNode = node.Nodes.Add(node.Key + "radialGauge" + DateTime.Now.Ticks, SR.GetString("SR_GaugeTree_RadialGauge"));
					newRadialGaugeNode.Nodes.Add(newRadialGaugeNode.Key + "dial", SR.GetString("SR_GaugeTree_Dial"));
					newRadialGaugeNode.Nodes.Add(newRadialGaugeNode.Key + "overdial", SR.GetString("SR_GaugeTree_OverDial"));
					newRadialGaugeNode.Nodes.Add(newRadialGaugeNode.Key + "scales", SR.GetString("SR_GaugeTree_Scales"));
					// Nodes[2] is the scales node because children were added in the order dial,
					// overdial, scales; the add-scale link becomes its first child.
					newRadialGaugeNode.Nodes[2].Nodes.Add(newRadialGaugeNode.Key + "addScale", SR.GetString("SR_GaugeTree_AddScale"));
					newRadialGaugeNode.Tag = radGauge;
					newRadialGaugeNode.Nodes[0].Tag = radGauge.Dial;
					newRadialGaugeNode.Nodes[1].Tag = radGauge.OverDial;
					newRadialGaugeNode.Nodes[2].Tag = radGauge.Scales;
					newRadialGaugeNode.Override.NodeAppearance = this.NodeGaugeAppearance;
					newRadialGaugeNode.Nodes[0].Override.NodeAppearance = this.NodeDialAppearance;
					newRadialGaugeNode.Nodes[1].Override.NodeAppearance = this.NodeOverDialAppearance;
					newRadialGaugeNode.Nodes[2].Override.NodeAppearance = this.NodeScaleAppearance;
					newRadialGaugeNode.Nodes[2].Nodes[0].Override.NodeAppearance = this.NodeAddAppearance;

					// Gives the new gauge a solid dial fill so it is visible before any scale
					// exists.
					radGauge.Dial.BrushElement = new SolidFillBrushElement(Color.LightSteelBlue);

					this.PartialTreeUpdate(radGauge);

					break;
                case "addLinearGaugeButtonTool":  	//Add Linear Gauge Button
			        LinearGauge linearGauge = new LinearGauge();
					this.ultraGauge1.Gauges.Add(linearGauge);

					UltraTreeNode newLinearGaugeNode = node.Nodes.Add(node.Key + "linearGauge" + DateTime.Now.Ticks, SR.GetString("SR_GaugeTree_LinearGauge"));
					// Linear gauges get only a scales group with its add link, matching the shape
					// UpdateTree builds.
					newLinearGaugeNode.Nodes.Add(newLinearGaugeNode.Key + "scales", SR.GetString("SR_GaugeTree_Scales"));
					newLinearGaugeNode.Nodes[0].Nodes.Add(newLinearGaugeNode.Key + "addScale", SR.GetString("SR_GaugeTree_AddScale"));
					newLinearGaugeNode.Tag = linearGauge;
					newLinearGaugeNode.Nodes[0].Tag = linearGauge.Scales;
					newLinearGaugeNode.Override.NodeAppearance = this.NodeGaugeLinearAppearance;
					newLinearGaugeNode.Nodes[0].Override.NodeAppearance = this.NodeScaleAppearance;
					newLinearGaugeNode.Nodes[0].Nodes[0].Override.NodeAppearance = this.NodeAddAppearance;
					this.PartialTreeUpdate(linearGauge);
					break;
                case "addDigitalGaugeButtonTool":  //Add Digital Gauge Button
			        SegmentedDigitalGauge segmentedDigitalGauge = new SegmentedDigitalGauge();
					this.ultraGauge1.Gauges.Add(segmentedDigitalGauge);

					UltraTreeNode newDigitalGaugeNode = node.Nodes.Add(node.Key + "digitalGauge" + DateTime.Now.Ticks, SR.GetString("SR_GaugeTree_DigitalGauge"));
					newDigitalGaugeNode.Tag = segmentedDigitalGauge;
					newDigitalGaugeNode.Override.NodeAppearance = this.NodeGaugeDigitalAppearance;
					// Black background with a red font brush so the digits of the new digital
					// gauge are visible.
					segmentedDigitalGauge.BrushElement = new SolidFillBrushElement(Color.Black);
					segmentedDigitalGauge.FontBrushElement = new SolidFillBrushElement(Color.Red);

					this.PartialTreeUpdate(segmentedDigitalGauge);
					break;
                // node is the scales collection node, so node.Parent.Tag is the owning gauge. A
                // radial or a linear scale is added with labels, tickmarks, markers and ranges
                // child nodes; the shared steps after both branches then set a numeric axis and
                // default colours.
                case "addScaleButtonTool":  //Add Scale Button

     			    RadialGaugeScale rScale;
					LinearGaugeScale lScale;
					GaugeScale scaleAdded = null;
					string descriptionAdded;
					UltraTreeNode addedScaleNode, addedScaleNode2, addedScaleNode3;
			
					if (node.Parent.Tag is RadialGauge)
					{
						rScale = new RadialGaugeScale();
						scaleAdded = rScale;
				
						((RadialGauge)node.Parent.Tag).Scales.Add(rScale);
				
						// The label is built before StartAngle and EndAngle are set below, so it
						// shows the new scale's initial angles until the label is refreshed.
						descriptionAdded = SR.GetString("SR_GaugeTree_Scale") + ": " + Convert.ToInt32(rScale.StartAngle) + " - " + Convert.ToInt32(rScale.EndAngle);

				
						addedScaleNode = node.Nodes.Add(node.Key + "radialScale" + DateTime.Now.Ticks, descriptionAdded); 

						addedScaleNode.Tag = rScale;

						addedScaleNode.Override.NodeAppearance = this.NodeScaleAppearance;
				
						UltraTreeNode addedScaleNode4 = addedScaleNode.Nodes.Add(addedScaleNode.Key + "labels", SR.GetString("SR_GaugeTree_Labels"));
						addedScaleNode4.Tag = rScale.Labels;
						addedScaleNode4.Override.NodeAppearance = this.NodeLabelAppearance;

						UltraTreeNode addedScaleNode5 = addedScaleNode.Nodes.Add(addedScaleNode.Key + "majorTickmarks", SR.GetString("SR_GaugeTree_MajorTickmarks"));
						addedScaleNode5.Tag = rScale.MajorTickmarks;
						addedScaleNode5.Override.NodeAppearance = this.NodeMajorTickmarkAppearance;
 
						UltraTreeNode addedScaleNode6 = addedScaleNode.Nodes.Add(addedScaleNode.Key + "minorTickmarks", SR.GetString("SR_GaugeTree_MinorTickmarks"));
						addedScaleNode6.Tag = rScale.MinorTickmarks;
						addedScaleNode6.Override.NodeAppearance = this.NodeMinorTickmarkAppearance;

						addedScaleNode2 = addedScaleNode.Nodes.Add(addedScaleNode.Key + "markers", SR.GetString("SR_GaugeTree_Markers"));

						addedScaleNode2.Tag = rScale.Markers;

						addedScaleNode2.Override.NodeAppearance = this.NodeBarMarkerAppearance;
						addedScaleNode2.Nodes.Add(addedScaleNode2.Key + "addMarker", SR.GetString("SR_GaugeTree_AddMarker"));
						addedScaleNode2.Nodes[0].Override.NodeAppearance = this.NodeAddAppearance;
				
	
						addedScaleNode3 = addedScaleNode.Nodes.Add(addedScaleNode.Key + "ranges", SR.GetString("SR_GaugeTree_Ranges"));

						addedScaleNode3.Tag = rScale.Ranges;

						addedScaleNode3.Override.NodeAppearance = this.NodeRangesAppearance;
						addedScaleNode3.Nodes.Add(addedScaleNode3.Key + "addRange", SR.GetString("SR_GaugeTree_AddRange"));
						addedScaleNode3.Nodes[0].Override.NodeAppearance = this.NodeAddAppearance;

						// Applied after the scale joins the gauge; the sweep runs from 110 to 430
						// degrees.
						rScale.StartAngle = 110;
						rScale.EndAngle = 430;
						
					}

					if (node.Parent.Tag is LinearGauge)
					{
						lScale = new LinearGaugeScale();
						scaleAdded = lScale;
						// Extents are set before the scale is added and before its label is built.
						lScale.StartExtent = 5;
						lScale.EndExtent = 95;
						((LinearGauge)node.Parent.Tag).Scales.Add(lScale);
						
						descriptionAdded = SR.GetString("SR_GaugeTree_Scale") + ": " + Convert.ToInt32(lScale.StartExtent) + " - " + Convert.ToInt32(lScale.EndExtent);


						addedScaleNode = node.Nodes.Add(node.Key + "linearScale" + DateTime.Now.Ticks, lScale.ToString());

						addedScaleNode.Tag = lScale;

						addedScaleNode.Override.NodeAppearance = this.NodeScaleAppearance;
				
						UltraTreeNode addedScaleNode4 = addedScaleNode.Nodes.Add(addedScaleNode.Key + "labels", SR.GetString("SR_GaugeTree_Labels"));
						addedScaleNode4.Tag = lScale.Labels;
						addedScaleNode4.Override.NodeAppearance = this.NodeLabelAppearance;

						UltraTreeNode addedScaleNode5 = addedScaleNode.Nodes.Add(addedScaleNode.Key + "majorTickmarks", SR.GetString("SR_GaugeTree_MajorTickmarks"));
						addedScaleNode5.Tag = lScale.MajorTickmarks;
						addedScaleNode5.Override.NodeAppearance = this.NodeMajorTickmarkAppearance;
 
						UltraTreeNode addedScaleNode6 = addedScaleNode.Nodes.Add(addedScaleNode.Key + "minorTickmarks", SR.GetString("SR_GaugeTree_MinorTickmarks"));
						addedScaleNode6.Tag = lScale.MinorTickmarks;
						addedScaleNode6.Override.NodeAppearance = this.NodeMinorTickmarkAppearance;

						addedScaleNode2 = addedScaleNode.Nodes.Add(addedScaleNode.Key + "markers", SR.GetString("SR_GaugeTree_Markers"));

						addedScaleNode2.Tag = lScale.Markers;
						addedScaleNode2.Override.NodeAppearance = this.NodeBarMarkerAppearance;
						addedScaleNode2.Nodes.Add(addedScaleNode2.Key + "addMarker", SR.GetString("SR_GaugeTree_AddMarker"));
						addedScaleNode2.Nodes[0].Override.NodeAppearance = this.NodeAddAppearance;
				
	
						addedScaleNode3 = addedScaleNode.Nodes.Add(addedScaleNode.Key + "ranges", SR.GetString("SR_GaugeTree_Ranges"));

						addedScaleNode3.Tag = lScale.Ranges;

						addedScaleNode3.Override.NodeAppearance = this.NodeRangesAppearance;
						addedScaleNode3.Nodes.Add(addedScaleNode3.Key + "addRange", SR.GetString("SR_GaugeTree_AddRange"));
						addedScaleNode3.Nodes[0].Override.NodeAppearance = this.NodeAddAppearance;
					}

					// Both branches store the new scale here, so the axis and colour defaults are
					// applied once. scaleAdded stays null when the parent is neither gauge type,
					// and then nothing else happens.
					if (scaleAdded != null)
					{
						scaleAdded.Axis = new NumericAxis();
						scaleAdded.GetLabels().BrushElement = new SolidFillBrushElement(Color.Black);
						GaugeScaleTickmarkAppearance tickmark = scaleAdded.GetMajorTickmarks();

						// the tickmarks may be null here.
						if (tickmark != null)
						{
							tickmark.BrushElement = new SolidFillBrushElement(Color.Black);
							tickmark.StrokeElement.Color = Color.Black;
						}
						tickmark = scaleAdded.GetMinorTickmarks();
						
						if (tickmark != null)
						{
							// Only the minor tickmark frequency is changed; the major tickmarks
							// get black fill and stroke above.
							tickmark.Frequency = .5;
						}

						this.PartialTreeUpdate(scaleAdded);
					}

					break;
                // node is a markers collection node, so node.Parent.Tag is the scale that receives
                // the needle. The needle starts at the midpoint of the scale's axis.
                case "addNeedleButtonTool":  //Add Needle Button
    
					RadialGaugeScale rMarkerScale;
					LinearGaugeScale lMarkerScale;

					
					if (node.Parent.Tag is RadialGaugeScale)
					{
						rMarkerScale = node.Parent.Tag as RadialGaugeScale;
						RadialGaugeNeedle rneedle = new RadialGaugeNeedle();
						rMarkerScale.Markers.Add(rneedle);

						// Built before Value is set below, so a new radial needle's node shows the
						// plain needle label.
						string descriptionNeedle = (rneedle.Value == null ? SR.GetString("SR_GaugeTree_Needle") : SR.GetString("SR_GaugeTree_Needle") + ": " + Convert.ToInt32(rneedle.Value));
						UltraTreeNode needle = node.Nodes.Add(node.Key + "radialGaugeNeedle" + DateTime.Now.Ticks, descriptionNeedle);
						needle.Tag = rneedle;
						needle.Override.NodeAppearance = this.NodeNeedleAppearance;
				
						// The anchor nodes mirror those made by UpdateTree, at Nodes[0] and
						// Nodes[1].
						needle.Nodes.Add(needle.Key + "anchor", SR.GetString("SR_GaugeTree_Anchor"));
						needle.Nodes[0].Tag = rneedle.Anchor;
						needle.Nodes[0].Override.NodeAppearance = this.NodeAnchorAppearance;
				
						needle.Nodes.Add(needle.Key + "backAnchor", SR.GetString("SR_GaugeTree_BackAnchor"));
						needle.Nodes[1].Tag = rneedle.BackAnchor;
						needle.Nodes[1].Override.NodeAppearance = this.NodeBackAnchorAppearance;

						rneedle.BrushElement = new SolidFillBrushElement(Color.Black);

						if (rMarkerScale.Axis is NumericAxis)
						{
							// Numeric midpoint example: an axis from 0 to 100 puts the needle at
							// 50, and Precision 0 is set with it.
							rneedle.Value = ((Convert.ToDouble(rMarkerScale.Axis.GetStartValue()) + Convert.ToDouble(rMarkerScale.Axis.GetEndValue())) / 2);
							rneedle.Precision = 0d;
						}
						else if (rMarkerScale.Axis is TimeAxis)
						{
							// Time midpoint is the average of the two tick counts using integer
							// division; an axis spanning six hours puts the needle three hours
							// after its start.
							rneedle.Value = new DateTime((Convert.ToDateTime(rMarkerScale.Axis.GetStartValue()).Ticks + Convert.ToDateTime(rMarkerScale.Axis.GetEndValue()).Ticks)/2);
						}

						this.PartialTreeUpdate(rneedle);
					}

					if (node.Parent.Tag is LinearGaugeScale)
					{
						lMarkerScale = node.Parent.Tag as LinearGaugeScale;
						LinearGaugeNeedle lneedle = new LinearGaugeNeedle();
						lMarkerScale.Markers.Add(lneedle);

						lneedle.BrushElement = new SolidFillBrushElement(Color.Black);

						if (lMarkerScale.Axis is NumericAxis)
						{
							lneedle.Value = ((Convert.ToDouble(lMarkerScale.Axis.GetStartValue()) + Convert.ToDouble(lMarkerScale.Axis.GetEndValue())) / 2);
							lneedle.Precision = 0d;
						}
						else if (lMarkerScale.Axis is TimeAxis)
						{
							lneedle.Value = new DateTime((Convert.ToDateTime(lMarkerScale.Axis.GetStartValue()).Ticks + Convert.ToDateTime(lMarkerScale.Axis.GetEndValue()).Ticks)/2);
						}
						
						string descriptionNeedle = SR.GetString("SR_GaugeTree_Needle");
						// The linear label is built after Value is set, so it shows the full
						// date-time for a time axis or the rounded number for a numeric axis.
						if (lneedle.Value is DateTime)
							descriptionNeedle += ": " + Convert.ToDateTime(lneedle.Value);
						else if (lneedle.Value != null)
							descriptionNeedle += ": " + Convert.ToInt32(lneedle.Value);

						UltraTreeNode needle = node.Nodes.Add(node.Key + "linearGaugeNeedle" + DateTime.Now.Ticks,
							descriptionNeedle);
						needle.Tag = lneedle;
						needle.Override.NodeAppearance = this.NodeNeedleAppearance;
                
						this.PartialTreeUpdate(lneedle);		
					}
					break;
                // Bar markers follow the needle logic; only the numeric-axis path puts a number in
                // the label. Example: an axis from 0 to 100 gives "<BarMarker>: 50".
                case "addBarMarkerButtonTool":  //Add Bar Marker Button

					RadialGaugeScale rbMarkerScale;
					LinearGaugeScale lbMarkerScale;

					if (node.Parent.Tag is RadialGaugeScale)
					{
						rbMarkerScale = node.Parent.Tag as RadialGaugeScale;
						RadialGaugeBarMarker rBarMarker = new RadialGaugeBarMarker();
						rbMarkerScale.Markers.Add(rBarMarker);

						string descriptionBarMarker = SR.GetString("SR_GaugeTree_BarMarker");
						rBarMarker.BrushElement = new SolidFillBrushElement(Color.Black);
						if (rbMarkerScale.Axis is NumericAxis)
						{
							rBarMarker.Value = ((Convert.ToDouble(rbMarkerScale.Axis.GetStartValue()) + Convert.ToDouble(rbMarkerScale.Axis.GetEndValue())) / 2);
							rBarMarker.Precision = 0d;
							descriptionBarMarker = (rBarMarker.Value == null ? SR.GetString("SR_GaugeTree_BarMarker") : 
								SR.GetString("SR_GaugeTree_BarMarker") + ": " + Convert.ToInt32(rBarMarker.Value));
						}
						else if (rbMarkerScale.Axis is TimeAxis)
						{
							rBarMarker.Value = new DateTime((Convert.ToDateTime(rbMarkerScale.Axis.GetStartValue()).Ticks + Convert.ToDateTime(rbMarkerScale.Axis.GetEndValue()).Ticks)/2);
						}

						UltraTreeNode rbarMarker = node.Nodes.Add(node.Key + "radialGaugeBarMarker" + DateTime.Now.Ticks, descriptionBarMarker);
						rbarMarker.Tag = rBarMarker;
						rbarMarker.Override.NodeAppearance = this.NodeBarMarkerAppearance;
						this.PartialTreeUpdate(rBarMarker);
					
					}

					if (node.Parent.Tag is LinearGaugeScale)
					{
						lbMarkerScale = node.Parent.Tag as LinearGaugeScale;
						LinearGaugeBarMarker lBarMarker = new LinearGaugeBarMarker();
						lbMarkerScale.Markers.Add(lBarMarker);

						string descriptionBarMarker = SR.GetString("SR_GaugeTree_BarMarker");
						lBarMarker.BrushElement = new SolidFillBrushElement(Color.Black);
						if (lbMarkerScale.Axis is NumericAxis)
						{
							lBarMarker.Value = ((Convert.ToDouble(lbMarkerScale.Axis.GetStartValue()) + Convert.ToDouble(lbMarkerScale.Axis.GetEndValue())) / 2);
							lBarMarker.Precision = 0d;
							descriptionBarMarker = (lBarMarker.Value == null ? SR.GetString("SR_GaugeTree_BarMarker") : 
								SR.GetString("SR_GaugeTree_BarMarker") + ": " + Convert.ToInt32(lBarMarker.Value));
						}
						else if (lbMarkerScale.Axis is TimeAxis)
						{
							lBarMarker.Value = new DateTime((Convert.ToDateTime(lbMarkerScale.Axis.GetStartValue()).Ticks + Convert.ToDateTime(lbMarkerScale.Axis.GetEndValue()).Ticks)/2);
						}
					
						UltraTreeNode lbarMarker = node.Nodes.Add(node.Key + "linearGaugeBarMarker" + DateTime.Now.Ticks, descriptionBarMarker);

						lbarMarker.Tag = lBarMarker;
						lbarMarker.Override.NodeAppearance = this.NodeBarMarkerAppearance;
						this.PartialTreeUpdate(lBarMarker);
					
					}

					break;
                // Adds a range from the axis start to the axis midpoint, using ticks for a time
                // axis and doubles otherwise. Example: a numeric axis from 0 to 100 gives a range
                // from 0 to 50.
                case "addRangeButtonTool":  //Add Range Button

					RadialGaugeScale rrScale;
					RadialGaugeRange radialRangeAdded;
					LinearGaugeRange linearRangeAdded = null;
					string descriptionr;
					LinearGaugeScale lrScale;

					if (node.Parent.Tag is RadialGaugeScale)
					{
						rrScale = node.Parent.Tag as RadialGaugeScale;

						radialRangeAdded = new RadialGaugeRange();
						// A time-axis range keeps this empty label until a rebuild or a property
						// edit relabels it.
						descriptionr = "";
						if (rrScale.Axis is TimeAxis)
						{
							radialRangeAdded.StartValue = rrScale.Axis.GetStartValue();
							radialRangeAdded.EndValue = (new DateTime((Convert.ToDateTime(rrScale.Axis.GetStartValue()).Ticks +
								Convert.ToDateTime(rrScale.Axis.GetEndValue()).Ticks)/2));
						}
						else
						{
							// Built before StartValue and EndValue are assigned below, so it
							// reflects the new range's initial ends rather than the axis-based
							// ones.
							descriptionr = (radialRangeAdded.StartValue != null && radialRangeAdded.EndValue != null ? SR.GetString("SR_GaugeTree_Range") + ": " + Convert.ToInt32(radialRangeAdded.StartValue) + " - " + Convert.ToInt32(radialRangeAdded.EndValue) : SR.GetString("SR_GaugeTree_Range"));
							radialRangeAdded.StartValue = rrScale.Axis.GetStartValue();
							radialRangeAdded.EndValue = ((Convert.ToDouble(rrScale.Axis.GetStartValue()) + Convert.ToDouble(rrScale.Axis.GetEndValue())) / 2);
						}

						radialRangeAdded.BrushElement = new SolidFillBrushElement(Color.Black);
						rrScale.Ranges.Add(radialRangeAdded);

						UltraTreeNode rrange = node.Nodes.Add(node.Key + "radialGaugeRange" + DateTime.Now.Ticks, descriptionr);
						rrange.Tag = radialRangeAdded;
						rrange.Override.NodeAppearance = this.NodeRangesAppearance;
						this.PartialTreeUpdate(radialRangeAdded);
					}

					if (node.Parent.Tag is LinearGaugeScale)
					{
						lrScale = node.Parent.Tag as LinearGaugeScale;

						linearRangeAdded = new LinearGaugeRange();
						descriptionr = "";
						if (lrScale.Axis is TimeAxis)
						{
							linearRangeAdded.StartValue = lrScale.Axis.GetStartValue();
							linearRangeAdded.EndValue = new DateTime((Convert.ToDateTime(lrScale.Axis.GetStartValue()).Ticks +
								Convert.ToDateTime(lrScale.Axis.GetEndValue()).Ticks)/2);
						}
						else
						{
							descriptionr = (linearRangeAdded.StartValue != null && linearRangeAdded.EndValue != null ? SR.GetString("SR_GaugeTree_Range") + ": " + Convert.ToInt32(linearRangeAdded.StartValue) + " - " + Convert.ToInt32(linearRangeAdded.EndValue) : SR.GetString("SR_GaugeTree_Range"));
							linearRangeAdded.StartValue = lrScale.Axis.GetStartValue();
							linearRangeAdded.EndValue = ((Convert.ToDouble(lrScale.Axis.GetStartValue()) + Convert.ToDouble(lrScale.Axis.GetEndValue())) / 2);
						}


						linearRangeAdded.BrushElement = new SolidFillBrushElement(Color.Black);
						lrScale.Ranges.Add(linearRangeAdded);

						UltraTreeNode lrange = node.Nodes.Add(node.Key + "linearGaugeRange" + DateTime.Now.Ticks, descriptionr);
						lrange.Tag = linearRangeAdded;
						lrange.Override.NodeAppearance = this.NodeRangesAppearance;
						this.PartialTreeUpdate(linearRangeAdded);
					}
					break;
                // New annotations get a white fill and a black label whose text is a localized
                // format string, so they show on any gauge background.
                case "addBoxAnnotationButtonTool":  //Add Box Annotation Button
					BoxAnnotation boxAnnotation = new BoxAnnotation();
					this.ultraGauge1.Annotations.Add(boxAnnotation);

					UltraTreeNode newAnnotationBoxNode = node.Nodes.Add(node.Key + "boxAnnotation" + DateTime.Now.Ticks, SR.GetString("SR_GaugeTree_Annotation"));
					newAnnotationBoxNode.Tag = boxAnnotation;
					newAnnotationBoxNode.Override.NodeAppearance = this.NodeAnnotationAppearance;
					boxAnnotation.BrushElement = new SolidFillBrushElement(Color.White);
					boxAnnotation.Label.FormatString = SR.GetString("SR_Box_Annotation");
					boxAnnotation.Label.BrushElement = new SolidFillBrushElement(Color.Black);
					this.PartialTreeUpdate(boxAnnotation);
					break;
                case "addEllipseAnnotationButtonTool":  //Add Ellipse Annotation Button
					EllipseAnnotation ellipseAnnotation = new EllipseAnnotation();
					this.ultraGauge1.Annotations.Add(ellipseAnnotation);

					UltraTreeNode newAnnotationEllipseNode = node.Nodes.Add(node.Key + "ellipseAnnotation" + DateTime.Now.Ticks, SR.GetString("SR_GaugeTree_Annotation"));
					newAnnotationEllipseNode.Tag = ellipseAnnotation;
					newAnnotationEllipseNode.Override.NodeAppearance = this.NodeAnnotationAppearance;
					ellipseAnnotation.BrushElement = new SolidFillBrushElement(Color.White);
					ellipseAnnotation.Label.FormatString = SR.GetString("SR_Ellipse_Annotation");
					ellipseAnnotation.Label.BrushElement = new SolidFillBrushElement(Color.Black);
					this.PartialTreeUpdate(ellipseAnnotation);
					break;
                // Removes the selected element without confirmation. The parent is selected first,
                // so the pane and highlight leave the element before its node is removed.
                case "removeElementButtonTool":  //Remove Node Button

					FactoryClass.RemoveElement(node.Tag);
					node.Parent.Selected = true;
					this.ultraTree1.ActiveNode = node.Parent;
					node.Remove();
					break;
                case "addEffectButtonTool":  //Add Effect Button
					ShadowGaugeEffect shadow = new ShadowGaugeEffect();
					this.ultraGauge1.Effects.Add(shadow);

					UltraTreeNode newEffectNode = node.Nodes.Add(node.Key + "effect" + DateTime.Now.Ticks, SR.GetString("SR_GaugeTree_Effect"));
					newEffectNode.Tag = shadow;
					newEffectNode.Override.NodeAppearance = this.NodeEffectAppearance;
					PartialTreeUpdate(shadow);
					break;
                // Clears the collection behind the node through FactoryClass. When that reports
                // success, every child except the first, which is the add link in trees built
                // here, is removed so the group keeps its link.
                case "clearButtonTool":
					if (FactoryClass.ClearCollection(node.Tag) && node.HasNodes)
					{
						UltraTreeNode addedNode = node.Nodes[0];
						node.Nodes.Clear();
						node.Nodes.Add(addedNode);
					}
					break;
                case "openPresetsDialog":  //Open Presets Dialog
					// Modal; the dialog instance is reused between openings.
					this.PresetDialog.ShowDialog(this);
					break;
                // Applies before setting OkToClose, so the close that follows passes FormClosing
                // without a prompt.
                case "closeAndApply":  //Apply and Close Button
					Apply();
					this.OkToClose = true;
					this.Close();
					break;
                case "closeAndCancel":  //Close w/o change Button
					// After the user confirms, the form closes without applying; OkToClose
					// suppresses the second prompt from FormClosing.
					System.Windows.Forms.DialogResult result2 = System.Windows.Forms.MessageBox.Show(SR.GetString("SR_CloseAndCancel_Text"), SR.GetString("SR_CloseAndCancel_Caption"), MessageBoxButtons.OKCancel);
					if (result2 == DialogResult.OK)
					{
                        this.OkToClose = true;
						this.Close();
					}
					break;
                case "applyChanges":  //Apply Button.
					// Applies without closing, so editing can continue on the same working copy.
					Apply();
					break;
                case "saveAsPreset":  //Save as Button
					System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
					saveDialog.Filter = "XML Files (*.xml)|*.xml|All Files|";
					saveDialog.Title = SR.GetString("SR_Save_Preset_As");
					if (saveDialog.ShowDialog() == DialogResult.OK)
					{
						// The file name serves as the preset's name and a localized description is
						// formatted with the current time; the whole gauge is saved.
						ultraGauge1.SavePreset(saveDialog.FileName, System.IO.Path.GetFileName(saveDialog.FileName), string.Format(SR.GetString("SR_Custom_Preset_Created"), DateTime.Now), PresetType.All);
					}
					break;
                case "newChart":  //Clear Chart Button
					if ( MessageBox.Show( this, 
						SR.GetString("SR_CONFIRM_NEW_GAUGE"),
						SR.GetString("SR_CONFIRM_NEW_GAUGE_CAPTION"),
						MessageBoxButtons.OKCancel ) == DialogResult.OK )
					{
						// Resets by loading the blank preset embedded in this assembly; the name
						// must match the manifest resource name exactly.
						this.ApplyPreset("Infragistics.UltraGauge.Design.Presets.Other.Blank.xml", true);
					}
					break;
			}
		}

		#endregion
		#endregion

		#region Visual Studio Generated Code

		private Infragistics.Win.Misc.UltraGroupBox mainPanel;
		private Infragistics.Win.UltraWinGauge.UltraGauge ultraGauge1;
		private Infragistics.Win.UltraWinTree.UltraTree ultraTree1;
		private SelectionTab selectionTab1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UltraGaugeWizardForm2_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UltraGaugeWizardForm2_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UltraGaugeWizardForm2_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinDock.AutoHideControl _UltraGaugeWizardForm2AutoHideControl;
		private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _UltraGaugeWizardForm2UnpinnedTabAreaTop;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _UltraGaugeWizardForm2UnpinnedTabAreaBottom;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _UltraGaugeWizardForm2UnpinnedTabAreaLeft;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _UltraGaugeWizardForm2UnpinnedTabAreaRight;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
		private Infragistics.Win.Misc.UltraGroupBox leftPanel;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
		/// <summary>
		/// Image keys are set in InitializeComponent and read by the Node*Appearance properties.
		/// </summary>
		private System.Windows.Forms.ImageList treeIcons;


		
		private System.ComponentModel.IContainer components;

		private Infragistics.Win.Misc.UltraGroupBox gbTreeActions;
		private Infragistics.Win.Misc.UltraButton btnRemoveNode;

		#region System.Windows.Forms generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the dock manager, toolbars manager and image list created with it in
			// InitializeComponent, so disposing it releases them.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region InitializeComponent

		/// <summary>
		/// Frame around the working gauge; ReLayout sizes it 50 pixels larger than the gauge and
		/// centres it in mainPanel.
		/// </summary>
		private Infragistics.Win.Misc.UltraGroupBox gbGauge;

		/// <summary>
		/// Designer-generated set-up of the controls, dock areas and tools. Tools with the same key
		/// share properties, which is how Load's caption changes reach both toolbar and popup
		/// copies. The order of DockAreas.AddRange fixes the indices used in Load, and the tree,
		/// remove-button, gauge MouseUp, Load and SizeChanged handlers are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UltraGaugeWizardForm2));
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("ee73a63e-56be-4838-9545-b153e52114a5"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("d21445ad-2203-4d6b-b9bf-aa044e19fe9b"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("ee73a63e-56be-4838-9545-b153e52114a5"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("1ec47da3-dc56-4127-b4ed-d7cc5cd7fa26"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("b3aca9b3-7ef6-4776-bb8e-9f4acaa89974"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("3a6972a2-fe32-4353-a2db-89d3a2dffd7c"), new System.Guid("1ec47da3-dc56-4127-b4ed-d7cc5cd7fa26"), -1, new System.Guid("b3aca9b3-7ef6-4776-bb8e-9f4acaa89974"), 0);
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("toggleGroup");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("mainToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("newChart");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("openPresetsDialog");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("saveAsPreset");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("closeAndCancel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("applyChanges");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("closeAndApply");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("addGaugeMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addRadialGaugeButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addLinearGaugeButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addDigitalGaugeButtonTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("addScaleMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addScaleButtonTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("addMarkerMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addNeedleButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addBarMarkerButtonTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("addRangeMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addRangeButtonTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("addAnnotationMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addBoxAnnotationButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addEllipseAnnotationButtonTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("addEffectMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addEffectButtonTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("removeMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("removeElementButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addRadialGaugeButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addLinearGaugeButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addDigitalGaugeButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addScaleButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addNeedleButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addBarMarkerButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addRangeButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addBoxAnnotationButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addEllipseAnnotationButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("removeElementButtonTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addEffectButtonTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("openPresetsDialog");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("saveAsPreset");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("autoDisplayPresetDialog", Strings.SR_AddSuffix);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("closeAndApply");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("closeAndCancel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("openPresetsDialog");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("saveAsPreset");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("autoDisplayPresetDialog", Strings.SR_AddSuffix);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("closeAndApply");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("applyChanges");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("applyChanges");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("closeAndCancel");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("newChart");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            this.leftPanel = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraTree1 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.gbTreeActions = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnRemoveNode = new Infragistics.Win.Misc.UltraButton();
            this.selectionTab1 = new SelectionTab();
            this.mainPanel = new Infragistics.Win.Misc.UltraGroupBox();
            this.gbGauge = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGauge1 = new Infragistics.Win.UltraWinGauge.UltraGauge();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._UltraGaugeWizardForm2UnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._UltraGaugeWizardForm2UnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._UltraGaugeWizardForm2UnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._UltraGaugeWizardForm2UnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._UltraGaugeWizardForm2AutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.treeIcons = new System.Windows.Forms.ImageList(this.components);
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanel)).BeginInit();
            this.leftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbTreeActions)).BeginInit();
            this.gbTreeActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbGauge)).BeginInit();
            this.gbGauge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this.windowDockingArea2.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.windowDockingArea3.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftPanel
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.leftPanel.Appearance = appearance1;
            this.leftPanel.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.leftPanel.Controls.Add(this.ultraTree1);
            this.leftPanel.Controls.Add(this.gbTreeActions);
            resources.ApplyResources(this.leftPanel, "leftPanel");
            this.leftPanel.Name = "leftPanel";
            // 
            // ultraTree1
            // 
            this.ultraTree1.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.ultraTree1, "ultraTree1");
            this.ultraTree1.HideSelection = false;
            this.ultraTree1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ultraTree1.Name = "ultraTree1";
            this.ultraTree1.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            _override1.NodeSpacingBefore = 2;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.SingleAutoDrag;
            this.ultraTree1.Override = _override1;
            this.ultraTree1.SettingsKey = "UltraGaugeWizardForm2.ultraTree1";
            this.ultraTree1.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.ultraTree1_AfterSelect);
            this.ultraTree1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraTree1_MouseDown);
            this.ultraTree1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ultraTree1_MouseMove);
            this.ultraTree1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraTree1_MouseUp);
            // 
            // gbTreeActions
            // 
            this.gbTreeActions.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.gbTreeActions.Controls.Add(this.btnRemoveNode);
            resources.ApplyResources(this.gbTreeActions, "gbTreeActions");
            this.gbTreeActions.Name = "gbTreeActions";
            this.gbTreeActions.StyleSetName = "gbTreeActions";
            // 
            // btnRemoveNode
            // 
            this.btnRemoveNode.AllowDrop = true;
            resources.ApplyResources(this.btnRemoveNode, "btnRemoveNode");
            this.btnRemoveNode.Name = "btnRemoveNode";
            this.btnRemoveNode.StyleSetName = "btnRemoveNode";
            this.btnRemoveNode.Click += new System.EventHandler(this.btnRemoveNode_Click);
            this.btnRemoveNode.DragDrop += new System.Windows.Forms.DragEventHandler(this.btnRemoveNode_DragDrop);
            this.btnRemoveNode.DragOver += new System.Windows.Forms.DragEventHandler(this.btnRemoveNode_DragOver);
            // 
            // selectionTab1
            // 
            resources.ApplyResources(this.selectionTab1, "selectionTab1");
            this.selectionTab1.Name = "selectionTab1";
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.mainPanel.Controls.Add(this.gbGauge);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.StyleSetName = "gbMainPanel";
            // 
            // gbGauge
            // 
            this.gbGauge.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.gbGauge.Controls.Add(this.ultraGauge1);
            resources.ApplyResources(this.gbGauge, "gbGauge");
            this.gbGauge.Name = "gbGauge";
            this.gbGauge.StyleSetName = "gbGaugeWrapper";
            // 
            // ultraGauge1
            // 
            resources.ApplyResources(this.ultraGauge1, "ultraGauge1");
            this.ultraGauge1.BackColor = System.Drawing.Color.White;
            this.ultraGauge1.Name = "ultraGauge1";
            this.ultraGauge1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraGauge1_MouseUp);
            // 
            // ultraDockManager1
            // 
            this.ultraDockManager1.DefaultPaneSettings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.DockedBefore = new System.Guid("1ec47da3-dc56-4127-b4ed-d7cc5cd7fa26");
            dockableControlPane1.Control = this.leftPanel;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(0, 0, 162, 317);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane1, "dockableControlPane1");
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(215, 536);
            dockAreaPane2.DockedBefore = new System.Guid("b3aca9b3-7ef6-4776-bb8e-9f4acaa89974");
            dockAreaPane2.FloatingLocation = new System.Drawing.Point(523, 364);
            dockAreaPane2.Size = new System.Drawing.Size(792, 173);
            dockAreaPane3.FloatingLocation = new System.Drawing.Point(523, 364);
            dockableControlPane2.Control = this.selectionTab1;
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(7, 6, 619, 118);
            dockableControlPane2.Size = new System.Drawing.Size(100, 140);
            resources.ApplyResources(dockableControlPane2, "dockableControlPane2");
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2});
            dockAreaPane3.Size = new System.Drawing.Size(656, 177);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3});
            this.ultraDockManager1.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.SolidWindow;
            this.ultraDockManager1.HostControl = this;
            this.ultraDockManager1.ShowCloseButton = false;
            // 
            // _UltraGaugeWizardForm2UnpinnedTabAreaLeft
            // 
            resources.ApplyResources(this._UltraGaugeWizardForm2UnpinnedTabAreaLeft, "_UltraGaugeWizardForm2UnpinnedTabAreaLeft");
            this._UltraGaugeWizardForm2UnpinnedTabAreaLeft.Name = "_UltraGaugeWizardForm2UnpinnedTabAreaLeft";
            this._UltraGaugeWizardForm2UnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            // 
            // _UltraGaugeWizardForm2UnpinnedTabAreaRight
            // 
            resources.ApplyResources(this._UltraGaugeWizardForm2UnpinnedTabAreaRight, "_UltraGaugeWizardForm2UnpinnedTabAreaRight");
            this._UltraGaugeWizardForm2UnpinnedTabAreaRight.Name = "_UltraGaugeWizardForm2UnpinnedTabAreaRight";
            this._UltraGaugeWizardForm2UnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            // 
            // _UltraGaugeWizardForm2UnpinnedTabAreaTop
            // 
            resources.ApplyResources(this._UltraGaugeWizardForm2UnpinnedTabAreaTop, "_UltraGaugeWizardForm2UnpinnedTabAreaTop");
            this._UltraGaugeWizardForm2UnpinnedTabAreaTop.Name = "_UltraGaugeWizardForm2UnpinnedTabAreaTop";
            this._UltraGaugeWizardForm2UnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            // 
            // _UltraGaugeWizardForm2UnpinnedTabAreaBottom
            // 
            resources.ApplyResources(this._UltraGaugeWizardForm2UnpinnedTabAreaBottom, "_UltraGaugeWizardForm2UnpinnedTabAreaBottom");
            this._UltraGaugeWizardForm2UnpinnedTabAreaBottom.Name = "_UltraGaugeWizardForm2UnpinnedTabAreaBottom";
            this._UltraGaugeWizardForm2UnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            // 
            // _UltraGaugeWizardForm2AutoHideControl
            // 
            resources.ApplyResources(this._UltraGaugeWizardForm2AutoHideControl, "_UltraGaugeWizardForm2AutoHideControl");
            this._UltraGaugeWizardForm2AutoHideControl.Name = "_UltraGaugeWizardForm2AutoHideControl";
            this._UltraGaugeWizardForm2AutoHideControl.Owner = this.ultraDockManager1;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow1);
            resources.ApplyResources(this.windowDockingArea2, "windowDockingArea2");
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.ultraDockManager1;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.leftPanel);
            resources.ApplyResources(this.dockableWindow1, "dockableWindow1");
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.ultraDockManager1;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.selectionTab1);
            resources.ApplyResources(this.dockableWindow2, "dockableWindow2");
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.ultraDockManager1;
            // 
            // treeIcons
            // 
            this.treeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeIcons.ImageStream")));
            this.treeIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.treeIcons.Images.SetKeyName(0, "Scale.png");
            this.treeIcons.Images.SetKeyName(1, "Annotation.png");
            this.treeIcons.Images.SetKeyName(2, "BarMarker.png");
            this.treeIcons.Images.SetKeyName(3, "Label.png");
            this.treeIcons.Images.SetKeyName(4, "MajorTickmark.png");
            this.treeIcons.Images.SetKeyName(5, "MinorTickmark.png");
            this.treeIcons.Images.SetKeyName(6, "Remove.png");
            this.treeIcons.Images.SetKeyName(7, "AddIcon.png");
            this.treeIcons.Images.SetKeyName(8, "GaugeLinear.png");
            this.treeIcons.Images.SetKeyName(9, "GaugeDigital.png");
            this.treeIcons.Images.SetKeyName(10, "Ranges.png");
            this.treeIcons.Images.SetKeyName(11, "Dial.png");
            this.treeIcons.Images.SetKeyName(12, "OverDial.png");
            this.treeIcons.Images.SetKeyName(13, "Effect.png");
            this.treeIcons.Images.SetKeyName(14, "Gauge.png");
            this.treeIcons.Images.SetKeyName(15, "Needle.png");
            this.treeIcons.Images.SetKeyName(16, "Anchor.png");
            this.treeIcons.Images.SetKeyName(17, "BackAnchor.png");
            // 
            // windowDockingArea4
            // 
            resources.ApplyResources(this.windowDockingArea4, "windowDockingArea4");
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.ultraDockManager1;
            // 
            // _UltraGaugeWizardForm2_Toolbars_Dock_Area_Left
            // 
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.Gray;
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Left, "_UltraGaugeWizardForm2_Toolbars_Dock_Area_Left");
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Left.Name = "_UltraGaugeWizardForm2_Toolbars_Dock_Area_Left";
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(24, 24);
            this.ultraToolbarsManager1.OptionSets.Add(optionSet1);
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6});
            ultraToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Right;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Hidden;
            ultraToolbar1.Settings.ShowToolTips = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ultraToolbar1.Settings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool8,
            buttonTool9});
            popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool2.SharedPropsInternal, "popupMenuTool2.SharedPropsInternal");
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool10});
            popupMenuTool2.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool3.SharedPropsInternal, "popupMenuTool3.SharedPropsInternal");
            popupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool11,
            buttonTool12});
            popupMenuTool3.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool4.SharedPropsInternal, "popupMenuTool4.SharedPropsInternal");
            popupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool13});
            popupMenuTool4.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool5.SharedPropsInternal, "popupMenuTool5.SharedPropsInternal");
            popupMenuTool5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool14,
            buttonTool15});
            popupMenuTool5.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool6.SharedPropsInternal, "popupMenuTool6.SharedPropsInternal");
            popupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool16});
            popupMenuTool6.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool7.SharedPropsInternal, "popupMenuTool7.SharedPropsInternal");
            popupMenuTool7.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool17});
            popupMenuTool7.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool18.SharedPropsInternal, "buttonTool18.SharedPropsInternal");
            buttonTool18.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool19.SharedPropsInternal, "buttonTool19.SharedPropsInternal");
            buttonTool19.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool20.SharedPropsInternal, "buttonTool20.SharedPropsInternal");
            buttonTool20.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool21.SharedPropsInternal, "buttonTool21.SharedPropsInternal");
            buttonTool21.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool22.SharedPropsInternal, "buttonTool22.SharedPropsInternal");
            buttonTool22.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool23.SharedPropsInternal, "buttonTool23.SharedPropsInternal");
            buttonTool23.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool24.SharedPropsInternal, "buttonTool24.SharedPropsInternal");
            buttonTool24.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool25.SharedPropsInternal, "buttonTool25.SharedPropsInternal");
            buttonTool25.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool26.SharedPropsInternal, "buttonTool26.SharedPropsInternal");
            buttonTool26.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool27.SharedPropsInternal, "buttonTool27.SharedPropsInternal");
            buttonTool27.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool28.SharedPropsInternal, "buttonTool28.SharedPropsInternal");
            buttonTool28.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool8.SharedPropsInternal, "popupMenuTool8.SharedPropsInternal");
            buttonTool31.InstanceProps.IsFirstInGroup = true;
            buttonTool32.InstanceProps.IsFirstInGroup = true;
            popupMenuTool8.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool29,
            buttonTool30,
            stateButtonTool1,
            buttonTool31,
            buttonTool32});
            popupMenuTool8.ForceApplyResources = "SharedPropsInternal";
            appearance2.Image = Strings.Folder_1_Objects;
            buttonTool33.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            resources.ApplyResources(buttonTool33.SharedPropsInternal, "buttonTool33.SharedPropsInternal");
            buttonTool33.ForceApplyResources = "SharedPropsInternal";
            appearance3.Image = Strings.Save;
            buttonTool34.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            resources.ApplyResources(buttonTool34.SharedPropsInternal, "buttonTool34.SharedPropsInternal");
            buttonTool34.ForceApplyResources = "SharedPropsInternal";
            appearance4.Image = Strings.Symbol_Check;
            buttonTool35.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            resources.ApplyResources(buttonTool35.SharedPropsInternal, "buttonTool35.SharedPropsInternal");
            buttonTool35.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool9.SharedPropsInternal, "popupMenuTool9.SharedPropsInternal");
            popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool36});
            popupMenuTool9.ForceApplyResources = "SharedPropsInternal";
            appearance5.Image = Strings.iconApplyCheck;
            buttonTool37.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
            resources.ApplyResources(buttonTool37.SharedPropsInternal, "buttonTool37.SharedPropsInternal");
            buttonTool37.ForceApplyResources = "SharedPropsInternal";
            appearance6.Image = Strings.Symbol_Delete;
            buttonTool38.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            resources.ApplyResources(buttonTool38.SharedPropsInternal, "buttonTool38.SharedPropsInternal");
            buttonTool38.ForceApplyResources = "SharedPropsInternal";
            appearance7.Image = Strings.Document_2;
            buttonTool39.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            resources.ApplyResources(buttonTool39.SharedPropsInternal, "buttonTool39.SharedPropsInternal");
            buttonTool39.ForceApplyResources = "SharedPropsInternal";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2,
            popupMenuTool3,
            popupMenuTool4,
            popupMenuTool5,
            popupMenuTool6,
            popupMenuTool7,
            buttonTool18,
            buttonTool19,
            buttonTool20,
            buttonTool21,
            buttonTool22,
            buttonTool23,
            buttonTool24,
            buttonTool25,
            buttonTool26,
            buttonTool27,
            buttonTool28,
            popupMenuTool8,
            buttonTool33,
            buttonTool34,
            stateButtonTool2,
            buttonTool35,
            popupMenuTool9,
            buttonTool37,
            buttonTool38,
            buttonTool39});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // _UltraGaugeWizardForm2_Toolbars_Dock_Area_Right
            // 
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.Gray;
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Right, "_UltraGaugeWizardForm2_Toolbars_Dock_Area_Right");
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Right.Name = "_UltraGaugeWizardForm2_Toolbars_Dock_Area_Right";
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _UltraGaugeWizardForm2_Toolbars_Dock_Area_Top
            // 
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.Gray;
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Top, "_UltraGaugeWizardForm2_Toolbars_Dock_Area_Top");
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Top.Name = "_UltraGaugeWizardForm2_Toolbars_Dock_Area_Top";
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom
            // 
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.Gray;
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom, "_UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom");
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom.Name = "_UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom";
            this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Controls.Add(this.dockableWindow2);
            resources.ApplyResources(this.windowDockingArea3, "windowDockingArea3");
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.ultraDockManager1;
            // 
            // UltraGaugeWizardForm2
            // 
            this.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._UltraGaugeWizardForm2AutoHideControl);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this._UltraGaugeWizardForm2UnpinnedTabAreaTop);
            this.Controls.Add(this._UltraGaugeWizardForm2UnpinnedTabAreaBottom);
            this.Controls.Add(this._UltraGaugeWizardForm2UnpinnedTabAreaLeft);
            this.Controls.Add(this._UltraGaugeWizardForm2UnpinnedTabAreaRight);
            this.Controls.Add(this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._UltraGaugeWizardForm2_Toolbars_Dock_Area_Top);
            this.Name = "UltraGaugeWizardForm2";
            this.Load += new System.EventHandler(this.UltraGaugeWizardForm2_Load);
            this.SizeChanged += new System.EventHandler(this.UltraGaugeWizardForm2_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.leftPanel)).EndInit();
            this.leftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbTreeActions)).EndInit();
            this.gbTreeActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbGauge)).EndInit();
            this.gbGauge.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            this.windowDockingArea2.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.windowDockingArea3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion

        /// <summary>
        /// Together with OnResize, keeps the gauge box centred whenever the form's size changes.
        /// </summary>
        private void UltraGaugeWizardForm2_SizeChanged(object sender, System.EventArgs e)
        {
            this.ReLayout();
        }

			}
}
