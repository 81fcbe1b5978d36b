/*
 * Provides the options editor. On construction it reads an options object from the application
 * manager's resources and sets it as the data context of gdContentOptions, so the XAML bindings
 * edit that one instance directly. When the control loads, it reports its title through
 * LoadDialogTitleValue. When the buttons control raises SaveOptions, the same bound instance is
 * passed back to the resources for saving.
 */
using System.Windows;
using System.Windows.Controls;
using DorriLia;
using MeltaLor;
using CGlobal = MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for ContentOptions.xaml
    /// </summary>
    public partial class ContentOptions : UserControl
    {
        private NGOptions NGOptionsBINDER;

        /// <summary>
        /// Lets the hosting dialog receive the title text when this control loads.
        /// </summary>
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        #region Constructors

        public ContentOptions()
        {
            InitializeComponent();

            //Initialize delegates
            LoadDialogTitleValue += delegate(string TitleValue) { };

            GenerateEventHandlers();
            CreateBinder();
        }

        #endregion

        #region Private Variables

        private string DialogTitle = "Options";

        #endregion

        #region Private Methods

        private void CreateBinder()
        {
            ApplicationManager AppMng = ApplicationManager.GetManager();
            AppMng.Resources.GetOptionsSettings();
            NGOptionsBINDER = AppMng.Resources.GetOptionsSettings();
            // Bindings inside the grid now read and write NGOptionsBINDER itself, and SaveOptions
            // later saves that same object.
            gdContentOptions.DataContext = NGOptionsBINDER;
        }

        private void GenerateEventHandlers()
        {
            this.Loaded += Options_Loaded;
            ucOptiobButtons.SaveOptions += SaveOptions;
        }

        #endregion

        #region EVENT HANDLERS
        private void Options_Loaded(object sender, RoutedEventArgs e)
        {
            // This call needs no null check, because the constructor always subscribes an empty
            // handler.
            LoadDialogTitleValue(DialogTitle);
        }

        private void SaveOptions()
        {
            ApplicationManager AppMng = ApplicationManager.GetManager();
            AppMng.Resources.SaveOptionsSettings(NGOptionsBINDER);
        }

        #endregion
    }
}
