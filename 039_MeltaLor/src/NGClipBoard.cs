/*
 * Holds copy and cut state: copied ADF actions with their selection indexes, flags for whether a
 * cut or a copy was performed, one copied MDF action and a rule hash.
 */
using System.Collections.Generic;
using System.Windows.Controls;


namespace MeltaLor
{
    public class NGClipBoard
    {
        private List<ADFAction> contextMenuCopiedActions = new List<ADFAction>();
        private List<int> contextMenuSelectionIndexes = new List<int>();
        private MDFAction _multicodeDataFormattingAction;

        public List<ADFAction> ContextMenuCopiedActions
        {
            get
            {
                return contextMenuCopiedActions;
            }
            set
            {
                contextMenuCopiedActions = value;
            }
        }
        public List<int> ContextMenuSelectionIndexes
        {
            get
            {
                return contextMenuSelectionIndexes;
            }
            set
            {
                contextMenuSelectionIndexes = value;
            }
        }
        public bool ContextMenuCutPerformed 
        { 
            get; 
            set; 
        }
        public bool ContextMenuCopyPerformed 
        { 
            get; 
            set; 
        }
        public MDFAction MulticodeDataFormattingAction
        {
            get
            {
                return _multicodeDataFormattingAction;
            }
            set
            {
                _multicodeDataFormattingAction = value;
            }
        }
 
        /// <summary>
        /// Defaults to -1 until a caller sets it; nothing in this class changes it.
        /// </summary>
        public int RuleHash
        {
            get;
            set;
        } = -1;
        
    }
}
