/*
 * Asynchronous callbacks reporting a staged operation: stage list, begin, progress and end by
 * stage id, errors and completion.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.ProgressTracking;

public interface IProgressTrackingClient
{
    Task Prepare(IEnumerable<Stage> stages);
    Task Error(StageError error);
    Task BeginStage(int stageId);
    Task NotifyProgress(StageProgress progress);
    Task EndStage(int stageId);
    Task Complete();
}
