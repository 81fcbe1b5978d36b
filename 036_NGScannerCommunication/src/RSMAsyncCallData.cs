using System;
using System.Collections.Generic;
using System.ComponentModel;
using MeltaLor;
using System.Threading;

namespace NGScannerCommunication
{
  /// <summary>
  /// Class to contain data for a pending async RSM
  /// scanner config call.
  /// </summary>
  internal class RSMAsyncCallData
  {
    //fields	
    private object userState;
    /// <summary>
    /// Both notifiers stay null until the caller assigns them.
    /// </summary>
    private AutoResetEvent progressEventNotifier;
    private AutoResetEvent completedEventNotifier;
    private AsyncCompletedEventArgs complEventArg;
    private bool cancelled;
    private Exception error;
    private List<RSMScanner> scanners;
    private string filepath;
    /// <summary>
    /// A FIFO of progress event args, guarded by locking on the list itself. Code that touches the
    /// list directly must take the same lock.
    /// </summary>
    internal List<object> progEventArgList = new List<object>();
    private bool completed;
    /// <summary>
    /// Starts as Default until the call reports a status.
    /// </summary>
    private RSMStatus status = RSMStatus.Default;
    /// <summary>
    /// Exposed for callers that coordinate on this call's state. The methods here lock the list,
    /// not this object.
    /// </summary>
    private object syncObject = new object();
    private bool isPersist = true;

    /// <summary>
    /// Construction
    /// </summary>
    /// <param name="userState"></param>
    internal RSMAsyncCallData(object userState)
    {
      // The user state is the key in RSMAsyncCallDataCollection, so it must be non-null and unique
      // among pending calls.
      this.userState = userState;
    }

    /// <summary>
    /// Method for adding a progress changed event argument to the progEventArgList
    /// which can be retieved later.
    /// </summary>
    /// <remarks>
    /// We can have instances where many notification messages are sent by front end.  
    /// 
    /// In such cases we need to save the number of progress event
    /// args coming to the front end from configuration server so that we
    /// don't have to worry about missing any status. We use a queue of progress event args
    /// for this purpose.
    /// </remarks>
    /// <param name="eventArg">progress event argument</param>
    internal void AddProgEventArg(object eventArg)
    {
      // Uses the same monitor as Clear, Remove and the empty check, so additions never interleave
      // with them.
      lock (progEventArgList)
      {
        progEventArgList.Add(eventArg);
      }
    }

    /// <summary>
    /// To clear event args.
    /// To be used in case of timeout and thereafter
    /// </summary>
    internal void ClearProgEventArgs()
    {
      lock (progEventArgList)
      {
        progEventArgList.Clear();
      }
    }

    /// <summary>
    /// Method to get the progress event argument from the list so that the
    /// worker thread does not keep the front end of missing messages.
    /// All the messages would normally be sent in the order in which they are received.
    /// </summary>
    /// <param name="progEvArg">out, progress event argument</param>
    /// <returns>true if progress event args exists in the queue else false</returns>
    internal bool RemoveFirstProgEventArg(out object progEvArg)
    {
      // Takes from index 0 so args come out in the order they were added.
      bool retVal = false;
      progEvArg = null;

      lock (progEventArgList)
      {
        if (progEventArgList.Count > 0)
        {
          // Reads and removes under one lock, so two consumers cannot receive the same arg.
          progEvArg = progEventArgList[0];
          retVal = true;
          progEventArgList.RemoveAt(0);
        }
      }

      return retVal;
    }

    /// <summary>
    /// The result is a snapshot and may be out of date as soon as the lock is released.
    /// </summary>
    internal bool IsProgEventArgListEmpty()
    {
      bool retVal = false;

      lock (progEventArgList)
      {
        if (progEventArgList.Count == 0)
          retVal = true;
      }

      return retVal;
    }

    /// <summary>
    /// Completed, Status, Error and Cancelled are plain fields with no locking of their own.
    /// </summary>
    internal bool Completed
    {
      get { return this.completed; }
      set { this.completed = value; }

    }
    internal object SyncObject
    {
      get
      {
        return this.syncObject;
      }
    }
    internal RSMStatus Status
    {
      get
      {
        return status;
      }
      set
      {
        status = value;
      }
    }

    internal Exception Error
    {
      get { return error; }
      set { error = value; }
    }

    /// <summary>
    ///Get the progress update's Event notifier.
    /// </summary> 
    internal AutoResetEvent ProgressEventNotifier
    {
      get { return progressEventNotifier; }
      set { progressEventNotifier = value; }
    }

    /// <summary>
    /// Gets the completed Event notifier
    /// </summary>
    /// <value>The completed event notifier.</value>
    internal AutoResetEvent CompletedEventNotifier
    {
      get { return completedEventNotifier; }
      set { completedEventNotifier = value; }
    }

    /// <summary>
    /// Returns user state. Should not be called by the Request Handler or front end.
    /// </summary>
    internal object UserState
    {
      get { return userState; }
    }

    /// <summary>
    ///	Completed event arg.
    /// Should not be called by the Request Handler or front end.
    /// </summary>
    internal AsyncCompletedEventArgs CompletedEventArg
    {
      get { return this.complEventArg; }
      set { this.complEventArg = value; }
    }

    /// <summary>
    ///	 The cancelled.
    /// </summary>
    internal bool Cancelled
    {
      get { return this.cancelled; }
      set { this.cancelled = value; }
    }

    internal bool IsPersist
    {
      get
      {
        return this.isPersist;
      }
      set
      {
        this.isPersist = value;
      }
    }

    public string Filepath
    {
      get { return filepath; }
      set { filepath = value; }
    }

    public List<RSMScanner> Scanners
    {
      get { return scanners; }
      set { scanners = value; }
    }
  }
}
