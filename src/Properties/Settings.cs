namespace melvinix.Properties
{
    /// <summary>
    /// The program's settings. The connection string is read from the connectionStrings section of
    /// the config file under melvinix.Properties.Settings.NewDataSQLConnectionString.
    /// </summary>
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

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=|DataDirectory|branch.sdf")]
        public string NewDataSQLConnectionString
        {
            get
            {
                return ((string)(this["NewDataSQLConnectionString"]));
            }
        }
    }
}
