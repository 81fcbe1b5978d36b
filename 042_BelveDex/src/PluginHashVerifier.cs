using System;
using System.Security.Cryptography;
using GarnoBex;

namespace BelveDex
{
    /// <summary>
    /// Class for validating plugin files
    /// </summary>
    static class PluginHashVerifier
    {
        /// <summary>
        /// Validates a plugin file while loading.
        /// </summary>
        static internal bool HashValidateFile(string pathToXmlFile)
        {
            try
            {
                return Validator.CheckValidity(pathToXmlFile);
            }
            catch(Exception ex)
            {
                throw new PluginManagerException(ExceptionType.PLUGIN_FILE_INVALID, PluginManagerResource.PLUGIN_FILE_INVALID, ex);
            }
        }
    }
}
