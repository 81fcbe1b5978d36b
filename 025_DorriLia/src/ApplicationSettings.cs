/*
 * Detects and adds the check-for-update element of the user settings, which ApplicationResource
 * calls while loading the configuration; both methods log their failures instead of throwing.
 */
#region "NameSpaces"
using System;

using System.Xml;
using NGVendor;
using BelveDex;
using System.Windows.Controls;
using MeltaLor;
using NLog.Config;
using NGSynapseCodec;
using NLog;
using AppRes = DorriLia.Properties.DorriLiaRes;

#endregion

namespace DorriLia
{
    public class ApplicationSettings
    {
        public static readonly Logger logger = LogManager.GetCurrentClassLogger();
        public ApplicationSettings()
        {
            
        }
        /// <summary>
        /// Returns false only when the settings element has no child named by
        /// AppSettingsCheckForUpdateTag. An exception, such as one from a null Settings, is logged
        /// and treated as if the element were present, so no block is added.
        /// </summary>
        public bool IsCheckForUpdateSettingsAvailable(XmlElement Settings)
        {
            try
            {
                if (Settings[AppRes.AppSettingsCheckForUpdateTag] == null)
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                logger.Error(GetFunctionName(GetType().Name, AppRes.IsCheckForUpdateSettingsAvailable) + AppRes.Exception + AppRes.Colon + Ex.Message);
            }
            return true;
        }
        /// <summary>
        /// Appends a check-for-update element to the document's settings element and returns the
        /// same document, changed in place. The element has installation and last-update children,
        /// each holding the NoneText resource. On failure the document is returned without the
        /// element, because it is appended only after all its parts are built.
        /// </summary>
        public XmlDocument CreateCheckForUpdateSettings(XmlDocument AppConfig)
        {
            try
            {
                XmlElement checkForUpdateTag = AppConfig.CreateElement(AppRes.AppSettingsCheckForUpdateTag);
                XmlElement installationTypeTag = AppConfig.CreateElement(AppRes.InstallationSubTag);
                XmlText installationTypeText = AppConfig.CreateTextNode(AppRes.NoneText);
                installationTypeTag.AppendChild(installationTypeText);

                XmlElement lastUpdateDateTag = AppConfig.CreateElement(AppRes.LastUpdateSubTag);
                XmlText lastUpdateDateText = AppConfig.CreateTextNode(AppRes.NoneText);
                lastUpdateDateTag.AppendChild(lastUpdateDateText);

                checkForUpdateTag.AppendChild(installationTypeTag);
                checkForUpdateTag.AppendChild(lastUpdateDateTag);
                AppConfig.DocumentElement["settings"].AppendChild(checkForUpdateTag);

                logger.Info(GetFunctionName(GetType().Name, AppRes.CreateCheckForUpdateSettings) + AppRes.CheckForUpdateSettingSuccessfulCreated);
            }
            catch (Exception Ex)
            {
                logger.Error(GetFunctionName(GetType().Name, AppRes.CreateCheckForUpdateSettings) + AppRes.Exception + AppRes.Colon + Ex.Message);
            }
            return AppConfig;
        }
        public string GetFunctionName(string className, string FuncName) { return "[" + className + "." + FuncName + "] "; }
    }
}
