using System;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update
{
    /// <summary>
    /// A prepared update: start it, wait for it or cancel it, and follow its progress.
    /// </summary>
    public interface IActionProgressController
    {
        event EventHandler<PercentageProgress<long>> TotalProgressChanged;
        event EventHandler<UpdatePhase> PhaseStarted;
        event EventHandler<PhaseProgress> PhaseProgressChanged;

        IActionProgressController Start();
        IActionProgressController Wait();
        IActionProgressController Cancel();
    }
}
