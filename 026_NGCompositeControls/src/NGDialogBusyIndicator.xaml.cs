/*
 * Shows a busy animation while the IsBusy dependency property is true and hides the control when
 * it turns false. Changes to IsBusy reach the property-changed callback, which calls
 * StartAnimation or StopAnimation. Both run their work synchronously on the control's dispatcher,
 * so they can be called from other threads, and they switch the storyboard, tooltip and visibility
 * together.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using NGCompositeControls.Properties;

namespace NGCompositeControls
{
    public partial class NGDialogBusyIndicator : UserControl
    {
        public NGDialogBusyIndicator()
        {
            InitializeComponent();
            // The registered default is false, so this change fires the callback and starts the
            // animation at construction. SetCurrentValue leaves any binding on IsBusy in place.
            SetCurrentValue(IsBusyProperty, true);
        }
        
        public void StartAnimation()
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
               delegate()
               {
                    Storyboard animate = FindResource("GetBusyAnimation") as Storyboard;
                    // The true argument makes the storyboard controllable, which the Stop(this)
                    // call in StopAnimation needs in order to halt it.
                    animate.Begin(this,true);
                    this.Visibility = Visibility.Visible;
                    this.ToolTip = NGCompositeControlsRes.BackgroundOperationI_Message;
               }));
        }

        public void StopAnimation()
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
               delegate()
               {
                   Storyboard animate = FindResource("GetBusyAnimation") as Storyboard;
                   animate.Stop(this);
                   this.ToolTip = NGCompositeControlsRes.ReadyIdle;
                   // Hidden rather than Collapsed, so the control keeps its layout space while
                   // idle.
                   this.Visibility = Visibility.Hidden;
               }));
        } 

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsBusy.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register("IsBusy", typeof(bool), 
              typeof(NGDialogBusyIndicator), 
              new FrameworkPropertyMetadata(false, 
              FrameworkPropertyMetadataOptions.None, 
              new PropertyChangedCallback(IsBusyPropertyChanged)));

        /// <summary>
        /// WPF calls this only when the value actually changes, so setting IsBusy to its current
        /// value neither restarts nor stops the animation.
        /// </summary>
        private static void IsBusyPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            NGDialogBusyIndicator bsyIndicator = depObj as NGDialogBusyIndicator;

            if (bsyIndicator != null)
            {
                if (bsyIndicator.IsBusy)
                {
                    bsyIndicator.StartAnimation();             
                }
                else
                {
                    bsyIndicator.StopAnimation();
                }
            }
        }
    }
}
