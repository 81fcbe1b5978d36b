/*
 * A GridView column whose Width always follows its FixedWidth property, so the column keeps that
 * width. The static constructor adds a coerce callback to Width that returns FixedWidth. Changing
 * FixedWidth re-runs that coercion, so any width set directly or by dragging is replaced.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NGDiscoveredScannerListContent
{
    public class FixedWidthColumn : GridViewColumn
    {
        /// <summary>
        /// The default is NaN, so until FixedWidth is set, Width coerces to NaN, which GridView
        /// treats as auto-size.
        /// </summary>
        public static readonly DependencyProperty FixedWidthProperty =
        DependencyProperty.Register("FixedWidth", typeof(double), typeof(FixedWidthColumn),
        new FrameworkPropertyMetadata(Double.NaN, new PropertyChangedCallback(OnFixedWidthChanged)));

        static FixedWidthColumn()
        {
            WidthProperty.OverrideMetadata(typeof(FixedWidthColumn), new FrameworkPropertyMetadata(null, new CoerceValueCallback(OnCoerceWidth)));
        }

        private static object OnCoerceWidth(DependencyObject o, object baseValue)
        {
            FixedWidthColumn column = o as FixedWidthColumn;
            if (column != null) return column.FixedWidth;
            return 0d;
        }

        public double FixedWidth
        {
            get { return (double)GetValue(FixedWidthProperty); }
            set { SetValue(FixedWidthProperty, value); }
        }

        private static void OnFixedWidthChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            FixedWidthColumn column = o as FixedWidthColumn;
            if (column != null) column.CoerceValue(WidthProperty);
        }
    }
}
