using System;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace BackgroundMusicSystem.My
{

	public class MyApplication : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
	{

		[STAThread()]
		static void Main()
		{
			var application = new MyApplication();
			application.Run(new string[0]);
		}

		[DebuggerStepThrough()]
		public MyApplication() : base(Microsoft.VisualBasic.ApplicationServices.AuthenticationMode.Windows)
		{
			IsSingleInstance = true;
			EnableVisualStyles = true;
			SaveMySettingsOnExit = true;
			ShutdownStyle = Microsoft.VisualBasic.ApplicationServices.ShutdownMode.AfterAllFormsClose;
		}

		[DebuggerStepThrough()]
		protected override void OnCreateMainForm()
		{
			MainForm = frmMDI.Default;
		}

		[DebuggerStepThrough()]
		protected override void OnCreateSplashScreen()
		{
			this.SplashScreen = BackgroundMusicSystem.SplashScreen.Default;
		}

	}
}
