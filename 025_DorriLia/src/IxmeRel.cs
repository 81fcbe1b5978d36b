/*
 * Gives the application one shared hub for file, web download, web update and install
 * notifications, plus a signal that the registry holds too many scanner entries. The private
 * constructor and GetManager make a single instance, created on first request. Each raiser reads
 * its handler list from that instance and passes this as the sender, so subscribers should attach
 * through GetManager(). The EventArgs classes that follow carry the payloads; most are fixed at
 * construction and exposed through getters only.
 */
using MeltaLor;
using System;
using System.Collections.Generic;

namespace DorriLia
{
    public class IxmeRel
    {

        #region Events

        /// <summary>
        /// Holds the single instance. It stays null until GetManager first runs, and nothing resets
        /// it afterwards.
        /// </summary>
        private static IxmeRel _Events;

        public event EventHandler<FileClickedEventArgs> FileClickedEvent;

        public void FileClickedEventRaiser(FileClickedEventArgs EventArgs)
        {
            // The delegate is copied to a local before the null test, so a handler removed on
            // another thread between the test and the call cannot cause a null invocation. If
            // there are no subscribers, the raise does nothing.
            var handler = GetManager().FileClickedEvent;
            if (handler != null) handler(this, EventArgs);
        }



        public event EventHandler<WebDownloadStatusEventArgs> WebDownloadEvent;

        public void WebDownloadEventRaiser(WebDownloadStatusEventArgs EventArgs)
        {
            var handler = GetManager().WebDownloadEvent;
            if (handler != null) handler(this, EventArgs);
        }

        public event EventHandler<WebDownloadProgressEventArgs> WebDownloadProgressEvent;
        /// <summary>
        /// Raises WebDownloadProgressEvent. It is separate from WebDownloadEvent, which carries
        /// only a state.
        /// </summary>
        public void WebDownloadProgessEventRaiser(WebDownloadProgressEventArgs EventArgs)
        {
            var handler = GetManager().WebDownloadProgressEvent;
            if (handler != null) handler(this, EventArgs);
        }

        public event EventHandler<WebUpdateEventArgs> WebUpdateEvent;

        public event EventHandler<WebUpdateCompleteEventArgs> WebUpdateCompleteEvent;

        /// <summary>
        /// WebUpdateEvent and WebUpdateCompleteEvent keep separate handler lists, so raising one
        /// never raises the other.
        /// </summary>
        public void WebUpdateEventRaiser(WebUpdateEventArgs EventArgs)
        {
            var handler = GetManager().WebUpdateEvent;
            if (handler != null) handler(this, EventArgs);
        }

        public void WebUpdateCompleteEventRaiser(WebUpdateCompleteEventArgs EventArgs)
        {
            var handler = GetManager().WebUpdateCompleteEvent;
            if (handler != null) handler(this, EventArgs);
        }


        /// <summary>
        /// Private, so GetManager is the only way to obtain an instance.
        /// </summary>
        private IxmeRel()
        {
        }

        public static IxmeRel GetManager()
        {
            // Created on the first call; every later call returns the same object.
            if(_Events == null)
            {
                _Events = new IxmeRel();
            }
            return _Events;
        }



        public event EventHandler<CheckForUpdatesCompleteEventArgs> CheckForUpdateCompleteEvent;
        /// <summary>
        /// Follows the same copy-then-test pattern as the other raisers. A handler that throws
        /// propagates the exception to the caller of the raiser.
        /// </summary>
        public void CheckForUpdateCompleteEventRaiser(CheckForUpdatesCompleteEventArgs eventArgs)
        {
            var handler = GetManager().CheckForUpdateCompleteEvent;
            if (handler != null) handler(this, eventArgs);
        }



        public event EventHandler<InstallUpdateEventArgs> InstallUpdateEvent;
        public void InstallUpdateEventRaiser(InstallUpdateEventArgs eventArgs)
        {
            var handler = GetManager().InstallUpdateEvent;
            if (handler != null) handler(this, eventArgs);
        }

        public event EventHandler<InstallUpdatesProgressEventArgs> InstallUpdatesProgressEvent;
        public void InstallUpdatesProgressEventRaiser(InstallUpdatesProgressEventArgs EventArgs)
        {
            var handler = GetManager().InstallUpdatesProgressEvent;
            if (handler != null) handler(this, EventArgs);
        }

        public event EventHandler<EventArgs> TooManyScannerEntriesInRegistryEvent;
        public void TooManyScannerEntriesInRegistryEventRaiser()
        {
            var handler = GetManager().TooManyScannerEntriesInRegistryEvent;
            // This event carries no data, so each raise passes a new empty EventArgs.
            if (handler != null) handler(this, new EventArgs());
        }

        #endregion

    }




    #region Event Classes Args

    /// <summary>
    /// The field initialisers are always replaced by the constructor's arguments, so the
    /// cannot-open code, empty name and Unknown type appear only if the caller passes those values.
    /// A null Filename is stored as null.
    /// </summary>
    public class FileClickedEventArgs : EventArgs
    {
        private GlobalEnumerations.IOReturnCodes _IOCode = GlobalEnumerations.IOReturnCodes.RC_CannotOpenFile;
        private string _Filename = "";
        private GlobalEnumerations.FileTypes _Type = GlobalEnumerations.FileTypes.Unknown;

        public FileClickedEventArgs(String Filename, GlobalEnumerations.FileTypes Type, GlobalEnumerations.IOReturnCodes IOCode)
        {
            _IOCode = IOCode;
            _Filename = Filename;
            _Type = Type;
        }
        public GlobalEnumerations.IOReturnCodes IOCode
        {
            get { return _IOCode; }
        }
        public String Filename
        {
            get { return _Filename; }
        }
        public GlobalEnumerations.FileTypes Type
        {
            get { return _Type; }
        }
    }

    public class WebDownloadStatusEventArgs : EventArgs
    {
        private GlobalEnumerations.WebDownloadStates _State;

        public WebDownloadStatusEventArgs(GlobalEnumerations.WebDownloadStates State)
        {
            _State = State;
        }

        public GlobalEnumerations.WebDownloadStates State
        {
            get{ return _State; }
        }
    }

    public class InstallUpdateEventArgs : EventArgs
    {
        private GlobalEnumerations.InstallStates _State;

        /// <summary>
        /// corruptedPluginList is stored as the same list the caller passed. Unlike the other
        /// members, it has a public setter, so any handler can replace it for the handlers that run
        /// after it.
        /// </summary>
        public InstallUpdateEventArgs(GlobalEnumerations.InstallStates State, GlobalEnumerations.WebUpdateFileTypes InstallType, bool RestartRequired, List<ScannerPlugInVersion> corruptedPluginList)
        {
            _State = State;
            this.InstallType = InstallType;
            this.RestartRequired = RestartRequired;
            this.corruptedPluginList = corruptedPluginList;
        }
        public GlobalEnumerations.WebUpdateFileTypes InstallType { get; private set; }
        public bool RestartRequired { get; private set; }

        public List<ScannerPlugInVersion> corruptedPluginList { get; set; }
        public GlobalEnumerations.InstallStates State
        {
            get { return _State; }
        }
    }

    /// <summary>
    /// The values are stored unchecked: nothing keeps PercentComplete between 0 and 100 or checks
    /// FileItemIndex.
    /// </summary>
    public class InstallUpdatesProgressEventArgs : EventArgs
    {
        public int PercentComplete { get; private set; }
        public int FileItemIndex { get; private set; }
        public string Name { get; private set; }
        public GlobalEnumerations.IOReturnCodes Status { get; private set; }

        public InstallUpdatesProgressEventArgs(int PercentComplete, int FileItemIndex, string Name, GlobalEnumerations.IOReturnCodes Status)
        {
            this.PercentComplete = PercentComplete;
            this.FileItemIndex = FileItemIndex;
            this.Name = Name;
            this.Status = Status;
        }
    }

    public class WebDownloadProgressEventArgs : EventArgs
    {
        public int PercentComplete { get; private set; }
        public int FileItemIndex { get; private set; }
        public double SecondsRemaining { get; private set; }
        public long TotalSize { get; private set; }
        public long DownloadedSize { get; private set; }

        /// <summary>
        /// The constructor takes DownloadedSize before TotalSize, which is the reverse of the
        /// property order. Because both are long, swapping them at a call site still compiles.
        /// </summary>
        public WebDownloadProgressEventArgs(int PercentComplete, int FileItemIndex, double SecondsRemaining, long DownloadedSize, long TotalSize)
        {
            this.PercentComplete = PercentComplete;
            this.FileItemIndex = FileItemIndex;
            this.SecondsRemaining = SecondsRemaining;
            this.DownloadedSize = DownloadedSize;
            this.TotalSize = TotalSize;
        }
    }

    public class WebUpdateCompleteEventArgs : EventArgs
    {
        private GlobalEnumerations.WebUpdateCompleteReturnCodes _Status;

        public WebUpdateCompleteEventArgs(GlobalEnumerations.WebUpdateCompleteReturnCodes Status)
        {
            _Status = Status;
        }

        public GlobalEnumerations.WebUpdateCompleteReturnCodes Status
        {
            get { return _Status; }
        }
    }


    #endregion

}
