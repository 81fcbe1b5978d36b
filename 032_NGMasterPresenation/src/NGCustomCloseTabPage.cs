using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using NGConfigTabContent;

namespace NGCustomControls
{
    /// <summary>
    /// A tab page of the main tab host with a close button in its header. The header is a
    /// StackPanel of three children: [0] the divider line drawn between unselected tabs, [1] the
    /// TextBlock with the (optionally prefixed) caption, [2] the close button. The close button
    /// raises TabConfig.TabCloseRequestedEvent with the page's TabGUID as its source, which the
    /// tab host handles.
    /// </summary>
    public class NGCustomCloseTabPage : TabItem
    {
        private readonly TextBlock _headerText = new TextBlock();
        private readonly Button _closeButton = new Button();
        private readonly string _prefix;

        public NGCustomCloseTabPage(string caption) : this(caption, null)
        {
        }

        /// <summary>The header shows "prefix caption"; DisplayValue holds the caption alone.</summary>
        public NGCustomCloseTabPage(string caption, string prefix)
        {
            _prefix = prefix;
            StackPanel header = new StackPanel();
            header.Orientation = Orientation.Horizontal;
            Rectangle divider = new Rectangle();
            divider.Width = 1;
            divider.Fill = Brushes.Gray;
            divider.Margin = new Thickness(0, 0, 4, 0);
            header.Children.Add(divider);
            _headerText.VerticalAlignment = VerticalAlignment.Center;
            header.Children.Add(_headerText);
            _closeButton.Content = "r";
            _closeButton.FontFamily = new FontFamily("Marlett");
            _closeButton.Margin = new Thickness(4, 0, 0, 0);
            _closeButton.Click += (sender, e) => CallTabCloseRequestedEvent(TabGUID);
            header.Children.Add(_closeButton);
            Header = header;
            UpdateHeaderText(caption);
        }

        public Guid TabGUID { get; set; }

        private string _displayValue;

        /// <summary>The caption without prefix; setting it also changes the header text.</summary>
        public string DisplayValue
        {
            get { return _displayValue; }
            set { UpdateHeaderText(value); }
        }

        public void UpdateHeaderText(string caption)
        {
            _displayValue = caption;
            _headerText.Text = string.IsNullOrEmpty(_prefix) ? caption : _prefix + " " + caption;
        }

        public void HideCloseButton()
        {
            _closeButton.Visibility = Visibility.Collapsed;
        }

        /// <summary>Asks the tab host to close the page with this GUID.</summary>
        public void CallTabCloseRequestedEvent(Guid tabGuid)
        {
            RaiseEvent(new RoutedEventArgs(TabConfig.TabCloseRequestedEvent, tabGuid));
        }
    }
}
