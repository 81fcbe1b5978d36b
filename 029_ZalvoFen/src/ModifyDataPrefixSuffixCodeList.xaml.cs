/*
 * Lists the key codes of one group in a ListView bound to an observable collection, and reports
 * selection to its host. A single selection raises KeyCodeSelected. A double-click that lands
 * inside a row raises KeyCodeSelectedExit, and the host then reads the choice through KeyCode.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using MeltaLor;
namespace ZalvoFen
{
    public partial class ModifyDataPrefixSuffixCodeList : UserControl
    {

        public delegate void KeyCodeSelectedDelegate();
        public event KeyCodeSelectedDelegate KeyCodeSelected;
        public delegate void KeyCodeSelectedExitDelegate();
        public event KeyCodeSelectedExitDelegate KeyCodeSelectedExit;

        private ObservableCollection<ADFKeyCode> _KeyCodes = new ObservableCollection<ADFKeyCode>(); 
        
        public ModifyDataPrefixSuffixCodeList()
        {
            InitializeComponent();
            // The empty handler lets the selection handler call KeyCodeSelected without a null
            // check when nothing has subscribed.
            KeyCodeSelected += delegate { };
            CreateBinder();
        }
        /// <summary>
        /// Appends to the bound collection, so the new row is the last item in the list and Count -
        /// 1 selects it. If several codes are added as selected, the last one added wins.
        /// </summary>
        public void AddKeyCode(ADFKeyCode code, bool IsSelected)
        {
            _KeyCodes.Add(code);
            if (IsSelected)
            {
                lsKeyCodes.SelectedIndex = (lsKeyCodes.Items.Count - 1); 
            }
        }
        private void CreateBinder()
        {
            this.lsKeyCodes.ItemsSource = _KeyCodes; 
        }

        public ADFKeyCode KeyCode
        {
            get
            {
                if(lsKeyCodes.SelectedIndex > -1)
                {
                    return (lsKeyCodes.SelectedItem as ADFKeyCode); 
                }
                return null; 
            }
        }
        private void lsKeyCodes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            KeyCodeSelected(); 
        }

        private void lsKeyCodes_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListViewItem Item = ModifyDataPrefixSuffixCodeList.FindListViewItem(e.OriginalSource);
        

            if (Item != null)
            {
                KeyCodeSelectedExit();
            }
        }

        /// <summary>
        /// Walks up the visual tree from the clicked element until it finds a ListViewItem. A click
        /// on empty list space reaches the root, where GetParent returns null, so the result is
        /// null. GetParent throws for non-visual elements such as text runs, and the catch turns
        /// that into no match.
        /// </summary>
        private static ListViewItem FindListViewItem(object obj)
        {
            try
            {
                DependencyObject DepObj = obj as DependencyObject;
                if (DepObj == null) return null;
                if (DepObj is ListViewItem) return (ListViewItem)DepObj;
                return ModifyDataPrefixSuffixCodeList.FindListViewItem(VisualTreeHelper.GetParent(DepObj));
            }
            catch (Exception)
            {
                return null;
            }
        }



    }
}
