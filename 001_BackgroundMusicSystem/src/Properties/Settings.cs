namespace BackgroundMusicSystem.Properties {
    using System.ComponentModel;
    using System.Configuration;
    
    
    // Mono's settings provider differs from the framework's in two ways that the program meets:
    // it takes the defaults of user-scoped settings only from the attributes, never from the
    // <userSettings> of the program's .exe.config (where the start script points the connection
    // strings at the database), and it writes a string setting that still holds its default as an
    // empty value, so the next start would read empty connection strings. The loaded values that
    // are still the compiled defaults take the .exe.config's value, and every value is set again
    // just before saving, so each is written as it is.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsLoaded += this.SettingsLoadedEventHandler;
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsLoadedEventHandler(object sender, SettingsLoadedEventArgs e) {
            var section = ConfigurationManager.GetSection("userSettings/" + this.GetType().FullName) as ClientSettingsSection;
            if (section == null) {
                return;
            }
            foreach (SettingElement element in section.Settings) {
                SettingsProperty property = this.Properties[element.Name];
                if (property == null || element.Value.ValueXml == null) {
                    continue;
                }
                TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                if (converter.ConvertToInvariantString(this[element.Name]) == (string)property.DefaultValue) {
                    this.PropertyValues[element.Name].PropertyValue = converter.ConvertFromInvariantString(element.Value.ValueXml.InnerText);
                }
            }
        }
        
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e) {
            foreach (SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
        }
    }
}
