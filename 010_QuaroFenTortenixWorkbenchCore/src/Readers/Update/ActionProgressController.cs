/*
 * Runs one action as a Task with progress reporting. SetAction must be called before Start, Wait
 * or Cancel, because those use the Task and token source it stores. The report methods raise the
 * matching events synchronously on whatever thread calls them, usually the running action.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update
{
  /// <summary>
  /// Allows for the start, wait and cancellation of a given actions - with the option of reporting progress while
  /// </summary>
  internal class ActionProgressController : IActionProgressController, IActionProgress
  {
    private Task _actionThread;
    private CancellationTokenSource _cancellationTokenSource;

    /// <inheritdoc /> 
    public event EventHandler<PercentageProgress<long>> TotalProgressChanged;

    ///<inheritdoc/>
    public event EventHandler<UpdatePhase> PhaseStarted;

    ///<inheritdoc/>
    public event EventHandler<PhaseProgress> PhaseProgressChanged;

    /// <inheritdoc/>
    public void SetAction(Action action, CancellationTokenSource cancellationTokenSource)
    {
      // The Task is created unstarted. Its token only keeps it from starting if cancellation comes
      // first, so once running, the action must check the token itself.
      _actionThread = new Task(action, cancellationTokenSource.Token);
      _cancellationTokenSource = cancellationTokenSource;
    }

    /// <inheritdoc/>
    public IActionProgressController Cancel()
    {
      // Only signals the token source passed to SetAction. The action stops only if it observes
      // that token.
      _cancellationTokenSource.Cancel();
      return this;
    }

    /// <inheritdoc/>
    public IActionProgressController Start()
    {
      _actionThread.Start();
      return this;
    }

    /// <inheritdoc/>
    public IActionProgressController Wait()
    {
      // Blocks until the action ends. A failure or pre-start cancellation surfaces as an
      // AggregateException.
      _actionThread.Wait();
      return this;
    }

    /// <inheritdoc/>
    public void ReportPhaseStarted(UpdatePhase phase)
    {
      PhaseStarted?.Invoke(this, phase);
    }

    /// <inheritdoc/>
    public void ReportTotalProgress(PercentageProgress<long> progress)
    {
      TotalProgressChanged?.Invoke(this, progress);
    }

    ///<inheritdoc/>
    public void ReportPhaseProgress(UpdatePhase phase, PercentageProgress<long> progress)
    {
      // Bundles the phase and its progress into one PhaseProgress value for the single event
      // argument.
      PhaseProgressChanged?.Invoke(this, new PhaseProgress { Phase = phase, Progress = progress});
    }
  }

  public struct PhaseProgress
  {
    public UpdatePhase Phase { get; set; }
    public PercentageProgress<long> Progress { get; set; }
  }
}
