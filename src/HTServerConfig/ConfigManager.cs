using System.Reflection;
using Microsoft.Win32;

namespace HTServerConfig
{
    /// <summary>
    /// Loads and saves the Config of a service under
    /// HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\&lt;service&gt;\Parameters, one value a
    /// property, named as the property.
    /// </summary>
    public class ConfigManager
    {
        private string KeyPath;

        public ConfigManager(string serviceName)
        {
            this.KeyPath = @"SYSTEM\CurrentControlSet\Services\" + serviceName + @"\Parameters";
        }

        /// <summary>
        /// Reads every property. A missing key or value gives "" for text, 0 for a number and
        /// false for a flag.
        /// </summary>
        public Config LoadFromRegistry()
        {
            Config config = new Config();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(this.KeyPath))
            {
                foreach (PropertyInfo property in typeof(Config).GetProperties())
                {
                    object value = key == null ? null : key.GetValue(property.Name);
                    if (property.PropertyType == typeof(string))
                        property.SetValue(config, value as string ?? "");
                    else if (property.PropertyType == typeof(int))
                        property.SetValue(config, value is int ? value : 0);
                    else
                        property.SetValue(config, value is int && (int)value != 0);
                }
            }
            return config;
        }

        /// <summary>
        /// Writes every property, creating the key where it is missing: strings as REG_SZ, ints as
        /// REG_DWORD and flags as REG_DWORD 1 or 0.
        /// </summary>
        public void SaveToRegistry(Config config)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(this.KeyPath))
            {
                foreach (PropertyInfo property in typeof(Config).GetProperties())
                {
                    object value = property.GetValue(config);
                    if (value is bool)
                        key.SetValue(property.Name, (bool)value ? 1 : 0, RegistryValueKind.DWord);
                    else
                        key.SetValue(property.Name, value, value is int ? RegistryValueKind.DWord : RegistryValueKind.String);
                }
            }
        }
    }
}
