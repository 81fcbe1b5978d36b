/*
 * Menu control that turns each menu click into one of two kinds of signal for the window hosting
 * it. Save, add rule, drop rule, print and email are raised as plain C# events that the host
 * subscribes to. Every other command is sent as a routed event whose arguments carry a
 * GlobalActions value, raised through one helper so the host can tell the commands apart by that
 * value. The How-To Videos item opens a web page in the default browser. A vendor setting, read
 * once at construction, decides whether that item is shown.
 */
namespace NGSMSView
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using NGVendor;

    using Microsoft.Win32;

    using ZalvoFen;
    using NGHelp;
    using DorriLia;
    using MeltaLor;
    using System.ComponentModel; 




    public partial class MainMenu : UserControl
    {

        public MainMenu()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because mniVideo is only created when the XAML
            // loads; before that the field is null.
            ConfigureVendorSpecificFeatures();
        }

        private void ConfigureVendorSpecificFeatures()
        {
            // The video item stays visible unless the vendor setting is false, in which case
            // Collapsed also frees its space in the menu.
            if (!VendorInfo.GetBoolean(VendorInfo.BooleanKey.IsVideoAvailable))
            {
                mniVideo.Visibility = Visibility.Collapsed;
            }
        }



        private void mnuSave_Click(object sender, RoutedEventArgs e)
        {
            // Raising the event runs every handler the host attached to SaveSMSFile; this control
            // does no saving itself.
            SaveSMSFile();
        }



        private void mnuAddRule_Click(object sender, RoutedEventArgs e)
        {
            AddRule();
        }

        private void mnuDropRule_Click(object sender, RoutedEventArgs e)
        {
            DropRule();
        }

        private void mnuPrint_Click(object sender, RoutedEventArgs e)
        {
            PrintSMS();
        }


        private void mniSmsPkgEmail_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when no handler is attached to EmailSMS.
            if (EmailSMS != null)
            {
                EmailSMS();
            }
        }

        private void mniNewConfiguration_Click(object sender, RoutedEventArgs e)
        {
            // Like the other routed commands, this only names the action; whichever ancestor
            // handles NGActionRoutedEvent decides what New Configuration does.
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.NewConfiguration);
        }

        private void mnOpenConfiguration_Click(object sender, RoutedEventArgs e)
        {
             RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OpenConfiguration);

        }

        private void mnUpdate123Scan_Click( object sender, RoutedEventArgs e )
        {
          RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.Perform123ScanUpdate);
        }

        private void mnLoadConfiguration_Click(object sender, RoutedEventArgs e)
        {
          RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OpenBarcodeFile);
        }

        private void mnPrintBarcodes_Click(object sender, RoutedEventArgs e)
        {
          RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.PrintBarcodeLabels);
        }



        private void mnViewLocalUSBScanners_Click(object sender, RoutedEventArgs e)
        {
          RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ShowLocalUSBScanners);
        }


        private void mnViewLocalRS232Scanners_Click(object sender, RoutedEventArgs e)
        {
          RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ShowRS232Scanners);
        }


        private void mnModifyDataRulesLibrary_Click(object sender, RoutedEventArgs e)
        {
          RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ManageDataRulesXML);
        }

        private void mnUpdateFirmware_Click(object sender, RoutedEventArgs e)
        {
          RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.UpgradeFirmware);
        }

        private void mnHelpForThisScreen_Click(object sender, System.Windows.RoutedEventArgs e)
        {
          RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.SMSPackageHelp);
        }


        private void mnQuitApplication_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.Quit);
        }

        private void mnuNewSMSPackage_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.NEW_SMS);
        }

        private void mnuOpenSMSPackage_Click(object sender, RoutedEventArgs e)
        {
          RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OPEN_SMS_PACKAGE);
        }

        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            // A fresh argument object is built for each click, so a handler that marks it handled
            // affects only this one action.
            NGGlobalActionsRoutedEventArgs eventArgs = new NGGlobalActionsRoutedEventArgs();
            eventArgs.ConfigMenuAction = GlobalAction;
            // RoutedEvent must be set before RaiseEvent, since WPF throws when the arguments carry
            // no event identifier.
            eventArgs.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;

            // Raising from this control starts the route at the menu, so handlers on elements
            // above it in the tree can receive it, following the event's routing strategy.
            this.RaiseEvent(eventArgs);
        }

        private void mniHowToVideos_Click(object sender, System.Windows.RoutedEventArgs e)
        {
           showWebPage("http://www.scanners.example/ScannerHowToVideos");
        }

       // function that opens the How-To Videos in a new browser window.
       private void showWebPage(String URL)
       {
          try
          {
             // With a URL string, Process.Start hands it to the shell, which opens it in the
             // default browser.
             Process.Start(URL);
          }
          catch (System.ComponentModel.Win32Exception ex)
          {
             // ErrorCode is a signed int, so the value is reinterpreted as unsigned to compare it
             // with the hex literal; a negative int such as the one with bits 0x80004005 matches
             // after the cast. Only that code shows a message, and any other Win32Exception is
             // dropped silently.
             if (((uint)ex.ErrorCode) == 0x80004005)
             {
                MessageBox.Show(ex.Message);
             }
          }
          catch (System.Exception e)
          {
             // Any other failure, such as an invalid argument, is shown to the user rather than
             // left to end the application.
             MessageBox.Show(e.Message);
          }
       }

    
        /// <summary>
        /// The five delegate and event pairs below take no arguments; subscribers must read any
        /// state they need from their own objects.
        /// </summary>
        public delegate void SaveSMSFileDelegate();

        public event SaveSMSFileDelegate SaveSMSFile;

        public delegate void AddRuleDelegate();

        public event AddRuleDelegate AddRule;

        public delegate void DropRuleDelegate();

        public event DropRuleDelegate DropRule;

        public delegate void PrintSMSDelegate();

        public event PrintSMSDelegate PrintSMS;

        public delegate void EmailPackageDelegate();

        public event EmailPackageDelegate EmailSMS;


      private void mnOpenStatsFile_Click(object sender, RoutedEventArgs e)
      {
        // Opens a statistics file, while the next handler sends a separate action for the
        // statistics viewer; the host handles each one in its own way.
        RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.File_Stats_Open);
      }

      private void mnuOpenStatistics_Click(object sender, RoutedEventArgs e)
      {
        RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.StatsViewer_Stats_Open);
      }

    }
}
