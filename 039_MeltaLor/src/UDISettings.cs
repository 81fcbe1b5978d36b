using System.Collections.Generic;

namespace MeltaLor
{
    /// <summary>
    /// One choice of an "other settings" option group (decimal point, discard barcodes).
    /// </summary>
    public class UDIOtherSettingsOption
    {
        public string Name { get; set; }
        public int Value { get; set; }
        /// <summary>
        /// The radio button group the option is shown in.
        /// </summary>
        public string GroupName { get; set; }
        public bool IsSelected { get; set; }
        public bool IsEnabled { get; set; } = true;

        public UDIOtherSettingsOption(string name, int value, string groupName, bool isSelected)
        {
            Name = name;
            Value = value;
            GroupName = groupName;
            IsSelected = isSelected;
        }

        public UDIOtherSettingsOption Clone()
        {
            return (UDIOtherSettingsOption)MemberwiseClone();
        }
    }

    /// <summary>
    /// Session timeout of one parsing standard (or the default one), with the steps it moves in.
    /// </summary>
    public class UDISessionTimeout
    {
        /// <summary>
        /// Index of the standard this timeout belongs to.
        /// </summary>
        public int StandardIndex { get; }
        /// <summary>
        /// Used for standards that have no timeout of their own.
        /// </summary>
        public bool IsDefaultOption { get; }
        public double DefaultValue { get; }
        public List<UDISessionTimeRange> IncrementRanges { get; }
        public string ContentHeading { get; }
        public string ContentDescription { get; }
        /// <summary>
        /// Limits and step of the timeout spinner, copied from the scanner's own parameter
        /// definition where it has one (GS1 Digital Link).
        /// </summary>
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public double Increment { get; set; }

        public UDISessionTimeout(int standardIndex, bool isDefaultOption, double defaultValue, List<UDISessionTimeRange> incrementRanges, string contentHeading, string contentDescription)
        {
            StandardIndex = standardIndex;
            IsDefaultOption = isDefaultOption;
            DefaultValue = defaultValue;
            IncrementRanges = incrementRanges;
            ContentHeading = contentHeading;
            ContentDescription = contentDescription;
        }
    }

    /// <summary>
    /// Between RangeMin and RangeMax the session timeout moves in steps of RangeIncrement.
    /// </summary>
    public class UDISessionTimeRange
    {
        public double RangeMin { get; }
        public double RangeMax { get; }
        public double RangeIncrement { get; }

        public UDISessionTimeRange(double rangeMin, double rangeMax, double rangeIncrement)
        {
            RangeMin = rangeMin;
            RangeMax = rangeMax;
            RangeIncrement = rangeIncrement;
        }
    }

    public class UDIPrioritizationTime
    {
        public double DefaultValue { get; }
        public string ContentHeading { get; }
        public string ContentDescription { get; }

        public UDIPrioritizationTime(double defaultValue, string contentHeading, string contentDescription)
        {
            DefaultValue = defaultValue;
            ContentHeading = contentHeading;
            ContentDescription = contentDescription;
        }
    }

    /// <summary>
    /// Versions of the UDI definitions: the codec, and the FlexiScript language and building
    /// blocks its scripts are built with.
    /// </summary>
    public class UDIVersion
    {
        public string Version { get; }
        public string FlexiScriptVersion { get; }
        public string BuildBlocksVersion { get; }

        public UDIVersion(string version, string flexiScriptVersion, string buildBlocksVersion)
        {
            Version = version;
            FlexiScriptVersion = flexiScriptVersion;
            BuildBlocksVersion = buildBlocksVersion;
        }
    }

    /// <summary>
    /// The pause a pad field inserts between parsed fields.
    /// </summary>
    public class UDIPauseSeperator
    {
        public int CurrentValue { get; set; }
    }
}
