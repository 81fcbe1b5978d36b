/*
 * Reports web update progress to listeners: the current stage, a percentage within that stage, and
 * an overall percentage derived from both. UpdateProgress is the only member that changes the
 * stage and the stage progress. TotalProgress maps the stage progress into a fixed band of the
 * overall 0–100 scale for each stage. DonwloadedFiles holds one list of file names per file type.
 */
using System;
using System.Collections.Generic;

namespace DorriLia
{
    using MeltaLor;

    public class WebUpdateEventArgs : EventArgs
    {
        GlobalEnumerations.WebUpdateStages _Stage;
        int _TotalProgress;
        int _StageProgress;


        /// <summary>
        /// The constructor adds an empty list for each of the four file types, so callers can
        /// append to those types without checking for the key.
        /// </summary>
        Dictionary<GlobalEnumerations.WebUpdateFileTypes, List<string>> _DownloadedFiles = new Dictionary<GlobalEnumerations.WebUpdateFileTypes, List<string>>();
        #region CTORS
        public WebUpdateEventArgs()
        {
            _Stage = GlobalEnumerations.WebUpdateStages.None;
            _DownloadedFiles.Add(GlobalEnumerations.WebUpdateFileTypes.WebUpdateFileType_LanguagePackUpdate, new List<string>());
            _DownloadedFiles.Add(GlobalEnumerations.WebUpdateFileTypes.WebUpdateFileType_NewPlugin, new List<string>());
            _DownloadedFiles.Add(GlobalEnumerations.WebUpdateFileTypes.WebUpdateFileType_PluginUpdate, new List<string>());
            _DownloadedFiles.Add(GlobalEnumerations.WebUpdateFileTypes.WebUpdateFileType_AppUpdate, new List<string>());

            _TotalProgress = 0;
            _StageProgress = 0;
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Clamps the stage progress to 0..100, so 150 becomes 100 and -5 becomes 0. This keeps
        /// TotalProgress inside the stage's band. The stage itself is stored as given.
        /// </summary>
        public void UpdateProgress(GlobalEnumerations.WebUpdateStages Stage, int StageProgress)
        {
            _Stage = Stage;
            if (StageProgress < 0)
            {
                _StageProgress = 0;
            }
            else if (StageProgress > 100)
            {
                _StageProgress = 100;
            }
            else
            {
                _StageProgress = StageProgress;
            }
        }

        #endregion

        #region PROPERTIES
        public GlobalEnumerations.WebUpdateStages Stage
        {
            get { return _Stage; }
        }

        public int StageProgress
        {
            get { return _StageProgress; }
        }

        public int TotalProgress
        {
            // The getter stores its result in _TotalProgress. The bands are: plug-in list 0–5,
            // plug-in update list 5–10, agreement 10–20, plug-ins 20–30, plug-in updates 30–35,
            // language pack list 35–75, language packs 75–95, and language pack updates 95–100.
            get
            {
                switch (_Stage)
                {
                    case GlobalEnumerations.WebUpdateStages.None:
                        _TotalProgress = 0;
                        break;
                    case GlobalEnumerations.WebUpdateStages.GettingPluginList:
                        // Integer division truncates, so a stage progress of 59 gives 59/20 = 2.
                        _TotalProgress = _StageProgress / Convert.ToInt32(20);
                        break;
                    case GlobalEnumerations.WebUpdateStages.GettingPluginUpdateList:
                        _TotalProgress = 5 + (_StageProgress / Convert.ToInt32(20));
                        break;
                    case GlobalEnumerations.WebUpdateStages.GettingPluginAgreement:
                        _TotalProgress = 10 + (_StageProgress / Convert.ToInt32(10));
                        break;
                    case GlobalEnumerations.WebUpdateStages.GettingPlugins:
                        _TotalProgress = 20 + (_StageProgress / Convert.ToInt32(10));
                        break;
                    case GlobalEnumerations.WebUpdateStages.GettingPluginUpdates:
                        _TotalProgress = 30 + (_StageProgress / Convert.ToInt32(20));
                        break;
                    case GlobalEnumerations.WebUpdateStages.GettingLanguagePackList:
                        // The division is done in double and then cast, which truncates. A stage
                        // progress of 99 gives 39.6, which becomes 39, for a total of 74.
                        _TotalProgress = 35 + (int)(_StageProgress / 2.5);
                        break;
                    case GlobalEnumerations.WebUpdateStages.GettingLanguagePacks:
                        _TotalProgress = 75 + (_StageProgress / Convert.ToInt32(5));
                        break;
                    case GlobalEnumerations.WebUpdateStages.GettingLanguagePackUpdates:
                        _TotalProgress = 95 + (_StageProgress / Convert.ToInt32(20));
                        break;
                    // Complete leaves the last stored total unchanged. That value is 0 if the
                    // getter was never read during an earlier stage.
                    case GlobalEnumerations.WebUpdateStages.Complete:
                        break;
                    default:
                        _TotalProgress = 0;
                        break;
                }
               
                return _TotalProgress;
            }
        }

        /// <summary>
        /// Returns the live dictionary, so additions made through it are seen by every holder of
        /// this instance.
        /// </summary>
        public Dictionary<GlobalEnumerations.WebUpdateFileTypes, List<string>> DonwloadedFiles
        {
            get { return _DownloadedFiles; }
        }
        #endregion
    }
}
