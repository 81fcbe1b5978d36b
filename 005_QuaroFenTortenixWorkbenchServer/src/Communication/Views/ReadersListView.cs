/*
 * Wraps a sequence of reader info views together with an error code and message for the list as a
 * whole.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
    public class ReadersListView: BaseView
    {
        #region Public Properties

        public IEnumerable<ReaderInfoView> ReaderInfoViews { get; set; }

        #endregion
    }
}
