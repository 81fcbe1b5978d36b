/*
 * A selectable tile that shows a cable picture with a caption. A left click on the image raises
 * SelectCable with the group name and caption, then dims and disables the tile. The mouse handlers
 * share two fields. On press, the image's current effect is saved and removed. On leave, the saved
 * effect is put back. While hovered, the caption turns blue.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace NGCompositeControls
{
    public partial class NGCableComboItem : UserControl
    {
        #region Global variable
        private string _GroupName = string.Empty;
        private bool _IsMousePressed = false;
        /// <summary>
        /// Holds the image effect taken off at mouse press, so MouseLeave can restore it.
        /// </summary>
        private Effect _BitmapEffetcTemp = null;
        #endregion

        #region Constructor
        public NGCableComboItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// picture goes straight to new Uri, so it must be an absolute URI string, or a
        /// UriFormatException escapes the constructor.
        /// </summary>
        public NGCableComboItem(string name, string title, string picture)
        {
            this.InitializeComponent();

            this._GroupName = name;
            this.tbkCaption.Text = title;

            BitmapImage bi = new BitmapImage();

            // BitmapImage.UriSource must be in a BeginInit/EndInit block
            bi.BeginInit();
            bi.UriSource = new Uri(picture);
            bi.EndInit();

            //set image source  
            imgCableImage.Source = bi;
            try
            {
                // The title becomes an element name: "RS-232 Cable" gives
                // "cblbxCtrl_RS_232_CABLE". A title that is still not a valid name after the
                // replacements, such as one with a dot, makes the Name setter throw
                // ArgumentException. The catch then leaves both names unset.
                this.Name = "cblbxCtrl_" + title.Replace("-", "_").Replace(" ", "_").ToUpper();
                this.imgCableImage.Name = "cbimgCtrl_" + title.Replace("-", "_").Replace(" ", "_").ToUpper();
            }
            catch (ArgumentNullException)
            {
            }
            catch (ArgumentException)
            {
            }
        }
        #endregion

        #region Public Properties
        public string GroupName
        {
            get { return this._GroupName; }
        }
        #endregion

        #region Event
        public delegate void SelectCableDelegate(string groupname, string title);
        public event SelectCableDelegate SelectCable;
        #endregion

        #region Private Methods
        /// <summary>
        /// Disabling the tile after notifying stops any further clicks on it. This handler never
        /// restores the opacity or the enabled state.
        /// </summary>
        private void imgCableImage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.SelectCable != null)
            {
                this.SelectCable(this._GroupName, this.tbkCaption.Text);
            }
            this.Opacity = 0.7;
            this.IsEnabled = false;
        }

        private void imgCableImage_MouseEnter(object sender, MouseEventArgs e)
        {
            this.tbkCaption.Foreground = System.Windows.Media.Brushes.DodgerBlue;
            // Once the image has been pressed, re-entering it removes the effect again, matching
            // the pressed look.
            if (this._IsMousePressed)
            {
                this.imgCableImage.Effect = null;

            }
        }

        private void imgCableImage_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this._BitmapEffetcTemp != null)
            {
                this.imgCableImage.Effect = this._BitmapEffetcTemp;
            }
            this.tbkCaption.Foreground = System.Windows.Media.Brushes.Black;
        }

        /// <summary>
        /// Saves the effect before clearing it, so MouseLeave can restore it.
        /// </summary>
        private void imgCableImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this._BitmapEffetcTemp = this.imgCableImage.Effect;
            this.imgCableImage.Effect = null;
            this._IsMousePressed = true;
        }
        #endregion
    }
}
