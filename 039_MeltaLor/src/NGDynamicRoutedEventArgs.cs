using System.Windows;
using System;
using System.Windows.Media.Imaging;

namespace MeltaLor
{
    /// <summary>
    /// This class provides a strong typed ROUTED EVENT to track the state of dynamically created controls.
    /// </summary>
    public class NGDynamicRoutedEventArgs : RoutedEventArgs
    {
        public string UiControlType; //Textbox, Checkboxes etc.
        public string UiControlName = "";
        /// <summary>
        /// -1 marks that no control hash was set; NewValue and PreviousValue hold the values as
        /// strings.
        /// </summary>
        public int ControlHash = -1;
        public string NewValue;
        public string PreviousValue;
        public bool HasDependency;
        /// <summary>
        /// The Dependency fields are meant to be read only when HasDependency is true.
        /// </summary>
        public string DependencyGroupName;
        public string DependencyParameter;
        public string DependencyParameterVal;
        public string ParamID;
        public Object EnumeratedValue;
        public BitmapSource Picture;
        public string ErrorTitle;
        public string ErrorText;
        public ParameterGroup ParamGroup;
    }
}
