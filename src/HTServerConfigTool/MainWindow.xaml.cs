/*
 * Lets the user edit one Config for a Windows service, chosen by the first command-line argument
 * or "HTServer" by default. On load, ConfigManager reads the settings from the registry and the
 * window binds them through the "configViewSource" resource. Save writes them back, restarts the
 * service if it is running, and closes the application. The browse buttons fill the path text
 * boxes from a folder picker.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using HTServerConfig;
using System.ServiceProcess;
using System.Windows.Forms;

namespace HTServerConfigTool
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Wrapped in a list so the CollectionViewSource can bind to it; after Window_Loaded it
        /// holds one item, which buttonSave_Click reads at index 0.
        /// </summary>
        private List<Config> Configuration = new List<Config>();
        private string ServiceName = "HTServer";

        public MainWindow()
        {
            this.InitializeComponent();

            // Index 0 is the executable path, so the first user argument is at index 1.
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
                ServiceName = args[1];
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Data.CollectionViewSource configViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("configViewSource")));

            ConfigManager manager = new ConfigManager(ServiceName);
            this.Configuration.Add(manager.LoadFromRegistry());
            configViewSource.Source = this.Configuration;
            // Selects the single loaded Config so the bound controls show its values.
            configViewSource.View.MoveCurrentToFirst();
        }

        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            ConfigManager manager = new ConfigManager(ServiceName);
            manager.SaveToRegistry(Configuration[0]);

            // Restart if necessary
            using (ServiceController controller = new ServiceController(ServiceName))
            {
                // A stopped or paused service is left as it is; only a running one is restarted.
                if (controller.Status == ServiceControllerStatus.Running)
                {
                    controller.Stop();
                    // Blocks until the stop completes, because Start throws if the service is not
                    // yet stopped.
                    controller.WaitForStatus(ServiceControllerStatus.Stopped);
                    controller.Start();
                }
            }

            System.Windows.Application.Current.Shutdown();
        }

        private void browseCordelPathButton_Click(object sender, RoutedEventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.cordelPathTextBox.Text = dlg.SelectedPath;
                }
            }
        }

        private void browseLogPathButton_Click(object sender, RoutedEventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.logPathTextBox.Text = dlg.SelectedPath;
                }
            }
        }

        private void browseFolderWatcherPathButton_Click(object sender, RoutedEventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.folderWatcherPathTextBox.Text = dlg.SelectedPath;
                }
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }
    }
}
