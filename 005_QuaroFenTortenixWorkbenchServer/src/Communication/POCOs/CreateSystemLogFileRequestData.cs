/*
 * Request body carrying a target path and header text for a log file.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Communication.POCOs
{
    public class CreateSystemLogFileRequestData
    {
        public string Path { get; set; }

        public string Header { get; set; }
    }
}
