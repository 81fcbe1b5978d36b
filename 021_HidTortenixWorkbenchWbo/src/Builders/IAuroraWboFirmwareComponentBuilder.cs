/*
 * Fluent interfaces for listing the files of a firmware or configuration component; each call
 * returns the builder for chaining, and TFile is how a file is given, such as a path or a stream.
 */
using Hid.Tortenix.Workbench.Wbo.Data.Aurora;

namespace Hid.Tortenix.Workbench.Wbo.Builders
{
    public interface IAuroraWboFirmwareComponentBuilder<TFile>
    {
        IAuroraWboFirmwareComponentBuilder<TFile> AddCoreFirmware(TFile coreFirmwareData, string version = "");
        IAuroraWboFirmwareComponentBuilder<TFile> AddSeFirmware(TFile seFirmwareData, TFile seAssembliesData, string version = "");
        IAuroraWboFirmwareComponentBuilder<TFile> AddBleFirmware(TFile bleFirmwareData, string version = "");
    }
    public interface IAuroraWboConfigurationComponentBuilder<TFile>
    {
        IAuroraWboConfigurationComponentBuilder<TFile> AddConfigurationItem(TFile fileData, string version = "");
    }
}
