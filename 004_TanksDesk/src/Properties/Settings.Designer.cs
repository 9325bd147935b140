namespace TanksDesk.Properties {
    
    
    internal sealed partial class Settings {
        public Settings() {
        }
    }
}
