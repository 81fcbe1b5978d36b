/*
 * Progress for a stage Id; the nullable Progress may be absent.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Communication.ProgressTracking
{
    public struct StageProgress
    {
        public int Id { get; set; }
        public int? Progress { get; set; }
    }
}
