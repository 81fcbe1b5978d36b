/*
 * Shows a list of statistics definitions titled with the first item's category name plus a
 * resource text. A copy button puts a plain-text listing on the clipboard, and Cancel raises
 * NGMessageRoutedEvent with the Cancel action.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for StatisticsBattDefinition.xaml
    /// </summary>
    public partial class StatisticsBattDefinition
    {
        List<StatDefinitionItem> CurrentList = new List<StatDefinitionItem>();

        public StatisticsBattDefinition(List<StatDefinitionItem> DefList)
        {
            InitializeComponent();

            // A null or empty list leaves CurrentList empty and the title and list view untouched.
            if (DefList != null && DefList.Count > 0)
            {
                SetStatisticsDefinition(DefList);
            }
        }

        private void SetStatisticsDefinition(List<StatDefinitionItem> DefList)
        {
            // Keeps the caller's list itself, so CopyButton_Click sees the same items the list
            // view shows.
            CurrentList = DefList;
            tbkMessageTitle.Text = DefList[0].CategoryName + " - " + ZalvoFenRes.Help43;
            lvDefinitions.ItemsSource = DefList;
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            // One line per item follows the category line, for example "Voltage(12) - Cell voltage
            // (V)"; with no items the category line is skipped too.
            string copy = "";
            if (CurrentList != null && CurrentList.Count > 0)
            {
                copy += CurrentList[0].CategoryName + Environment.NewLine;
                foreach (StatDefinitionItem item in CurrentList)
                {
                    copy += item.Header + "(" + item.ItemID + ") - " + item.Description + " (" + item.ItemUnit + ")" + Environment.NewLine;
                }
            }
            // The clipboard text is replaced even when the list is empty.
            System.Windows.Clipboard.SetText(copy);
        }

        #region Event Handlers

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs arg = new NGMessageRoutedEventArgs();
            arg.Action = action;
            arg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(arg);
        }

        private void ClearCancelButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }
        #endregion
    }
}
