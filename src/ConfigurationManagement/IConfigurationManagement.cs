namespace ConfigurationManagement
{
    /// <summary>
    /// Access to the keys of a settings file, grouped by section.
    /// </summary>
    public interface IConfigurationManagement
    {
        /// <summary>
        /// XML text of a Section holding the key's KeyObject, or none when the key is absent.
        /// </summary>
        string GetValue(string file, string section, string key);

        /// <summary>
        /// The key's value, or "" when there is none.
        /// </summary>
        string GetValueToString(string file, string section, string key);

        void SetValue(string file, string section, string key, string value);

        void Write(string file);
    }
}
