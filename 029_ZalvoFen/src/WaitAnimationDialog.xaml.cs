/*
 * Shows a busy-indicator window that can be closed with Escape or its button. The handlers set
 * Mouse.OverrideCursor, which applies application-wide, back to the arrow.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZalvoFen
{
    /// <summary>
    /// This class creates a WaitAnimationDialog that  indicates processing has not stalled or frozen.
    /// </summary>
    public partial class WaitAnimationDialog : Window
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public WaitAnimationDialog()
        {
            InitializeComponent();
        }

        #region Event Functions

        protected override void OnPreviewKeyDown(KeyEventArgs args)
        {
            base.OnKeyDown(args);

            // The key is marked handled first, so a matching Escape stops here. Any other key is
            // set back to unhandled and reaches the window's controls.
            args.Handled = true;

            // A gesture built with no modifiers matches only a plain Escape press, not one made
            // with Shift or Ctrl held.
            if (new KeyGesture(Key.Escape).Matches(null, args))
            {
                this.Close();
            }
            else
            {
                args.Handled = false;
            }
        }

        #endregion

        private void Exit()
        {
            this.Close();
        }


        private void btnBusyIndicator_Click(object sender, RoutedEventArgs e)
        {
            // The cursor is reset before Close.
            Mouse.OverrideCursor = Cursors.Arrow;
            Close();
        }

        private void btnBusyIndicatorClose_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
        }
    }
}
