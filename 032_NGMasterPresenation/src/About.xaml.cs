/*
 * About window that shows vendor-branded images and footer text, the application's version and
 * build number, and, if the vendor setting asks for it, the host location. The images and footer
 * are set in the constructor. The version details are filled in once the window has loaded.
 * Escape, the close button or the mouse handler closes the window.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using DorriLia;
using NGVendor;
using NGMasterPresenation.Properties;

namespace NGMasterPresenation
{
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
            Loaded += About_Loaded;
            // Runs after InitializeComponent because the image and footer controls it assigns only
            // exist once the XAML has loaded.
            SetOEMValues();
        }

        private void About_Loaded(object sender, RoutedEventArgs e)
        {
            ApplicationManager appManager = ApplicationManager.GetManager();
            lblVersionValue.Content = appManager.GetApplicationVersionNumber();
            lblBuildValue.Content = appManager.GetApplicationBuildNumber();
            // The stage checks are independent, so more than one label can be appended, always in
            // pre-alpha, beta, alpha order; a beta build "123" shows as "123" plus a space and the
            // Beta resource text.
            if (appManager.IsPreAlpha())
            {
                lblBuildValue.Content += " " + NGMasterPresentationRes.PreAlpha;
            }
            if (appManager.IsBeta())
            {
                lblBuildValue.Content += " " + NGMasterPresentationRes.Beta;
            }
            if (appManager.IsAlpha())
            {
                lblBuildValue.Content += " " + NGMasterPresentationRes.Alpha;
            }

            if (VendorInfo.GetBoolean(VendorInfo.BooleanKey.AboutBoxShowsCountryInfo))
            {
                lblCountry.Visibility = Visibility.Visible;
                lblCountryValue.Visibility = Visibility.Visible;
                lblCountryValue.Content = appManager.GetHostLocation();
            }
            else
            {
                // Collapsed rather than Hidden, so the country row takes no layout space.
                lblCountry.Visibility = Visibility.Collapsed;
                lblCountryValue.Visibility = Visibility.Collapsed;
            }
        }

        private void SetOEMValues()
        {
            imgSplashBackground.Source = ApplicationManager.GetManager().GetVendorImage("SplashBackground");
            imgSplashProductLogo.Source = ApplicationManager.GetManager().GetVendorImage("UtilityLogo");
            imgSplashCompanyLogo.Source = ApplicationManager.GetManager().GetVendorImage("CompanySplashFooter");
            lblFooter.Content = VendorInfo.GetString(VendorInfo.StringKey.StringForFooter);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs args)
        {
            // Every key is passed to OnKeyDown first. Escape is then consumed and closes the
            // window. Any other key has Handled reset to false so it can still reach the window's
            // controls.
            OnKeyDown(args);
            args.Handled = true;
            bool isEscape = new KeyGesture(Key.Escape).Matches(null, args);
            if (isEscape == true)
            {
                this.Close();
                return;
            }
            args.Handled = false;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Exit_About(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
    }
}
