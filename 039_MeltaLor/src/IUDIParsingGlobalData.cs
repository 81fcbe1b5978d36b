/*
 * Declares read-only access to UDI parsing settings: version, global and GS1 Digital Link
 * settings, standards, common formats, and flags for supported formatting.
 */
using System.Collections.ObjectModel;

namespace MeltaLor
{
    public interface IUDIParsingGlobalData
    {
        UDIVersion UDIVersionInfo { get; }
        UDIGlobalSettings GlobalSettings { get; }
        /// <summary>
        /// Getter-only, yet the ObservableCollection still lets callers add or remove standards and
        /// raises change notifications.
        /// </summary>
        ObservableCollection<UDIStandard> UDIStandards { get; }
        UDIGS1DigitalLinkGlobalSettings DigitalLinkSettings { get; }
        bool IsDateFormattingSupported { get;}
        bool IsDateSeperatorsSupported { get;}
        bool IsGRAIFormattingSupported { get;}
        UDICommonFormats CommonFormats { get; }
    }
}
