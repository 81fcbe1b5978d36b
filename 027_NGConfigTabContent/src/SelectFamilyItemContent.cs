/*
 * Displays a family's title and image. FamilyName is a dependency property whose change callback
 * copies the value into tbkFamilyTitle; FamilyImage is a plain property that loads a bitmap from
 * the given path or URI, and falls back to a generic picture under the application's startup
 * folder.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Imaging;
using System;
using System.Windows.Media.Effects;
using NGHelp;
using NGConfigTabContent.Properties;
using ZalvoFen;
using System.Windows.Media.Animation;

namespace NGConfigTabContent
{
    public partial class SelectFamilyItemContent : UserControl
    {
        public SelectFamilyItemContent()
        {
            InitializeComponent();
        }

        #region Control Properties

        #region FamilyName Property

        public string FamilyName
        {
            get { return (string)GetValue(FamilyNameProperty); }
            set { SetValue(FamilyNameProperty, value); }
        }

        /// <summary>
        /// The default comes from the FamilyName resource; the callback runs only when the value
        /// changes, so assigning a value equal to the current one leaves tbkFamilyTitle untouched.
        /// </summary>
        public static DependencyProperty FamilyNameProperty = DependencyProperty.Register
        (
            "FamilyName",
            typeof(string),
            typeof(SelectFamilyItemContent),
            new FrameworkPropertyMetadata
            (
            NGConfigTabContentRes.FamilyName,
                 new PropertyChangedCallback(OnFamilyNameChanged)
            )
        );

        private static void OnFamilyNameChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            SelectFamilyItemContent usercontrol = obj as SelectFamilyItemContent;
            if (usercontrol != null)
            {
                usercontrol.tbkFamilyTitle.Text = usercontrol.FamilyName;
            }
        }

        #endregion

        #region FamilyImageProperty

        private string _FamilyImage;
        public string FamilyImage
        {
            get
            {
                return _FamilyImage;
            }
            set
            {
                _FamilyImage = value;
                // new Uri throws for a null or relative path, and any exception while building the
                // image switches to the fallback file.
                try
                {
                    
                    
                    BitmapImage Source = new BitmapImage();
                    Source.BeginInit();
                    Source.UriSource = new Uri(value);
                    Source.EndInit();
                    imgScannerFamilyImage.Source = Source;
                }
                catch (Exception)
                {
                    // StartupPath is the folder of the running executable; this fallback is not
                    // wrapped in a try, so its own exceptions go to the setter's caller.
                    string ImageFilePath = System.Windows.Forms.Application.StartupPath + @"\Images\Generics\GScannner.png";
                    BitmapImage Source = new BitmapImage();
                    Source.BeginInit();
                    Source.UriSource = new Uri(ImageFilePath);
                    Source.EndInit();
                    imgScannerFamilyImage.Source = Source;
                }
            }
        }
        #endregion
        #endregion
    }
}
