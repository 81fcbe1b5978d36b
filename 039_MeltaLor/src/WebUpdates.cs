/*
 * Holds the state of one web update pass: flags for downloading, installing, cancellation and
 * validity, the file type in progress, and lists of application updates, language packs and new,
 * updated or corrupted scanner plug-ins.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    public class WebUpdates
    {
        /// <summary>
        /// Starts with every flag false and the current type set to language pack, while the
        /// version string stays null.
        /// </summary>
        public WebUpdates()
        {
            this.IsDownloading = false;
            this.IsInstalling = false;
            this.InstallCanceled = false;
            this.IsValid = false;
            this.CurrentType = GlobalEnumerations.WebUpdateFileTypes.LANGUAGE_PACK;
        }

        public string ApplicationUpdateVersion { get; set; }

        public GlobalEnumerations.WebUpdateFileTypes CurrentType { get; set; }

        public bool IsDownloading { get; set; }

        public bool IsInstalling { get; set; }

        public bool InstallCanceled { get; set; }

        public bool IsValid { get; set; }

        /// <summary>
        /// Each list is created with its field, so callers can add to it at once, unless a setter
        /// assigns null.
        /// </summary>
        private List<ApplicationUpdate> _ApplicationUpdates = new List<ApplicationUpdate>();
        public List<ApplicationUpdate> ApplicationUpdates { get => this._ApplicationUpdates; set => this._ApplicationUpdates = value; }

        private List<ScannerPlugInVersion> _NewPlugins = new List<ScannerPlugInVersion>();
        public List<ScannerPlugInVersion> NewPlugins { get => this._NewPlugins; set => this._NewPlugins = value; }

        private List<ScannerPlugInVersion> _PluginUpdates = new List<ScannerPlugInVersion>();
        /// <summary>
        /// Backs CorruptedPlugins.
        /// </summary>
        private List<ScannerPlugInVersion> _CorrupedPlugins = new List<ScannerPlugInVersion>();

        public List<ScannerPlugInVersion> CorruptedPlugins { get => this._CorrupedPlugins; set => this._CorrupedPlugins = value; }


        public List<ScannerPlugInVersion> PluginUpdates { get => this._PluginUpdates; set => this._PluginUpdates = value; }

        /// <summary>
        /// Language packs share the ApplicationUpdate type with application updates.
        /// </summary>
        private List<ApplicationUpdate> _LanguagePacks = new List<ApplicationUpdate>();
        public List<ApplicationUpdate> LanguagePacks { get => this._LanguagePacks; set => this._LanguagePacks = value; }
    }
}
