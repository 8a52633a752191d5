using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Design
{
	/// <summary>
	/// The chart wizard dialog: hosts the wizard pane for the chart being designed, shows the
	/// selected page's title, and applies the pane's settings to the chart on Finish.
	/// </summary>
	public class ChartWizard : Form
	{
		private readonly ChartWizardPane pane;
		private readonly Label status = new Label();
		private readonly Button finishButton = new Button();
		private readonly Button cancelButton = new Button();
		private object component;

		/// <summary>The designer settings, loaded once and shared by every wizard.</summary>
		public static DesignerSettings Settings;

		public ChartWizard()
		{
			this.pane = new ChartWizardPane();
			this.pane.Dock = DockStyle.Fill;
			this.pane.WizardForm = this;

			Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 36 };
			this.status.SetBounds(8, 10, 400, 20);
			this.finishButton.Text = SR.GetString("SR_Finish") ?? "Finish";
			this.cancelButton.Text = SR.GetString("SR_Cancel") ?? "Cancel";
			this.finishButton.Anchor = this.cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.finishButton.SetBounds(bottom.Width - 170, 6, 75, 24);
			this.cancelButton.SetBounds(bottom.Width - 88, 6, 75, 24);
			this.finishButton.DialogResult = DialogResult.OK;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.finishButton.Click += delegate { this.pane.ApplySettings(); };
			bottom.Controls.AddRange(new Control[] { this.status, this.finishButton, this.cancelButton });

			this.Controls.Add(this.pane);
			this.Controls.Add(bottom);
			this.AcceptButton = this.finishButton;
			this.CancelButton = this.cancelButton;
			this.Text = SR.GetString("Verb_ChartWizard") ?? "Chart Wizard";
			this.Size = new Size(800, 600);
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		/// <summary>The chart being designed.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Component
		{
			get { return this.component; }
			set
			{
				this.component = value;
				this.pane.Component = value;
			}
		}

		/// <summary>The pane the wizard hosts.</summary>
		public ChartWizardPane Pane
		{
			get { return this.pane; }
		}

		/// <summary>Shows the wizard for a chart just dropped on a form, unless the settings turn that off.</summary>
		public DialogResult ShowDialogOutOfBox(object component)
		{
			if (Settings == null)
				Settings = DesignerSettings.Load("ChartDesignerSettings");
			if (Settings != null && !Settings.LaunchOnce)
				return DialogResult.None;
			this.Component = component;
			return this.ShowDialog();
		}

		/// <summary>Shows the selected page's title.</summary>
		public void UpdateStatus()
		{
			this.status.Text = this.pane.SelectedTabTitle;
		}
	}

	/// <summary>
	/// The chart designer's preferences: whether the wizard opens when a chart is dropped, and the
	/// preset new charts start from. Kept as XML in the user's application data folder.
	/// </summary>
	public class DesignerSettings
	{
		public bool LaunchOnce { get; set; } = true;

		public bool UseDefaultPreset { get; set; } = true;

		public string DefaultPresetPath { get; set; } = "";

		/// <summary>The folder the settings files are kept in.</summary>
		public static string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fensarix", "UltraChart");

		private static string FileName(string name)
		{
			return Path.Combine(Folder, name + ".xml");
		}

		/// <summary>The saved settings of that name, or the defaults when none are saved or the file can't be read.</summary>
		public static DesignerSettings Load(string name)
		{
			string file = FileName(name);
			if (File.Exists(file))
			{
				try
				{
					using (Stream stream = File.OpenRead(file))
						return (DesignerSettings)new XmlSerializer(typeof(DesignerSettings)).Deserialize(stream);
				}
				catch (InvalidOperationException)
				{
				}
			}
			return new DesignerSettings();
		}

		public void Save(string name)
		{
			Directory.CreateDirectory(Folder);
			using (Stream stream = File.Create(FileName(name)))
				new XmlSerializer(typeof(DesignerSettings)).Serialize(stream, this);
		}
	}
}
