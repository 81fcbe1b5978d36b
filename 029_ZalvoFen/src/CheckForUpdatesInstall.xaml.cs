/*
 * Code-behind for a user control whose constructor loads its markup through InitializeComponent;
 * this part declares no handlers or state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using NGCheckForUpdates;
using NGHelp;
using NGReportGen;
using DorriLia;

using MeltaLor;
using GlobalEnumerations = MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
	public partial class CheckForUpdatesInstall : UserControl
	{

		public CheckForUpdatesInstall()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
