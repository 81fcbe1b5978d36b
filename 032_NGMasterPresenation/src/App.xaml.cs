using System;
using System.Windows;
using System.Windows.Threading;
using DorriLia;

namespace NGMasterPresenation
{
    /// <summary>
    /// The program's start. The application manager is initialized before any screen exists; the
    /// main window is then registered with it as MainWindowObject, which every dialog uses as
    /// its owner.
    /// </summary>
    public partial class App : Application
    {
        private void App_Startup(object sender, StartupEventArgs e)
        {
            ApplicationManager appManager = ApplicationManager.GetManager();

            // Init raises ForceExitEvent when the scanner drivers are missing or the user chooses
            // to exit at the driver prompt; the program then ends without opening a window.
            bool exitRequested = false;
            appManager.ForceExitEvent += (s, args) => exitRequested = true;
            appManager.Init();
            if (exitRequested)
            {
                Shutdown();
                return;
            }

            MainWindow mainWindow = new MainWindow();
            appManager.MainWindowObject = mainWindow;
            this.MainWindow = mainWindow;
            appManager.SetApplicationAliveStatus(true);
            mainWindow.Show();

            // Files given on the command line (a double-clicked configuration, plug-in or package)
            // are handed on once the window and its tabs have loaded, so their tabs follow the
            // start and data view tabs.
            string[] files = e.Args;
            Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                foreach (string file in files)
                {
                    appManager.CommandLineParameterRecieved(file);
                }
            }));
        }

        private void App_Exit(object sender, ExitEventArgs e)
        {
            // A start stopped by Init has already cleaned up.
            if (!ApplicationManager.GetManager().IsClosed)
            {
                ApplicationManager.GetManager().CleanUp();
            }
        }
    }
}
