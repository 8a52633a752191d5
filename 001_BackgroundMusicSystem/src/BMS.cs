using NLog; //Added for logging data
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using BackgroundMusicSystem.Properties;
using BackgroundMusicSystem.Database;
using System.IO;
using BackgroundMusicSystem.Tools;
using BackgroundMusicSystem.License;

namespace BackgroundMusicSystem
{
    class BMS
    {
        private static string appGuid = "BMSv8";

        [STAThread]
        static void Main()
        {
            //This is the startup procedure for the main music play application - if anything fails the application won't load
            Logger startUpLogger;

            startUpLogger = LogManager.GetLogger("StartUp");
            startUpLogger.Info(" - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ");
            startUpLogger.Info("     BMS v" + Application.ProductVersion);
            startUpLogger.Info($"     {System.DateTime.Now}");
            startUpLogger.Info(" - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ");

            //Check if this is a process that is already running
            startUpLogger.Info("Checking global mutex for any other running instances");
            // Counts processes with this executable's name. The current process is always in the
            // list, so more than one means another copy is already running.
            var processes = System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName);
            if (processes.Length > 1)
            {
                startUpLogger.Info("Existing BMS instance found to be running, not progressing any further with this instance");
                return;
            }

            //do the settings upgrade
            UpgradeSettings();
            //Check if database needs an upgrade
            DatabaseUpgrade();


            startUpLogger.Info("Checking for software license");
            // If the licence is missing or invalid, the user is asked for a key. Declining, or
            // entering an invalid key, ends startup before any registration.
            if (LicenseSystem.IsLicenseValid() == false)
            {
                startUpLogger.Info("No valid license found");
                if (LicenseSystem.CheckLicenseKey() == false)
                {
                    startUpLogger.Info("No valid license entered, exiting application");
                    Application.Exit();
                    return;
                }
                else
                {
                    //We've just got our first ever license, add the workstation record and add configurable zone(s)
                    MachineConfiguration.Register_Workstation(LicenseSystem.Get_HotSpareFlag(), LicenseSystem.Get_Start_Zone(), LicenseSystem.Get_End_Zone());
                    // Zones are configured only when the first licence is entered here. The
                    // registration below still runs afterwards on every start, this one included.
                    Zones.Zones_Configure_Zones_FirstTime();
                }
            }

            startUpLogger.Info("Registering workstation in database");
            MachineConfiguration.Register_Workstation(LicenseSystem.Get_HotSpareFlag(), LicenseSystem.Get_Start_Zone(), LicenseSystem.Get_End_Zone());

            //if this is a hotspare license we need to see how we should proceed

            if (LicenseSystem.Get_HotSpareFlag() == true)
            {
                startUpLogger.Info("This is a hotspare license");

                string[] args = CommandLineHelper.CreateArgs(Environment.CommandLine);

                // Exactly two entries are required, the second being the workstation to take over.
                // Any other count falls to the warning below and the application exits.
                if (args.Length == 2) //if arrguments are present  - workstation passed as command line parameter
                {
                    MachineConfiguration.Machine_Name = args[1];

                    if (MachineConfiguration.Machine_Name.Contains("\""))
                    {
                        // Replace removes every double quote in the name, not just surrounding
                        // ones.
                        MachineConfiguration.Machine_Name = MachineConfiguration.Machine_Name.Replace("\"", string.Empty);
                    }
                    DialogResult yesno = MessageBox.Show("Would you like to launch this machine to inherit the settings of workstation '" + MachineConfiguration.Machine_Name + "'?", "Hotspare mode", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (yesno == DialogResult.No)
                    {
                        // Declining ends startup. Accepting continues with Machine_Name set to the
                        // passed workstation instead of this machine.
                        return;
                    }

                }
                else
                {

                    DialogResult yesno = MessageBox.Show("This machine is has a hot-spare license key enabled.  " + Environment.NewLine + "You have not supplied the correct parameters to launch the application.  Click cancel to launch the license dialog", "Hotspare inactive", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                    // Yes and No both exit. Cancel opens the licence dialog first, but the
                    // application still exits, so a new key applies on the next start.
                    if (yesno == DialogResult.Cancel)
                    {
                        //load license screen
                        using (DialogLicense l = new DialogLicense())
                        {
                            l.ShowDialog();
                        }
                    }
                    Application.Exit();
                    return;
                }
            }

            startUpLogger.Info("Startup sequence completed, launching main window");
            //End of the startup procedure - that all good? launch the window..
            Application.EnableVisualStyles();
            Application.Run(new frmMDI());

        }

        private static void DatabaseUpgrade()
        {
            // Reads the connection string from settings, so this must run after UpgradeSettings
            // has carried settings forward.
            var u = new CheckUpgrade
            {
                ConnectionString = Properties.Settings.Default.Database_Connection_String,
                UpdateDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sqlschema"),
            };


            // Any upgrade failure is logged and startup continues against the existing schema.
            try
            {
                u.UpgradeDatabase();
            }
            catch (Exception e)
            {
                LogManager.GetLogger("StartUp").Error(e, "Unable to upgrade the database schema");
            }
        }

        /// <summary>
        /// Runs only when the stored ApplicationVersion differs from the assembly version. Saving
        /// the new version afterwards stops Upgrade from repeating for the same build.
        /// </summary>
        private static void UpgradeSettings()
        {
            //First we check to see if the versioning of the application has changed, if it has, we create a new settings file if we need.
            string ver = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            Logger startUpLogger;
            startUpLogger = LogManager.GetLogger("StartUp");
            startUpLogger.Debug("Checking if setting file needs to be upgraded");


            //Bug fix ApplicationVersion throsw exception if null
            if (Settings.Default.ApplicationVersion == null || Settings.Default.ApplicationVersion != ver)
            {
                try
                {
                    startUpLogger.Info("Attempting to upgrade the application settings file");
                    Settings.Default.Upgrade();
                }
                catch (Exception e)
                {
                    startUpLogger.Error(e, "Unable to upgrade settings");
                    MessageBox.Show("There has been an error upgrading the application settings - " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    Application.Exit();
                    Environment.Exit(1);
                }

                Settings.Default.ApplicationVersion = ver;
                Settings.Default.Save();
            }
        }
    }
}
