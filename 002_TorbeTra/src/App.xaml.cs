using System.Windows;

namespace TorbeTra
{
    /// <summary>The program's start: opens the test window (MainWindow.xaml).</summary>
    public partial class App : Application
    {
    }
}
