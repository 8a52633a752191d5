using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BackgroundMusicSystem
{
	public sealed partial class SplashScreen : System.Windows.Forms.Form
	{
		static SplashScreen defaultInstance;
		private const string VersionFormatText = "Version {0}.{1}.{2}.{3:000}   {4}";

		public SplashScreen()
		{
			InitializeComponent();

			// Only the first constructed instance becomes the default; later ones leave it
			// unchanged.
			if (defaultInstance is null)
			{
				defaultInstance = this;
			}
		}

		public static SplashScreen Default
		{
			get
			{
				if (defaultInstance is null)
				{
					defaultInstance = new SplashScreen();
					// Only instances created here get the handler that clears the field on close;
					// one assigned through the setter does not.
					defaultInstance.FormClosed += defaultInstance_FormClosed;
				}

				return defaultInstance;
			}

			set
			{
				defaultInstance = value;
			}
		}

		static void defaultInstance_FormClosed(object sender, FormClosedEventArgs e)
		{
			defaultInstance = null;
		}

		/// <summary>
		/// Write-only; each set replaces the whole Version label text, not just the status part.
		/// </summary>
		public string UpdateStatus
		{
			set
			{

				Version.Text = string.Format(VersionFormatText, new Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase().Info.Version.Major, new Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase().Info.Version.Minor, new Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase().Info.Version.Build, new Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase().Info.Version.Revision, value);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Copyright.Text = new Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase().Info.Copyright;
		}
		public void SplashScreen_Load(object sender, EventArgs e)
		{
		}
	}
}
