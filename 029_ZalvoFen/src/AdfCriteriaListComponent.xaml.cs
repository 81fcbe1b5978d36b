using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    /// <summary>
    /// One row of the ADF criteria list (a CriteriaListViewItem as DataContext): its number, the
    /// operator joining it to the rows above, its criteria text, and buttons that move it up or
    /// down or delete it. The buttons and operator changes are handed to the host as events.
    /// </summary>
    public partial class AdfCriteriaListComponent : UserControl
    {
        public event EventHandler UpdateCriteriaTextView;
        public event EventHandler UpArrowClicked;
        public event EventHandler DownArrowClicked;
        public event EventHandler DeleteItemClicked;

        public AdfCriteriaListComponent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the row's criteria, joined by the "or" text.
        /// </summary>
        public void SetCriteriaString(List<string> criteriaComponents)
        {
            tbkCriteria.Text = (criteriaComponents == null) ? string.Empty : string.Join(" " + ZalvoFenRes.OrText + " ", criteriaComponents);
        }

        private void cbBooleanOperator_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded)
                UpdateCriteriaTextView?.Invoke(this, EventArgs.Empty);
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            UpArrowClicked?.Invoke(this, EventArgs.Empty);
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            DownArrowClicked?.Invoke(this, EventArgs.Empty);
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            DeleteItemClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
