/*
 * Lets the user try preset files on a chart in a modal dialog, then keep or undo the result.
 * ShowDialog(component) first saves the chart's state to an XML string. It then fills the combo
 * with the embedded default preset, each readable preset file in the presets folder, and a Browse
 * entry that always stays last. Preset_Selected applies each pick to the chart at once.
 * GetPresetInfoFromFileInfo reads a preset's name and kind from an XML comment inside the file.
 * When the form closes, the saved state and background image are reloaded unless OK was pressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using System.Reflection;
using Microsoft.Win32;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Design
{
	public class WinChartPresetsSelector : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor1;
		private Infragistics.Win.Misc.UltraButton ultraButton1;
		private Infragistics.Win.Misc.UltraButton ultraButton2;
		private System.ComponentModel.IContainer components;

		private DirectoryInfo presetsFolder;
		private DirectoryInfo winPresetsFolder;
		private const string REGKEY_PRESETS		= @"Software\Infragistics\Presets\20211\CLR4.0";
		private OpenFileDialog openFileDialog1;
		private ImageList imageList1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private const string DEFAULT_PRESETS_FOLDER = @"C:\Program Files\Common Files\Infragistics\Presets\";
		private object _Component; 

		private Image _OriginalBackgroundImage;
		/// <summary>
		/// The chart being edited. ShowDialog(component) sets it before any handler that uses it
		/// can run.
		/// </summary>
		private Infragistics.Win.UltraWinChart.UltraChart chart;
		/// <summary>
		/// The combo index to go back to when the Browse file dialog is cancelled.
		/// </summary>
		private int lastSelectedIndex;

		/// <summary>
		/// Holds the chart's state as it was before the dialog opened, so the closing handler can
		/// reload it.
		/// </summary>
		private StringWriter origChart = new StringWriter();
		/// <summary>
		/// Starts true, so closing by Cancel or by the window's close box undoes every preset that
		/// was tried. Only the OK button sets it to false.
		/// </summary>
		private bool cancelPresetSelection = true;


		/// <summary>
		/// The numeric values are also image indices in imageList1: Look=0, Behavior=1, Both=2.
		/// These match the icons on the Look, Behavior and Both labels.
		/// </summary>
		internal enum PresetType
		{
			Look,
			Behavior,
			Both
		}
	

		/// <summary>
		/// A preset's display name and kind, as read from a preset file's comment.
		/// </summary>
		internal class PresetInfoPair
		{
			string _Name;
			PresetType _PresetType;
			
			public string Name
			{
				get { return _Name; }
				set { _Name = value; }
			}
			public PresetType PresetType
			{
				get { return _PresetType;  }
				set { _PresetType = value; }
			}
		}

		public WinChartPresetsSelector()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WinChartPresetsSelector));
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			this.ultraComboEditor1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraComboEditor1
			// 
			this.ultraComboEditor1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.ultraComboEditor1.ImageList = this.imageList1;
			this.ultraComboEditor1.Location = new System.Drawing.Point(54, 42);
			this.ultraComboEditor1.Name = "ultraComboEditor1";
			this.ultraComboEditor1.NullText = "Please Select A Preset";
			this.ultraComboEditor1.Size = new System.Drawing.Size(170, 21);
			this.ultraComboEditor1.TabIndex = 0;
			this.ultraComboEditor1.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.ultraComboEditor1_BeforeEnterEditMode);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ultraButton1
			// 
			this.ultraButton1.Location = new System.Drawing.Point(40, 74);
			this.ultraButton1.Name = "ultraButton1";
			this.ultraButton1.TabIndex = 1;
			this.ultraButton1.Text = "Ok";
			this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
			// 
			// ultraButton2
			// 
			this.ultraButton2.Location = new System.Drawing.Point(156, 76);
			this.ultraButton2.Name = "ultraButton2";
			this.ultraButton2.TabIndex = 2;
			this.ultraButton2.Text = "Cancel";
			this.ultraButton2.Click += new System.EventHandler(this.ultraButton2_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "xml";
			// 
			// ultraLabel1
			// 
			appearance12.Image = 2;
			appearance12.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel1.Appearance = appearance12;
			this.ultraLabel1.ImageList = this.imageList1;
			this.ultraLabel1.Location = new System.Drawing.Point(208, 8);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(60, 23);
			this.ultraLabel1.TabIndex = 3;
			// 
			// ultraLabel2
			// 
			appearance9.Image = 0;
			appearance9.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel2.Appearance = appearance9;
			this.ultraLabel2.ImageList = this.imageList1;
			this.ultraLabel2.Location = new System.Drawing.Point(14, 8);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(52, 24);
			this.ultraLabel2.TabIndex = 4;
			this.ultraLabel2.Text = "Look";
			// 
			// ultraLabel3
			// 
			appearance.Image = 1;
			appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel3.Appearance = appearance;
			this.ultraLabel3.ImageList = this.imageList1;
			this.ultraLabel3.Location = new System.Drawing.Point(100, 8);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(72, 23);
			this.ultraLabel3.TabIndex = 5;
			// 
			// WinChartPresetsSelector
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(274, 108);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ultraLabel3,
																		  this.ultraLabel2,
																		  this.ultraLabel1,
																		  this.ultraButton2,
																		  this.ultraButton1,
																		  this.ultraComboEditor1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "WinChartPresetsSelector";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.WinChartPresetsSelector_Closing);
			((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region OnLoad
		/// <summary>
		/// OnLoad
		/// </summary>
        protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);
			// These texts are replaced with localized strings each time the form loads.
			this.Text						= Infragistics.UltraChart.Design.SR.GetString("SR_LoadPreset");
			this.ultraLabel2.Text			= Infragistics.UltraChart.Design.SR.GetString("SR_LOOK");
			this.ultraLabel1.Text			= Infragistics.UltraChart.Design.SR.GetString("SR_BOTH");
			this.ultraLabel3.Text			= Infragistics.UltraChart.Design.SR.GetString("SR_BEHAVIOR");
			this.ultraComboEditor1.NullText	= Infragistics.UltraChart.Design.SR.GetString("SR_PLEASESELECTAPRESET");
			this.ultraButton2.Text			= Infragistics.UltraChart.Design.SR.GetString("SR_Cancel");
        }

		public object Component
		{
			get 
			{
				return _Component;
			}
			set 
			{
				_Component = value;
			}
		}

		private Image OriginalBackgroundImage
		{
			get 
			{
				return _OriginalBackgroundImage;
			}
			set 
			{
				_OriginalBackgroundImage = value;
			}
		}

		/// <summary>
		/// Call this instead of the plain ShowDialog; it sets up the chart, the snapshot and the
		/// list, then opens the form modally.
		/// </summary>
		public void ShowDialog(System.ComponentModel.IComponent component)
		{
			_Component = component;
			chart = (Infragistics.Win.UltraWinChart.UltraChart)component;
			// The snapshot is taken before any preset is applied, because it is the state the
			// closing handler restores.
			chart.SavePreset(origChart, "original", "", Infragistics.Win.UltraWinChart.WinChartHelper.PresetType.None);

			// The background image is saved on its own and set back separately when the form
			// closes.
			OriginalBackgroundImage = chart.BackgroundImage;


			Stream defaultPresetStream = this.GetType().Assembly.GetManifestResourceStream("Infragistics.UltraChart.Design.DefaultPresets.UltraChartDefaultPreset.xml");
			// The embedded stream itself is stored as the item's value. Preset_Selected tells it
			// apart from file items by its type.
			Infragistics.Win.ValueListItem defaultPreset = this.ultraComboEditor1.Items.Add(defaultPresetStream,"Default");
			// Image index 2 gives the default preset the Both icon.
			defaultPreset.Appearance.Image						= 2;

			this.ultraComboEditor1.Text							= Infragistics.UltraChart.Design.SR.GetString("SR_PLEASESELECTAPRESET");
			this.ultraLabel1.Text								= Infragistics.UltraChart.Design.SR.GetString("SR_BOTH");
			this.ultraLabel2.Text								= Infragistics.UltraChart.Design.SR.GetString("SR_LOOK");
			this.ultraLabel3.Text								= Infragistics.UltraChart.Design.SR.GetString("SR_BEHAVIOR");


			FileInfo[]  fis = null;
			// WinPresetsFolder is null when no presets folder exists. The list then has only
			// Default and Browse.
			if (WinPresetsFolder != null)
				fis = WinPresetsFolder.GetFiles();
			if (fis != null)
			{
				foreach (FileInfo fi in fis)
				{
					PresetInfoPair pip = GetPresetInfoFromFileInfo(fi);

					if (pip != null)
					{
						string name = pip.Name;
						// Files that have no readable preset comment, or an empty name, are left
						// out of the list.
						if (name.Length > 0)
						{
							Infragistics.Win.ValueListItem vli = ultraComboEditor1.Items.Add(fi, name);
							// The enum value picks the icon; for example, a Behavior preset gets
							// image 1.
							vli.Appearance.Image = (int)pip.PresetType;
						}
					}
				}
			}
			
			// The Browse entry's value is an empty string. Since that is neither a FileInfo nor a
			// Stream, selecting it takes the file-dialog branch.
			this.ultraComboEditor1.Items.Add("",Infragistics.UltraChart.Design.SR.GetString("SR_PresetsSelector_Browse"));
			// The handler is attached only after the list is filled, so adding items does not load
			// presets onto the chart.
			this.ultraComboEditor1.ValueChanged								+= new System.EventHandler(this.Preset_Selected);
			this.ShowDialog();
		}

		/// <summary>
		/// Picks how to load the selected item by the type of its value: a file path, the embedded
		/// stream, or the Browse dialog.
		/// </summary>
		private void Preset_Selected(object sender, System.EventArgs e)
		{ 
			if(ultraComboEditor1.SelectedItem.DataValue is FileInfo)
			{
				string file = ((FileInfo)ultraComboEditor1.SelectedItem.DataValue).FullName;
				chart.LoadPreset(file, true);
			}
			else if(ultraComboEditor1.SelectedItem.DataValue is Stream)
			{
				Stream presetStream = (Stream)ultraComboEditor1.SelectedItem.DataValue;
				// Rewinding lets the same embedded stream be loaded again after an earlier load
				// has moved its position.
				presetStream.Position = 0;
				chart.LoadPreset(presetStream, true);
			}
			else
			{
				if (WinPresetsFolder != null)
					openFileDialog1.InitialDirectory = WinPresetsFolder.FullName;
			
				DialogResult dr = openFileDialog1.ShowDialog();
			
				if (dr != DialogResult.Cancel)
				{
					FileInfo file = new FileInfo(openFileDialog1.FileName);

					PresetInfoPair pip = GetPresetInfoFromFileInfo(file);

					if (pip != null)
					{
						// The new file goes in at Count - 1, just before Browse, so Browse stays
						// the last entry.
						Infragistics.Win.ValueListItem vli = 
							ultraComboEditor1.Items.Insert(ultraComboEditor1.Items.Count - 1, 
							file, pip.Name);
						vli.Appearance.Image = (int)pip.PresetType;
						ultraComboEditor1.SelectedItem = vli;
						// Calling the handler again now loads the new item, because its value is a
						// FileInfo.
						this.Preset_Selected(sender, e);
					}
				}
				else
					ultraComboEditor1.SelectedIndex = lastSelectedIndex;
			}

			// Recorded after every path, so a later cancelled Browse returns to the last real
			// choice.
			lastSelectedIndex = ultraComboEditor1.SelectedIndex;
		}

		/// <summary>
		/// Returns null on any failure, such as an unreadable file, bad XML, no comment, or a
		/// missing attribute. Needs _Component to be set, since its type is read.
		/// </summary>
		private PresetInfoPair GetPresetInfoFromFileInfo(FileInfo fi)
		{
			try
			{
				Stream fs = fi.OpenRead();

				// Use the context to find valid namespaces.
				System.Xml.NameTable nameTable = new System.Xml.NameTable();
				System.Xml.XmlNamespaceManager xnm = new System.Xml.XmlNamespaceManager(nameTable);

				// Goes up the component's type hierarchy and collects the TagPrefixAttribute
				// prefixes from each type's assembly.
				for (Type baseType = this._Component.GetType(); baseType != null && baseType != typeof(System.Object); baseType = baseType.BaseType)
				{
					System.Reflection.Assembly asm = baseType.Assembly;

					string[] TagPrefixArray = null;

					if ( asm != null )
					{
						System.Attribute[] attrs =  asm.GetCustomAttributes (typeof (Infragistics.Win.UltraWinChart.TagPrefixAttribute ) , true ) as System.Attribute [] ;


						Infragistics.Win.UltraWinChart.TagPrefixAttribute  tpAttr = null;
						if ( attrs != null && attrs.Length > 0 )
						{
							int length = attrs.Length;
							TagPrefixArray = new string [ length ];
						
							for ( int i = 0 ; i < length ; i++ )
							{
								tpAttr = attrs [ i ] as Infragistics.Win.UltraWinChart.TagPrefixAttribute;
								TagPrefixArray [ i ] = tpAttr.TagPrefix;
							}
						}
					}

					if (TagPrefixArray != null)
					{
						foreach (string prefix in TagPrefixArray)
						{
							// Each prefix is mapped to the empty namespace, so prefixed element
							// names in a preset parse without declarations of their own.
							xnm.AddNamespace(prefix, ""); 
						}
					}	
				}

				System.Xml.XmlParserContext xpc = new System.Xml.XmlParserContext(null, xnm, null, System.Xml.XmlSpace.None);
				// The file is read as an element fragment using that namespace context.
				System.Xml.XmlTextReader xtr = new System.Xml.XmlTextReader(fs, System.Xml.XmlNodeType.Element, xpc);
				xtr.XmlResolver = null;

				System.Xml.XmlDocument m_Doc = new System.Xml.XmlDocument ();
				m_Doc.Load(xtr);

				System.Xml.XmlNode node = m_Doc.FirstChild;
				// Stops at the first comment among the top-level nodes, or at the last sibling if
				// there is no comment.
				while (node != null && node.NodeType != System.Xml.XmlNodeType.Comment && node.NextSibling != null)
					node = node.NextSibling;

				if (node != null && node.NodeType == System.Xml.XmlNodeType.Comment)
				{
					PresetInfoPair pip = new PresetInfoPair();

					System.Xml.XmlTextReader m_Xtr;
					// The comment's text is itself XML, and its root element carries the preset's
					// attributes.
					m_Xtr = new System.Xml.XmlTextReader(node.InnerText.Trim(), System.Xml.XmlNodeType.Element, null);
					m_Xtr.XmlResolver = null;

					System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
					doc.Load(m_Xtr);

					System.Xml.XmlNode commentNode = doc.DocumentElement;

					pip.Name = commentNode.Attributes["PresetName"].Value;
					string description = commentNode.Attributes["PresetDescription"].Value.ToLower();

					// Case is ignored. For example, "Look and Behavior" gives Both and "behavior
					// only" gives Behavior. Anything else, even with neither word, gives Look.
					if (description.IndexOf("behavior") != -1 && description.IndexOf("look") != -1)
					{
						pip.PresetType = PresetType.Both;
					}
					else if (description.IndexOf("behavior") != -1)
					{
						pip.PresetType = PresetType.Behavior;
					}
					else
					{
						pip.PresetType = PresetType.Look;
					}

					return pip;
				}
			}
			catch
			{
			}



			return null;
		}

		private void ultraButton1_Click(object sender, System.EventArgs e)
		{
			cancelPresetSelection = false;
			this.Close();
		}

		private void ultraButton2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		private void WinChartPresetsSelector_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (cancelPresetSelection)
			{
				// Reloads the saved state through a reader over the saved string.
				StringReader sr = new StringReader(origChart.GetStringBuilder().ToString());
				chart.LoadPreset(sr, true);
				chart.BackgroundImage = OriginalBackgroundImage;
			}
		}


		/// <summary>
		/// Cached after the first success. The Win\UltraChart\Standard subfolder is created if it
		/// is missing.
		/// </summary>
		private DirectoryInfo WinPresetsFolder
		{
			get
			{
				if (winPresetsFolder == null)
				{
					if (PresetsFolder == null)
						return null;

					string winPath = PresetsFolder.FullName + @"\Win\UltraChart\Standard";

					// check if the folder exists.. if not, create it.
					if (!Directory.Exists(winPath))
						Directory.CreateDirectory(winPath);

					winPresetsFolder = new DirectoryInfo(winPath);
				}
				return winPresetsFolder;
			}
		}

		internal DirectoryInfo PresetsFolder
		{
			get
			{
				// Uses the default value of the registry key under the current user. If the key or
				// value is missing or empty, the built-in default path is used.
				RegistryKey regKey		= Registry.CurrentUser.OpenSubKey(REGKEY_PRESETS);
				// This local hides the field of the same name, so the cached WinPresetsFolder
				// field is not changed here.
				String winPresetsFolder =  "";
				if (regKey != null)
					winPresetsFolder = (string)regKey.GetValue("");

				if (string.IsNullOrEmpty(winPresetsFolder))
					winPresetsFolder = DEFAULT_PRESETS_FOLDER;

				// check if it exists first...
				if (Directory.Exists(winPresetsFolder))
					presetsFolder			= new DirectoryInfo(winPresetsFolder);

				// If the folder does not exist, this returns whatever was found by an earlier
				// call, or null if nothing was ever found.
				return presetsFolder;
			}
		}

		#endregion OnLoad

		private void ultraComboEditor1_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}
		}


}
