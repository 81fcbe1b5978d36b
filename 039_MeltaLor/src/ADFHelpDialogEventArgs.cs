using System;

namespace MeltaLor
{
    /// <summary>
    /// Defines the event arguments for the Load ADF Help Dialog event.
    /// </summary>
    public class AdfHelpDialogEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the rule whose help dialog is to be opened, so the handler knows which rule to
        /// show.
        /// </summary>
        public AdfHelpDialogEventArgs(ADFCriteriaViewModel adfRule)
        {
            this.adfRule = adfRule;
        }

        public ADFCriteriaViewModel adfRule { get; set; }
    }
}
