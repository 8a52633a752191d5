namespace BackgroundMusicSystem.Properties {
    
    
    // Mono's settings provider writes a string setting that still holds its default as an empty
    // value, so after the first Save (BMS.UpgradeSettings) the next start would read empty
    // connection strings. Every value is set again just before saving, so each is written as it is.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
        }
    }
}
