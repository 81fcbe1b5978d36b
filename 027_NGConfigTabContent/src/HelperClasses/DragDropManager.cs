namespace NGConfigTabContent
{
    /// <summary>
    /// Drag and drop between the input and output lists of the parsing screens. ShowNoInputDrag
    /// tells the screens that a drag started from an input list (given by its hash code) whose
    /// fields cannot be added now; each screen shows its message when the list is one of its own.
    /// </summary>
    public static class DragDropManager
    {
        public delegate void ShowNoInputDragDelegate(int HashCode);

        public static event ShowNoInputDragDelegate ShowNoInputDrag;
    }
}
