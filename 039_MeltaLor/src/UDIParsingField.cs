using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace MeltaLor
{
    /// <summary>
    /// One field of a UDI parsing standard: a data field (an AI such as "01"), a separator, or a
    /// pad/pause field, with the formatting (date format, separator) chosen for it.
    /// </summary>
    public class UDIParsingField : INotifyPropertyChanged
    {
        private int index;
        private bool isFieldEnabled = true;
        private bool isOutputFieldEnabled = true;
        private bool isDragOverGTIN;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <param name="fieldType">Name of a <see cref="GlobalEnumerations.UDIFieldType"/> member, any case; empty for a plain field.</param>
        /// <param name="deviceIdentifier">Non-empty when the field is a device identifier.</param>
        /// <param name="pauseInterval">Pause of a pad field; empty for none.</param>
        public UDIParsingField(string fieldName, string fieldValue, string fieldFsValue, string fieldGroup,
            GlobalEnumerations.UDIFieldCategories fieldCategory, string subGroup, List<string> srcFormat,
            UDIParsingField seperator, UDIParsingField fieldModifier, string fieldType, string deviceIdentifier,
            string pauseInterval, string description, bool isEnabled, string toolTip)
        {
            FieldName = fieldName;
            FieldValue = fieldValue;
            FieldFsValue = fieldFsValue;
            FieldGroup = fieldGroup;
            FieldCategory = fieldCategory;
            SubGroup = subGroup ?? string.Empty;
            SrcFormat = srcFormat ?? new List<string>();
            Seperator = seperator;
            FieldModifier = fieldModifier;
            GlobalEnumerations.UDIFieldType type;
            if (Enum.TryParse(fieldType, true, out type))
            {
                FieldType = type;
            }
            VisibilityDeviceIdentifire = string.IsNullOrEmpty(deviceIdentifier) ? Visibility.Collapsed : Visibility.Visible;
            int pause;
            int.TryParse(pauseInterval, out pause);
            PauseSeperator = new UDIPauseSeperator { CurrentValue = pause };
            Description = description;
            IsEnabled = isEnabled;
            ToolTip = toolTip;
        }

        public string FieldName { get; set; }
        /// <summary>
        /// The field's code: an AI for data fields, a hex byte list for separators.
        /// </summary>
        public string FieldValue { get; set; }
        public string FieldFsValue { get; set; }
        /// <summary>
        /// Attribute id of the standard the field belongs to.
        /// </summary>
        public string FieldGroup { get; set; }
        public GlobalEnumerations.UDIFieldCategories FieldCategory { get; set; }
        public GlobalEnumerations.UDIFieldType FieldType { get; set; }
        /// <summary>
        /// Sub groups the field belongs to; fields sharing one cannot both be output.
        /// </summary>
        public string SubGroup { get; set; }
        /// <summary>
        /// Date formats the source data may come in.
        /// </summary>
        public List<string> SrcFormat { get; set; }
        public UDIParsingField Seperator { get; set; }
        /// <summary>
        /// The chosen format (e.g. a date format) of the field.
        /// </summary>
        public UDIParsingField FieldModifier { get; set; }
        public UDIPauseSeperator PauseSeperator { get; set; }
        public Visibility VisibilityDeviceIdentifire { get; set; }
        public string Description { get; set; }
        public string ToolTip { get; set; }
        public bool IsEnabled { get; set; }
        public GlobalEnumerations.FieldAction Action { get; set; }

        /// <summary>
        /// Position of the field in its standard's data set.
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; OnPropertyChanged("Index"); }
        }

        public bool IsFieldEnabled
        {
            get { return isFieldEnabled; }
            set { isFieldEnabled = value; OnPropertyChanged("IsFieldEnabled"); }
        }

        public bool IsOutputFieldEnabled
        {
            get { return isOutputFieldEnabled; }
            set { isOutputFieldEnabled = value; OnPropertyChanged("IsOutputFieldEnabled"); }
        }

        public bool IsDragOverGTIN
        {
            get { return isDragOverGTIN; }
            set { isDragOverGTIN = value; OnPropertyChanged("IsDragOverGTIN"); }
        }

        /// <summary>
        /// A copy with its own settings and pause; the separator, format and source formats are
        /// shared.
        /// </summary>
        public UDIParsingField ShallowCopy()
        {
            UDIParsingField copy = (UDIParsingField)MemberwiseClone();
            copy.PropertyChanged = null;
            copy.PauseSeperator = new UDIPauseSeperator { CurrentValue = PauseSeperator.CurrentValue };
            return copy;
        }

        public override string ToString()
        {
            return FieldName;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
