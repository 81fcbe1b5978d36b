/*
 * Result payload for a dialog, holding the dialog type, the action taken and an untyped return
 * object; the constructor sets all three and the properties can change them later.
 */
using MeltaLor;

namespace ZalvoFen
{
    public class ZalvoFenRoutedEventSource
    {
        /// <summary>
        /// The None and Unknown defaults are overwritten by the only constructor, so a new object
        /// never shows them.
        /// </summary>
        private MeltaLor.GlobalEnumerations.LoadDialogType _DialogType = GlobalEnumerations.LoadDialogType.None;

        private object _ReturnObject;

        private MeltaLor.GlobalEnumerations.ConfigDialogAction _DialogAction = GlobalEnumerations.ConfigDialogAction.Unknown;

        public ZalvoFenRoutedEventSource(MeltaLor.GlobalEnumerations.LoadDialogType DlgType,MeltaLor.GlobalEnumerations.ConfigDialogAction DlgAction,object ReturnObj)
        {
            _DialogType = DlgType;
            _ReturnObject = ReturnObj;
            _DialogAction = DlgAction;
        }

        public MeltaLor.GlobalEnumerations.LoadDialogType DialogType { get { return _DialogType; } set { _DialogType = value; } }

        public MeltaLor.GlobalEnumerations.ConfigDialogAction DialogAction { get { return _DialogAction; } set { _DialogAction = value; } }

        /// <summary>
        /// Callers must cast this to whatever type the dialog stored; it can be null.
        /// </summary>
        public object ReturnObject { get { return _ReturnObject; } set { _ReturnObject = value; } }
    }

}
