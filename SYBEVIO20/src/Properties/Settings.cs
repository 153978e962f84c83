using System.ComponentModel;
using System.Configuration;

namespace SYBEVIO2._0.Properties {
    
    // Mono writes a user setting that the program did not assign since it was loaded with an empty
    // value, so a saved admin flag would bring back an empty language. Before each save every
    // value is assigned again, so that each one is written as it stands.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e) {
            foreach (SettingsPropertyValue value in this.PropertyValues) {
                value.PropertyValue = value.PropertyValue;
            }
        }
    }
}
