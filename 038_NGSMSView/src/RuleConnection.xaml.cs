/*
 * Connection settings panel for one SMS rule. The XAML data provider is bound to the rule passed
 * in, so the panel's bindings edit that rule directly. RefreshBinding makes the bindings re-read
 * the rule, and the help button shows a fixed explanation.
 */
namespace NGSMSView
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using MeltaLor;
    using DorriLia;
    using NGSMSView.Properties;
    using ZalvoFen;



    public partial class RuleConnection : UserControl
    {
        private SMSRule sms_rule;
        public RuleConnection()
        {
            this.InitializeComponent();

        }

       public RuleConnection(SMSRule sms_rule_data)
           :this()
        {
            sms_rule = sms_rule_data;
            ObjectDataProvider odp = this.FindResource("conectionData") as ObjectDataProvider;
            // From here on, bindings that use conectionData read and write this rule.
            odp.ObjectInstance = sms_rule;
        }

       public void RefreshBinding()
       {
           ObjectDataProvider odp = this.FindResource("conectionData") as ObjectDataProvider;
           // Clearing the instance before setting the same rule again makes the provider publish a
           // change, so every binding re-reads the rule's current values.
           odp.ObjectInstance = null;
           odp.ObjectInstance = sms_rule;
       }

        private void btnWhatIsThis_Click(object sender, RoutedEventArgs e)
        {
          // The body string joins two resource texts with a blank line between them, so the
          // example shows as its own paragraph.
          string[] data = new string[2] { NGSMSView.Properties.NGSMSViewRes.ManagementCommunicat_Message,
                                            NGSMSView.Properties.NGSMSViewRes.ThisCommunicationPro_Message + Environment.NewLine 
                                            + Environment.NewLine + NGSMSView.Properties.NGSMSViewRes.ForExampleTheManagem_Message};


           MessageDialog md = new MessageDialog();
           md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.UserGenericMessageDialog, data);
           md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
           md.ShowDialog();
           
        }
       
    }
}
