/*
 * Shows statistic definitions grouped by category and copies them to the clipboard as text. The
 * constructor passes a non-null dictionary to SetAllStatisticsDefinition, which keeps it in
 * FullList and binds the list control to its values. With a null argument, FullList stays an empty
 * dictionary. The copy handler walks FullList in the dictionary's enumeration order. The cancel
 * button and the wheel handler send routed events out toward containing elements.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class StatsAllDefinitions : UserControl
    {
        Dictionary<string, List<StatDefinitionItem>> FullList = new Dictionary<string, List<StatDefinitionItem>>();

        public StatsAllDefinitions(Dictionary<string, List<StatDefinitionItem>> DefList)
        {
            InitializeComponent();
            if (DefList != null) 
            {
                SetAllStatisticsDefinition(DefList);
            }
        }

        private void SetAllStatisticsDefinition(Dictionary<string, List<StatDefinitionItem>> DefList) 
        {
            FullList = DefList;
            // Binds the live Values collection of the stored dictionary, which holds one item list
            // per category.
            itcFullList.DataContext = FullList.Values;
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e) 
        {
            string DefintiionLongText = "";
            if (FullList != null) 
            {
                foreach (KeyValuePair<string, List<StatDefinitionItem>> Category in FullList) 
                {
                    // Reads the first item for the category name; an empty list in a category
                    // has no name line.
                    string CatName = Category.Value.Count > 0 ? Category.Value[0].CategoryName : null;
                    if (CatName!=null) 
                    {
                        DefintiionLongText += CatName + Environment.NewLine;
                    }

                    foreach (StatDefinitionItem StatDef in Category.Value)
                    {
                        // Each item becomes one line. For example, Header Scans, ItemID 12,
                        // Description Total reads and ItemUnit count give "Scans(12)-Total reads
                        // (count)".
                        DefintiionLongText += StatDef.Header + "(" + StatDef.ItemID + ")-" + StatDef.Description + " (" + StatDef.ItemUnit + ")" + Environment.NewLine;
                    }
                    // Adds two more line breaks after each category, including the last one, so
                    // categories are separated by blank lines.
                    DefintiionLongText += Environment.NewLine + Environment.NewLine;
                }
            }

            // When FullList has no categories, the text passed here stays empty.
            Clipboard.SetText(DefintiionLongText);
        }

        #region Event Raise Events
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }

        private void ClearCancelButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        private void lvDefinitions_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Marking the preview handled stops the ListView from scrolling itself. A new
            // MouseWheel event raised on the ListView then bubbles to its ancestors, so an
            // enclosing scroll area receives the wheel instead.
            e.Handled = true;
            MouseWheelEventArgs eNew = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eNew.RoutedEvent = MouseWheelEvent;
            if (sender is ListView)
            {
                ((ListView)sender).RaiseEvent(eNew);
            }
        }
        #endregion 
    }
}
