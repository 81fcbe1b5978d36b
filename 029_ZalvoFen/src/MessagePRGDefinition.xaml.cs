using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    ///<summary>
    ///Dialog that displays Parameter Getter information (i.e. Parameter Name, Parameter description, creation date, and etc.)
    ///</summary>
    public partial class MessagePRGDefinition : UserControl
    {
        #region Member Variables

        /// <summary>
        /// This keeps a second reference to the parameter that is also used as the DataContext.
        /// </summary>
        private Parameter CurrentParameter;

        #endregion

        #region Constructor

        ///<summary>
        ///Dialog that displays Parameter Getter information (i.e. Parameter Name, Parameter description, creation date, and etc.), setup dynamic data filling.
        ///</summary>
        ///<param name="CurrentObj">Current Parameter Getter information to be displayed.</param>
        public MessagePRGDefinition(Parameter CurrentObj)
        {
            // InitializeComponent must run before the DataContext is set, so that the bindings
            // exist when the data is assigned.
            this.InitializeComponent();
            // The bound fields take their values from this parameter. The copy action then reads
            // those values back from the displayed text blocks.
            this.DataContext = CurrentObj;
            this.CurrentParameter = CurrentObj;
        }

        #endregion

        #region Events

        ///<summary>
        ///Click event which handles the close Button state action.
        ///</summary>
        ///<param name="sender">The object that invoke this method.</param>
        ///<param name="e">Event argument.</param>
        void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            // Close reports DEFAULT_ACTION_2, so the host's handler for that action decides what
            // closing this dialog means.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.DEFAULT_ACTION_2);
        }

        ///<summary>
        ///Click event which handles the copy Button state action.
        ///</summary>
        ///<param name="sender">The object that invoke this method.</param>
        ///<param name="e">Event argument.</param>
        void BtnCopy_Click(object sender, RoutedEventArgs e)
        {
            // The copied text follows the on-screen order: title, a blank line, name, description,
            // then the attribute label and value joined with no separator.
            Clipboard.SetText(tbkTitle.Text + Environment.NewLine + Environment.NewLine + parameterName.Text + Environment.NewLine + parameterDescription.Text + Environment.NewLine + attributeLabel.Text + attribute.Text + Environment.NewLine + Environment.NewLine);
        }

        #endregion

        #region Methods

        ///<summary>
        ///Method to raise an event from current dialog.
        ///</summary>
        ///<param name="action">Action performed on dialog (i.e. what the button on current dialog represent).</param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // The dialog does not close itself. It raises a routed event that bubbles up, and the
            // host reads Action to decide what to do next.
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }

        #endregion

    }
}
