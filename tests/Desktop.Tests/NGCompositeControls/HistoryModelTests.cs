/*
 * Checks HistoryModel's order: undo returns the newest change and then null once none is left, and
 * redo returns the undone change.
 */
using MeltaLor;
using NGCompositeControls;
using Xunit;

namespace Desktop.Tests.NGCompositeControls
{
    public class HistoryModelTests
    {
        [Fact]
        public void NewestChangeIsUndoneFirstAlsoAfterARedo()
        {
            var history = new HistoryModel();
            var first = new HistoryItem("1", "0", "P1", GlobalEnumerations.NGScannerParaTypes.Notes_View);
            history.AddNewHistory(first);

            Assert.Same(first, history.UndoRequest());   // the only change can be undone
            Assert.Null(history.UndoRequest());
            Assert.Same(first, history.RedoRequest());   // and redone
            Assert.Null(history.RedoRequest());

            var second = new HistoryItem("5", "4", "P2", GlobalEnumerations.NGScannerParaTypes.Notes_View);
            // The first change is back on the undo side after its redo, so adding a second change
            // makes undo return the second and then the first.
            history.AddNewHistory(second);               // a new change after a redo

            Assert.Same(second, history.UndoRequest());
            Assert.Same(first, history.UndoRequest());
        }
    }
}
