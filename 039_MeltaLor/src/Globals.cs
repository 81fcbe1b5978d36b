/*
 * Holds global parser settings and shared format option lists as plain data objects.
 * UDIGlobalSettings groups the session timeout list, prioritization time, field format, hyperlink,
 * discard-barcode and GS1 Digital Link settings, while UDICommonFormats carries the selectable
 * format lists together with their default entries. Every class except
 * UDIGS1DigitalLinkGlobalSettings exposes get-only properties that can only be assigned in its
 * constructor, so values are fixed once the object is built. Collections are stored by reference,
 * so later changes to a list passed in stay visible through the property.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace MeltaLor
{
    /// <summary>
    /// Top-level container for the global settings; it only stores the references handed to its
    /// constructor and holds no logic of its own.
    /// </summary>
    public class UDIGlobalSettings
    {
        public List<UDISessionTimeout> SessionTimeOut { get; }
        public UDIPrioritizationTime PrioritizationTime { get; }
        public UDIFieldFormat FieldFormat { get; }
        public UDIHyperLinkSettings HyperLinkSetting { get; }
        public UDIDiscardBarcodes DiscardBarcodes { get; }
        public UDIDiscardBarcodes DiscardBarcodesGs1DigitalLink { get; }
        public UDIGS1DigitalLinkGlobalSettings DigitalLinkSettings { get; }


        /// <summary>
        /// Stores each argument as given, without copying or null checks; the hyperLinkSelection
        /// argument becomes HyperLinkSetting, so callers must keep the positional order in mind.
        /// </summary>
        public UDIGlobalSettings(
            List<UDISessionTimeout> sessionTimeout,
            UDIPrioritizationTime prioritizationTime,
            UDIFieldFormat fieldFormat,
            UDIHyperLinkSettings hyperLinkSelection,
            UDIDiscardBarcodes discardBarcodes,
            UDIGS1DigitalLinkGlobalSettings digitalLinkSettings)
        {
            SessionTimeOut = sessionTimeout;
            PrioritizationTime = prioritizationTime;
            FieldFormat = fieldFormat;
            HyperLinkSetting = hyperLinkSelection;
            DiscardBarcodes = discardBarcodes;
            DigitalLinkSettings = digitalLinkSettings;
        }
    }

    /// <summary>
    /// Bundles the option lists a user can pick from for each kind of format, each paired with a
    /// single default entry, except dates, which have a list of defaults.
    /// </summary>
    public class UDICommonFormats
    {
        /// <summary>
        /// ObservableCollection raises change notifications when items are added or removed, so
        /// anything bound to these lists sees such edits even though the property itself cannot be
        /// reassigned.
        /// </summary>
        public ObservableCollection<UDIParsingField> FieldSeperators { get; }
        public ObservableCollection<UDIParsingField> DateFormats { get; }
        public ObservableCollection<UDIParsingField> DateSeperators { get; }
        public ObservableCollection<UDIParsingField> GRAIFormats { get; }
        public ObservableCollection<UDIParsingField> LabelParsingSendAllDelimiterFormats { get; }
        public ObservableCollection<UDIParsingField> GS1DLSendAllDelimiterFormats { get; }

        public ObservableCollection<UDIParsingField> GRAISeperators { get; }
        public ObservableCollection<UDIParsingField> DelimiterFormats { get; }
        public ObservableCollection<UDIParsingField> MeasureFormats { get; }
        public ObservableCollection<UDIParsingField> CurrencyFormats { get; }
        /// <summary>
        /// A plain List rather than an ObservableCollection, so adding or removing items here
        /// raises no change notification.
        /// </summary>
        public List<UDIParsingField> DefaultDateFormats { get; }
        public UDIParsingField DefaultDateSeparatorFormat { get; }
        public UDIParsingField DefaultCurrenytFormat { get; }
        public UDIParsingField DefaultGRAIFormat { get; }
        public UDIParsingField DefaultDelimiterFormat { get; }
        public UDIParsingField DefaultGRAISeparatorFormat { get; }
        public UDIParsingField DefaultLabelParsingSendAllDelimiter { get; }
        public UDIParsingField DefaultGS1DLSendAllDelimiter { get; }
        public UDIParsingField DefaultTimeFormat { get; }
        public UDIParsingField DefaultMeasureFormat { get; }

        /// <summary>
        /// The parameter order does not follow the property order: the two send-all delimiter lists
        /// and their defaults come last, after defaultMeasureFormat. Swapping two arguments of the
        /// same type still compiles, so positional callers must match this order exactly.
        /// </summary>
        public UDICommonFormats(
            ObservableCollection<UDIParsingField> fieldSeperators,
            ObservableCollection<UDIParsingField> dateFormats,
            ObservableCollection<UDIParsingField> dateSeperators,
            ObservableCollection<UDIParsingField> graiFormats,
            ObservableCollection<UDIParsingField> graiSeperators,
            ObservableCollection<UDIParsingField> delimiterFormats,
            ObservableCollection<UDIParsingField> measureFormats,
            ObservableCollection<UDIParsingField> currencyFormats,
            List<UDIParsingField> defaultDateFormats,
            UDIParsingField defaultDateSeparatorFormat,
            UDIParsingField defaultGraiFormat,
            UDIParsingField defaultGRAISeparatorFormat,
            UDIParsingField defaultDelimiterFormat,
            UDIParsingField defaultCurrenytFormat,
            UDIParsingField defaultTimeFormat,
            UDIParsingField defaultMeasureFormat,
            ObservableCollection<UDIParsingField> labelParsingsendAllDelimiterFormats,
            ObservableCollection<UDIParsingField> gs1DLsendAllDelimiterFormats,
            UDIParsingField defaultLabelParsingSendAllDelimiter,
            UDIParsingField defaultGS1DLSendAllDelimiter
            )
        {
            // Straight reference assignments; a null argument is stored as null.
            FieldSeperators = fieldSeperators;
            DateFormats = dateFormats;
            DateSeperators = dateSeperators;
            GRAIFormats = graiFormats;
            GRAISeperators = graiSeperators;
            DelimiterFormats = delimiterFormats;
            MeasureFormats = measureFormats;
            CurrencyFormats = currencyFormats;
            LabelParsingSendAllDelimiterFormats = labelParsingsendAllDelimiterFormats;
            GS1DLSendAllDelimiterFormats = gs1DLsendAllDelimiterFormats;
            DefaultDateFormats = defaultDateFormats;
            DefaultDateSeparatorFormat = defaultDateSeparatorFormat;
            DefaultGRAIFormat = defaultGraiFormat;
            DefaultGRAISeparatorFormat = defaultGRAISeparatorFormat;
            DefaultDelimiterFormat = defaultDelimiterFormat;
            DefaultCurrenytFormat = defaultCurrenytFormat;
            DefaultTimeFormat = defaultTimeFormat;
            DefaultMeasureFormat = defaultMeasureFormat;
            DefaultLabelParsingSendAllDelimiter = defaultLabelParsingSendAllDelimiter;
            DefaultGS1DLSendAllDelimiter = defaultGS1DLSendAllDelimiter;
        }
    }

    /// <summary>
    /// Default value and display texts for the hyperlink transmission option.
    /// </summary>
    public class UDIHyperLinkSettings
    {
        public bool TransmitHyperlinkDefaultValue { get; }
        /// <summary>
        /// The empty-string initializer runs before the constructor body, which then overwrites it,
        /// so a null argument replaces the empty default with null.
        /// </summary>
        public string TransmitHyperlinkContentHeading { get; } = string.Empty;
        public string TransmitHyperlinkContentDescription { get; } = string.Empty;

        public UDIHyperLinkSettings(bool transmitHyperlinkDefValue, string transmitHyperlinkHeader, string transmitHyperlinkDesc)
        {
            TransmitHyperlinkDefaultValue = transmitHyperlinkDefValue;
            TransmitHyperlinkContentHeading = transmitHyperlinkHeader;
            TransmitHyperlinkContentDescription = transmitHyperlinkDesc;
        }
    }

    /// <summary>
    /// Default values and display texts for the field format options: AI parentheses, AI field
    /// numbers and the decimal point. The parenthesis and field number flags each carry a separate
    /// default for GS1 Digital Link.
    /// </summary>
    public class UDIFieldFormat
    {
        public bool AIParenthesisDefaultValue { get; }
        public bool AIParenthesisDefaultValueForGS1DL { get; }
        public string AIParenthesisContentHeading { get; } = string.Empty;
        public string AIParenthesisContentDescription { get; } = string.Empty;
        public bool AIFieldNumberDefaultValue { get; }
        public bool AIFieldNumberDefaultValueForGS1DL { get; }
        public string AIFieldNumberContentHeading { get; } = string.Empty;
        public string AIFieldNumberContentDescription { get; } = string.Empty;
        /// <summary>
        /// Stored as an int rather than a flag; the matching choices are kept in
        /// DecimalPointContentOptions.
        /// </summary>
        public int DecimalPointDefaultValue { get; }
        public string DecimalPointContentHeading { get; } = string.Empty;
        public string DecimalPointContentDescription { get; } = string.Empty;
        public List<UDIOtherSettingsOption> DecimalPointContentOptions { get; }


        /// <summary>
        /// The two GS1 Digital Link defaults are the last two parameters, not next to their non-GS1
        /// counterparts, so an argument swap between the bool parameters compiles unnoticed.
        /// </summary>
        public UDIFieldFormat(bool parenthesisDefValue, string parenthesisHeader, string parenthesisDesc,
            bool fieldNumberDefValue, string fieldNumberHeader, string fieldNumberDesc,
            int decPointDefValue, string decPointHeader, string decPointDesc, List<UDIOtherSettingsOption> decimalPtOptions,
            bool parenthesisDefValueForGS1DL, bool fieldNumberDefValueForGS1DL)
        {
            AIParenthesisDefaultValue = parenthesisDefValue;
            AIParenthesisContentHeading = parenthesisHeader;
            AIParenthesisContentDescription = parenthesisDesc;
            AIFieldNumberDefaultValue = fieldNumberDefValue;
            AIFieldNumberContentHeading = fieldNumberHeader;
            AIFieldNumberContentDescription = fieldNumberDesc;
            DecimalPointDefaultValue = decPointDefValue;
            DecimalPointContentHeading = decPointHeader;
            DecimalPointContentDescription = decPointDesc;
            DecimalPointContentOptions = decimalPtOptions;
            AIParenthesisDefaultValueForGS1DL = parenthesisDefValueForGS1DL;
            AIFieldNumberDefaultValueForGS1DL = fieldNumberDefValueForGS1DL;
        }
    }

    /// <summary>
    /// Default values, display texts and selectable options for the discard-barcodes setting, with
    /// a separate default for GS1 Digital Link.
    /// </summary>
    public class UDIDiscardBarcodes
    {
        public int DiscardBarcodesDefaultValue { get; }
        public int DiscardBarcodesGs1DigiLinkDefaultValue { get; }
        public string DiscardBarcodesContentHeading { get; } = string.Empty;
        public string DiscardBarcodesContentDescription { get; } = string.Empty;
        public List<UDIOtherSettingsOption> DiscardBarcodesOptions { get; }

        /// <summary>
        /// The GS1 Digital Link default is the last parameter, after the options list, while the
        /// ordinary default comes first.
        /// </summary>
        public UDIDiscardBarcodes(int discardBarcodeslinkDefValue, string discardBarcodesHeader, string discardBarcodesDesc, List<UDIOtherSettingsOption> discardBCodesOptions, int discardBarcodesGs1DigiLinklinkDefValue)
        {
            DiscardBarcodesDefaultValue = discardBarcodeslinkDefValue;
            DiscardBarcodesContentHeading = discardBarcodesHeader;
            DiscardBarcodesContentDescription = discardBarcodesDesc;
            DiscardBarcodesOptions = discardBCodesOptions;
            DiscardBarcodesGs1DigiLinkDefaultValue = discardBarcodesGs1DigiLinklinkDefValue;
        }
    }

    /// <summary>
    /// Unlike the other settings classes, its properties have public setters and it has a
    /// parameterless constructor, so it can be built empty and filled in afterwards.
    /// </summary>
    public class UDIGS1DigitalLinkGlobalSettings
    {
        /// <summary>
        /// Starts as an empty list rather than null, so an instance from the parameterless
        /// constructor can be enumerated right away.
        /// </summary>
        public List<string> DigitalLinkModes { get; set; } = new List<string>();
        public string DigitalLinkModesHeading { get; set; } = string.Empty;
        public string DigitalLinkModesHelpText { get; set; } = string.Empty;

        /// <summary>
        /// Leaves the initializer values in place: an empty mode list and empty heading and help
        /// texts.
        /// </summary>
        public UDIGS1DigitalLinkGlobalSettings()
        {

        }

        /// <summary>
        /// Replaces the initialized empty list and strings with the given arguments; a null
        /// argument is stored as null.
        /// </summary>
        public UDIGS1DigitalLinkGlobalSettings(List<string> digitalLinkModes, string digitalLinkModesHeading, string digitalLinkModesText)
        {
            DigitalLinkModes = digitalLinkModes;
            DigitalLinkModesHeading = digitalLinkModesHeading;
            DigitalLinkModesHelpText = digitalLinkModesText;
        }
    }
}
