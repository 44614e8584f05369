namespace ConfigurationManagement
{
    public static class AddConfigManager
    {
        public static class ConfigFileManager
        {
            /// <summary>
            /// Settings file, resolved against the current working directory.
            /// </summary>
            public const string CONFIGURATION_FILE_WE = "Configuration.xml";
        }
    }
}
