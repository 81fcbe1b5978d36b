/*
 * Declares the static DialogHelper class; as shown, its variable, method, event and delegate
 * regions hold no members.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using DorriLia;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public static class DialogHelper
    {

        #region Variables
        #endregion
        #region Methods
        #endregion
        #region Events
        #endregion
        #region Delegates
        #endregion
    }
}
