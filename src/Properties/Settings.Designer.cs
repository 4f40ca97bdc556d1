namespace GARVITIA.Properties
{
    // User settings of the program: the default units (1 = ft, 2 = m), read by ProjectInit and
    // stored by the Options dialog and on closing.
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int nDefUnits
        {
            get
            {
                return ((int)(this["nDefUnits"]));
            }
            set
            {
                this["nDefUnits"] = value;
            }
        }
    }
}
