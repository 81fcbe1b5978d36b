/*
 * Shows a percentage bar whose Value is clamped to 0–100 and pushed to the inner ProgressBar and
 * percent label through the bar's dispatcher. The change callbacks of the Value and CriticalPoint
 * attached properties forward new values to the plain properties of the same name, so setting or
 * binding those attached properties drives the display. Above CriticalPoint the bar switches to an
 * alternate style; otherwise the style depends on the DataContext type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace NGCompositeControls
{
    /// <summary>
    /// Interaction logic for NGProgressBar.xaml
    /// </summary>
    public partial class NGProgressBar : UserControl
    {
        #region Initialization
        public NGProgressBar()
        {
            InitializeComponent();

            // This fixed 0–100 range matches the clamping done in Value.
            progbar.Minimum = 0;
            progbar.Maximum = 100;
        }
        #endregion

        #region Attached properties
        public int GetValue(DependencyObject obj)
        {
            return (int)obj.GetValue(ValueProperty);
        }

        public static void SetValue(DependencyObject obj, int value)
        {
            obj.SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Forwards the change only when the property is set on an NGProgressBar; on other elements
        /// the value is just stored.
        /// </summary>
        private static void ValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            NGProgressBar progressBar;
            progressBar = obj as NGProgressBar;

            if (progressBar != null)
                progressBar.Value = (int)e.NewValue;
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.RegisterAttached("Value", typeof(int), typeof(NGProgressBar),
            new UIPropertyMetadata(new PropertyChangedCallback(ValueChanged)));

        public int GetCriticalPoint(DependencyObject obj)
        {
            return (int)obj.GetValue(CriticalPointProperty);
        }

        public static void SetCriticalPoint(DependencyObject obj, int value)
        {
            obj.SetValue(CriticalPointProperty, value);
        }

        private static void CriticalPointChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            NGProgressBar progressBar;
            progressBar = obj as NGProgressBar;

            if (progressBar != null)
                progressBar.CriticalPoint = (int)e.NewValue;
        }

        public static readonly DependencyProperty CriticalPointProperty = DependencyProperty.RegisterAttached("CriticalPoint", typeof(int), typeof(NGProgressBar),
            new UIPropertyMetadata(new PropertyChangedCallback(CriticalPointChanged)));
        #endregion

        #region Progress Bar logic
        int progressValue;
        /// <summary>
        /// -1 turns off the critical-point style switch.
        /// </summary>
        int criticalPoint = -1;
        public int Value
        {
            get { return progressValue; }
            set
            {
                // Out-of-range input is clamped, so 120 becomes 100 and -5 becomes 0.
                progressValue = value;

                if (progressValue < 0)
                    progressValue = 0;

                if (progressValue > 100)
                    progressValue = 100;

                // Invoke runs the update on the bar's dispatcher thread and waits for it to
                // finish, so Value can be set from a worker thread.
                progbar.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate()
                {
                    progbar.Value = (double)progressValue;

                    if (progbar.DataContext is MeltaLor.AdfRuleViewModel)
                    {
                        // Example: with CriticalPoint 80, a Value of 85 shows 85% in
                        // ProgressBarStyle2, while a Value of 80 or less uses ProgressBarStyle3 in
                        // this branch.
                        if (criticalPoint > -1 && progressValue > criticalPoint)
                        {
                            lblPercentProgress.Content = progressValue.ToString() + "%";
                            progbar.Style = FindResource("ProgressBarStyle2") as Style;
                        }
                        else
                        {
                            lblPercentProgress.Content = progressValue.ToString() + "%";
                            progbar.Style = FindResource("ProgressBarStyle3") as Style;
                        }
                    }
                    else
                    {
                        // For any other DataContext, values at or below the critical point use
                        // ProgressBarStyle1; the above-critical style is still ProgressBarStyle2.
                        if (criticalPoint > -1 && progressValue > criticalPoint)
                        {
                            lblPercentProgress.Content = progressValue.ToString() + "%";
                            progbar.Style = FindResource("ProgressBarStyle2") as Style;
                        }
                        else
                        {
                            lblPercentProgress.Content = progressValue.ToString() + "%";
                            progbar.Style = FindResource("ProgressBarStyle1") as Style;
                        }
                    }
                }));
            }
        }

        public int CriticalPoint
        {
            get { return criticalPoint; }
            // Setting this does not restyle the bar; the new threshold takes effect on the next
            // Value assignment.
            set { criticalPoint = value; }
        }
        #endregion
    }
}
