using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Windows.Automation;
using System.Collections.Generic;
using System.Linq;

namespace NGCompositeControls
{
    /// <summary>
    /// Undo/redo stack of setting changes. CarrotIndex points at the next item to undo;
    /// LastActionPerformed adjusts it when the user switches between undo and redo.
    /// </summary>
    public class HistoryModel
    {        

        private List<HistoryItem> HistoryStack = new List<HistoryItem>();
        private int CarrotIndex = -1;        
        public MeltaLor.GlobalEnumerations.HistoryLastAction LastActionPerformed;

        public HistoryModel()
        { 

        }
        public List<HistoryItem> AddNewHistory(HistoryItem NewItem)
        {
            NewItem.CanUndo = true;
            this.HistoryStack.Add(NewItem);
            // Points at the newest, so the first undo returns the entry just added; the last action
            // goes back to its default, as a redo has nothing to take until an undo.
            CarrotIndex = HistoryStack.Count - 1;
            LastActionPerformed = MeltaLor.GlobalEnumerations.HistoryLastAction.UndoAction;
            return this.HistoryStack;
        }
        public HistoryItem UndoRequest()
        {
            // With CarrotIndex at -1 the history is empty or fully undone, and null is returned.
            if (CarrotIndex - (LastActionPerformed == MeltaLor.GlobalEnumerations.HistoryLastAction.RedoAction ? 1 : 0) < 0)
            {
                //No more undo's
                return null;
            }
            // After a redo the index sits past the item just redone, so it steps back one to reach
            // that item.
            if (LastActionPerformed == MeltaLor.GlobalEnumerations.HistoryLastAction.RedoAction)
            {
                //we have previously pressed redo so want to back up 1 in the carrot index
                CarrotIndex = CarrotIndex - 1;
            }
            
            HistoryItem Current = this.HistoryStack[CarrotIndex];
            CarrotIndex--;
            if (CarrotIndex <= -1)
            {                
                Current.CanUndo = false;
            }
            else
            {
                Current.CanUndo = true;
            }

            // After the decrement CarrotIndex is below Count, so CanRedo is always set true here.
            if ((CarrotIndex) >= HistoryStack.Count)
            {                
                Current.CanRedo = false;
            }            
            else
            {
                Current.CanRedo = true;
            }

            LastActionPerformed = MeltaLor.GlobalEnumerations.HistoryLastAction.UndoAction;
            return Current;
        }
        /// <summary>
        /// is called after a new item added to history for clean up any historys that ended up in the 
        /// undone state.
        /// </summary>
        public void CleanHistoryCap()
        {
            // Removes every entry above CarrotIndex; the counter steps back after each RemoveAt so
            // the shifted item at that index is checked again.
            for (int subtract = 0;  subtract < (HistoryStack.Count); subtract++)
            {
                if (subtract > this.CarrotIndex)
                {                    
                    this.HistoryStack.RemoveAt(subtract);
                    subtract--;
                } 
            }
        }
        public HistoryItem RedoRequest()
        {
            if (CarrotIndex + (LastActionPerformed == MeltaLor.GlobalEnumerations.HistoryLastAction.UndoAction ? 1 : 0) >= HistoryStack.Count)
            {
                //No more Redo's
                return null;
            }            
            // After an undo the index sits below the item just undone, so it steps forward one.
            if (LastActionPerformed == MeltaLor.GlobalEnumerations.HistoryLastAction.UndoAction)
            {
                //we have previously pressed Undo so want to add 1 in the carrot index
                this.CarrotIndex = this.CarrotIndex +1;
            }

            // The guard rejects an index at or above Count, so this indexer stays in range.
            HistoryItem Current = this.HistoryStack[CarrotIndex];
            CarrotIndex++;
            if (CarrotIndex <= -1)
            {                
                Current.CanUndo = false;
            }
            else
            {
                Current.CanUndo = true;
            }

            if ((CarrotIndex) >= HistoryStack.Count)
            {                
                Current.CanRedo = false;
            }            
            else
            {
                Current.CanRedo = true;
            }

            LastActionPerformed = MeltaLor.GlobalEnumerations.HistoryLastAction.RedoAction;
            return Current;
        }
    }


    /// <summary>
    /// localized version of history to keep track of 
    /// </summary>
    public class HistoryItem
    {
        public string _NewValue = string.Empty;
        public string _OldValue = string.Empty;
        public string _ParmID = string.Empty;
        public MeltaLor.GlobalEnumerations.NGScannerParaTypes _CurrentScreenSelection = MeltaLor.GlobalEnumerations.NGScannerParaTypes.Notes_View;
        public bool CanUndo;
        public bool CanRedo;
        public HistoryItem(string NewValue, string OldValue, string ParmID, MeltaLor.GlobalEnumerations.NGScannerParaTypes CurrentScreenSelection )
        {
            this._NewValue = NewValue;
            this._OldValue = OldValue;
            this._ParmID = ParmID;
            this._CurrentScreenSelection = CurrentScreenSelection;
        }

        /// <summary>
        /// Lists show the value from before the change.
        /// </summary>
        public override string ToString()
        {
            return this._OldValue;
        }
    }
}
