namespace BackgroundMusicSystem.Properties {
    using System.ComponentModel;
    using System.Configuration;
    
    
    // Mono's settings provider writes a string setting that still holds its default as an empty
    // value, so the next start would read empty connection strings: every value is set again just
    // before saving, so each is written as it is.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e) {
            foreach (SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
        }
    }
}
