namespace QuaroFen.Tortenix.Workbench.Server.Utilities.ExternalTools
{
    /// <summary>
    /// Runs the FeatureReportsSender tool that switches an Apollo keyboard wedge to CCID and turns
    /// its EEM interface on or off.
    /// </summary>
    public interface IFeatureReportsSender
    {
        /// <returns>The tool's exit code; 0 on success.</returns>
        int Execute(string readerSerialNumber, ApolloModeAction operatingMode, EemState eemState);

        void Initialize();
    }

    /// <summary>
    /// Operating mode argument of the tool, passed by name.
    /// </summary>
    public enum ApolloModeAction
    {
        LeaveUntouched,
        SwitchToCcid
    }

    /// <summary>
    /// EEM interface argument of the tool, passed by name.
    /// </summary>
    public enum EemState
    {
        LeaveUntouched,
        Enable,
        Disable
    }
}
