/*
 * Holds one named field with a string value, group, description and type code, and can link to a
 * modifier field and a separator field. The type code given to the constructor decides which links
 * are stored and whether the custom link is shown. Assigning Modifier signals the shared global
 * data so that memory totals are recomputed. ShallowCopy makes copies that still share their
 * linked fields and global data.
 */
using System;
using System.Windows;

namespace MeltaLor
{
    public class DLParsingField
    {
        private DLParsingField modifier;
        private DLParsingField seperator;
        private GlobalEnumerations.DLFieldTypes fieldType;
        private Visibility showCustomLink;
        private string modifierType;

        private string name;
        private DLParsingGlobalData globalData;
        private string dlValue;
        private string description;
        private string group;
        private bool isFieldEnabled = true;

        public event EventHandler IsFieldEnabledChanged;

        public DLParsingField(string Name, string Value, string Group, string Description, GlobalEnumerations.DLFieldTypes FieldType, string Type, DLParsingField FieldModifier, DLParsingField DateFieldSep, DLParsingGlobalData GlobalData)
        {
            name = Name;
            globalData = GlobalData;
            dlValue = Value;
            description = Description;
            group = Group;
            fieldType = FieldType;
            modifierType = Type;

            // Type "1" stores both the modifier and the separator, and "2" stores only the
            // modifier. "0", any other string, or null leaves both links null and collapses the
            // custom link.
            switch (Type)
            {
                case "0":
                    showCustomLink = System.Windows.Visibility.Collapsed;
                    break;
                case "1":
                    showCustomLink = System.Windows.Visibility.Visible;
                    // This assigns through the property rather than the field, so the global
                    // memory event is raised during construction whenever global data is present.
                    Modifier = FieldModifier;
                    seperator = DateFieldSep;
                    break;
                case "2":
                    showCustomLink = System.Windows.Visibility.Visible;
                    Modifier = FieldModifier;
                    break;
                default:
                    showCustomLink = System.Windows.Visibility.Collapsed;
                    break;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public DLParsingField Modifier
        {
            get { return modifier; }
            // The event is raised on every assignment, even when the same field is assigned again.
            set 
            { 
                modifier = value;
                if (globalData != null) globalData.MemoryChangedEventRaiser();
            }
        }

        public bool IsFieldEnabled
        {
            get { return isFieldEnabled; }
            set 
            { 
                isFieldEnabled = value;
                if (IsFieldEnabledChanged != null) IsFieldEnabledChanged(this, EventArgs.Empty);
            }
        }

        public DLParsingField Seperator
        {
            get { return seperator; }
            // Unlike Modifier, this setter raises nothing, so changing only the separator does not
            // trigger a memory recalculation.
            set { seperator = value; }
        }
        
        public GlobalEnumerations.DLFieldTypes FieldType
        {
            get { return fieldType; }
        }
        
        public Visibility ShowCustomLink
        {
            get { return showCustomLink; }
        }
        
        public string ModifierType
        {
            get { return modifierType; }
        }
        
        public string Name
        {
            get { return name; }
        }
        
        public string Value
        {
            get { return dlValue; }
        }
        
        public string Description
        {
            get { return description; }
        }
        
        public string Group
        {
            get { return group; }
        }

        /// <summary>
        /// IsFieldEnabledChanged subscribers carry over to the copy, because MemberwiseClone copies
        /// the event's delegate field along with the other fields.
        /// </summary>
        public DLParsingField ShallowCopy()
        {
            return (DLParsingField)this.MemberwiseClone();
        }
    }
}
