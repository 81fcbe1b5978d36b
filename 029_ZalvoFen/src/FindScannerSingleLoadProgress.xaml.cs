/*
 * Code-behind for a user control whose constructor only builds its XAML-defined content; the class
 * also declares two parameterless, void delegate types nested inside it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using DorriLia;
using NGScannerCommunication;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for FindScannerSingleLoadProgress.xaml
    /// </summary>
    public partial class FindScannerSingleLoadProgress : UserControl
    {
        public FindScannerSingleLoadProgress()
        {
            InitializeComponent();
        }

        public delegate void PrintActivityReportDelegate();

        public delegate void RebootDelegate();
    }
}
