/*
 * Shows one captured image in a WPF control and hands every file operation to its host through
 * events. A capture begins with StartBusyIndicator, which hides the image and arms an 18-second
 * dispatcher timer. ShowData then stops the timer and displays the image. If the timer runs out
 * first, the control shows an error and raises CaptureError. Stopping a started wait raises
 * EnableSoftTrigger. Save and delete requests carry the raw image, its type and a per-control
 * Guid. The host reports a written file back through UpdateImageFileLocation, which changes how
 * the next save is named.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using PrireNex.Properties;
using MeltaLor;

namespace PrireNex
{
    /// <summary>
    /// Interaction logic for DataViewImageItem.xaml
    /// </summary>
    public partial class DataViewImageItem : UserControl
    {
        #region Events

        //Enable Softrigger button for decode
        public event EnableSoftTriggerDelegate EnableSoftTrigger;
        public delegate void EnableSoftTriggerDelegate();
        public delegate void CaptureErrorDelegate();

        //Capture another image
        public event CaptureNewImageDelegate CaptureNewImage;
        public delegate void CaptureNewImageDelegate();

        public delegate void ZoomImageDelegate(BitmapSource Source);
        public event ZoomImageDelegate ZoomImage;
        /// <summary>
        /// SaveImage and DeleteImage are raised without a null check, as CaptureNewImage is. The
        /// host must subscribe to all three before the buttons are used, or the click throws.
        /// </summary>
        public delegate void SaveImageDelegate(string fileName, object source, Guid itemGuid, GlobalEnumerations.ImageTypes imageType);
        public event SaveImageDelegate SaveImage;
        public delegate void DeleteImageDelegate(string path, Guid itemGuid);
        public event DeleteImageDelegate DeleteImage;

        /// <summary>
        /// Raised from the timer tick once the wait for an image has run out and the error message
        /// is showing.
        /// </summary>
        public event CaptureErrorDelegate CaptureError;

        #endregion Events

        #region Global Variables
        private bool isLoaded;
        /// <summary>
        /// Starts true and is cleared only by ShowData. Nothing in this control sets it back, so
        /// IsError stays true for an item that never receives data through ShowData.
        /// </summary>
        private bool isError = true;
        private DateTime scanTime = DateTime.Now;
        private BitmapSource imageSource;
        private string imageFileName=string.Empty;
        private string imageFilePath=string.Empty;
        private string barcodeType=string.Empty;
        private DispatcherTimer waitTimer;
        /// <summary>
        /// Set by UpdateImageFileLocation or by the IsSavedToDisk setter. Once it is true, the save
        /// button appends the copy text to the file name.
        /// </summary>
        private bool isSavedToDisk = false;
        private object rawImage;
        /// <summary>
        /// Fixed for the life of the control and sent with every save and delete request,
        /// identifying this item.
        /// </summary>
        private Guid imageItemGuid = Guid.NewGuid();
        private GlobalEnumerations.ImageTypes rawImageType;
        #endregion Global Variables

        #region Constructors
        public DataViewImageItem()
        {
            InitializeComponent();
            this.GenerateEventHandlers();
        }
        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Save image as 
        /// </summary>
        public void SaveImageAs()
        {
            if (imageSource != null)
            {
                // Always uses the base file name, unlike the save button, which adds the copy
                // suffix after a first save. Does nothing until image data has arrived.
                this.SaveImage(this.imageFileName, this.rawImage, this.imageItemGuid, this.rawImageType);
            }
        }

        /// <summary>
        /// Check if image is waiting for import
        /// </summary>
        public bool IsWaitingForImage()
        {
            // True from StartBusyIndicator until StopBusyIndicator, including when the wait ends
            // by timeout.
            return this.ucBusyIndicator.IsBusy;
        }

        /// <summary>
        /// Update image
        /// </summary>
        public void UpdateImage(BitmapSource image, object rawImage, GlobalEnumerations.ImageTypes imageType)
        {
            // Unlike ShowData, this does not stop the wait timer, refresh the time and type
            // labels, or clear IsError, so a wait started earlier keeps running.
            this.imgScannedImage.Visibility = Visibility.Visible;
            this.scanTime = DateTime.Now;
            this.imageSource = image;
            this.imgScannedImage.Source = this.imageSource;
            this.wpTopButtons.Visibility = Visibility.Visible;
            this.btnSave.IsEnabled = true;
            // The name is the prefix text, an underscore, and the scan time written as
            // year.month.day_hour-minute-second on a 24-hour clock.
            this.imageFileName = this.tbkFileNamePrefix.Text + "_" + this.scanTime.ToString("yyyy.MM.dd_HH-mm-ss");
            this.rawImageType = imageType;
            this.rawImage = rawImage;
            this.HideErrorMessage();
        }

        /// <summary>
        /// Display image data
        /// </summary>
        public void ShowData(DateTime scannedAt, BitmapSource image, string type, object rawImage, GlobalEnumerations.ImageTypes rawImageType)
        {
            // The fields are set first because InitDisplayItems reads scanTime, barcodeType and
            // imageSource. A null type would make its Trim throw.
            this.scanTime = scannedAt;
            this.imageSource = image;
            this.barcodeType = type;
            this.imageFileName = this.tbkFileNamePrefix.Text + "_" + this.scanTime.ToString("yyyy.MM.dd_HH-mm-ss");
            this.rawImage = rawImage;
            this.rawImageType = rawImageType;
            this.InitDisplayItems();
            this.HideErrorMessage();
            // Stopping here also raises EnableSoftTrigger, but only if a wait timer was ever
            // created.
            this.StopBusyIndicator();
            this.wpTopButtons.Visibility = Visibility.Visible;
            this.btnSave.IsEnabled = true;
            this.isError = false;
        }

        /// <summary>
        /// Display image retry button if error message
        /// </summary>
        public void ShowRetryButton()
        {
            this.btnTryAgain.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Shows/Hides header( label for image type and time) and footer(which will display image location
        /// </summary>
        public void ShowHideHeaderAndFooter(bool isVisible)
        {
            if (isVisible)
            {
                this.wpTopLabels.Visibility = Visibility.Visible;
                this.tbkImageUri.Visibility = Visibility.Visible;
            }
            else
            {
                this.wpTopLabels.Visibility = Visibility.Collapsed;
                this.tbkImageUri.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Display preview text
        /// </summary>
        public void ShowPreviewText()
        {
            // Only the displayed source is cleared. imageSource keeps the last image, so save and
            // zoom still act on it.
            this.imgScannedImage.Source = null;
            this.tbkPreviewText.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hide Preview Text on the image placeholder
        /// </summary>
        public void HidePreviewText()
        {
            this.tbkPreviewText.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Update image file location
        /// </summary>
        public void UpdateImageFileLocation(string filePath)
        {
            this.imageFilePath = filePath;
            this.tbkImageUri.Text = this.imageFilePath;
            // Marks the item saved, so IsImageSaved returns true and the next save click asks for
            // a copy name. A null path would make IsImageSaved and InitDisplayItems throw on Trim.
            this.isSavedToDisk = true;
        }

        /// <summary>
        /// Display error message
        /// </summary>
        public void ShowErrorMessage()
        {
            this.HidePreviewText();
            this.imgMessageIcon.Visibility = Visibility.Visible;
            this.wpErrorMessage.Visibility = Visibility.Visible;
            this.ucBusyIndicator.Visibility = Visibility.Collapsed;
            this.tbkImportText.Visibility = Visibility.Collapsed;
            // The top buttons stay reachable, but saving is disabled while the error shows.
            // HideErrorMessage does not re-enable it; only ShowData and UpdateImage do.
            this.wpTopButtons.Visibility = Visibility.Visible;
            this.btnSave.IsEnabled = false;
        }

        /// <summary>
        /// Hide error message
        /// </summary>
        public void HideErrorMessage()
        {
            this.imgMessageIcon.Visibility = Visibility.Collapsed;
            this.wpErrorMessage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Start busy indicator and it's timer to 18 sec
        /// </summary>
        public void StartBusyIndicator()
        {
            this.imgScannedImage.Visibility = Visibility.Collapsed;
            this.imgScannedImage.Source = null;
            this.ucBusyIndicator.IsBusy = true;
            this.ucBusyIndicator.Visibility = System.Windows.Visibility.Visible;
            this.tbkImportText.Visibility = Visibility.Visible;

            // The timer and its Tick handler are created once and then reused, so repeated starts
            // never attach the handler a second time.
            if (this.waitTimer == null)
            {
                this.waitTimer = new DispatcherTimer();
                // 18000 ms is an 18-second wait for an image before the tick shows the error.
                this.waitTimer.Interval = TimeSpan.FromMilliseconds(18000.0);
                this.waitTimer.Tick += timerWaitTimer_Tick;
            }
            this.waitTimer.Start();
        }

        /// <summary>
        /// Stop timer and busy indicator
        /// </summary>
        public void StopBusyIndicator()
        {
            // Without a timer, no wait was ever started, so the whole call is skipped, including
            // EnableSoftTrigger.
            if (this.waitTimer != null)
            {
                this.waitTimer.Stop();
                this.ucBusyIndicator.IsBusy = false;
                this.ucBusyIndicator.Visibility = System.Windows.Visibility.Collapsed;
                this.tbkImportText.Visibility = Visibility.Collapsed;
                if (EnableSoftTrigger != null)
                {
                    EnableSoftTrigger();
                }
            }
        }

        /// <summary>
        /// Check if image is saved
        /// </summary>
        public bool IsImageSaved()
        {
            // Returns false only when an image exists and no file path has been reported, so an
            // item with no image counts as saved. For example, the result is false after ShowData
            // and before UpdateImageFileLocation.
            if (this.imageFilePath.Trim()== string.Empty && imageSource!=null)
            {
                return false;
            }
            return true;
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Get set To/From isSavedToDisk
        /// </summary>
        public bool IsSavedToDisk
        {
            get
            {
                return isSavedToDisk;
            }
            set
            {
                this.isSavedToDisk = value;
            }
        }

        /// <summary>
        /// Get Image Item Guid
        /// </summary>
        public Guid ImageItemGuid
        {
            get
            {
                return this.imageItemGuid;
            }
        }

        /// <summary>
        /// Get is Error Flag
        /// </summary>
        public bool IsError
        {
            get
            {
                return this.isError;
            }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Generate all event handlers
        /// </summary>
        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(DataViewImageItem_Loaded);
        }

        /// <summary>
        /// Init Display items- called when ShowData is called
        /// </summary>
        private void InitDisplayItems()
        {
            this.imgScannedImage.Visibility = Visibility.Visible;
            this.tbkTime.Text = scanTime.ToString("HH:mm");
            // A blank type leaves the type label as it was.
            if (this.barcodeType.Trim() != "")
            {
                this.tbkType.Text = this.barcodeType.ToUpper();
            }
            this.imgScannedImage.Source = this.imageSource;
            // The path label is filled only once a file location is known.
            if (this.imageFilePath.Trim().Length > 0)
            {
                this.tbkImageUri.Text = this.imageFilePath;
            }
        }
        #endregion Private Methods

        #region Events Handlers

        /// <summary>
        /// Set Flag when control is loaded
        /// </summary>
        private void DataViewImageItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (!this.isLoaded)
            {
                this.isLoaded = true;
            }
        }

        /// <summary>
        /// Timer Elapsed Event handler-it updates status information on the item
        /// </summary>
        private void timerWaitTimer_Tick(object sender, EventArgs e)
        {
            // DispatcherTimer ticks on the UI thread, so the controls can be changed directly
            // here. Stopping first keeps the tick from repeating; the error view then replaces the
            // busy view, and the host is told.
            this.StopBusyIndicator();
            this.ShowErrorMessage();
            if (this.CaptureError != null)
            {
                this.CaptureError();
            }
        }

        /// <summary>
        /// Event handler for try again button
        /// </summary>
        private void btnTryAgain_Click(object sender, RoutedEventArgs e)
        {
            // Restarts the 18-second wait before asking the host for a new capture, so a retry
            // that also gets no image ends in the same timeout error.
            this.HideErrorMessage();
            this.StartBusyIndicator();
            this.CaptureNewImage();
        }

        /// <summary>
        /// Event handler for image double click, call zoom image
        /// </summary>
        private void ImageItem_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Zoom is skipped while no image has arrived or no handler is attached.
            if (this.imageSource != null&& ZoomImage!=null)
            {
                ZoomImage(this.imageSource);
            }
        }

        /// <summary>
        /// Event handler for Delete button
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // The path is empty if the host never reported a saved file.
            this.DeleteImage(this.imageFilePath, this.imageItemGuid);
        }
        #region Save button
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
           if (this.imageSource != null)
            {
                // A first save uses the base name. Once the item is marked saved, the name gets an
                // underscore and the copy label's text added, so a later save gets a different
                // name.
                if (!this.isSavedToDisk)
                {
                    this.SaveImage(this.imageFileName, this.rawImage, this.imageItemGuid, this.rawImageType);
                }
                else
                {
                    this.SaveImage(this.imageFileName + "_" + this.tbkCopy.Text, this.rawImage, this.imageItemGuid, this.rawImageType);
                }
            }
        }



       
        #endregion Save button

        #endregion Events Handlers

    }
}
