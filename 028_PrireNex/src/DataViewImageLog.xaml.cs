/*
 * Keeps a newest-first log of scanned images in a WPF wrap panel, one DataViewImageItem per scan,
 * and routes each item's zoom, save, delete and soft-trigger events back to handlers here. Images
 * arrive in one of two ways. InsetNewImage can add a filled item directly. Alternatively,
 * CaptureNewImage first inserts a busy placeholder and sets capture mode, so that the next
 * InsetNewImage fills that placeholder instead of adding an item. Adding, filling and deleting
 * items raise DataViewImageCollectionChanged, and deletions also raise DataViewImageRemoveImage
 * with the item's Guid. A zoom pane shows one image at a time with fixed, stepped and fit-to-pane
 * sizes.
 */
namespace PrireNex
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using System.Windows.Media.Imaging;

	using MeltaLor;
	using NGVendor;
	using ZalvoFen;
	using DorriLia;


	public partial class DataViewImageLog : UserControl
	{
		/// <summary>
		/// True from CaptureNewImage until an item raises EnableSoftTrigger; while true,
		/// InsetNewImage fills the item at index 0 instead of inserting a new one.
		/// </summary>
		private bool isInCaptureMode;

		#region Local Variables

		/// <summary>
		/// Pixel size of the image last sent to the zoom pane, used by btnActual_Click; set to
		/// 640x480 when the source reports no size.
		/// </summary>
		private int iActualHeight;
		private int iActualWidth;

		#endregion

		#region Constructor

		public DataViewImageLog()
		{
			this.InitializeComponent();
		}

		#endregion

		#region DataViewImageLog Members - Visible

		/// <summary>
		/// The limit is 100 items, not counting a placeholder at index 0 still waiting for its
		/// image. For example, 101 children whose first is waiting count as 100, so the log is
		/// full; 100 such children count as 99, so it is not.
		/// </summary>
		public bool IsLogFull()
		{
			int imagesUsedInLog = wpImageCollection.Children.Count;

			//ignore the first image if it is waiting for a new image
			if ((wpImageCollection.Children.Count > 0) && ((wpImageCollection.Children[0] as DataViewImageItem).IsWaitingForImage()))
			{
				imagesUsedInLog = wpImageCollection.Children.Count - 1;
			}

			if (imagesUsedInLog < 100)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Returns the Guid of the item that received the data. In capture mode with an empty panel
		/// no item is filled, and the freshly made Guid is returned without matching any item.
		/// </summary>
		public Guid InsetNewImage(DateTime scannedAt, BitmapSource scannedImage, string type, object rawImage, GlobalEnumerations.ImageTypes rawImageType)
		{
			Guid itemGuid = Guid.NewGuid();

			if (isInCaptureMode == false)
			{
				DataViewImageItem imageItem = new DataViewImageItem();

				imageItem.Margin = new Thickness(14.0, 8.0, 6.0, 4.0);

				// Inserting at index 0 keeps the newest image first, which the capture-mode branch
				// and IsLogFull rely on.
				wpImageCollection.Children.Insert(0, imageItem);

				imageItem.ShowData(scannedAt, scannedImage, type, rawImage, rawImageType);

				imageItem.EnableSoftTrigger += new DataViewImageItem.EnableSoftTriggerDelegate(image_EnableSoftTrigger);

				imageItem.ZoomImage += new DataViewImageItem.ZoomImageDelegate(image_ZoomImage);
				imageItem.SaveImage += new DataViewImageItem.SaveImageDelegate(image_SaveImage);
				imageItem.DeleteImage += new DataViewImageItem.DeleteImageDelegate(image_DeleteImage);

				spDefaultMessage.Visibility = Visibility.Hidden;

				itemGuid = imageItem.ImageItemGuid;
			}
			else
			{
				// The placeholder made by CaptureNewImage is expected at index 0.
				if (wpImageCollection.Children.Count > 0)
				{
					(wpImageCollection.Children[0] as DataViewImageItem).ShowData(scannedAt, scannedImage, type, rawImage, rawImageType);
					itemGuid = (wpImageCollection.Children[0] as DataViewImageItem).ImageItemGuid;
				}
			}

			// Raised on both paths, even when capture mode found no item to fill.
			DataViewImageCollectionChanged();

			return itemGuid;
		}

		/// <summary>
		/// Adds a busy placeholder at the top and enters capture mode. Calling this twice before an
		/// image arrives leaves two placeholders, and only the top one gets filled.
		/// </summary>
		public void CaptureNewImage()
		{
			DataViewImageItem imageItem = new DataViewImageItem();

			imageItem.Margin = new Thickness(14.0, 8.0, 6.0, 4.0);
			imageItem.VerticalAlignment = VerticalAlignment.Top;
			
			wpImageCollection.Children.Insert(0, imageItem);

			imageItem.StartBusyIndicator();

			imageItem.EnableSoftTrigger += new DataViewImageItem.EnableSoftTriggerDelegate(image_EnableSoftTrigger);

			imageItem.ZoomImage += new DataViewImageItem.ZoomImageDelegate(image_ZoomImage);
			imageItem.SaveImage += new DataViewImageItem.SaveImageDelegate(image_SaveImage);
			imageItem.DeleteImage += new DataViewImageItem.DeleteImageDelegate(image_DeleteImage);

			spDefaultMessage.Visibility = Visibility.Hidden;

			isInCaptureMode = true;

			DataViewImageCollectionChanged();
		}

		/// <summary>
		/// Counts only items whose IsError is false, whereas GetImageScanAttemptCount counts every
		/// child, including errors and placeholders.
		/// </summary>
		public int GetImageScanCount()
		{
			int iImageCount = 0;

			for (int iCounter = 0; iCounter < wpImageCollection.Children.Count; iCounter++)
			{
				if (((wpImageCollection.Children[iCounter] as DataViewImageItem).IsError == false))
				{
					iImageCount++;
				}
			}

			return iImageCount;
		}

		public int GetImageScanAttemptCount()
		{
			return wpImageCollection.Children.Count;
		}

		/// <summary>
		/// isInCaptureMode is left as it is, so clearing during a capture means the next
		/// InsetNewImage finds no item to fill.
		/// </summary>
		public void ClearLog()
		{
			wpImageCollection.Children.Clear();

			spDefaultMessage.Visibility = Visibility.Visible;
		}

		/// <summary>
		/// Returns true at the first item that reports it is not saved; an empty log gives false.
		/// </summary>
		public bool FindUnsavedImages()
		{
			for (int iCounter = 0; iCounter < wpImageCollection.Children.Count; iCounter++)
			{
				if ((wpImageCollection.Children[iCounter] as DataViewImageItem).IsImageSaved() == false)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Stores the saved path on the item with the matching Guid; if none matches, nothing
		/// changes.
		/// </summary>
		private void UpdateImageLocation(string path, Guid itemGuid)
		{
			for (int iCounter = 0; iCounter < wpImageCollection.Children.Count; iCounter++)
			{
				if ((wpImageCollection.Children[iCounter] as DataViewImageItem).ImageItemGuid.Equals(itemGuid))
				{
					(wpImageCollection.Children[iCounter] as DataViewImageItem).UpdateImageFileLocation(path);
					break;
				}
			}
		}

		/// <summary>
		/// Only the five listed failure codes show a dialog; any other code, EverythingOK included,
		/// returns without one.
		/// </summary>
		private void ShowFileIOError(GlobalEnumerations.IOReturnCodes errorCode, GlobalEnumerations.IOCategory category)
		{
			MessageDialog messageDialog = new MessageDialog();

			switch (errorCode)
			{
				case GlobalEnumerations.IOReturnCodes.FailureUnexpectedError:
					messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOErrorFailureUnexpectedError, category);
					break;
				case GlobalEnumerations.IOReturnCodes.FailureDirectoryMissing:
					messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOErrorFailureDirectoryMissing, category);
					break;
				case GlobalEnumerations.IOReturnCodes.FailureFileInUse:
					messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOErrorFailureFileInUse, category);
					break;
				case GlobalEnumerations.IOReturnCodes.FailureJobInUse:
					messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOErrorFailureJobInUse, category);
					break;
				case GlobalEnumerations.IOReturnCodes.FailureToSave:
					messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IOErrorFailureToSave, category);
					break;
				default:
					messageDialog = null;
					return;
			}

			messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
			messageDialog.ShowDialog();
			messageDialog = null;
		}

		#endregion

		#region DataViewImageLog Members - Events

		public event EnableSoftTriggerDelegate EnableSoftTrigger;
		public delegate void EnableSoftTriggerDelegate();

		public event DataViewImageCollectionChangedDelegate DataViewImageCollectionChanged;
		public delegate void DataViewImageCollectionChangedDelegate();

		public event DataViewImageRemoveImageDelegate DataViewImageRemoveImage;
		public delegate void DataViewImageRemoveImageDelegate(Guid index);

		#endregion

		#region DataViewImageLog Members - Event Handlers

		/// <summary>
		/// Records the pixel size for the actual-size view, then opens the pane at that size
		/// through btnActual_Click.
		/// </summary>
		private void image_ZoomImage(BitmapSource source)
		{
			if (source.Height > 0 && source.Width > 0)
			{
				iActualHeight = (int)source.Height;
				iActualWidth = (int)source.Width;
			}
			else
			{
				iActualHeight = 480;
				iActualWidth = 640;
			}

			bdBorderZoom.Visibility = Visibility.Visible;

			this.imgZoomed.Source = source;

			this.btnActual_Click(null, null);
		}

		/// <summary>
		/// Acts only after the user answers Yes. When the path is not blank, the file is deleted
		/// first, and the item is removed only if that returns EverythingOK; otherwise the error
		/// dialog shows and the item stays. A blank or whitespace path removes the item without
		/// touching disk.
		/// </summary>
		private void image_DeleteImage(string path, Guid itemGuid)
		{
			MessageDialog messageDialog = new MessageDialog();

			messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.OpenQuestion, null);
			messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
			messageDialog.ShowDialog();

			if (messageDialog.ActionType == GlobalEnumerations.MessageActionType.Yes)
			{
				for (int iCounter = 0; iCounter < wpImageCollection.Children.Count; iCounter++)
				{
					if ((wpImageCollection.Children[iCounter] as DataViewImageItem).ImageItemGuid.Equals(itemGuid))
					{
						if (path.Trim() != string.Empty)
						{
							GlobalEnumerations.IOReturnCodes ioResult = ApplicationManager.GetManager().DeleteImageFile(path);

							if (ioResult == GlobalEnumerations.IOReturnCodes.EverythingOK)
							{
								wpImageCollection.Children.RemoveAt(iCounter);
								DataViewImageRemoveImage(itemGuid);
							}
							else
							{
								this.ShowFileIOError(ioResult, GlobalEnumerations.IOCategory.Image);
								return;
							}
						}
						else
						{
							wpImageCollection.Children.RemoveAt(iCounter);
							DataViewImageRemoveImage(itemGuid);
						}

						DataViewImageCollectionChanged();

						return;
					}
				}
			}
		}

		/// <summary>
		/// The image type picks the default extension and the 1-based filter index: bmp is entry 1,
		/// jpg entry 3, tif entry 5. The TIFF filter is appended only for TIFF images, so entry 5
		/// exists only then.
		/// </summary>
		private void image_SaveImage(string fileName, object source, Guid itemGuid, GlobalEnumerations.ImageTypes imageType)
		{
			GlobalEnumerations.IOReturnCodes ioResult = GlobalEnumerations.IOReturnCodes.EverythingOK;
			string fileExtension = "bmp";
			int iFilterIndex = 1;

			if (imageType == GlobalEnumerations.ImageTypes.JPEGImage)
			{
				fileExtension = "jpg";
				iFilterIndex = 3;
			}
			else if (imageType == GlobalEnumerations.ImageTypes.TIFFImage)
			{
				fileExtension = "tif";
				iFilterIndex = 5;
			}

			string selectedFile = NGCommonDialogs.SaveImage(Paths.DataViewImagePath, fileName, fileExtension, "24-bit Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif|JPEG (*.jpg)|*.jpg|PNG (*.png)|*.png" + (imageType == GlobalEnumerations.ImageTypes.TIFFImage ? "|TIFF (*.tif)|*.tif" : ""), iFilterIndex);

			// A null result from the dialog means no file was chosen, so nothing is written.
			if (selectedFile != null)
			{
				if (source != null)
				{
					ioResult = ApplicationManager.GetManager().SaveImageToPC(selectedFile, source, true, imageType);

					if (ioResult == GlobalEnumerations.IOReturnCodes.EverythingOK)
					{
						// The item learns its file location only after a successful save, which
						// later lets image_DeleteImage remove that file.
						this.UpdateImageLocation(selectedFile, itemGuid);
					}
					else
					{
						this.ShowFileIOError(ioResult, GlobalEnumerations.IOCategory.Image);
					}
				}
			}
		}

		/// <summary>
		/// Leaves capture mode before forwarding, so the next InsetNewImage adds a new item.
		/// </summary>
		private void image_EnableSoftTrigger()
		{
			isInCaptureMode = false;
			EnableSoftTrigger();
		}

		#endregion

		#region DataViewImageLog Members - Zoom Image

		/// <summary>
		/// Closing the pane clears its image and restores the 320x240 default size.
		/// </summary>
		public void ResetImageLog()
		{
			this.btnCloseZoomPane_Click(null, null);
		}

		private void btnCloseZoomPane_Click(object sender, RoutedEventArgs e)
		{
			this.imgZoomed.Source = null;
			this.imgZoomed.Width = 320.0;
			this.imgZoomed.Height = 240.0;

			bdBorderZoom.Visibility = Visibility.Hidden;
		}

		private void btnZoomOut_Click(object sender, RoutedEventArgs e)
		{
			// Shrinks by a quarter while wider than 100; for example, 320x240 becomes 240x180.
			// Width steps from ActualWidth, height from the Height property.
			if (imgZoomed.ActualWidth > 100)
			{
				imgZoomed.Width -= imgZoomed.ActualWidth * 0.25;				
				imgZoomed.Height -= imgZoomed.Height * 0.25;
			}
		}

		private void btnZoomIn_Click(object sender, RoutedEventArgs e)
		{
			// Grows by a quarter while narrower than 1600; for example, 320x240 becomes 400x300.
			if (imgZoomed.ActualWidth < 1600)
			{
				imgZoomed.Width += imgZoomed.ActualWidth * 0.25;
				imgZoomed.Height += imgZoomed.Height * 0.25;
			}
		}

		private void btnFitInView_Click(object sender, RoutedEventArgs e)
		{
			// Leaves 1/4.5 of the pane free on each axis; for example, a 900-wide border gives a
			// 700-wide image.
			imgZoomed.Width = bdBorderZoom.ActualWidth - (bdBorderZoom.ActualWidth / 4.5);
			imgZoomed.Height = bdBorderZoom.ActualHeight - (bdBorderZoom.ActualHeight / 4.5);
		}

		private void btnRestore_Click(object sender, RoutedEventArgs e)
		{
			imgZoomed.Width = 320.0;
			imgZoomed.Height = 240.0;
		}

		private void btnActual_Click(object sender, RoutedEventArgs e)
		{
			imgZoomed.Width = iActualWidth;
			imgZoomed.Height = iActualHeight;
		}

		#endregion

	}
}
