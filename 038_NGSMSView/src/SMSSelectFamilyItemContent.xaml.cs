/*
 * Displays one scanner family as a title and a picture. FamilyName is a dependency property whose
 * change callback copies the new value into the title text block. FamilyImage is a plain property
 * whose setter stores the string and loads a bitmap from it as an absolute URI. If loading fails,
 * the error goes to the console and the image keeps whatever it showed before.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for SelectFamilyItemContent.xaml
    /// </summary>
    public partial class SMSSelecFamilyItemContent : UserControl
    {
        /// <summary>
        /// Keeps the string as assigned even when the image fails to load.
        /// </summary>
        private string _FamilyImage;
     
       public SMSSelecFamilyItemContent()
        {
           
            InitializeComponent();
        }

        #region DependencyProperties

       /// <summary>
       /// The "Family Name" default does not fire the callback, so the title block keeps its XAML
       /// text until the property first changes.
       /// </summary>
       public static DependencyProperty FamilyNameProperty =
                DependencyProperty.Register("FamilyName", typeof(string), typeof(SMSSelecFamilyItemContent),
                            new FrameworkPropertyMetadata("Family Name", new PropertyChangedCallback(OnFamilyNameChanged)));
       #endregion

        #region Properties
        public string FamilyName
        {
            get { return (string)GetValue(FamilyNameProperty); }
            set { SetValue(FamilyNameProperty, value); }
        }

        #endregion
       
        #region DependencyProperty Changed Events

        /// <summary>
        /// Called when [family name changed].
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="args">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnFamilyNameChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            SMSSelecFamilyItemContent fic = obj as SMSSelecFamilyItemContent;

            if (fic != null)
            {
                // Reading FamilyName here gives the same value as args.NewValue.
                fic.tbkFamilyTitle.Text = fic.FamilyName;
            }
        }
        
        #endregion
        public string FamilyImage
        {
            get
            {

                return _FamilyImage;
            }
            set
            {

                _FamilyImage = value;

                try
                {
                    BitmapImage src = new BitmapImage();
                    src.BeginInit();
                    // new Uri needs an absolute URI; a relative path or null throws and is caught
                    // below. EndInit then loads the image from UriSource.
                    src.UriSource = new Uri(value);
                    src.EndInit();
                    imgScannerFamilyImage.Source = src;

                }
                catch (Exception x)
                {
                    // Only logs; the image source is left unchanged.
                    Console.WriteLine(x.ToString());
                }
            }
        }
    }
}
