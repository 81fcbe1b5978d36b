/*
 * Carries the outcome of an update check to event handlers: a status code plus lists of
 * application updates, new plug-ins, plug-in updates and language packs. The lists are set only
 * through the constructors and are exposed as the same list references, so handlers share and can
 * change the caller's lists. RestartRequired is worked out from the application updates alone.
 */
using System;
using System.Collections.Generic;

using MeltaLor;

namespace DorriLia
{
    public class CheckForUpdatesCompleteEventArgs : EventArgs
    {
        GlobalEnumerations.CheckForUpdatesReturnCodes _Status;
        /// <summary>
        /// The initializers give empty lists, so the status-only constructor leaves every list
        /// empty. The other constructors replace these with whatever references the caller passes.
        /// </summary>
        List<ApplicationUpdate> _ApplicationUpdates = new List<ApplicationUpdate>();
        List<ScannerPlugInVersion> _NewPlugins = new List<ScannerPlugInVersion>();
        List<ScannerPlugInVersion> _PluginUpdates = new List<ScannerPlugInVersion>();
        List<ApplicationUpdate> _LanguagePacks = new List<ApplicationUpdate>();

        /// <summary>
        /// LanguagePacks is not assigned here and keeps its empty initializer.
        /// </summary>
        public CheckForUpdatesCompleteEventArgs(List<ApplicationUpdate> ApplicationUpdates, List<ScannerPlugInVersion> NewPlugins, List<ScannerPlugInVersion> PluginUpdates, GlobalEnumerations.CheckForUpdatesReturnCodes Status)
        {
            _ApplicationUpdates = ApplicationUpdates;
            _NewPlugins = NewPlugins;
            _PluginUpdates = PluginUpdates;
            _Status = Status;
        }

        public CheckForUpdatesCompleteEventArgs(GlobalEnumerations.CheckForUpdatesReturnCodes Status)
        {
            _Status = Status;
        }

        /// <summary>
        /// Same as the four-list form, but it also stores the caller's language pack list.
        /// </summary>
        public CheckForUpdatesCompleteEventArgs(List<ApplicationUpdate> ApplicationUpdates, List<ScannerPlugInVersion> NewPlugins, List<ScannerPlugInVersion> PluginUpdates, List<ApplicationUpdate> LanguagePacks, GlobalEnumerations.CheckForUpdatesReturnCodes Status)
        {
            _LanguagePacks = LanguagePacks;
            _ApplicationUpdates = ApplicationUpdates;
            _NewPlugins = NewPlugins;
            _PluginUpdates = PluginUpdates;
            _Status = Status;
        }

        public bool RestartRequired
        {
            get
            {
                // Returns true at the first application update with RebootRequired set. Language
                // packs and plug-ins are never consulted, and an empty list gives false.
                foreach (ApplicationUpdate Update in _ApplicationUpdates)
                {
                    if (Update.RebootRequired == true)
                        return true;
                }
                return false;
            }
        }

        public List<ApplicationUpdate> ApplicationUpdates
        {
            get { return _ApplicationUpdates; }
        }

        public List<ScannerPlugInVersion> NewPlugins
        {
            get { return _NewPlugins; }
        }

        public List<ScannerPlugInVersion> PluginUpdates
        {
            get { return _PluginUpdates; }
        }

        public List<ApplicationUpdate> LanguagePacks
        {
            get { return _LanguagePacks; }
        }

        public GlobalEnumerations.CheckForUpdatesReturnCodes Status
        {
            get { return _Status; }
        }      
    }
}
