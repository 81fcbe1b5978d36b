// Stand-in for XCodersSpinnerControl's Spinner (a third-party WPF numeric up-down control, not in the repository):
// a text box with up/down buttons holding a double Value that the buttons step by IncrememtAmount within
// LowerRange..UpperRange. Only the members the screens use are here. A change of Value, from the buttons, the text
// box or code, raises ValueChanged once; setting the value it already holds raises nothing.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace XCodersSpinnerControl
{
    public class Spinner : UserControl
    {
        public delegate void ValueChangedDelegate(object sender, double Value);

        public event ValueChangedDelegate ValueChanged;

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(Spinner),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValuePropertyChanged));

        private readonly TextBox _text = new TextBox { MinWidth = 40, VerticalContentAlignment = VerticalAlignment.Center };
        private readonly RepeatButton _up = new RepeatButton { Content = "\u25B2", FontSize = 7, Padding = new Thickness(2, 0, 2, 0) };
        private readonly RepeatButton _down = new RepeatButton { Content = "\u25BC", FontSize = 7, Padding = new Thickness(2, 0, 2, 0) };
        private double _lowerRange;
        private double _upperRange = 100;

        public Spinner()
        {
            IncrememtAmount = 1;
            var buttons = new UniformGrid { Rows = 2, Columns = 1 };
            buttons.Children.Add(_up);
            buttons.Children.Add(_down);
            var panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Right);
            panel.Children.Add(buttons);
            panel.Children.Add(_text);
            Content = panel;

            _up.Click += (s, e) => Value = Clamp(Value + IncrememtAmount);
            _down.Click += (s, e) => Value = Clamp(Value - IncrememtAmount);
            _text.LostFocus += (s, e) => CommitText();
            _text.KeyDown += (s, e) => { if (e.Key == Key.Enter) CommitText(); };
            ShowValue();
        }

        /// <summary>The number shown.</summary>
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>The smallest value the buttons and the text box accept.</summary>
        public double LowerRange
        {
            get { return _lowerRange; }
            set { _lowerRange = value; UpdateButtons(); }
        }

        /// <summary>The largest value the buttons and the text box accept.</summary>
        public double UpperRange
        {
            get { return _upperRange; }
            set { _upperRange = value; UpdateButtons(); }
        }

        /// <summary>The step of one button press (the spelling is the control's own).</summary>
        public double IncrememtAmount { get; set; }

        /// <summary>Enables the down button only while <paramref name="value"/> is above LowerRange.</summary>
        public void SetDownButtonState(int value)
        {
            _down.IsEnabled = value > LowerRange;
        }

        /// <summary>The text shown for a value.</summary>
        private static string Format(double value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }

        private double Clamp(double value)
        {
            if (value < LowerRange) return LowerRange;
            if (value > UpperRange) return UpperRange;
            return value;
        }

        private void CommitText()
        {
            double parsed;
            if (double.TryParse(_text.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out parsed))
                Value = Clamp(parsed);
            else
                ShowValue();
        }

        private void ShowValue()
        {
            _text.Text = Format(Value);
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            _up.IsEnabled = Value < UpperRange;
            _down.IsEnabled = Value > LowerRange;
        }

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var spinner = (Spinner)d;
            spinner.ShowValue();
            spinner.ValueChanged?.Invoke(spinner, (double)e.NewValue);
        }
    }

    /// <summary>
    /// The spinner the screens use for values that may hold a fraction (times, positions). Value is a double in
    /// both; the screens set nothing here that Spinner doesn't have, so it behaves as Spinner.
    /// </summary>
    public class FractionSpinner : Spinner
    {
    }
}
