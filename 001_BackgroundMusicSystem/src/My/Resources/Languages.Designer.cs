namespace BackgroundMusicSystem.My.Resources
{
    /// <summary>
    ///   The program's user interface strings (Properties/Languages.resx).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal class Languages
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Languages()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("BackgroundMusicSystem.Properties.Languages", typeof(Languages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing folder {0}.
        /// </summary>
        internal static string frmAudioLibrary_AddFolder_Importing_folder__0_
        {
            get
            {
                return ResourceManager.GetString("frmAudioLibrary_AddFolder_Importing_folder__0_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select folder to import.
        /// </summary>
        internal static string frmAudioLibrary_AddFolder_Select_folder_to_import
        {
            get
            {
                return ResourceManager.GetString("frmAudioLibrary_AddFolder_Select_folder_to_import", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to End of report.
        /// </summary>
        internal static string frmAudioLibrary_scanForMissingSoundfiles_End_of_report
        {
            get
            {
                return ResourceManager.GetString("frmAudioLibrary_scanForMissingSoundfiles_End_of_report", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Missing soundfile report for {0}.
        /// </summary>
        internal static string frmAudioLibrary_scanForMissingSoundfiles_Missing_soundfile_report_for__0_
        {
            get
            {
                return ResourceManager.GetString("frmAudioLibrary_scanForMissingSoundfiles_Missing_soundfile_report_for__0_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stop the player (fading and closing).
        /// </summary>
        internal static string frmOverridePlayer_Stop_The_Player_Fading_and_closing
        {
            get
            {
                return ResourceManager.GetString("frmOverridePlayer_Stop_The_Player_Fading_and_closing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to - No Schedule -.
        /// </summary>
        internal static string ZonePlayer_CheckTimedEvents___No_Schedule__
        {
            get
            {
                return ResourceManager.GetString("ZonePlayer_CheckTimedEvents___No_Schedule__", resourceCulture);
            }
        }
    }
}
