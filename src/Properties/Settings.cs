using System.Configuration;

namespace melvinix.Properties
{
    /// <summary>
    /// The program's settings. The connection string is read from the connectionStrings section of
    /// the config file, under melvinix.Properties.Settings.NewDataSQLConnectionString.
    /// </summary>
    internal sealed class Settings
    {
        private static Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        public string NewDataSQLConnectionString
        {
            get
            {
                return ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            }
        }
    }
}
