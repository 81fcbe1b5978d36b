/*
 * A user control that plays a looping busy storyboard and shows a tooltip while the IsBusy
 * dependency property is true, and hides itself otherwise. The property's change callback calls
 * StartAnimation or StopAnimation. Both methods marshal onto the control's dispatcher thread and
 * discard any exception, such as a missing "GetBusyAnimation" resource.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using NGCompositeControls.Properties;

namespace NGCompositeControls
{
    public partial class NGBusyIndicator : UserControl
    {
        #region Constructor
        public NGBusyIndicator()
        {
            this.InitializeComponent();
            // Starts hidden because the IsBusy default of false never fires the change callback,
            // so StopAnimation is not called for the initial state.
            this.Visibility = Visibility.Hidden;
        }
        #endregion

        #region Public Methods
        public void StartAnimation()
        {
            try
            {
                // Invoke is synchronous, so a caller on a worker thread blocks until the UI thread
                // has run the block. Begin is called with isControllable true because
                // Storyboard.Stop only affects a controllable storyboard.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                {
                    ((Storyboard)this.FindResource("GetBusyAnimation")).Begin((FrameworkElement)this, true);
                    this.Visibility = Visibility.Visible;
                    ToolTip = NGCompositeControlsRes.DiscoveringScanners_Message;
                }));
            }
            catch (Exception)
            {
            }
        }

        public void StopAnimation()
        {
            try
            {
                // Stops the storyboard begun in StartAnimation on this same element, then hides
                // the control and shows the idle tooltip.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                {
                    ((Storyboard)this.FindResource("GetBusyAnimation")).Stop((FrameworkElement)this);
                    ToolTip = NGCompositeControlsRes.ReadyIdle;
                    this.Visibility = Visibility.Hidden;
                }));
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Public Properties
        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }
        #endregion

        #region Static Fields
        // Using a DependencyProperty as the backing store for IsBusy.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsBusyProperty =
          DependencyProperty.Register("IsBusy", typeof(bool), typeof(NGBusyIndicator), new FrameworkPropertyMetadata(false,
              FrameworkPropertyMetadataOptions.None, IsBusyPropertyChanged));
        #endregion

        #region Private Methods
        /// <summary>
        /// WPF calls this only when the value actually changes, so setting IsBusy to true twice
        /// starts the animation once.
        /// </summary>
        private static void IsBusyPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            NGBusyIndicator bsWnd = depObj as NGBusyIndicator;

            if (bsWnd != null)
            {
                if (bsWnd.IsBusy)
                {
                    bsWnd.StartAnimation();
                }
                else
                {
                    bsWnd.StopAnimation();
                }
            }
        }
        #endregion
    }
}
