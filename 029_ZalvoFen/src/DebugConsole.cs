/*
 * A user control that, once WPF raises its Loaded event, passes its fixed title "Debug console" to
 * every handler attached to LoadDialogTitleValue.
 */
using System.Windows.Controls;
using System.Windows;

namespace ZalvoFen
{
    public partial class DebugConsole : UserControl
    {
        string DialogTitle = "Debug console";

        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        public DebugConsole()
        {
            this.InitializeComponent();
            
            // The empty handler keeps the event non-null, so raising it at load does not throw
            // when no one else has subscribed.
            LoadDialogTitleValue += delegate(string TitleValue) { return; };
          
            GenerateEventHandlers();
        }
        
        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(Debug_Loaded);
        }
        
        void Debug_Loaded(object sender, RoutedEventArgs e)
        {          
            LoadDialogTitleValue(DialogTitle);
        }

    }
}
