/*
 * Describes one label field with a name, description, parameter ID, value and an optional modifier
 * field of the same type, and notifies bound views when IsEnabled changes. IsDefault is derived
 * from the modifier: it is true only when a modifier exists and its Value is not "0x00".
 * ShallowCopy clones the field and, recursively, its chain of modifiers.
 */
using System.ComponentModel;

namespace MeltaLor
{
    public class ProgrammableLabelField : INotifyPropertyChanged
    {
        public bool IsDefault { get { return Modifier != null && Modifier.Value != "0x00"; } }
        /// <summary>
        /// Only IsEnabled raises PropertyChanged; the auto-properties change silently.
        /// </summary>
        public bool IsEnabled { get { return enabled; } set { enabled = value; NotifyPropertyChanged("IsEnabled"); } }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ParameterId { get; set; }
        public string Value { get; set; }
        public ProgrammableLabelField Modifier { get; set; }

        private bool enabled;

        public ProgrammableLabelField(string name, string description, string parameterid, string value, ProgrammableLabelField modifier)
        {
            this.Name = name;
            this.Description = description;
            this.ParameterId = parameterid;
            this.Value = value;
            this.Modifier = modifier;
            this.IsEnabled = true;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion

        public ProgrammableLabelField ShallowCopy()
        {
            // MemberwiseClone also copies the PropertyChanged delegate, so the copy notifies the
            // original's subscribers. The modifier is cloned as well, so editing the copy's
            // modifier leaves the original's unchanged.
            var copy = (ProgrammableLabelField)this.MemberwiseClone();
            if (copy.Modifier != null)
                copy.Modifier = copy.Modifier.ShallowCopy();
            return copy;
        }
    }
}
