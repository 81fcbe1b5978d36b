/*
 * Error message tied to a progress stage through its Id.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Communication.ProgressTracking
{
    public struct StageError
    {
        public int Id { get; set; }
        public string Message { get; set; }
    }
}
