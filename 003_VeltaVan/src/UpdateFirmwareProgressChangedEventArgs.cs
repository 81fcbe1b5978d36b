/*
 * Progress report for a firmware update that adds one firmware-update response to the base
 * percentage and user state. Unlike the other progress args, it has no separate error field, so
 * outcome details come only from the response, such as its status.
 */
namespace VeltaVan
{
    /// <summary>
    /// Provides data for the ProgressChanged event.
    /// </summary>
    public class UpdateFirmwareProgressChangedEventArgs : System.ComponentModel.ProgressChangedEventArgs
    {
        #region Private Fields
        private IFirmwareUpdateResponse response;
        #endregion //Private Fields

        #region Constructors
        public UpdateFirmwareProgressChangedEventArgs(int progressPercentage, object userState, IFirmwareUpdateResponse response)
            : base(progressPercentage, userState)
        {
            this.response = response;
        }
        #endregion //Constructors

        #region Public Properties
        public IFirmwareUpdateResponse Response { get { return response; } }
        #endregion //Public Properties
    }
}
