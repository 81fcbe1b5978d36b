/*
 * Routed event arguments that carry a dialog result in one public field.
 */
using System.Windows;
using MeltaLor;

namespace ZalvoFen
{
    public class ZalvoFenRoutedEventArgs : RoutedEventArgs
    {
        //Return object 
        public ZalvoFenRoutedEventSource NGDialogReturnObject;
    }
}
