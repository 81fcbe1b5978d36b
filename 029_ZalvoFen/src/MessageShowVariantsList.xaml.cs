/*
 * Code-behind for a control that tells the user that changing one parameter also changes others.
 * The constructor shows the changed parameter's title and value. It also fills a dictionary from
 * the variants, mapping each title to its value, and makes that dictionary the list view's items
 * source. OK raises the shared routed message event. Copy rebuilds the explanation from resource
 * strings and the first inline of each span.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageShowVariantsList : UserControl
    {
        #region Business property(s).
        /// <summary>
        /// Keyed by variant title, so two variants that share a title make Add throw in the
        /// constructor.
        /// </summary>
        private Dictionary<string, string> variantsToBind = new Dictionary<string, string>();
        public Dictionary<string, string> VariantsToBind
        {
            get { return variantsToBind; }
            set { variantsToBind = value; }
        }
        #endregion        

        public MessageShowVariantsList(MeltaLor.Parameter ChangedParam , Dictionary<string, MeltaLor.Parameter> VariantsList)
        {
            InitializeComponent();

            // If either argument is null, the spans and the list stay empty. Copy then throws on
            // the missing inline, and its catch leaves the clipboard unchanged.
            if ((ChangedParam != null) && (VariantsList != null))
            {
                spnParamName.Inlines.Add(ChangedParam.Title);
                // A non-null, non-empty Caption is shown; otherwise the raw Value is used. Each
                // variant below follows the same rule.
                if (ChangedParam.CurrentValue.Caption != null && ChangedParam.CurrentValue.Caption != string.Empty)
                    spnParamValue.Inlines.Add(ChangedParam.CurrentValue.Caption);
                else
                    spnParamValue.Inlines.Add(ChangedParam.CurrentValue.Value);
                foreach (var item in VariantsList)
                {
                    if (item.Value.CurrentValue.Caption != null && item.Value.CurrentValue.Caption != string.Empty)
                        variantsToBind.Add(item.Value.Title, item.Value.CurrentValue.Caption);
                    else
                        variantsToBind.Add(item.Value.Title, item.Value.CurrentValue.Value);
                }
                // The list binds to the dictionary itself, so each row is a key-value pair of
                // title and displayed value.
                lvDependants.ItemsSource = VariantsToBind;
            }   
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.OK);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newArgs = new NGMessageRoutedEventArgs();
            newArgs.Action = action;
            newArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            base.RaiseEvent(newArgs);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Each span's first inline is cast to Run, which matches what Inlines.Add makes from
            // the plain strings added in the constructor. Any failure here, including a clipboard
            // error, is caught and ignored.
            try
            {
                System.Windows.Clipboard.SetText(ZalvoFenRes.ChangingTheValueOf381 
                    + ((System.Windows.Documents.Run)spnParamName.Inlines.FirstInline).Text 
                    + ZalvoFenRes.To7 + ((System.Windows.Documents.Run)spnParamValue.Inlines.FirstInline).Text + System.Environment.NewLine 
                    + ZalvoFenRes.WillResultInOtherPar_Message730 + System.Environment.NewLine + System.Environment.NewLine + ZalvoFenRes.ToDetermineWhatChaged_Message);
            }
            catch (Exception){}
        }
    }
}
