/*
 * Menu bar for the rule pages whose buttons raise bubbling routed events (create new rule, back,
 * memory view) from this control for an ancestor to handle. HideMDFControls and ShowMDFControls
 * switch the create and memory docks off and on, while the back button is left visible in both
 * states. The control holds no state of its own; what each event does depends entirely on the
 * handlers attached above it.
 */
using System.Windows;
using System.Windows.Controls;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for ConfigMDFMenuBar.xaml
    /// </summary>
    public partial class ConfigMDFMenuBar : UserControl
    {
        /// <summary>
        /// Constructor for the Menu Bar user control.
        /// </summary>
        public ConfigMDFMenuBar()
        {
            InitializeComponent();
        }

        #region Events
        /// <summary>
        /// The events are registered once per type as static fields, and the CLR event wrappers
        /// only forward to AddHandler and RemoveHandler, so subscribers may attach either through a
        /// wrapper or with AddHandler on an ancestor.
        /// </summary>
        public static readonly RoutedEvent CreateNewRuleEvent = EventManager.RegisterRoutedEvent("CreateNewRule", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConfigMDFMenuBar));
        public event RoutedEventHandler CreateNewRule
        {
            add { AddHandler(CreateNewRuleEvent, value); }

            remove { RemoveHandler(CreateNewRuleEvent, value); }
        }

        public static readonly RoutedEvent BackEvent = EventManager.RegisterRoutedEvent("BackToPage", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConfigMDFMenuBar));
        public event RoutedEventHandler BackToPage
        {
            add { AddHandler(BackEvent, value); }

            remove { RemoveHandler(BackEvent, value); }
        }
        public static readonly RoutedEvent MemViewEvent = EventManager.RegisterRoutedEvent("MemoryView", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConfigMDFMenuBar));
        public event RoutedEventHandler MemoryView
        {
            add { AddHandler(MemViewEvent, value); }

            remove { RemoveHandler(MemViewEvent, value); }
        }
        #endregion

        #region Local Methods

        public void HideMDFControls()
        {
            // Hidden rather than Collapsed keeps the docks' layout space, so the bar keeps its
            // size when they disappear.
            dkCreateRule.Visibility = Visibility.Hidden;
            dkMem.Visibility = Visibility.Hidden;
            btnBack.Visibility = Visibility.Visible;
           
        }

        public void ShowMDFControls()
        {
            dkCreateRule.Visibility = Visibility.Visible;
            dkMem.Visibility = Visibility.Visible;
            btnBack.Visibility = Visibility.Visible;
        }


        #endregion
        #region UI Events
        private void btnCreateNewRule_Click(object sender, RoutedEventArgs e)
        {
            // Passing this as the source tells handlers the event came from the menu bar rather
            // than from the inner button.
            RoutedEventArgs newArgs = new RoutedEventArgs(ConfigMDFMenuBar.CreateNewRuleEvent, this);
            RaiseEvent(newArgs);
        }

        private void btnAddLibraryRule_Click(object sender, RoutedEventArgs e)
        {

        }
        
        
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs newArgs = new RoutedEventArgs(ConfigMDFMenuBar.BackEvent, this);
            RaiseEvent(newArgs);
        }
        private void btnMemory_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs newArgs = new RoutedEventArgs(ConfigMDFMenuBar.MemViewEvent, this);
            RaiseEvent(newArgs);
        }


        #endregion

    }
}
