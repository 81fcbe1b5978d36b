/*
 * Drives the barcode layout option panel. It mirrors the NGPrint DefaultType and
 * BarcodeLayoutResetToDefaults settings into a reset checkbox and two radio buttons, and writes
 * the user's choices back to the same data context. While the reset checkbox is unchecked,
 * DefaultType is held at Ask, and the radio buttons only record their choice in
 * previousDefaultType; checking the box again copies that remembered value back. The Loaded
 * handler has to run first, because it seeds previousDefaultType and sets isLoaded, and the
 * Checked handler waits for both before it touches DefaultType. InverseBooleanConverter is a
 * separate binding helper that yields true only for a false input.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZalvoFen.Properties;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for BarCodePrintoutOptionBarcodeLayout.xaml
    /// </summary>
    public partial class BarCodePrintoutOptionBarcodeLayout : UserControl
    {
        #region Windows Form Variables

        // Added to cover the 'Checked' event which can get executed before the control is loaded.
        // After the control is loaded, set this variable to true.
        private bool isLoaded;
        /// <summary>
        /// Holds the default type to restore when the reset checkbox is checked again. It is seeded
        /// from the data context on load, overwritten by either radio button while the box is
        /// unchecked, and overwritten by the Unchecked handler.
        /// </summary>
        private GlobalEnumerations.BarcodeProgrammingDefaultTypes previousDefaultType;
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);

        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        #endregion

        private string DialogTitle = ZalvoFenRes.BarCodeLayoutPrintOp_Message520;

        /// <summary>
        /// State of the reset checkbox, saved when the changed-from-defaults checkbox is cleared so
        /// it can be put back when that box is ticked again.
        /// </summary>
        private bool? lastCheckedState = false;

        public BarCodePrintoutOptionBarcodeLayout()
        {
            InitializeComponent();

            GenerateEventHandlers();
        }

        private void GenerateEventHandlers()
        {
            Loaded += ActionSelectActionsTree_Loaded;

            // This is just a work around.  LoadDialogTitleValue will always be valid, but ReSharper complains,
            // since the event is never added to.
            LoadDialogTitleValue += TitleValue => { };
        }

        private void ActionSelectActionsTree_Loaded(object sender, RoutedEventArgs e)
        {
            // Needs no null check because GenerateEventHandlers subscribes an empty handler, so
            // the event always has at least one handler.
            LoadDialogTitleValue(DialogTitle);

            // The reset box starts checked when a concrete default type is already chosen, or when
            // the reset flag is set even though the type is Ask.
            if ((((NGPrint) DataContext).DefaultType != GlobalEnumerations.BarcodeProgrammingDefaultTypes.Ask) ||
                (((NGPrint) DataContext).BarcodeLayoutResetToDefaults))
            {
                chkPrintBarcodesLayoutStartWithReset.IsChecked = true;
            }
            else
            {
                chkPrintBarcodesLayoutStartWithReset.IsChecked = false;
            }
            previousDefaultType = ((NGPrint) DataContext).DefaultType;
            // For Ask, the radio button falls back on scanner kind: Bluetooth scanners select
            // rbDef and others select rbFactDef. Any value not listed here leaves both radio
            // buttons untouched.
            switch (previousDefaultType)
            {
                case GlobalEnumerations.BarcodeProgrammingDefaultTypes.Ask:
                    if (((NGPrint) DataContext).IsBluetoothScanner)
                    {
                        rbDef.IsChecked = true;
                    }
                    else
                    {
                        rbFactDef.IsChecked = true;
                    }
                    break;
                case GlobalEnumerations.BarcodeProgrammingDefaultTypes.RestoreDefaultsBefore:
                    rbFactDef.IsChecked = true;
                    break;
                case GlobalEnumerations.BarcodeProgrammingDefaultTypes.RestoreDefaultsAfter:
                    rbDef.IsChecked = true;
                    break;
            }

            // Set last, so any Checked event raised before this point leaves DefaultType alone,
            // since previousDefaultType only holds the data context's value from the line above
            // onward.
            isLoaded = true;
        }

        private void chkPrintBarcodesLayoutChangedFromDefaults_Click(object sender, RoutedEventArgs e)
        {
            // Clearing this box forces a reset and locks the reset checkbox; ticking it again
            // re-enables that box and restores its saved state. Example: with reset unchecked,
            // clearing this box makes reset true and disabled, and ticking this box again sets
            // reset back to false. A null IsChecked takes the else branch.
            if (chkPrintBarcodesLayoutChangedFromDefaults.IsChecked == false)
            {
                lastCheckedState = chkPrintBarcodesLayoutStartWithReset.IsChecked;
                chkPrintBarcodesLayoutStartWithReset.IsChecked = true;
                chkPrintBarcodesLayoutStartWithReset.IsEnabled = false;
            }
            else
            {
                chkPrintBarcodesLayoutStartWithReset.IsEnabled = true;
                chkPrintBarcodesLayoutStartWithReset.IsChecked = lastCheckedState;
            }
        }

        private void rbFactDef_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var clickedRb = sender as RadioButton;
                if (clickedRb != null)
                {
                    var dataContextObj = (NGPrint) clickedRb.DataContext;
                    // With reset checked, the choice goes straight to the data context. Otherwise
                    // DefaultType stays Ask and the choice is only remembered for when the reset
                    // box is checked.
                    if (chkPrintBarcodesLayoutStartWithReset.IsChecked == true)
                    {
                        dataContextObj.DefaultType = GlobalEnumerations.BarcodeProgrammingDefaultTypes.RestoreDefaultsBefore;
                    }
                    else
                    {
                        previousDefaultType = GlobalEnumerations.BarcodeProgrammingDefaultTypes.RestoreDefaultsBefore;
                    }

                    // The cordless warning is shown only for this option on Bluetooth scanners;
                    // rbDef_Click hides it again.
                    if (dataContextObj.IsBluetoothScanner)
                    {
                        imgWarningforCordless.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        imgWarningforCordless.Visibility = Visibility.Collapsed;
                    }
                }
            }
            catch (Exception ex)
            {
                // A DataContext that is not an NGPrint throws InvalidCastException at the cast
                // above, and that exception is only written to the console.
                Console.WriteLine(ex.ToString());
            }
        }

        private void rbDef_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hidden first, so choosing this option always clears the warning that
                // rbFactDef_Click may have shown.
                imgWarningforCordless.Visibility = Visibility.Collapsed;

                var clickedRb = sender as RadioButton;
                if (clickedRb != null)
                {
                    var dataContextObj = (NGPrint) clickedRb.DataContext;
                    if (chkPrintBarcodesLayoutStartWithReset.IsChecked == true)
                    {
                        dataContextObj.DefaultType = GlobalEnumerations.BarcodeProgrammingDefaultTypes.RestoreDefaultsAfter;
                    }
                    else
                    {
                        previousDefaultType = GlobalEnumerations.BarcodeProgrammingDefaultTypes.RestoreDefaultsAfter;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        private void BarcodeProgrammingOptions_Checked(object sender, RoutedEventArgs e)
        {
            var clickedCheckbox = sender as CheckBox;
            if (clickedCheckbox != null)
            {
                var dataContextObj = clickedCheckbox.DataContext as NGPrint;
                if (dataContextObj != null)
                {
                    dataContextObj.BarcodeLayoutResetToDefaults = true;
                    if (isLoaded)
                    {
                        // Before Loaded has run, previousDefaultType has not yet been read from
                        // the data context, so DefaultType is left untouched.
                        dataContextObj.DefaultType = previousDefaultType;
                    }
                }
            }
        }

        private void BarcodeProgrammingOptions_Unchecked(object sender, RoutedEventArgs e)
        {
            var clickedCheckbox = sender as CheckBox;
            if (clickedCheckbox != null)
            {
                var dataContextObj = clickedCheckbox.DataContext as NGPrint;
                if (dataContextObj != null)
                {
                    dataContextObj.BarcodeLayoutResetToDefaults = false;
                    // Saves the current type before forcing Ask, so a later Checked restores it.
                    // Example: with RestoreDefaultsAfter, unchecking gives Ask with
                    // previousDefaultType RestoreDefaultsAfter, and checking again gives
                    // RestoreDefaultsAfter.
                    previousDefaultType = dataContextObj.DefaultType;
                    dataContextObj.DefaultType = GlobalEnumerations.BarcodeProgrammingDefaultTypes.Ask;
                }
            }
        }
    }

    /// <summary>
    /// Yields true only when the input is false; true and null both give false.
    /// </summary>
    [ValueConversion(typeof (bool?), typeof (bool))]
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a nullable bool target is accepted, and any other target type throws. A value
            // that is neither null nor a bool also fails the cast below.
            if (targetType != typeof(bool?))
                throw new InvalidOperationException(ZalvoFenRes.TheTargetMustBeANull_Message629);

            bool? old_val = (bool?)value;
            return (old_val.HasValue && !old_val.Value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
