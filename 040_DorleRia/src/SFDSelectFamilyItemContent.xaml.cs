using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using DorleRia.Properties;
namespace DorleRia
{
    // <summary>
    // class to hadle views of selected scanner item icon and Name
    // </summary>
    public partial class SFDSelectFamilyItemContent : UserControl
    {
        #region Bindings
        //-------------------------------------------
        //string property to bind with FamilyName
        //-------------------------------------------
        public static DependencyProperty FamilyNameProperty = DependencyProperty.Register(
                   "FamilyName", typeof(string), typeof(SFDSelectFamilyItemContent), new FrameworkPropertyMetadata(DorleRiaRes.FamilyName,
                          new PropertyChangedCallback(OnFamilyNameChanged)));
        /// <summary>
        /// Backing store for FamilyImage; it keeps the last assigned string even when that string
        /// could not be loaded as an image.
        /// </summary>
        private string _FamilyImage;
        /// <summary>
        /// Setting FamilyName fires OnFamilyNameChanged, which copies the value into
        /// tbkFamilyTitle; the default comes from the resource string
        /// DorleRiaRes.FamilyName.
        /// </summary>
        public string FamilyName
        {
            get { return (string)GetValue(FamilyNameProperty); }
            set { SetValue(FamilyNameProperty, value); }
        }

        public string FamilyImage
        {
            get
            {
                return _FamilyImage;
            }
            set
            {
                // The string is stored before loading, so the getter returns it even if the Uri or
                // bitmap load below throws.
                _FamilyImage = value;
                //set the "FamilyImage" to the source of family image i.e. img_scanner_familyImage
                try
                {
                    BitmapImage _image_source = new BitmapImage();

                    _image_source.BeginInit();
                    // The value must be an absolute Uri string; a relative path or null throws
                    // here and is caught below, leaving the previous image source in place.
                    _image_source.UriSource = new Uri(value);
                    _image_source.EndInit();

                    // SET THE SOURCE FOR IMAGE TO DISPLAY
                    imgScannerFamilyImage.Source = _image_source;
                }
                catch (Exception e)
                {
                    // Failures are only written to the console, so a bad image path shows no error
                    // in the UI.
                    Console.WriteLine(e.ToString());
                }
            }

        }
        #endregion

        #region Constructors
        public SFDSelectFamilyItemContent()
        {
            InitializeComponent();
        }
        #endregion

        #region helper method

        // -------------------------------------------------------------------------
        //method to handle on FamilyNameChanged
        //-------------------------------------------------------------------------
        static private void OnFamilyNameChanged(DependencyObject obj,
                       DependencyPropertyChangedEventArgs args)
        {
            // The callback is static and shared, so the sender is cast back to reach this
            // instance's text block.
            SFDSelectFamilyItemContent _Family_item_view_obj = (obj as SFDSelectFamilyItemContent);
            if (_Family_item_view_obj != null)
            {
                _Family_item_view_obj.tbkFamilyTitle.Text = _Family_item_view_obj.FamilyName;
            }
        }

        #endregion

    }
}
