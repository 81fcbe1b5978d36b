using System;
using System.Linq;
using MeltaLor;
using NGCheckForUpdates;
using GlobalEnumerations = MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    public class CheckForSpecificPlugin
    {
        private void CheckOnlineForRequiredPlugin()
        {

        }

        private CheckForUpdatesData checkForUpdatesDataBINDER;

        /// <summary>
        /// Any failure while setting up or starting the check is swallowed.
        /// checkForUpdatesDataBINDER may then be null, and the methods below would throw.
        /// </summary>
        public void StartCheckForUpdate(string model, string firmware)
        {
            try
            {
                if (!String.IsNullOrEmpty(firmware))
                {
                    //change the first character from D to P will give it to the plugin firmware part
                    //this will be the base number of the plugin to search for -XX. 
                    //so given a X_3127_v1.0-D.EXE the plugin number will be X_3127_v1.0-PXX.EXE
                    firmware = "P" + firmware.Substring(1, firmware.Length - 1);
                }
 
                CheckForUpdatesInfo info = new CheckForUpdatesInfo();
                info.UpdateType = GlobalEnumerations.CheckForUpdatesType.DownloadSpecificPlugin;
                info.PluginVersion = new ScannerPlugInVersion();
                info.Model = model;
                info.Firmware = firmware;
                // The model is also added to the plugin version's model list, so the search is
                // limited to this scanner model.
                info.PluginVersion.Models.Add(model); 
                checkForUpdatesDataBINDER = new CheckForUpdatesData(info);
                checkForUpdatesDataBINDER.CheckUpdates();  

            }
            catch (Exception)
            {}

        }
        /// <summary>
        /// This requires StartCheckForUpdate to have created the update data first. Before that,
        /// the call throws NullReferenceException.
        /// </summary>
        public GlobalEnumerations.CheckForUpdatesScreenState GetCurrentUpdateState()
        {
            return checkForUpdatesDataBINDER.GetScreenState();
        }
        /// <summary>
        /// This has the same precondition as GetCurrentUpdateState.
        /// </summary>
        public void StartDownloadPlugin()
        {
            checkForUpdatesDataBINDER.StartDownload();
        }
    }
}
