/*
 * Holds the visibility of several buttons and the enabled state of two more as bindable view
 * state, raising PropertyChanged from every setter so WPF bindings refresh. Each property is a
 * backing field plus a setter that stores the value and then calls NotifyPropertyChanges with the
 * property's own name. Those name strings must match the property names exactly, or bound controls
 * will not update. A fresh instance shows none of these buttons but leaves Cancel and DSL enabled.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace ZalvoFen
{
    public class ButtonState : INotifyPropertyChanged
    {
        /// <summary>
        /// Every Visibility field starts Collapsed, so each button stays hidden until a caller sets
        /// its property to Visible.
        /// </summary>
        private Visibility _ActivityReportVisibility = Visibility.Collapsed;
        private Visibility _LoadMore = Visibility.Collapsed;
        private Visibility _Retry = Visibility.Collapsed;
        private Visibility _RetryRS232 = Visibility.Collapsed;
        private Visibility _RS232Continue = Visibility.Collapsed;
        private Visibility _RS232Activity = Visibility.Collapsed;
        private Visibility _RS232LoadAnother = Visibility.Collapsed;
        private Visibility _FirmwareUpdateAnother = Visibility.Collapsed;
        /// <summary>
        /// Both flags start true, the reverse of the Visibility fields, so these controls are
        /// usable from the start.
        /// </summary>
        private bool _IsCancelEnabled = true;
        private bool _IsDSLEnabled = true;

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so callers can also raise a change for any name they pass. When nothing has
        /// subscribed, PropertyChanged is null and no event is raised.
        /// </summary>
        public void NotifyPropertyChanges(String PropertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        #endregion


        public Visibility ActivityReportVisibility
        {
            get
            {
                return _ActivityReportVisibility;
            }
            // The setters do not compare old and new values, so assigning the same value still
            // raises the notification and makes bound controls re-read it.
            set
            {
                _ActivityReportVisibility = value;
                NotifyPropertyChanges("ActivityReportVisibility");
            }
        }

        public Visibility LoadMore
        {
            get
            {
                return _LoadMore;
            }
            set
            {
                _LoadMore = value;
                NotifyPropertyChanges("LoadMore");
            }
        }

        public Visibility Retry
        {
            get
            {
                return _Retry;
            }
            set
            {
                _Retry = value;
                NotifyPropertyChanges("Retry");
            }
        }

        public Visibility RetryRS232
        {
            get
            {
                return _RetryRS232;
            }
            set
            {
                _RetryRS232 = value;
                NotifyPropertyChanges("RetryRS232");
            }
        }


        public Visibility RS232Continue
        {
            get
            {
                return _RS232Continue;
            }
            set
            {
                _RS232Continue = value;
                NotifyPropertyChanges("RS232Continue");
            }
        }


        public Visibility RS232Activity
        {
            get
            {
                return _RS232Activity;
            }
            set
            {
                _RS232Activity = value;
                NotifyPropertyChanges("RS232Activity");
            }
        }


        public Visibility RS232LoadAnother
        {
            get
            {
                return _RS232LoadAnother;
            }
            set
            {
                _RS232LoadAnother = value;
                NotifyPropertyChanges("RS232LoadAnother");
            }
        }


        public Visibility FirmwareUpdateAnother
        {
            get
            {
                return _FirmwareUpdateAnother;
            }
            set
            {
                _FirmwareUpdateAnother = value;
                NotifyPropertyChanges("FirmwareUpdateAnother");
            }
        }

        /// <summary>
        /// Follows the same store-then-notify pattern as the Visibility properties, but for a bool,
        /// so it can be bound to a control's enabled state instead of its visibility.
        /// </summary>
        public bool IsCancelEnabled
        {
            get
            {
                return _IsCancelEnabled;
            }
            set
            {
                _IsCancelEnabled = value;
                NotifyPropertyChanges("IsCancelEnabled");
            }
        }

        public bool IsDSLEnabled
        {
            get
            {
                return _IsDSLEnabled;
            }
            set
            {
                _IsDSLEnabled = value;
                NotifyPropertyChanges("IsDSLEnabled");
            }
        }
    }
}
