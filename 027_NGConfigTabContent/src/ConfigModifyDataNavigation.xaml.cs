/*
 * A WPF user control for switching between data-modification views and, in the advanced view,
 * starting or importing rules. Setting the Mode dependency property shows or collapses the two
 * rule docks through its change callback. Each view button first asks ShowWarningMessage for
 * confirmation, then bubbles a change-item routed event that names the chosen area. RuleCount must
 * be kept current through SetADFRuleCount, so that leaving the advanced or vanilla view with no
 * rules skips the warning. The create and library buttons raise this control's own bubbling events
 * for an ancestor to handle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using DorriLia;
using ZalvoFen;
using static MeltaLor.GlobalEnumerations;

namespace NGConfigTabContent
{
	public partial class ConfigModifyDataNavigation : UserControl
	{
		/// <summary>
		/// Bubbling routed events registered once for the type. The button handlers raise them with
		/// this control as source, so any ancestor can handle them.
		/// </summary>
		static public readonly RoutedEvent CreateNewRuleEvent = EventManager.RegisterRoutedEvent(
			"CreateNewRule", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConfigModifyDataNavigation));
		static public readonly RoutedEvent AddRuleFromLibraryEvent = EventManager.RegisterRoutedEvent(
			"AddRuleFromLibrary", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConfigModifyDataNavigation));

		/// <summary>
		/// Wrapper that lets code or XAML attach with += and -=. Handlers live in the element's
		/// routed handler store, not in a delegate field.
		/// </summary>
		public event RoutedEventHandler CreateNewRule
		{
			add { AddHandler(CreateNewRuleEvent, value); }
			remove { RemoveHandler(CreateNewRuleEvent, value); }
		}
		public event RoutedEventHandler AddRuleFromLibrary
		{
			add { AddHandler(AddRuleFromLibraryEvent, value); }
			remove { RemoveHandler(AddRuleFromLibraryEvent, value); }
		}

		/// <summary>
		/// This does not change Mode, so a later Mode change can show the docks again. The back
		/// button stays visible either way.
		/// </summary>
		public void HideADFControls()
		{
			dkCreateRule.Visibility = Visibility.Collapsed;
			dkAddRuleLib.Visibility = Visibility.Collapsed;
			btnBack.Visibility = Visibility.Visible;
		}
		public void ShowADFControls()
		{
			dkCreateRule.Visibility = Visibility.Visible;
			dkAddRuleLib.Visibility = Visibility.Visible;
			btnBack.Visibility = Visibility.Visible;
		}

		public ModifyDataMode Mode
		{
			get { return (ModifyDataMode)GetValue(ModeProperty); }
			set { SetValue(ModeProperty, value); }
		}

		// Using a DependencyProperty as the backing store for Mode.  This enables animation, styling, binding, etc...
		public static readonly DependencyProperty ModeProperty =
			DependencyProperty.Register("Mode", typeof(ModifyDataMode), typeof(ConfigModifyDataNavigation),
				new FrameworkPropertyMetadata(ModifyDataMode.SimpleView, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(ModePropertyChanged)));

		public ConfigModifyDataNavigation()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Runs after the new value is stored, so Nav.Mode already reads it. Only AdvancedView
		/// shows the docks, and every other listed mode collapses them. An unlisted value leaves
		/// them as they were. The callback does not run for the default value, so the docks keep
		/// their markup visibility until Mode is first set.
		/// </summary>
		private static void ModePropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
		{
			ConfigModifyDataNavigation Nav = depObj as ConfigModifyDataNavigation;
			if (Nav != null)
			{
				switch (Nav.Mode)
				{
					case ModifyDataMode.SimpleView:
						Nav.dkCreateRule.Visibility = Visibility.Collapsed;
						Nav.dkAddRuleLib.Visibility = Visibility.Collapsed;
						break;
					case ModifyDataMode.PrefixSuffix:
						Nav.dkCreateRule.Visibility = Visibility.Collapsed;
						Nav.dkAddRuleLib.Visibility = Visibility.Collapsed;
						break;
					case ModifyDataMode.AdvancedView:
						Nav.dkCreateRule.Visibility = Visibility.Visible;
						Nav.dkAddRuleLib.Visibility = Visibility.Visible;
						break;
					case ModifyDataMode.NGVanillaView:
						Nav.dkCreateRule.Visibility = Visibility.Collapsed;
						Nav.dkAddRuleLib.Visibility = Visibility.Collapsed;
						break;
					case ModifyDataMode.ErrorView:
						Nav.dkCreateRule.Visibility = Visibility.Collapsed;
						Nav.dkAddRuleLib.Visibility = Visibility.Collapsed;
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// A plain field, not a dependency property, so bindings are not notified when it changes.
		/// It stays 0 until set, which lets advanced mode be left without a warning.
		/// </summary>
		int ruleCount = 0;
		public int RuleCount
		{
			get
			{
				return ruleCount;
			}
			set
			{
				ruleCount = value;
			}
		}
		/// <summary>
		/// A null category leaves the previous count untouched. Any exception while reading
		/// RuleList is swallowed, and the count also stays as it was.
		/// </summary>
		public void SetADFRuleCount(ADFParaCat ADFCat)
		{
			try
			{
				if (ADFCat != null)
				{
					this.RuleCount = ADFCat.RuleList.Count;
				}
			}
			catch (Exception)
			{
				return;
			}
		}

		public void HidePrefixSuffixLink()
		{
			this.rctPrefixSuffix.Visibility = Visibility.Collapsed;
			this.rctSimpleView.Visibility = Visibility.Collapsed;
		}
		public void ShowPrefixSuffixLink()
		{
			this.rctPrefixSuffix.Visibility = Visibility.Visible;
			this.rctSimpleView.Visibility = Visibility.Visible;
		}
		/// <summary>
		/// Returns true when the switch may go ahead. PrefixSuffix always asks for confirmation.
		/// Advanced and vanilla views ask only when rules exist: with RuleCount 3 a dialog appears,
		/// and with 0 it returns true at once. Any other mode falls through to the final dialog.
		/// Any answer but Yes returns false.
		/// </summary>
		private bool ShowWarningMessage(ModifyDataMode TargetMode)
		{
			if (this.Mode == ModifyDataMode.PrefixSuffix)
			{
				MessageDialog md = new MessageDialog();
				md.SetMessageDialogType(MessageDialogType.SimpleConfirmation, TargetMode);
				// With the main window as owner the dialog is modal over it. If that object is not
				// a Window, the cast yields null and the dialog has no owner.
				md.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
				md.ShowDialog();
				if (md.ActionType == MessageActionType.Yes)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else if (this.Mode == ModifyDataMode.AdvancedView || this.Mode == ModifyDataMode.NGVanillaView)
			{
				// If we have 1 or more rules then we need to warn the user about switching to another mode,
				// because the only way to get back will be to lose all rules they made.
				if (this.RuleCount > 0)
				{
					MessageDialog md = new MessageDialog();
					md.SetMessageDialogType(MessageDialogType.AO2AOwarning, TargetMode);
					md.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
					md.ShowDialog();
					if (md.ActionType == MessageActionType.Yes)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return true;
				}
			}

			// Reached for SimpleView, ErrorView or any other mode.
			MessageDialog md1 = new MessageDialog();
			md1.SetMessageDialogType(MessageDialogType.AO2AOwarning, TargetMode);
			md1.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
			md1.ShowDialog();

			if (md1.ActionType == MessageActionType.Yes)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Even the button for the current mode goes through the warning first.
		/// </summary>
		private void btnSimpleView_Click(object sender, RoutedEventArgs e)
		{
			if (this.ShowWarningMessage(ModifyDataMode.SimpleView) == true)
			{
				this.RaiseChangeItemEvent(ConfigurationGenericActions.SelectedSimpleArea);
			}
		}

		private void btnPrefixSuffixView_Click(object sender, RoutedEventArgs e)
		{
			if (this.ShowWarningMessage(ModifyDataMode.PrefixSuffix) == true)
			{
				this.RaiseChangeItemEvent(ConfigurationGenericActions.SelectedPrefixSuffixArea);
			}
		}

		private void btnAdvancedView_Click(object sender, RoutedEventArgs e)
		{
			if (this.ShowWarningMessage(ModifyDataMode.AdvancedView) == true)
			{
				this.RaiseChangeItemEvent(ConfigurationGenericActions.SelectedAdvancedArea);
			}
		}
		private void RaiseChangeItemEvent(ConfigurationGenericActions AreaChoice)
		{
			NGConfigChangeItemRoutedEventArgs NGConfigItemEventArgs = new NGConfigChangeItemRoutedEventArgs();
			NGConfigItemEventArgs.ChangeItem = AreaChoice;
			// Uses ConfigSummary's event identifier, so handlers registered for that event receive
			// this control's request.
			NGConfigItemEventArgs.RoutedEvent = ConfigSummary.ChangeItemSelectedEvent; //This identifies it as a Routed Event
			NGConfigItemEventArgs.Source = this;
			this.RaiseEvent(NGConfigItemEventArgs);
		}
		private void btnCreateNewRule_Click(object sender, RoutedEventArgs e)
		{
			// Route this through to the configuration tab... as we need to switch tabs.
			RoutedEventArgs NewRoutedEventArgs = new RoutedEventArgs(ConfigModifyDataNavigation.CreateNewRuleEvent, this);
			this.RaiseEvent(NewRoutedEventArgs);
		}

		private void btnAddLibraryRule_Click(object sender, RoutedEventArgs e)
		{
			RoutedEventArgs NewRoutedEventArgs = new RoutedEventArgs(ConfigModifyDataNavigation.AddRuleFromLibraryEvent, this);
			this.RaiseEvent(NewRoutedEventArgs);
		}

		/// <summary>
		/// Advanced and vanilla views go back to rule-mode selection. Every other mode returns to
		/// the configuration area.
		/// </summary>
		private void btnBack_Click(object sender, RoutedEventArgs e)
		{
			if (this.Mode == ModifyDataMode.AdvancedView || this.Mode == ModifyDataMode.NGVanillaView)
			{
				this.RaiseChangeItemEvent(ConfigurationGenericActions.SelectedRuleMode);
			}
			else
			{
				this.RaiseChangeItemEvent(ConfigurationGenericActions.SelectedConfiguration);
			}
		}
	}
}
