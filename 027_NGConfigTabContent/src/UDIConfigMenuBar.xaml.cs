/*
 * A WPF menu bar control that turns four click handlers into bubbling routed events, so an
 * ancestor can react to UDI parsing, other settings, memory view and back requests without
 * touching the inner controls. Each handler raises a new RoutedEventArgs for its static event with
 * this control as source, and each CLR event only forwards to AddHandler or RemoveHandler.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;


namespace NGConfigTabContent
{
	/// <summary>
	/// Interaction logic for UDIConfigMenuBar.xaml
	/// </summary>
	public partial class UDIConfigMenuBar :  UserControl
	{

		/// <summary>
		/// Bubble routing sends the event from this control up through its ancestors, so any parent
		/// element can handle it.
		/// </summary>
		public static readonly RoutedEvent EnableUDIParsingEvent = EventManager.RegisterRoutedEvent("EnableUDIParsing"
		, RoutingStrategy.Bubble
		, typeof(RoutedEventHandler), typeof(UDIConfigMenuBar));

		public event RoutedEventHandler EnableUDIParsing
		{
			add { AddHandler(EnableUDIParsingEvent, value); }
			remove { RemoveHandler(EnableUDIParsingEvent, value); }

		}

		public static readonly RoutedEvent OtherSettingsEvent = EventManager.RegisterRoutedEvent("OtherSettings"
		, RoutingStrategy.Bubble
		, typeof(RoutedEventHandler), typeof(UDIConfigMenuBar));

		public event RoutedEventHandler OtherSettings
		{
			add { AddHandler(OtherSettingsEvent, value); }
			remove { RemoveHandler(OtherSettingsEvent, value); }

		}

		/// <summary>
		/// The registered name is "MemoryView" rather than the field name, and that name is what
		/// XAML attaches handlers by.
		/// </summary>
		public static readonly RoutedEvent MemViewEvent = EventManager.RegisterRoutedEvent("MemoryView"
		, RoutingStrategy.Bubble
		, typeof(RoutedEventHandler), typeof(UDIConfigMenuBar));

		public event RoutedEventHandler MemoryView
		{
			add { AddHandler(MemViewEvent, value); }
			remove { RemoveHandler(MemViewEvent, value); }

		}

		/// <summary>
		/// Registered as "BackToPage", matching the CLR event below rather than the field.
		/// </summary>
		public static readonly RoutedEvent BackEvent = EventManager.RegisterRoutedEvent("BackToPage"
		, RoutingStrategy.Bubble
		, typeof(RoutedEventHandler), typeof(UDIConfigMenuBar));

		public event RoutedEventHandler BackToPage
		{
			add { AddHandler(BackEvent, value); }
			remove { RemoveHandler(BackEvent, value); }

		}


		public UDIConfigMenuBar()
		{
			// Loads the XAML markup and wires its named elements and click handlers.
			this.InitializeComponent();

		}

		//*****************************
		//Handlers
		//*****************************
		private void EnableUDIParsing_Click(object sender, RoutedEventArgs e)
		{
			// Setting this control as source means handlers see the menu bar, not the clicked
			// child, in e.Source.
			RoutedEventArgs newEventArgs = new RoutedEventArgs(EnableUDIParsingEvent, this);
			RaiseEvent(newEventArgs);

		}

		private void OtherSettings_Click(object sender, RoutedEventArgs e)
		{
			RoutedEventArgs newEventArgs = new RoutedEventArgs(OtherSettingsEvent, this);
			RaiseEvent(newEventArgs);

		}

		private void btnMemory_Click(object sender, RoutedEventArgs e)
		{
			RoutedEventArgs newEventArgs = new RoutedEventArgs(MemViewEvent, this);
			RaiseEvent(newEventArgs);
		}


		private void btnBack_Click(object sender, RoutedEventArgs e)
		{
			RoutedEventArgs newEventArgs = new RoutedEventArgs(BackEvent, this);
			RaiseEvent(newEventArgs);
		}

	}
}
