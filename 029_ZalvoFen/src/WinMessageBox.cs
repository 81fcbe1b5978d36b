using System.Windows;

namespace ZalvoFen
{
    /// <summary>
    /// Icon of a WinMessageBox; the values are those of System.Windows.MessageBoxImage.
    /// </summary>
    public enum WinMessageBoxImage
    {
        Error = (int)MessageBoxImage.Error,
    }

    /// <summary>
    /// Plain system message box with an OK button, used where no dialog of this part can be
    /// shown (e.g. the serial port layer failed).
    /// </summary>
    public static class WinMessageBox
    {
        public static MessageBoxResult Show(string message, WinMessageBoxImage image)
        {
            return MessageBox.Show(message, string.Empty, MessageBoxButton.OK, (MessageBoxImage)image);
        }
    }
}
