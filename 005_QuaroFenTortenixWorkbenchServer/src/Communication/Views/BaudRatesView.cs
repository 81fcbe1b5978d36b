/*
 * Four separate flags, one per rate, so any mix of 106, 212, 424 and 848 can be set.
 */
using System.Text.Json;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
    public class BaudRatesView
    {
        public bool Rate106 { get; set; }
        public bool Rate212 { get; set; }
        public bool Rate424 { get; set; }
        public bool Rate848 { get; set; }
    }
}
