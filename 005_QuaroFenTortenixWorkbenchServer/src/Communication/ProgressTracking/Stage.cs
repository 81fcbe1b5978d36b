/*
 * One progress stage: its type, numeric id and free-text details.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Communication.ProgressTracking
{
    public struct Stage
    {
        public StageType Type { get; set; }
        public int Id { get; set; }
        public string Details { get; set; }
    }
}
