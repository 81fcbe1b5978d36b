using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update
{
    /// <summary>
    /// Receives the progress an update manager reports while it runs.
    /// </summary>
    internal interface IActionProgress
    {
        void ReportPhaseStarted(UpdatePhase phase);
        void ReportTotalProgress(PercentageProgress<long> progress);
        void ReportPhaseProgress(UpdatePhase phase, PercentageProgress<long> progress);
    }
}
