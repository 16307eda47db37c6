/*
 * Holds the service settings as plain properties that ConfigManager reads and writes by
 * reflection. Each property's name is its registry value name, and its type (string, int or bool)
 * decides how the value is stored.
 */
namespace HTServerConfig
{
    /// <summary>
    /// Settings of the service, one property for each binding path in MainWindow.xaml.
    /// </summary>
    public class Config
    {
        public string ServerIp { get; set; }
        public int ServerPort { get; set; }
        public string LogPath { get; set; }
        public string CordelPath { get; set; }
        public string FtpUploadHost { get; set; }
        public int FtpUploadPort { get; set; }
        public string FtpUploadUsername { get; set; }
        public string FtpUploadPassword { get; set; }
        public string FtpUploadFilename { get; set; }
        public string FtpUploadRemotePath { get; set; }
        public bool UseFtpUpload { get; set; }
        public string FolderWatcherPath { get; set; }
        /// <summary>
        /// Renaming any property changes its registry value name, so values saved under the old
        /// name then load as defaults.
        /// </summary>
        public string FolderWathcerFilter { get; set; }
        public bool UseFolderWatcher { get; set; }
        public string HttpWatcherUrl { get; set; }
        public int HttpWatcherInterval { get; set; }
        public bool UseHttpWathcer { get; set; }
    }
}
