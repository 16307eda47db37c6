using System.Windows;

namespace HTServerConfig
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Service name held on the application object, separate from MainWindow's field.
        /// </summary>
        public string ServiceName { get; set; }
    }
}
