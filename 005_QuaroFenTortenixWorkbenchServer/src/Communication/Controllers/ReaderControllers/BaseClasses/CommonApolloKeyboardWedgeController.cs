/*
 * Serves HTTP endpoints that read and change two settings of a reader in keyboard-wedge mode: its
 * EEM interface flag and whether it should leave Kbw mode. Each action finds the Apollo
 * keyboard-wedge view model by readerId and passes any exception to GetExceptionActionResult. The
 * setters compare the request with the current state from IsEemEnabled and act only on what
 * differs. The plain route applies changes one by one through the view model, while the admin
 * route sends them together through the feature-reports sender.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core;
using QuaroFen.Tortenix.Workbench.Server.Core.EEM;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Utilities.ExternalTools;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using CoreReadersService = QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers.BaseClasses;

public abstract class
	CommonApolloKeyboardWedgeController : CommonKeyboardWedgeController
{
	private readonly IAppEnvironmentInformationProvider _appEnvironmentInformationProvider;
	private readonly IApolloEemConnector _eemConnector;
	private readonly IFeatureReportsSender _featureReportsSender;

	protected
		CommonApolloKeyboardWedgeController(
			IReadersService readersService,
			CoreReadersService coreReadersService,
			IDeviceModeSwitcher deviceModeSwitcher,
			IHumanInterfaceDeviceService hidDeviceService,
			ILogger logger,
			IAppEnvironmentInformationProvider appEnvironmentInformationProvider,
			IApolloEemConnector eemConnector,
			IFeatureReportsSender featureReportsSender)
		: base(readersService, coreReadersService, deviceModeSwitcher, hidDeviceService,
			logger)
	{
		_appEnvironmentInformationProvider = appEnvironmentInformationProvider ??
		                                     throw new ArgumentNullException(nameof(appEnvironmentInformationProvider));
		_eemConnector = eemConnector ?? throw new ArgumentNullException(nameof(eemConnector));
		_featureReportsSender = featureReportsSender ?? throw new ArgumentNullException(nameof(featureReportsSender));
	}

	[HttpGet]
	[Route("readerSettings")]
	public IActionResult GetReaderSettings(string readerId)
	{
		try
		{
			// An unknown ID, or a model that is not an Apollo keyboard wedge, throws
			// ViewModelNotFoundException, which the catch below turns into the response.
			var apolloViewModel = GetKeyboardWedgeViewModelFromGuid<IApolloKeyboardWedgeViewModel>(readerId);
			var readerSettingsData = GetReaderSettingsData(apolloViewModel);
			return Ok(readerSettingsData);
		}
		catch (Exception e)
		{
			return GetExceptionActionResult(e);
		}
	}

	/// <summary>
	/// The operating mode is always reported as Kbw; only the EEM flag is read from the current
	/// state.
	/// </summary>
	private CommonApolloReaderSettingsView GetReaderSettingsData(IApolloKeyboardWedgeViewModel viewModel)
	{
		return new CommonApolloReaderSettingsView
		{
			OperatingMode = DeviceMode.Kbw,
			IsEemInterfaceEnabled = IsEemEnabled(viewModel)
		};
	}

	[HttpPost]
	[Route("readerSettings")]
	public IActionResult SetReaderSettings(string readerId,
		[FromBody] CommonApolloReaderSettingsView readerSettingsData)
	{
		try
		{
			var apolloViewModel = GetKeyboardWedgeViewModelFromGuid<IApolloKeyboardWedgeViewModel>(readerId);
			SetReaderSettingsData(apolloViewModel, readerSettingsData);
			// Success is returned whenever nothing throws, including when no setting differed.
			return Ok(ErrorCode.Success);
		}
		catch (Exception e)
		{
			return GetExceptionActionResult(e);
		}
	}

	private void SetReaderSettingsData(IApolloKeyboardWedgeViewModel viewModel,
		CommonApolloReaderSettingsView readerSettingsData)
	{
		// The request flag is nullable, so a null counts as different from both true and false;
		// the HasValue check below then skips the switch.
		var shouldRefreshEemInterfaceState = readerSettingsData.IsEemInterfaceEnabled != IsEemEnabled(viewModel);
		// Any mode other than Kbw is treated as a request to call SwitchToCcid.
		var shouldRefreshOperatingMode = readerSettingsData.OperatingMode != DeviceMode.Kbw;

		if (shouldRefreshEemInterfaceState)
		{
			if (readerSettingsData.IsEemInterfaceEnabled.HasValue)
			{
				var enableEem = readerSettingsData.IsEemInterfaceEnabled.Value;
				viewModel.SwitchEemInterface(enableEem);
			}
		}

		if (shouldRefreshOperatingMode)
		{
			SwitchToCcid(viewModel);
		}
	}

	[HttpPost]
	[Route("adminReaderSettings")]
	public IActionResult SetAdminReaderSettings(string readerId,
		[FromBody] CommonApolloReaderSettingsView readerSettingsData)
	{
		try
		{
			var apolloViewModel = GetKeyboardWedgeViewModelFromGuid<IApolloKeyboardWedgeViewModel>(readerId);
			var result = SetAdminReaderSettingsData(apolloViewModel, readerSettingsData);
			return Ok(result);
		}
		catch (Exception e)
		{
			return GetExceptionActionResult(e);
		}
	}

	/// <summary>
	/// Both changes go to Execute in one call keyed by the reader's serial number, with
	/// LeaveUntouched for whatever needs no change. Example: EEM currently off and a request for
	/// Kbw with EEM true gives LeaveUntouched and Enable, while a non-Kbw request with EEM false
	/// gives SwitchToCcid and LeaveUntouched.
	/// </summary>
	private ErrorCode SetAdminReaderSettingsData(IApolloKeyboardWedgeViewModel viewModel,
		CommonApolloReaderSettingsView readerSettingsData)
	{
		var shouldRefreshEemInterfaceState = readerSettingsData.IsEemInterfaceEnabled != IsEemEnabled(viewModel);
		var shouldRefreshOperatingMode = readerSettingsData.OperatingMode != DeviceMode.Kbw;

		if (!shouldRefreshEemInterfaceState && !shouldRefreshOperatingMode)
		{
			// Nothing differs, so the device is not contacted at all.
			return ErrorCode.NoActionRequired;
		}

		var modeAction = ApolloModeAction.LeaveUntouched;
		var eemState = EemState.LeaveUntouched;

		if (shouldRefreshOperatingMode)
		{
			modeAction = ApolloModeAction.SwitchToCcid;
		}

		if (shouldRefreshEemInterfaceState)
		{
			eemState = (readerSettingsData.IsEemInterfaceEnabled != null && readerSettingsData.IsEemInterfaceEnabled.Value)
				? EemState.Enable
				: EemState.Disable;
		}

		// Any nonzero return counts as failure; the error code still goes back in a 200 response
		// body instead of being thrown.
		if (_featureReportsSender.Execute(viewModel.SerialNumber, modeAction, eemState) != 0)
		{
			return ErrorCode.ApolloModeSwitchingError;
		}

		return ErrorCode.Success;
	}
	
	/// <summary>
	/// On Linux without admin rights, the EEM connector's availability stands in for the view
	/// model's own check; .Result blocks the request thread until that task completes.
	/// </summary>
	private bool IsEemEnabled(IApolloKeyboardWedgeViewModel viewModel)
	{
		if (_appEnvironmentInformationProvider.IsLinux() &&
		    !_appEnvironmentInformationProvider.HasAdminPrivileges())
		{
			return _eemConnector.IsAvailable().Result;
		}
		
		return viewModel.IsEemInterfaceEnabled();
	}
}
