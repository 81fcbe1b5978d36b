/*
 * Holds an app message's type, optional title and text, and whether it disappears automatically,
 * on top of BaseView's members.
 */
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;

namespace WorkbenchServer.Communication.Views
{
    public class AppMessageView : BaseView
    {
        public MessageType MessageType { get; set; }
        public string? Title { get; set; }
        public string? Message { get; set; }
        public bool AutomaticallyDisappears { get; set; }
    }
}
