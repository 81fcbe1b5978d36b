/*
 * Builds a message window whose body is a single panel chosen by a MessageDialogType, and reports
 * back what the user chose. A caller constructs the window and calls one of the two
 * SetMessageDialogType overloads. The overload creates the panel for the requested type, feeds it
 * the caller's data, adds it to gdChildContainer and copies a title into both the window Title and
 * the labDialogTitle label. A button in a panel raises the routed message event, or the close
 * button, Escape or the window is closed directly, and the window closes. The caller then reads
 * ActionType, ReturnDataObject or the Bluetooth getters to learn the outcome.
 */
namespace ZalvoFen {
    using DorriLia;
    using MeltaLor;
    using ZalvoFen.Properties;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using static MeltaLor.GlobalEnumerations;

    public partial class MessageDialog : Window {
        /// <summary>
        /// Backing store for the public DataObject property. Nothing in this class writes it.
        /// Inside the first SetMessageDialogType overload the parameter of the same name hides the
        /// property, so that overload never reads this field. The second overload has no such
        /// parameter, so its bare DataObject means this field.
        /// </summary>
        object _DataObject;
        /// <summary>
        /// Holds a result that a hosted panel hands back. The only writer here is
        /// TempMessage141_SaveChanges, which runs when the MDF advanced options panel raises
        /// SaveChanges. The field stays null for every other dialog type. Callers read it through
        /// ReturnDataObject once the window has closed.
        /// </summary>
        object _ReturnDataObject;
        /// <summary>
        /// Starts as Close so that a window dismissed by Escape, by the close button or by Close()
        /// reports Close unless a child panel has already recorded another action through
        /// OnMessageAction.
        /// </summary>
        MessageActionType _ActionType = MessageActionType.Close;
        /// <summary>
        /// Begins as a new panel that is never added to the window. Only the
        /// MessagePairOverBluetooth case replaces it with the panel actually shown. For every other
        /// dialog type, GetActionType, GetBTScanner and GetBTPlugin query this unshown instance.
        /// </summary>
        MessagePairOverBluetooth pairOverBTDialog = new MessagePairOverBluetooth();
        /// <summary>
        /// Assigned only in the ADFPluginDownloadPrompt case and null otherwise.
        /// btnDialogClose_Click uses it to tell that panel the dialog is going away.
        /// </summary>
        MessageADFPluginDownload msgPluginDownload;

        /// <summary>
        /// Records the type passed to the first SetMessageDialogType overload so
        /// btnDialogClose_Click can recognise the plugin download prompt. The three-argument
        /// overload never sets it, so it keeps the enum's default value after that overload runs.
        /// </summary>
        MessageDialogType messageTypeToShow;
        /// <summary>
        /// InitializeComponent must run before GenerateEventHandlers. The handlers belong to this
        /// window, and the named elements used later (gdChildContainer, labDialogTitle) are created
        /// by the XAML load. After construction the window is empty until a SetMessageDialogType
        /// overload fills it.
        /// </summary>
        public MessageDialog() {
            InitializeComponent();
            GenerateEventHandlers();
        }

        /// <summary>
        /// Subscribes the window to its own Loaded and Closing events and to the custom routed
        /// message event. It is called once from the constructor. Calling it again would attach
        /// every handler a second time, so OnMessageAction would run twice per event.
        /// </summary>
        private void GenerateEventHandlers() {
            this.Loaded += new RoutedEventHandler(MessageDialog_Loaded);
            this.Closing += new System.ComponentModel.CancelEventHandler(MessageDialog_Closing);
            // The handler is registered on the window itself. A panel anywhere inside
            // gdChildContainer can therefore report its button choice by raising
            // NGMessageRoutedEvent, without holding a reference to this window, provided the
            // event's routing reaches the window.
            this.AddHandler(NGMessageRoutedEvents.NGMessageRoutedEvent, new RoutedEventHandler(OnMessageAction));
        }

        private void MessageDialog_Loaded(object sender, RoutedEventArgs e) {
        }

        private void MessageDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
        }

        /// <summary>
        /// Closes the window on Escape and lets every other key go on to the focused control.
        /// Escape is checked in the preview phase, before child controls see the key.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs args) {
            base.OnKeyDown(args);
            // Marked handled first so that, if Escape closes the window, the key press is not
            // passed on to child controls after the close.
            args.Handled = true;
            // A KeyGesture built from a key alone has ModifierKeys.None. Matches therefore
            // succeeds only for Escape pressed without Ctrl, Alt or Shift; for example,
            // Shift+Escape falls through to the reset below.
            KeyGesture kg = new KeyGesture(Key.Escape);
            // Matches is given a null target because the gesture test depends only on the key and
            // the modifier state in args.
            if (kg.Matches(null, args)) {
                // Closing here leaves _ActionType unchanged. With no earlier child action, the
                // caller reads the initial Close value.
                this.Close();
                return;
            }
            // For any key other than a bare Escape, the handled flag is cleared again so the event
            // keeps routing to the focused control as if this override were not there.
            args.Handled = false;
        }

        /// <summary>
        /// Fills the window for one message type, using the optional DataObject as the per-type
        /// payload. Each case does the same four things: create the panel, set its margin, copy a
        /// title into Title and add the panel to gdChildContainer. Types not listed leave the
        /// container empty and Title unchanged. The method has no try/catch, so a payload of the
        /// wrong type in a case that casts directly, or that dereferences its payload, throws to
        /// the caller. Each call adds another child, since nothing clears the container first.
        /// </summary>
        public void SetMessageDialogType(MessageDialogType MessageToShow, object DataObject = null) {
            // Stored before the switch so the close button can find the dialog type later, even if
            // a case below throws.
            messageTypeToShow = MessageToShow;

            // A generic error panel is prepared on every call with Error styling and an Ok button.
            // It is shown only by the cases that add it or hand it to ShowGenericPanel, and some
            // of those change its style or buttons first.
            ErrorInfoWarningDialog ErrorDialog = new ErrorInfoWarningDialog();
            ErrorDialog.DialogStyles = ErrorInfoWarningDialog.DialogStyle.Error;
            ErrorDialog.ButtonActions = ErrorInfoWarningDialog.ButtonAction.Ok;

            // A generic warning panel is prepared the same way with OkCancel buttons. Cases that
            // want Yes/No or Ok/No/Cancel overwrite ButtonActions before adding it. Cases such as
            // UDIClearFields and the preference-list removals keep OkCancel.
            ErrorInfoWarningDialog WarningDialog = new ErrorInfoWarningDialog();
            WarningDialog.DialogStyles = ErrorInfoWarningDialog.DialogStyle.Warning;
            WarningDialog.ButtonActions = ErrorInfoWarningDialog.ButtonAction.OkCancel;

            // One shared UDI information panel serves all the UDI info cases. Each case gives it a
            // message, and some give it an image, before it is added or handed to ShowDialog.
            UDIInformationDialog udiInfo = new UDIInformationDialog();

            // The margin 0,16,10,0 recurs for most panels. The generic ErrorInfoWarningDialog and
            // UDI panels mostly get 0,0,10,0 instead. Title is almost always read back from the
            // panel's own title text after the panel is built, so any text a panel sets in its
            // constructor or setup calls becomes the window title.
            switch (MessageToShow) {
                case MessageDialogType.BackgroundActivityWarning:
                    // The payload is cast with "as", so a non-RSMScanner payload, or none, reaches
                    // the panel's constructor as null rather than throwing here.
                    MessageBackgroundActivityWarning messageBackgroundAWarning = new MessageBackgroundActivityWarning(DataObject as RSMScanner);
                    messageBackgroundAWarning.Margin = new Thickness(0, 16, 10, 0);
                    // Title is taken from the panel's title text block once the constructor has
                    // run. That text must already be in place at this point, because later changes
                    // to the text block do not update the window title.
                    this.Title = messageBackgroundAWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageBackgroundAWarning);
                    break;
                case MessageDialogType.ADFPluginDownloadPrompt:
                    // Kept in a field, unlike the other panels, so btnDialogClose_Click can call
                    // ClosingDialog on this exact instance when the user closes the window with
                    // the title-bar button.
                    msgPluginDownload = new MessageADFPluginDownload(DataObject as RSMScanner);
                    msgPluginDownload.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = msgPluginDownload.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(msgPluginDownload);
                    break;
                case MessageDialogType.ApplicationFileCorruption:
                    MessageApplicationFileCorruption messageApplicationFileCorruption = new MessageApplicationFileCorruption();
                    messageApplicationFileCorruption.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageApplicationFileCorruption.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageApplicationFileCorruption);
                    break;
                case MessageDialogType.AdfCannotModifyDefaultRules:
                    MessageAdfCannotModifyDefaultRules messageAdfCannotModifyDefaultRules = new MessageAdfCannotModifyDefaultRules();
                    messageAdfCannotModifyDefaultRules.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageAdfCannotModifyDefaultRules.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageAdfCannotModifyDefaultRules);
                    break;
                case MessageDialogType.StatisticsSettingsError:
                    MessageStatisticsDateandTimeError msgStatDateTimeError = new MessageStatisticsDateandTimeError();
                    msgStatDateTimeError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = msgStatDateTimeError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(msgStatDateTimeError);
                    break;
                case MessageDialogType.ApplicationError:
                    MessageApplicationError messageApplicationError = new MessageApplicationError();
                    messageApplicationError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageApplicationError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageApplicationError);
                    break;
                // The check-for-updates cases below each need no payload: their panels are built
                // with parameterless constructors and DataObject is ignored.
                case MessageDialogType.CheckForUpdatesPrompt:
                    // CheckForUpdates Prompt message
                    MessageCheckForUpdatesPrompt messageCfuPrompt = new MessageCheckForUpdatesPrompt();
                    messageCfuPrompt.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageCfuPrompt.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageCfuPrompt);
                    break;
                case MessageDialogType.CheckForUpdatesWebServiceError:
                    // CheckForUpdates Web Service Unavailable Error message
                    MessageCheckForUpdatesWebServiceError messageWsError = new MessageCheckForUpdatesWebServiceError();
                    messageWsError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageWsError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageWsError);
                    break;
                case MessageDialogType.CheckForUpdatesInstallError:
                    // CheckForUpdate Install Error messae
                    MessageCheckForUpdatesInstallError messageCfuInstallError = new MessageCheckForUpdatesInstallError();
                    messageCfuInstallError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageCfuInstallError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageCfuInstallError);
                    break;
                case MessageDialogType.ConfigNewTabNotAvailable:
                    // Max number of configs open error messag
                    MessageConfigNoMoreTabsError messageConfigMaxOpenConfigError = new MessageConfigNoMoreTabsError();
                    messageConfigMaxOpenConfigError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageConfigMaxOpenConfigError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageConfigMaxOpenConfigError);
                    break;

                case MessageDialogType.ConfigOpenValidationError:
                    // File open errorr messag
                    MessageConfigOpenValidationError messageConfigOpenValidationError = new MessageConfigOpenValidationError();
                    messageConfigOpenValidationError.Margin = new Thickness(0, 16, 10, 0);
                    // The file name is passed with "as string", so a payload of another type gives
                    // SetConfigurationFileName a null name instead of failing.
                    messageConfigOpenValidationError.SetConfigurationFileName(DataObject as string);
                    this.Title = messageConfigOpenValidationError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageConfigOpenValidationError);
                    break;

                case MessageDialogType.InvalidConfigVersion:
                    MessageConfigIncompatibleWithAppVersion msgConfigIncompatibleWithAppVersion = new MessageConfigIncompatibleWithAppVersion();
                    msgConfigIncompatibleWithAppVersion.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = msgConfigIncompatibleWithAppVersion.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(msgConfigIncompatibleWithAppVersion);
                    break;

                case MessageDialogType.InvalidPluginVersion:
                    // Plugin is Not Compatible with Current Version of APP.
                    MessagePluginIncompatibleWithAppVersion msgPluginIncompatibleWithAppVersion = new MessagePluginIncompatibleWithAppVersion();
                    msgPluginIncompatibleWithAppVersion.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = msgPluginIncompatibleWithAppVersion.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(msgPluginIncompatibleWithAppVersion);
                    break;

                case MessageDialogType.ConfigReadError:
                    MessageConfigReadError messageConfigReadError = new MessageConfigReadError();
                    messageConfigReadError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageConfigReadError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageConfigReadError);
                    break;

                case MessageDialogType.ConfigOpenFileNotFound:
                    // Config file not found error messag
                    MessageConfigOpenFileNotFoundError messageConfigOpenFileNotFoundError = new MessageConfigOpenFileNotFoundError();
                    messageConfigOpenFileNotFoundError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageConfigOpenFileNotFoundError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageConfigOpenFileNotFoundError);
                    break;

                case MessageDialogType.ConfigPlugInNotFound:
                    // Config's plug-in file not found error messag
                    MessageConfigOpenPlugInNotFoundError messageConfigOpenPlugInNotFoundError = new MessageConfigOpenPlugInNotFoundError();
                    messageConfigOpenPlugInNotFoundError.Margin = new Thickness(0, 16, 10, 0);
                    messageConfigOpenPlugInNotFoundError.SetConfigurationFileName(DataObject as string);
                    this.Title = messageConfigOpenPlugInNotFoundError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageConfigOpenPlugInNotFoundError);
                    break;

                case MessageDialogType.PlugInNotFound:
                    // plugin file not found error messag
                    MessageConfigGetScannerPlugInNotFoundError messageConfigGetScannerPlugInNotFoundError = new MessageConfigGetScannerPlugInNotFoundError();
                    messageConfigGetScannerPlugInNotFoundError.Margin = new Thickness(0, 16, 10, 0);
                    // This case requires an RSMScanner whose PlugIn is set. The next line
                    // dereferences scanner and scanner.PlugIn, so any other payload throws a
                    // NullReferenceException out of this method.
                    RSMScanner scanner = DataObject as RSMScanner;
                    // The model, the plug-in's firmware display name and the serial number are
                    // handed over as three separate values, so the panel holds copies of these
                    // values rather than the scanner object.
                    messageConfigGetScannerPlugInNotFoundError.SetScannerDetails(scanner.Model, scanner.PlugIn.FirmwareDisplayName, scanner.SerialNumber);
                    this.Title = messageConfigGetScannerPlugInNotFoundError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageConfigGetScannerPlugInNotFoundError);
                    break;
                case MessageDialogType.FirmwareDownloadingCradleOnly:
                    // Firmware downloading is only available via the cradle message
                    MessageFirmwareDownloadCradleOnlyError messageFwDownloadCradleOnly = new MessageFirmwareDownloadCradleOnlyError();
                    messageFwDownloadCradleOnly.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageFwDownloadCradleOnly.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageFwDownloadCradleOnly);
                    break;

                case MessageDialogType.ConfigDeviceIncompatible:
                    // scanner model required does not match connected scanner message
                    SupportedModelList scannerListMessageWindow = new SupportedModelList();
                    // The payload must be a ScannerPlugInVersion. With any other payload,
                    // AddSupportedModels receives null and throws when it reads Models. Each entry
                    // of Models becomes one row through AddModel before the panel is added.
                    AddSupportedModels(ref scannerListMessageWindow, DataObject as ScannerPlugInVersion);
                    scannerListMessageWindow.Margin = new Thickness(0, 16, 10, 0);
                    // The title is the panel's title text followed directly by the plug-in name
                    // with no separator. For example, a title text "T" and a plugin name "P" give
                    // "TP".
                    this.Title = scannerListMessageWindow.tbkMessageTitle.Text.ToString() + (DataObject as ScannerPlugInVersion).PluginName;
                    this.gdChildContainer.Children.Add(scannerListMessageWindow);
                    break;

                case MessageDialogType.ConfigTabCloseWarning:
                    // Warning message for closing a modified configuration
                    MessageConfigTabCloseWarning messageConfigTabCloseWarning = new MessageConfigTabCloseWarning();
                    messageConfigTabCloseWarning.Margin = new Thickness(0, 16, 10, 0);
                    // The title is read before SetConfigurationName runs, so a name that the panel
                    // writes into its title text block afterwards does not reach the window title.
                    this.Title = messageConfigTabCloseWarning.tbkMessageTitle.Text.ToString();

                    messageConfigTabCloseWarning.SetConfigurationName(DataObject as string);

                    this.gdChildContainer.Children.Add(messageConfigTabCloseWarning);
                    break;

                case MessageDialogType.ApplicationCloseWarning:
                    MessageApplicationCloseWarning messageApplicationCloseWarning = new MessageApplicationCloseWarning();
                    messageApplicationCloseWarning.Margin = new Thickness(0, 16, 10, 0);
                    // As in the tab-close warning, the title is copied before the configuration
                    // name is applied.
                    this.Title = messageApplicationCloseWarning.tbkMessageTitle.Text.ToString();

                    messageApplicationCloseWarning.SetConfigurationName(DataObject as string);

                    this.gdChildContainer.Children.Add(messageApplicationCloseWarning);
                    break;

                case MessageDialogType.AbortActionWarning:
                    MessageAbortActionWarning messageConfigActionWarning = new MessageAbortActionWarning();
                    messageConfigActionWarning.Margin = new Thickness(0, 16, 10, 0);
                    // The same panel type serves both the abort and the download warnings.
                    // SetPopupText(true) here and SetPopupText(false) in the next case select the
                    // text, and the title is read after the call, so it reflects that choice.
                    messageConfigActionWarning.SetPopupText(true);
                    this.Title = messageConfigActionWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageConfigActionWarning);
                    break;

                case MessageDialogType.DownloadActionWarning:
                    MessageAbortActionWarning messageConfigDownloadingActionWarning = new MessageAbortActionWarning();
                    messageConfigDownloadingActionWarning.Margin = new Thickness(0, 16, 10, 0);
                    // false selects the panel's other text variant. Everything else matches the
                    // AbortActionWarning case.
                    messageConfigDownloadingActionWarning.SetPopupText(false);
                    this.Title = messageConfigDownloadingActionWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageConfigDownloadingActionWarning);
                    break;

                case MessageDialogType.NoMailClientError:
                    MessageNoMailClientError messageNoMailClientError = new MessageNoMailClientError();
                    messageNoMailClientError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageNoMailClientError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageNoMailClientError);
                    break;

                case MessageDialogType.MessageNoDiskSpaceError:
                    // Error message for not enough disk space 
                    MessageNoDiskSpaceError messageNoDiskSpaceError = new MessageNoDiskSpaceError((IOCategory)Enum.Parse(typeof(IOCategory), DataObject.ToString()));
                    messageNoDiskSpaceError.Margin = new Thickness(0, 16, 10, 0);
                    // This panel supplies its title through GetMessageTitle rather than a title
                    // text block, so the title can depend on the IOCategory given to the
                    // constructor.
                    this.Title = messageNoDiskSpaceError.GetMessageTitle();
                    this.gdChildContainer.Children.Add(messageNoDiskSpaceError);
                    break;

                case MessageDialogType.MessageFileIsReadOnlyError:
                    // Error message for when a file is readonly when trying to save
                    MessageFileIsReadOnlyError messageFileIsReadOnlyError = new MessageFileIsReadOnlyError((IOCategory)Enum.Parse(typeof(IOCategory), DataObject.ToString()));
                    messageFileIsReadOnlyError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageFileIsReadOnlyError.GetMessageTitle();
                    this.gdChildContainer.Children.Add(messageFileIsReadOnlyError);
                    break;

                case MessageDialogType.MessageFileInUseError:
                    // Error message for when a firmware, plugin, data log or image log is in use
                    MessageFileInUseError messageFileInUseError = new MessageFileInUseError((IOCategory)Enum.Parse(typeof(IOCategory), DataObject.ToString()));
                    messageFileInUseError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageFileInUseError.GetMessageTitle();
                    this.gdChildContainer.Children.Add(messageFileInUseError);
                    break;

                case MessageDialogType.MessageFileInvalidPathError:
                    // Error message for using an invlaid file path, devloper error
                    MessageFileInvalidPathError messageFileInvalidPathError = new MessageFileInvalidPathError((IOCategory)Enum.Parse(typeof(IOCategory), DataObject.ToString()));
                    messageFileInvalidPathError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageFileInvalidPathError.GetMessageTitle();
                    this.gdChildContainer.Children.Add(messageFileInvalidPathError);
                    break;

                case MessageDialogType.MessageFileSaveValidationError:
                    // Error message for when a firmware, plugin, data log or image log fails to save
                    MessageFileSaveValidationError messageFileSaveValidationError = new MessageFileSaveValidationError((IOCategory)Enum.Parse(typeof(IOCategory), DataObject.ToString()));
                    messageFileSaveValidationError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageFileSaveValidationError.GetMessageTitle();
                    this.gdChildContainer.Children.Add(messageFileSaveValidationError);
                    break;

                case MessageDialogType.ImportPluginSuccess:
                    // successful import message
                    MessageImportPluginSuccess messageImportPluginSuccess = new MessageImportPluginSuccess();
                    messageImportPluginSuccess.Margin = new Thickness(0, 16, 10, 0);
                    // The payload must be a string array with at least two elements. Elements 0
                    // and 1 become the two arguments of SetPlugInFileName. A null payload or a
                    // shorter array throws when indexed.
                    string[] RSMInternalStoragePathAndPluginName = DataObject as string[];
                    messageImportPluginSuccess.SetPlugInFileName(RSMInternalStoragePathAndPluginName[0], RSMInternalStoragePathAndPluginName[1]);
                    this.Title = messageImportPluginSuccess.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageImportPluginSuccess);
                    break;

                case MessageDialogType.ImportPluginAlreadyExists:
                    // unsuccessful import message, plugin already exists
                    MessageImpotPluginAlreadyExists messageImpotPluginAlreadyExists = new MessageImpotPluginAlreadyExists();
                    messageImpotPluginAlreadyExists.Margin = new Thickness(0, 16, 10, 0);
                    // Same two-element string array contract as the import-success case, passed to
                    // the already-exists panel in the same order.
                    string[] InternalStoragePathAndPluginName = DataObject as string[];
                    messageImpotPluginAlreadyExists.SetPlugInFileName(InternalStoragePathAndPluginName[0],InternalStoragePathAndPluginName[1]);
                    this.Title = messageImpotPluginAlreadyExists.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageImpotPluginAlreadyExists);
                    break;

                case MessageDialogType.ImportPluginError:
                    // unsuccessful import message, import failed
                    MessageImportPluginError messageImportPluginError = new MessageImportPluginError();
                    messageImportPluginError.Margin = new Thickness(0, 16, 10, 0);
                    // Unlike the two cases above, this one takes a single string, cast with "as",
                    // so a non-string payload becomes null.
                    messageImportPluginError.SetPlugInFileName(DataObject as string);
                    this.Title = messageImportPluginError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageImportPluginError);
                    break;

                case MessageDialogType.MessageRemoveCableTypeWarning:
                    // Warning message for removing a cable type from the table
                    MessageRemoveCableTypeWarning messageRemoveCableTypeWarning = new MessageRemoveCableTypeWarning();
                    messageRemoveCableTypeWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageRemoveCableTypeWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageRemoveCableTypeWarning);
                    break;

                case MessageDialogType.CancelCheckForUpdates:
                    //Add to Cancel the warning message to opt for download
                    MessageCancelCheckForUpdatesWarning messageCancelCheckForUpdatesWarning = new MessageCancelCheckForUpdatesWarning();
                    messageCancelCheckForUpdatesWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageCancelCheckForUpdatesWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageCancelCheckForUpdatesWarning);
                    break;

                case MessageDialogType.RestartUtilityPrompt:
                    //Add to Confirm the restart teh utility when user opts for download
                    MessageRestartUtilityPrompt messageRestartUtilityPrompt = new MessageRestartUtilityPrompt();
                    messageRestartUtilityPrompt.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageRestartUtilityPrompt.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageRestartUtilityPrompt);
                    break;

                case MessageDialogType.MessageNetworkConnectionLostError:
                    // Error message for when no network connection is available.
                    MessageNetworkConnectionLostError messageNetworkConnectionLostError = new MessageNetworkConnectionLostError();
                    messageNetworkConnectionLostError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageNetworkConnectionLostError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageNetworkConnectionLostError);
                    break;

                case MessageDialogType.MessageADFBackToSimpleWarning:
                    //Warning message for ADF Back
                    MessageADFBackToSimpleWarning messageADFBackToSimpleWarning = new MessageADFBackToSimpleWarning();
                    messageADFBackToSimpleWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageADFBackToSimpleWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFBackToSimpleWarning);
                    break;

                case MessageDialogType.MessageADFRemoveRuleWarning:
                    //Warning message for ADF removing a rule
                    MessageADFRemoveRuleWarning messageADFRemoveRuleWarning = new MessageADFRemoveRuleWarning();
                    messageADFRemoveRuleWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageADFRemoveRuleWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFRemoveRuleWarning);
                    break;

                case MessageDialogType.MessageADFRemoveActionWarning:
                    //Warning message for ADF removing an action
                    MessageADFRemoveActionWarning messageADFRemoveActionWarning = new MessageADFRemoveActionWarning();
                    messageADFRemoveActionWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageADFRemoveActionWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFRemoveActionWarning);
                    break;

                case MessageDialogType.MessageADFRemoveCriteriaWarning:
                    //Warning message for ADF removing criteria
                    MessageADFRemoveCriteriaWarning messageADFRemoveCriteriaWarning = new MessageADFRemoveCriteriaWarning();
                    messageADFRemoveCriteriaWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageADFRemoveCriteriaWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFRemoveCriteriaWarning);
                    break;

                case MessageDialogType.MessageADFRemoveLastActionWarning:
                    //Warning message for ADF removing the last action
                    MessageADFRemoveLastActionWarning messageADFRemoveLastActionWarning = new MessageADFRemoveLastActionWarning();
                    messageADFRemoveLastActionWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageADFRemoveLastActionWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFRemoveLastActionWarning);
                    break;

                case MessageDialogType.MessageADFExportLibrarySuccess:
                    // successful export library message
                    MessageADFExportLibrarySuccess messageADFExportLibrarySuccess = new MessageADFExportLibrarySuccess();
                    messageADFExportLibrarySuccess.Margin = new Thickness(0, 16, 10, 0);
                    messageADFExportLibrarySuccess.SetLibraryFileName(DataObject as string);
                    this.Title = messageADFExportLibrarySuccess.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFExportLibrarySuccess);
                    break;

                case MessageDialogType.MessageADFExportLibraryError:
                    // unsuccessful export library message, export failed
                    MessageADFExportLibraryError messageADFExportLibraryError = new MessageADFExportLibraryError();
                    messageADFExportLibraryError.Margin = new Thickness(0, 16, 10, 0);
                    messageADFExportLibraryError.SetLibraryFileName(DataObject as string);
                    this.Title = messageADFExportLibraryError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFExportLibraryError);
                    break;

                case MessageDialogType.MessageADFRemoveRuleFromLibrary:
                    //Warning message for removing a rule from library
                    MessageADFRemoveRuleWarning messageADFRemoveRuleFromLibrary = new MessageADFRemoveRuleWarning();
                    messageADFRemoveRuleFromLibrary.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageADFRemoveRuleFromLibrary.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFRemoveRuleFromLibrary);
                    break;

                case MessageDialogType.MessageADFImportRuleError:
                    // unsuccessful import message, import failed
                    MessageADFImportRuleError messageImportRuleError = new MessageADFImportRuleError();
                    messageImportRuleError.Margin = new Thickness(0, 16, 10, 0);
                    messageImportRuleError.SetRuleFileName(DataObject as string);
                    this.Title = messageImportRuleError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageImportRuleError);
                    break;

                case MessageDialogType.MessageADFImportRuleSuccess:
                    // succes message for importing a rule
                    MessageADFImportRuleSuccess messageADFImportRuleSuccess = new MessageADFImportRuleSuccess();
                    messageADFImportRuleSuccess.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageADFImportRuleSuccess.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFImportRuleSuccess);
                    break;

                case MessageDialogType.MessageADFError:
                    // generic adf error
                    MessageADFError messageADFError = new MessageADFError();
                    messageADFError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageADFError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFError);
                    break;

                case MessageDialogType.MessageAdfInvalidRuleSize:
                    // rule contains a symbol or value that exceeds its size constraints
                    MessageAdfInvalidRuleSize messageAdfInvalidRuleSize = new MessageAdfInvalidRuleSize();
                    messageAdfInvalidRuleSize.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageAdfInvalidRuleSize.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageAdfInvalidRuleSize);
                    break;

                case MessageDialogType.MessageADFActionMemoryError:
                    // action exceeds memory limit
                    MessageADFActionMemoryError messageADFActionMemoryError = new MessageADFActionMemoryError();
                    messageADFActionMemoryError.Margin = new Thickness(0, 16, 10, 0);
                    // The limit is passed as text ("as string"), so a numeric payload that is not
                    // already a string reaches SetMemoryLimit as null.
                    messageADFActionMemoryError.SetMemoryLimit(DataObject as string);
                    this.Title = messageADFActionMemoryError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFActionMemoryError);
                    break;

                case MessageDialogType.MessageADFPreambleMemoryError:
                    // preamble exceeds memory limit
                    MessageADFPreambleMemoryError messageADFPreambleMemoryError = new MessageADFPreambleMemoryError();
                    messageADFPreambleMemoryError.Margin = new Thickness(0, 16, 10, 0);
                    messageADFPreambleMemoryError.SetMemoryLimit(DataObject as string);
                    this.Title = messageADFPreambleMemoryError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFPreambleMemoryError);
                    break;

                case MessageDialogType.MessageADFCriteriaMemoryError:
                    // criteria exceeds memory limit
                    MessageADFCriteriaMemoryError messageADFCriteriaMemoryError = new MessageADFCriteriaMemoryError();
                    messageADFCriteriaMemoryError.Margin = new Thickness(0, 16, 10, 0);
                    messageADFCriteriaMemoryError.SetMemoryLimit(DataObject as string);
                    this.Title = messageADFCriteriaMemoryError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFCriteriaMemoryError);
                    break;

                case MessageDialogType.MessageADFAddToLibrarySuccess:
                    // rule successfully added to library
                    MessageADFAddToLibrarySuccess messageADFAddToLibrarySuccess = new MessageADFAddToLibrarySuccess();
                    messageADFAddToLibrarySuccess.Margin = new Thickness(0, 16, 10, 0);
                    // The rule name flows in the same way for the add, save, duplicate and
                    // name-error panels: a string payload, or null for anything else.
                    messageADFAddToLibrarySuccess.SetRuleName(DataObject as string);
                    this.Title = messageADFAddToLibrarySuccess.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFAddToLibrarySuccess);
                    break;

                case MessageDialogType.MessageADFSaveRuleWarning:
                    // save rule to library warning
                    MessageADFSaveRuleWarning messageADFSaveRuleWarning = new MessageADFSaveRuleWarning();
                    messageADFSaveRuleWarning.Margin = new Thickness(0, 16, 10, 0);
                    messageADFSaveRuleWarning.SetRuleName(DataObject as string);
                    this.Title = messageADFSaveRuleWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFSaveRuleWarning);
                    break;

                case MessageDialogType.MessageADFDuplicateRuleError:
                    // duplicate rule error
                    MessageADFDuplicateRuleError messageADFDuplicateRuleError = new MessageADFDuplicateRuleError();
                    messageADFDuplicateRuleError.Margin = new Thickness(0, 16, 10, 0);
                    messageADFDuplicateRuleError.SetRuleName(DataObject as string);
                    this.Title = messageADFDuplicateRuleError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFDuplicateRuleError);
                    break;

                case MessageDialogType.MessageADFInvalidRuleName:
                    // invalid rule name error
                    MessageADFInvalidRuleName messageADFInvalidRuleName = new MessageADFInvalidRuleName();
                    messageADFInvalidRuleName.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageADFInvalidRuleName.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFInvalidRuleName);
                    break;

                case MessageDialogType.MessageADFAddToLibraryNameError:
                    // rule not saved since no rule name is provided
                    MessageADFAddToLibraryNameError messageADFAddToLibraryNameError = new MessageADFAddToLibraryNameError();
                    messageADFAddToLibraryNameError.Margin = new Thickness(0, 16, 10, 0);
                    messageADFAddToLibraryNameError.SetRuleName(DataObject as string);
                    this.Title = messageADFAddToLibraryNameError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFAddToLibraryNameError);
                    break;

                case MessageDialogType.MessageRebootBarcodeWarning:
                    // warning message about manual scanner reboot
                    MessageRebootBarcodeWarning messageRebootBarcodeWarning = new MessageRebootBarcodeWarning();
                    messageRebootBarcodeWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageRebootBarcodeWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageRebootBarcodeWarning);
                    break;

                case MessageDialogType.MessageADFRuleMemoryError:
                    // rule exceeds memory limit
                    MessageADFRuleMemoryError messageADFRuleMemoryError = new MessageADFRuleMemoryError();
                    messageADFRuleMemoryError.Margin = new Thickness(0, 16, 10, 0);
                    messageADFRuleMemoryError.SetMemoryLimit(DataObject as string);
                    this.Title = messageADFRuleMemoryError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFRuleMemoryError);
                    break;

                case MessageDialogType.MessageADFIncompatibleRuleError:
                    // rule not compatible with current settings error
                    MessageADFIncompatibleRuleError messageADFIncompatibleRuleError = new MessageADFIncompatibleRuleError();
                    messageADFIncompatibleRuleError.Margin = new Thickness(0, 16, 10, 0);
                    messageADFIncompatibleRuleError.SetRuleName(DataObject as string);
                    this.Title = messageADFIncompatibleRuleError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFIncompatibleRuleError);
                    break;

                case MessageDialogType.MessageInvalidActionValueError:
                    // datatype of selected action value not supported
                    MessageInvalidActionValueError messageInvalidActionValueError = new MessageInvalidActionValueError();
                    messageInvalidActionValueError.Margin = new Thickness(0, 16, 10, 0);
                    // The data type is passed as a string and shown as given; no lookup or
                    // validation happens here.
                    messageInvalidActionValueError.SetDataType(DataObject as string);
                    this.Title = messageInvalidActionValueError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageInvalidActionValueError);
                    break;

                case MessageDialogType.MessageActionNotAddedError: {
                        // selected actions cannot be added to rule at this location
                        MessageActionNotAddedError messageActionNotAdded = new MessageActionNotAddedError();
                        messageActionNotAdded.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageActionNotAdded.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageActionNotAdded);
                    }
                    break;

                case MessageDialogType.MessageADFRuleModifyMemoryError:
                    // rule exceeds memory limit
                    MessageADFRuleModifyMemoryError messageADFRuleModifyMemoryError = new MessageADFRuleModifyMemoryError();
                    messageADFRuleModifyMemoryError.Margin = new Thickness(0, 16, 10, 0);
                    messageADFRuleModifyMemoryError.SetMemoryLimit(DataObject as string);
                    this.Title = messageADFRuleModifyMemoryError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFRuleModifyMemoryError);
                    break;

                case MessageDialogType.MessageADFUpgradeToADF2:
                    // Upgrade ADF from ADF1 to ADF2
                    MessageADFUpgradeToADF2 messageADFUpgradeToADF2 = new MessageADFUpgradeToADF2();
                    messageADFUpgradeToADF2.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageADFUpgradeToADF2.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageADFUpgradeToADF2);
                    break;

                case MessageDialogType.ConfigInvalidFile:
                    //Config is not loadable error message
                    MessageInvalidFileError messageInvalidFileError = new MessageInvalidFileError();
                    messageInvalidFileError.Margin = new Thickness(0, 16, 10, 0);
                    messageInvalidFileError.SetFileName(DataObject as string);
                    this.Title = messageInvalidFileError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageInvalidFileError);
                    break;

                case MessageDialogType.MessageWhatIsHotSwap:
                    MessageWhatIsHotSwap messageWhatIsHotSwap = new MessageWhatIsHotSwap();
                    messageWhatIsHotSwap.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageWhatIsHotSwap.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageWhatIsHotSwap);
                    break;

                case MessageDialogType.MessageGetParameterChoice: {
                        MessageGetParameterChoice messageGetParameterChoice = new MessageGetParameterChoice();
                        messageGetParameterChoice.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageGetParameterChoice.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageGetParameterChoice);
                    }
                    break;

                case MessageDialogType.CheckForUpdatesNoPluginForExistingFirmware:
                    //Check for plugin updates failed while device is connected with firmware with no corresponding plugin
                    MessageNoPluginForExistingFirmwareWarning messageNoPluginForExistingFirmwareWarning = new MessageNoPluginForExistingFirmwareWarning();
                    messageNoPluginForExistingFirmwareWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageNoPluginForExistingFirmwareWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageNoPluginForExistingFirmwareWarning);
                    break;
                case MessageDialogType.DowngradeFirmware:
                    //downgrade firmware confirmation message
                    MessageDowngradeFirmwareWarning messageDowngradeFirmwareWarning = new MessageDowngradeFirmwareWarning();
                    messageDowngradeFirmwareWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageDowngradeFirmwareWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageDowngradeFirmwareWarning);
                    break;
                case MessageDialogType.CustomerFirmwareUpdate:
                    //Customer firmware update confirmation message
                    MessageCustomerFirmwareUpdateWarning messageCustomerFirmwareUpdateWarning = new MessageCustomerFirmwareUpdateWarning();
                    messageCustomerFirmwareUpdateWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageCustomerFirmwareUpdateWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageCustomerFirmwareUpdateWarning);
                    break;
                case MessageDialogType.MessageNoUSBScannersFound:
                    //No wired or wireless Scanner found during firmware backup
                    MessageNoUSBScannersFound messageNoUSBScannersFound = new MessageNoUSBScannersFound();
                    messageNoUSBScannersFound.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageNoUSBScannersFound.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageNoUSBScannersFound);
                    break;
                case MessageDialogType.MessageNoUSBScannersFoundForStaging: {
                        // No wired Scanner found during staging
                        MessageNoUSBScannersFoundDSL messageNoUSBScannersFoundForStaging = new MessageNoUSBScannersFoundDSL();
                        messageNoUSBScannersFoundForStaging.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageNoUSBScannersFoundForStaging.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageNoUSBScannersFoundForStaging);
                    }
                    break;
                case MessageDialogType.MessageStagingStatus: {
                        // MessageStagingStatus and MessageStagingStatusBluetooth share
                        // MessageDSLOpen. Only the Bluetooth variant switches the panel's mode
                        // before the title is read.
                        MessageDSLOpen messageStagingStatus = new MessageDSLOpen();
                        messageStagingStatus.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageStagingStatus.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageStagingStatus);
                    }
                    break;
                case MessageDialogType.MessageStagingStatusBluetooth: {
                        MessageDSLOpen messageStagingStatusBluetooth = new MessageDSLOpen();
                        messageStagingStatusBluetooth.Margin = new Thickness(0, 16, 10, 0);
                        // Runs before the title is copied, so any title change the mode switch
                        // makes on the panel is included in the window title.
                        messageStagingStatusBluetooth.SwitchToDirectAccessMode();
                        this.Title = messageStagingStatusBluetooth.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageStagingStatusBluetooth);
                    }
                    break;
                // DSL_GENERIC_ERROR and MessageStagingError share this case, so both show
                // MessageDSLError with the string payload as its details.
                case MessageDialogType.DSL_GENERIC_ERROR:
                case MessageDialogType.MessageStagingError:
                    // Scanner status commands are unsuccessful during staging
                    MessageDSLError messageStagingError = new MessageDSLError();
                    messageStagingError.Margin = new Thickness(0, 16, 10, 0);
                    messageStagingError.SetErrorDetails(DataObject as string);
                    this.Title = messageStagingError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageStagingError);
                    break;

                case MessageDialogType.ScannerMarkForFirmwareAction:
                    // scanner is mark for firmware operation error
                    MessageFirmwareSelectError messageFirmwareSelectError = new MessageFirmwareSelectError();
                    messageFirmwareSelectError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageFirmwareSelectError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageFirmwareSelectError);
                    break;
                case MessageDialogType.ScannerFirmwareUpdateInProgress:
                    // Scanner Firmware Update in Progress Error
                    MessageFirmwareUpdateScannerError messageFwScanningError = new MessageFirmwareUpdateScannerError();
                    messageFwScanningError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageFwScanningError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageFwScanningError);
                    break;
                case MessageDialogType.MessageConfigIncompatible:
                    //incompatible config file error
                    MessageConfigIncompatible messageConfigIncompatibileError = new MessageConfigIncompatible();
                    messageConfigIncompatibileError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageConfigIncompatibileError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageConfigIncompatibileError);
                    break;
                case MessageDialogType.MessageConfigFirmwareIncompatible: {
                        //incompatible configuration with firmware version (ADF)
                        MessageConfigFirmwareIncompatible messageConfigFirmwareIncompatibile = new MessageConfigFirmwareIncompatible();
                        messageConfigFirmwareIncompatibile.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageConfigFirmwareIncompatibile.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageConfigFirmwareIncompatibile);
                    }
                    break;
                case MessageDialogType.MessageFirmwareDownloadNotSupported:
                    //Firmware download not supported error
                    MessageFirmwareDownloadNotSupportedError messageMessageFirmwareDownloadNotSupported = new MessageFirmwareDownloadNotSupportedError();
                    messageMessageFirmwareDownloadNotSupported.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageMessageFirmwareDownloadNotSupported.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageMessageFirmwareDownloadNotSupported);
                    break;
                case MessageDialogType.MessageCableSettingsChangedWarning: {
                        //Cable settings changed warning.
                        MessageCableSettingsChangedWarning messageCableSettingsChangedWarning = new MessageCableSettingsChangedWarning();

                        messageCableSettingsChangedWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageCableSettingsChangedWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageCableSettingsChangedWarning);
                    }
                    break;
                case MessageDialogType.MessageFirmwareUpdateRestrictionForBluetooth: {
                        //Warning For Firmware update using bluetooth            
                        MessageFirmwareUpdateRestrictionForBluetooth messageFirmwareUpdateRestrictionForBluetooth = new MessageFirmwareUpdateRestrictionForBluetooth();
                        messageFirmwareUpdateRestrictionForBluetooth.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageFirmwareUpdateRestrictionForBluetooth.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageFirmwareUpdateRestrictionForBluetooth);
                    }
                    break;
                case MessageDialogType.MessageLatestPluginSelected: {
                        //Message for Latest Plugin is Selected.
                        MessageLatestPluginSelected messageLatestPluginSelected = new MessageLatestPluginSelected((ScannerPlugInVersion)DataObject, false);

                        messageLatestPluginSelected.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageLatestPluginSelected.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageLatestPluginSelected);
                    }
                    break;
                case MessageDialogType.MessagePreferencesReset: {
                        //Warning For Preferences Reset
                        MessagePreferencesReset messagePreferencesReset = new MessagePreferencesReset();
                        messagePreferencesReset.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messagePreferencesReset.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messagePreferencesReset);
                    }
                    break;
                case MessageDialogType.MessagePreferencesExit: {
                        //Warning For Exit Prefrences
                        MessagePreferencesExit messagePreferencesExit = new MessagePreferencesExit();
                        messagePreferencesExit.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messagePreferencesExit.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messagePreferencesExit);
                    }
                    break;
                case MessageDialogType.MessageDataViewClearLog: {
                        //Warning For Clear Log in Data View.
                        MessageDataViewClearLog messageDataViewClearLogWarning = new MessageDataViewClearLog();
                        messageDataViewClearLogWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewClearLogWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewClearLogWarning);
                    }
                    break;
                case MessageDialogType.MessageDataViewExitSession: {
                        //Warning For Exit Session in Data View. Old functionality.
                        MessageDataViewExitSession messageDataViewExitSessionWarning = new MessageDataViewExitSession();
                        messageDataViewExitSessionWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewExitSessionWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewExitSessionWarning);
                    }
                    break;
                case MessageDialogType.MessageDataViewScannerBusy: {
                        //Msg For Decoding session is busy in Data View
                        MessageDataViewScannerBusy messageDataViewDecodingBusy = new MessageDataViewScannerBusy();
                        messageDataViewDecodingBusy.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewDecodingBusy.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewDecodingBusy);
                    }
                    break;
                case MessageDialogType.MessageDataViewDeleteImage: {
                        //Warning For Delete Image in Data View
                        MessageDataViewDeleteImage messageDataViewDeleteImage = new MessageDataViewDeleteImage();
                        messageDataViewDeleteImage.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewDeleteImage.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewDeleteImage);
                    }
                    break;
                case MessageDialogType.MessageDataViewDeleteAllImages: {
                        //Warning For Delete All Images in Data View.
                        MessageDataViewDeleteAllImages messageDataViewDeleteAllImages = new MessageDataViewDeleteAllImages();
                        messageDataViewDeleteAllImages.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewDeleteAllImages.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewDeleteAllImages);
                    }
                    break;
                case MessageDialogType.MessageDataViewScannerSelected: {
                        //Warning For deleting any image or all images if there is scanner
                        MessageScannerSelectedInDataViewWarning msgScannerSelectWarning = new MessageScannerSelectedInDataViewWarning();
                        msgScannerSelectWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = msgScannerSelectWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(msgScannerSelectWarning);
                    }
                    break;
                case MessageDialogType.MessageDataViewBluetooth: {
                        //Warning For Saving Data with Bluetooth Scanner in Data View.
                        MessageDataViewBluetoothWarning messageDataViewBluetoothWarning = new MessageDataViewBluetoothWarning();
                        messageDataViewBluetoothWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewBluetoothWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewBluetoothWarning);
                    }
                    break;
                case MessageDialogType.MessageDataViewDataLogFull: {
                        //Warning For Limit Exceed For saving Decodes in Data View.
                        MessageDataViewDataLogFullWarning messageDataViewLimitForBarcodeFull = new MessageDataViewDataLogFullWarning();
                        messageDataViewLimitForBarcodeFull.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewLimitForBarcodeFull.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewLimitForBarcodeFull);
                    }
                    break;
                case MessageDialogType.MessageDataViewImageLogFull: {
                        //Warning For Limit Exceed For saving Images in Data View.
                        MessageDataViewImageLogFullWarning messageDataViewLimitForImageFull = new MessageDataViewImageLogFullWarning();
                        messageDataViewLimitForImageFull.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewLimitForImageFull.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewLimitForImageFull);
                    }
                    break;
                case MessageDialogType.MessageDataViewSaveData: {
                        //Warning For Saving Combine Data ( .jpg, .xml) and ( .csv, .xml)  in Data View.
                        MessageDataViewSaveDataWarning messageDataViewSaveDataWarning = new MessageDataViewSaveDataWarning();
                        messageDataViewSaveDataWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewSaveDataWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewSaveDataWarning);
                    }
                    break;
                case MessageDialogType.MessageDataViewPlugInMissMatch: {
                        //Warning For Connecting Scanner when Plugin Miss Match with Connected Device in Data View.
                        MessageDataViewPlugInMissMatch messageDataViewPlugInMissMatch = new MessageDataViewPlugInMissMatch();
                        messageDataViewPlugInMissMatch.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewPlugInMissMatch.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewPlugInMissMatch);
                    }
                    break;
                case MessageDialogType.MessageDataViewSaveImageSettings: {
                        //Warning For Saving Image Settings.
                        MessageDataViewSaveImageSettingsWarning messageDataViewSaveImageSettingsWarning = new MessageDataViewSaveImageSettingsWarning();
                        messageDataViewSaveImageSettingsWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewSaveImageSettingsWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewSaveImageSettingsWarning);
                    }
                    break;
                case MessageDialogType.MessageDataViewLoadSettingsBeforeCapture: {
                        //Warning For Capturing Image Without loading settings in Data View.
                        MessageDataViewLoadSettingsBeforeCaptureWarning messageDataViewLoadSettingsBeforeCaptureWarning = new MessageDataViewLoadSettingsBeforeCaptureWarning();
                        messageDataViewLoadSettingsBeforeCaptureWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewLoadSettingsBeforeCaptureWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewLoadSettingsBeforeCaptureWarning);
                    }
                    break;
                case MessageDialogType.MessageDataViewLoadSettingsBeforeScroll: {
                        //Warning For Browsing Image Without loading settings in Data View.
                        MessageDataViewLoadSettingsBeforeScrollWarning messageDataViewLoadSettingsBeforeScrollWarning = new MessageDataViewLoadSettingsBeforeScrollWarning();
                        messageDataViewLoadSettingsBeforeScrollWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewLoadSettingsBeforeScrollWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewLoadSettingsBeforeScrollWarning);
                    }
                    break;

                case MessageDialogType.MessageImageSettingsBaseLine: {
                        //Warning For Image Settings Should Not Be less then baselines.
                        MessageImageSettingsBaseLine messageImageSettingsBaselineWarning = new MessageImageSettingsBaseLine();
                        messageImageSettingsBaselineWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageImageSettingsBaselineWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageImageSettingsBaselineWarning);
                    }
                    break;

                case MessageDialogType.FirmwareBluetoothPointMessage:
                    MessageFirmwareBluetoothMultipointWarning messageFirmwareBluetoothMultipointWarning = new MessageFirmwareBluetoothMultipointWarning();
                    messageFirmwareBluetoothMultipointWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageFirmwareBluetoothMultipointWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageFirmwareBluetoothMultipointWarning);
                    break;

                case MessageDialogType.MessageSMSOpenFileNotFound:
                    // Config file not found error message
                    MessageSMSOpenFileNotFoundError messageSMSOpenFileNotFoundError = new MessageSMSOpenFileNotFoundError();
                    messageSMSOpenFileNotFoundError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSMSOpenFileNotFoundError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSOpenFileNotFoundError);
                    break;

                case MessageDialogType.IncompatiblePluginWarning:
                    MessageCompatibleConfigWarning messageCompatibleConfig = new MessageCompatibleConfigWarning();
                    messageCompatibleConfig.Margin = new Thickness(0, 16, 10, 0);
                    // A direct cast to IncompatiblePluginDialogData, so a payload of another type
                    // throws InvalidCastException out of this method.
                    messageCompatibleConfig.SetFirmwareState((IncompatiblePluginDialogData)DataObject);
                    this.Title = messageCompatibleConfig.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageCompatibleConfig);
                    break;

                case MessageDialogType.MessageSMSOpenValidationError:
                    // File open errorr messag
                    MessageSMSOpenValidationError messageSMSOpenValidationError = new MessageSMSOpenValidationError();
                    messageSMSOpenValidationError.Margin = new Thickness(0, 16, 10, 0);
                    messageSMSOpenValidationError.SetSMSFileName(DataObject as string);
                    this.Title = messageSMSOpenValidationError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSOpenValidationError);
                    break;

                case MessageDialogType.MessageSMSDeleteDevice:
                    //Warning message while deleting device from table
                    MessageSMSDeleteDeviceWarning messageSMSDeleteDeviceWarning = new MessageSMSDeleteDeviceWarning();
                    messageSMSDeleteDeviceWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSMSDeleteDeviceWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSDeleteDeviceWarning);
                    break;

                case MessageDialogType.MessageSMSRemoveScannerInfoFromStaging: {
                        //Warning For Removing models from chosen devices, when model is changed from staging mode
                        MessageSMSPackageIncompleteWarning messageDeviceIncompleteWarning = new MessageSMSPackageIncompleteWarning();
                        messageDeviceIncompleteWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDeviceIncompleteWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDeviceIncompleteWarning);
                    }
                    break;

                case MessageDialogType.MessageSMSMinVersion:
                    //Info message for Minimum version for plugin and barcode manager
                    MessageSMSMinVersion messageSMSMinVersion = new MessageSMSMinVersion();
                    messageSMSMinVersion.Margin = new Thickness(0, 16, 10, 0);
                    messageSMSMinVersion.SetSMSVersion(DataObject as string);
                    this.Title = messageSMSMinVersion.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSMinVersion);
                    break;

                case MessageDialogType.MessageGenericWhatIsthis: {
                        //This is GenericMessage to support "What is this" type of messages.
                        string[] DataArray = (string[])DataObject;
                        MessageGenericWhatIsthis messageWhatIsThis = new MessageGenericWhatIsthis(DataArray[0], DataArray[1]);
                        // A hyperlink is added only when the array has exactly four elements and
                        // both of the last two are non-null. Length 2 or 3, a length-4 array with
                        // element 3 null, or a length of 5 all show the text without a link.
                        if ((DataArray.Length == 4) && (DataArray[2] != null && DataArray[3] != null)) {
                            messageWhatIsThis.SetHyperlink(DataArray[2], DataArray[3]);
                        }
                        messageWhatIsThis.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageWhatIsThis.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageWhatIsThis);
                    }
                    break;

                case MessageDialogType.MessageGenericWhatIsthisBigWindow: {
                        //This is GenericMessage to support "What is this" type of messages.
                        string[] DataArray = (string[])DataObject;
                        MessageGenericWhatIsthis messageWhatIsThis = new MessageGenericWhatIsthis(DataArray[0], DataArray[1]);
                        if ((DataArray.Length == 4) && (DataArray[2] != null && DataArray[3] != null)) {
                            messageWhatIsThis.SetHyperlink(DataArray[2], DataArray[3]);
                        }
                        // The only difference from MessageGenericWhatIsthis: the same panel is
                        // widened before it is added.
                        messageWhatIsThis.IncreaseTextWidth();
                        messageWhatIsThis.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageWhatIsThis.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageWhatIsThis);
                    }
                    break;

                case MessageDialogType.MessageSMSDeviceLimitExceedError:
                    // warning for reached maximum limit of sub devices
                    MessageSMSDeviceLimitExceedError messageSMSDeviceLimitExceedError = new MessageSMSDeviceLimitExceedError();
                    messageSMSDeviceLimitExceedError.Margin = new Thickness(0, 16, 10, 0);
                    messageSMSDeviceLimitExceedError.SetMaxRuleLength(DataObject as string);
                    this.Title = messageSMSDeviceLimitExceedError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSDeviceLimitExceedError);
                    break;

                case MessageDialogType.MessageSMSNoConfigFileSelectedError:
                    // Error message for attempting to save unassigned config files
                    MessageSMSNoConfigFileSelectedError messageSMSNoConfigFileSelectedError = new MessageSMSNoConfigFileSelectedError();
                    // setText(true) selects this panel's text for this case.
                    // MessageStagingNoConfigFileSelectedError reuses the same panel with false.
                    messageSMSNoConfigFileSelectedError.setText(true);
                    messageSMSNoConfigFileSelectedError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSMSNoConfigFileSelectedError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSNoConfigFileSelectedError);
                    break;

                case MessageDialogType.MessageSMSSavedUnsavedDataWarning:
                    // info about saved and unsaved configs to user on title bar
                    MessageSavedUnsavedSMSDataWarning messageSavedUnsavedSMSDataWarning = new MessageSavedUnsavedSMSDataWarning();
                    // The package name is applied before the title is read, unlike the
                    // configuration-name warnings above, so a name written into the title text
                    // block shows in the window title.
                    messageSavedUnsavedSMSDataWarning.SetPackageName(DataObject as string);
                    messageSavedUnsavedSMSDataWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSavedUnsavedSMSDataWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSavedUnsavedSMSDataWarning);
                    break;

                case MessageDialogType.MessageSMSEventSelectionError:
                    // error message for selecting same events
                    MessageSMSEventSelectionError messageSMSEventSelectionError = new MessageSMSEventSelectionError();
                    messageSMSEventSelectionError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSMSEventSelectionError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSEventSelectionError);
                    break;

                case MessageDialogType.MessageSMSConfigIncompatible: {
                        //Warning for incompatible models while linking package
                        string[] DataArray = (string[])DataObject;
                        // The payload must be a string array of at least two elements, whose first
                        // two entries go to the constructor in order.
                        MessageSMSConfigIncompatible messageSMSConfigIncompatible = new MessageSMSConfigIncompatible(DataArray[0], DataArray[1]);
                        messageSMSConfigIncompatible.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageSMSConfigIncompatible.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageSMSConfigIncompatible);
                    }
                    break;

                case MessageDialogType.MessageAddDeviceGroup: {
                        MessageAddNewDeviceGroup messageAddNewDeviceGroup = new MessageAddNewDeviceGroup();
                        messageAddNewDeviceGroup.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageAddNewDeviceGroup.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageAddNewDeviceGroup);
                    }
                    break;

                case MessageDialogType.MessageChangeModelInDeviceGroup: {
                        MessageChangeModelInDeviceGroup messageChangeModelInDeviceGroup = new MessageChangeModelInDeviceGroup();
                        messageChangeModelInDeviceGroup.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageChangeModelInDeviceGroup.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageChangeModelInDeviceGroup);
                    }
                    break;

                case MessageDialogType.MessageSMSDeviceAlreadySelectedDeviceError:
                    // Warning in device table about already selected device
                    MessageSMSDeviceAlreadySelectedError messageSMSDeviceAlreadySelectedError = new MessageSMSDeviceAlreadySelectedError();
                    // false here and true in MessageValidateConfigDeviceAlreadyBelongsToOtherGroup
                    // pick between the two texts of the same panel.
                    messageSMSDeviceAlreadySelectedError.SetMessage(false);
                    messageSMSDeviceAlreadySelectedError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSMSDeviceAlreadySelectedError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSDeviceAlreadySelectedError);
                    break;

                case MessageDialogType.MessageCheckForUpdatesParseError:
                    // Warning that there was a problem retrieving the web service list
                    MessageCheckForUpdatesScannerNotFoundInfo MessageCheckForUpdatesPluginListUnavailable = new MessageCheckForUpdatesScannerNotFoundInfo((SortedDictionary<string, ScannerPlugInVersion>)DataObject);
                    MessageCheckForUpdatesPluginListUnavailable.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = MessageCheckForUpdatesPluginListUnavailable.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(MessageCheckForUpdatesPluginListUnavailable);
                    break;

                case MessageDialogType.MessageDLEnableParsing: {
                        DLEnableParsingMessage message = new DLEnableParsingMessage();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        // This panel exposes its title under a different element name,
                        // tbEnableMessageTitle, so the usual tbkMessageTitle pattern does not
                        // apply.
                        this.Title = message.tbEnableMessageTitle.Text;
                        gdChildContainer.Children.Add(message);
                    }
                    break;

                case MessageDialogType.MessageADFOverviewContent: {
                        // Unboxing to bool needs a boxed bool payload. Null or any other type
                        // throws here.
                        MessageAdfOverviewContent message = new MessageAdfOverviewContent((bool)DataObject);
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbAdfOverviewTitle.Text;
                        gdChildContainer.Children.Add(message);
                    }
                    break;

                case MessageDialogType.MessageDLDateFormat: {
                        // The control receives this method's own parameter by reference. A
                        // reassignment inside it changes only this method's copy; neither the
                        // caller's variable nor the DataObject property changes. The window title
                        // then comes from the control's DialogName property.
                        DLDateFormat dLDateFormat = new DLDateFormat(ref DataObject);
                        dLDateFormat.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = dLDateFormat.DialogName;
                        gdChildContainer.Children.Add(dLDateFormat);
                    }
                    break;

                case MessageDialogType.MessageDLClear: {
                        DLClearMessage message = new DLClearMessage();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbTitle.Text;
                        gdChildContainer.Children.Add(message);
                    }
                    break;

                case MessageDialogType.MessageDLMemoryExceeded: {
                        DL_MemoryExceededMessage message = new DL_MemoryExceededMessage();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbkMessageTitle.Text;
                        gdChildContainer.Children.Add(message);
                    }
                    break;

                case MessageDialogType.MessageDLResetToDefaults: {
                        DL_ResetToDefaultsMessage message = new DL_ResetToDefaultsMessage();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbkMessageTitle.Text;
                        gdChildContainer.Children.Add(message);
                    }
                    break;

                case MessageDialogType.MessageDLHelp: {
                        DL_HelpMessage message = new DL_HelpMessage();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbkMessageTitle.Text;
                        gdChildContainer.Children.Add(message);
                    }
                    break;

                case MessageDialogType.CriteriaAlreadyEntered:
                    // No panel class exists for this message. The shared ErrorDialog is filled
                    // from resource strings, keeping its Error style and Ok button and its default
                    // margin, since ShowGenericPanel is not used here.
                    this.Title = ZalvoFenRes.CriteriaAlreadyEntered;
                    ErrorDialog.MessageContent = ZalvoFenRes.CriteriaAlreadyEnteredText;
                    this.gdChildContainer.Children.Add(ErrorDialog);
                    break;

                case MessageDialogType.MessageDLPopupDropError: {
                        DL_PopupDropError message = new DL_PopupDropError();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbkMessageTitle.Text;
                        gdChildContainer.Children.Add(message);
                    }
                    break;

                case MessageDialogType.MessageStatResetAll: {
                        StatisticsResetAll message = new StatisticsResetAll();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbTitle.Text;
                        gdChildContainer.Children.Add(message);
                    }
                    break;
                case MessageDialogType.MessageStatFileNotFound: {
                        StatisticsFileNotFound message = new StatisticsFileNotFound();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbTitle.Text;
                        gdChildContainer.Children.Add(message);
                    }
                    break;

                case MessageDialogType.MessageDataViewUpdateCustDefWarning: {
                        //Warning For Updating customer Defaults in Data View.
                        MessageDataViewCustomDefaultsWarning messageDataViewCustomDefaultsWarning = new MessageDataViewCustomDefaultsWarning();
                        messageDataViewCustomDefaultsWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewCustomDefaultsWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDataViewCustomDefaultsWarning);
                    }
                    break;

                case MessageDialogType.MessageStatCloseTab: {
                        //Warning For Closing tab asking user do they want to save the unsaved files
                        StatisticsCloseTab statisticsCloseTab = new StatisticsCloseTab(DataObject as string);
                        statisticsCloseTab.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = statisticsCloseTab.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(statisticsCloseTab);
                    }
                    break;
                case MessageDialogType.MessageStatResetCategory: {
                        StatisticsResetCategory message = new StatisticsResetCategory();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbTitle.Text;
                        gdChildContainer.Children.Add(message);
                    }
                    break;
                case MessageDialogType.MessageStagingPackageIncompleteWarning: {
                        //Warning For Removing devices from flash drive, when model is changed for staging
                        MessageStagingPackageIncompleteWarning messageStagingIncompleteWarning = new MessageStagingPackageIncompleteWarning();
                        messageStagingIncompleteWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageStagingIncompleteWarning.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageStagingIncompleteWarning);
                    }
                    break;
                case MessageDialogType.MessageStagingSavedUnsavedDataWarning:
                    // info about saved and unsaved package to user on title bar
                    MessageSavedUnsavedStagingDataWarning messageSavedUnsavedStagingDataWarning = new MessageSavedUnsavedStagingDataWarning();
                    messageSavedUnsavedStagingDataWarning.SetPackageName(DataObject as string);
                    messageSavedUnsavedStagingDataWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSavedUnsavedStagingDataWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSavedUnsavedStagingDataWarning);
                    break;

                case MessageDialogType.MessageStagingFileNotFound: {
                        StagingFlashDriveFileNotFound messageDataViewCustomDefaultsWarning = new StagingFlashDriveFileNotFound();
                        messageDataViewCustomDefaultsWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDataViewCustomDefaultsWarning.tbTitle.Text;
                        this.gdChildContainer.Children.Add(messageDataViewCustomDefaultsWarning);
                    }
                    break;
                case MessageDialogType.MessageSTATOpenFileNotFound:
                    MessageSTATOpenFileNotFoundError messageSTATOpenFileNotFoundError = new MessageSTATOpenFileNotFoundError();
                    messageSTATOpenFileNotFoundError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSTATOpenFileNotFoundError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSTATOpenFileNotFoundError);
                    break;

                case MessageDialogType.MessageStagingFolderExistsError: {
                        MessageFolderExistsError mesg = new MessageFolderExistsError();
                        mesg.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = mesg.GetMessageTitle();
                        this.gdChildContainer.Children.Add(mesg);
                    }
                    break;

                case MessageDialogType.MessageStagingDeviceLimitExceedError: {
                        // message for max capacity of flashdrive
                        MessageSMSDeviceLimitExceedError messageStagingDeviceLimitExceedError = new MessageSMSDeviceLimitExceedError();
                        messageStagingDeviceLimitExceedError.Margin = new Thickness(0, 16, 10, 0);
                        // IsFlashDrive is set after construction but before the title is read.
                        // This is what distinguishes the staging variant from
                        // MessageSMSDeviceLimitExceedError, which uses the same panel class
                        // without it.
                        messageStagingDeviceLimitExceedError.IsFlashDrive = true;
                        this.Title = messageStagingDeviceLimitExceedError.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageStagingDeviceLimitExceedError);
                    }
                    break;

                case MessageDialogType.MessageFirmwareUpdateSameFileName:
                    // The payload must be a boxed bool. Null or any other type throws during the
                    // unbox.
                    MessageSameFirmwareWarning messageSameFirmwareWarning = new MessageSameFirmwareWarning((bool)DataObject);
                    messageSameFirmwareWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSameFirmwareWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSameFirmwareWarning);
                    break;
                case MessageDialogType.MessageFirmwareUpdateFwToDefaults:
                    MessageUpdateFWSetToDefaultWarning messageUpdateFWSetToDefaultWarning = new MessageUpdateFWSetToDefaultWarning();
                    messageUpdateFWSetToDefaultWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageUpdateFWSetToDefaultWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageUpdateFWSetToDefaultWarning);
                    break;
                case MessageDialogType.MessageStagingNoConfigFileSelectedError:
                    // Error message for attempting to save unassigned config files
                    MessageSMSNoConfigFileSelectedError messageSMSNoConfigFileSelectedErrorForStaging = new MessageSMSNoConfigFileSelectedError();
                    messageSMSNoConfigFileSelectedErrorForStaging.setText(false);
                    messageSMSNoConfigFileSelectedErrorForStaging.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSMSNoConfigFileSelectedErrorForStaging.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSNoConfigFileSelectedErrorForStaging);
                    break;

                case MessageDialogType.MessageDLGenderFormat:
                    // Same by-reference hand-off of the parameter as the date-format case. The
                    // control can change only this method's copy.
                    DLGenderFormat dlGenderFormat = new DLGenderFormat(ref DataObject);
                    dlGenderFormat.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = dlGenderFormat.DialogName;
                    this.gdChildContainer.Children.Add(dlGenderFormat);
                    break;
                case MessageDialogType.MessageDLEditDateFormat: {
                        DL_EditDateFormat dL_EditDateFormat = new DL_EditDateFormat();
                        dL_EditDateFormat.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = dL_EditDateFormat.tbkMessageTitle.Text;
                        this.gdChildContainer.Children.Add(dL_EditDateFormat);
                    }
                    break;
                case MessageDialogType.MessageDLEditGenderFormat: {
                        DL_EditGenderFormat dL_EditGenderFormat = new DL_EditGenderFormat();
                        dL_EditGenderFormat.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = dL_EditGenderFormat.tbkMessageTitle.Text;
                        this.gdChildContainer.Children.Add(dL_EditGenderFormat);
                    }
                    break;
                case MessageDialogType.MessageDLAddFieldDisabledWarning: {
                        DL_AddDisabledFieldWarning dL_AddDisabledFieldWarning = new DL_AddDisabledFieldWarning();
                        dL_AddDisabledFieldWarning.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = dL_AddDisabledFieldWarning.tbkMessageTitle.Text;
                        this.gdChildContainer.Children.Add(dL_AddDisabledFieldWarning);
                    }
                    break;
                case MessageDialogType.MessageCheckForUpdatesNetworkRequirements: {
                        CheckForUpdatesNetworkRequirements networkRequirements = new CheckForUpdatesNetworkRequirements();
                        networkRequirements.Margin = new Thickness(0, 16, 10, 0);
                        // The title is built from three separate text blocks joined by single
                        // spaces. For example, parts "A", "B", "C" give "A B C".
                        this.Title = networkRequirements.txtTitlePart1.Text + " " + networkRequirements.txtTitlePart2.Text + " " + networkRequirements.txtTitlePart3.Text;
                        this.gdChildContainer.Children.Add(networkRequirements);
                    }
                    break;
                case MessageDialogType.MessageSFDOpenValidationError: {
                        // true here and false in MessageStatsOpenFileNotFound select between the
                        // two variants of the same panel. Both then receive the string payload as
                        // the file name.
                        MessageSFDOpenValidationError Warning = new MessageSFDOpenValidationError(true);
                        Warning.Margin = new Thickness(0, 16, 10, 0);
                        Warning.SetSFDFileName(DataObject as string);
                        Title = Warning.tbkMessageTitle.Text.ToString();
                        gdChildContainer.Children.Add(Warning);
                    }
                    break;
                case MessageDialogType.MessageStatsOpenFileNotFound: {
                        MessageSFDOpenValidationError Warning = new MessageSFDOpenValidationError(false);
                        Warning.Margin = new Thickness(0, 16, 10, 0);
                        Warning.SetSFDFileName(DataObject as string);
                        Title = Warning.tbkMessageTitle.Text.ToString();
                        gdChildContainer.Children.Add(Warning);
                    }
                    break;
                case MessageDialogType.MessageDisimillarMultpointCheckError: {
                        DSL_DissimilarMultipointWarning messageDSLDissimilarMultipoint = new DSL_DissimilarMultipointWarning();
                        messageDSLDissimilarMultipoint.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDSLDissimilarMultipoint.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDSLDissimilarMultipoint);
                    }
                    break;
                case MessageDialogType.MessageNoScannerPairedError: {
                        DSL_NoScannerPairedWarning messageDSLNoScannerPaired = new DSL_NoScannerPairedWarning();
                        messageDSLNoScannerPaired.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageDSLNoScannerPaired.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageDSLNoScannerPaired);
                    }
                    break;
                case MessageDialogType.MessageMultipointConfigLoadError:
                    DSL_MultipointLoadConfigWarning messageDSLMultipointLoadConfigError = new DSL_MultipointLoadConfigWarning();
                    messageDSLMultipointLoadConfigError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageDSLMultipointLoadConfigError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageDSLMultipointLoadConfigError);
                    break;
                case MessageDialogType.MessageWrongComponentError:
                    DSL_WrongComponentWarning messageDSLWrongComponentWarning = new DSL_WrongComponentWarning();
                    messageDSLWrongComponentWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageDSLWrongComponentWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageDSLWrongComponentWarning);
                    break;
                case MessageDialogType.MessageMultipointOpenConfigNoScannersPaired:
                    DSL_OpenConfigNoScannerPaired messageDSLOpenConfigNoScannerPaired = new DSL_OpenConfigNoScannerPaired();
                    messageDSLOpenConfigNoScannerPaired.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageDSLOpenConfigNoScannerPaired.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageDSLOpenConfigNoScannerPaired);
                    break;
                case MessageDialogType.MessageMultipointLoadConfigToDissimilarMpSelected:
                    DSL_DissimilarScannerSelectedWarning messageDSLDissimilarMultipointSelected = new DSL_DissimilarScannerSelectedWarning();
                    messageDSLDissimilarMultipointSelected.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageDSLDissimilarMultipointSelected.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageDSLDissimilarMultipointSelected);
                    break;
                case MessageDialogType.MessageMultipointBeginConfigErrorLS2208:
                    MessageDialogLS2208SelectScanner messageDLS2208SelectScanner = new MessageDialogLS2208SelectScanner();
                    messageDLS2208SelectScanner.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageDLS2208SelectScanner.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageDLS2208SelectScanner);
                    break;
                case MessageDialogType.MessageConfirmDisableParamBarcodes:
                    SMSConfirmDisableParamBarcodes messageSMSConfirmDisableParamBarcodes = new SMSConfirmDisableParamBarcodes();
                    messageSMSConfirmDisableParamBarcodes.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSMSConfirmDisableParamBarcodes.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSConfirmDisableParamBarcodes);
                    break;
                case MessageDialogType.MessageUpdateHistoryReportNoUpdates:
                    UpdateHistoryReport_NoUpdates updateHistoryReport_NoUpdates = new UpdateHistoryReport_NoUpdates();
                    updateHistoryReport_NoUpdates.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = updateHistoryReport_NoUpdates.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(updateHistoryReport_NoUpdates);
                    break;
                case MessageDialogType.MessageCheckForUpdatesInProgressWarning:
                    // CheckForUpdates already in progress
                    CheckForUpdatesInProgressWarning messageCfuInProgressWarning = new CheckForUpdatesInProgressWarning();
                    messageCfuInProgressWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageCfuInProgressWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageCfuInProgressWarning);
                    break;
                case MessageDialogType.MessageRegistryCleanup:
                    MessageRegistryCleanup registryCleanup = new MessageRegistryCleanup();
                    registryCleanup.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = registryCleanup.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(registryCleanup);
                    break;
                case MessageDialogType.MessageDLBarcodePrintingWarning: {
                        DL_BarcodePrintingWarning message = new DL_BarcodePrintingWarning();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbTitle.Text.ToString();
                        gdChildContainer.Children.Add(message);
                    }
                    break;
                case MessageDialogType.MessageSMSImportPluginError:
                    // unsuccessfull import suite message
                    MessageSMSImportPluginError messageSMSImportPluginError = new MessageSMSImportPluginError();
                    messageSMSImportPluginError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSMSImportPluginError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSImportPluginError);
                    break;
                case MessageDialogType.MessagePrefixSuffixWarning: {
                        MessagePrefixSuffixWarning prefixSuffixMessage = new MessagePrefixSuffixWarning();
                        prefixSuffixMessage.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = prefixSuffixMessage.tbkMessageTitle.Text.ToString();
                        gdChildContainer.Children.Add(prefixSuffixMessage);
                    }
                    break;
                case MessageDialogType.MessageValidateConfigDeviceAlreadyBelongsToOtherGroup:
                    MessageSMSDeviceAlreadySelectedError messageSMSDeviceAlreadySelectedErrorOpenConfig = new MessageSMSDeviceAlreadySelectedError();
                    messageSMSDeviceAlreadySelectedErrorOpenConfig.SetMessage(true);
                    messageSMSDeviceAlreadySelectedErrorOpenConfig.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSMSDeviceAlreadySelectedErrorOpenConfig.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSDeviceAlreadySelectedErrorOpenConfig);
                    break;
                case MessageDialogType.BatteryStatisticCategories:
                    // A direct cast: the payload must be a List of StatDefinitionItem, or null,
                    // otherwise InvalidCastException is thrown.
                    StatisticsBattDefinition battDefinition = new StatisticsBattDefinition((List<StatDefinitionItem>)DataObject);
                    battDefinition.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = battDefinition.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(battDefinition);
                    break;
                case MessageDialogType.ShowAllDefinitions:
                    // The payload must be a dictionary mapping strings to lists of
                    // StatDefinitionItem, cast directly.
                    StatsAllDefinitions allDefinition = new StatsAllDefinitions((Dictionary<string, List<StatDefinitionItem>>)DataObject);
                    allDefinition.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = allDefinition.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(allDefinition);
                    break;
                case MessageDialogType.ADFCriteriaLevelEntryWarning:
                    MessageRevertComplexDataWarning criteriaEntryLevelWarning = new MessageRevertComplexDataWarning();
                    criteriaEntryLevelWarning.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = criteriaEntryLevelWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(criteriaEntryLevelWarning);
                    break;
                case MessageDialogType.MessageNotSupportPreprintdBarcode: {
                        MessageConfigNotSupportBarcodePrint messageConfigNotSupportBarcodePrint = new MessageConfigNotSupportBarcodePrint();
                        messageConfigNotSupportBarcodePrint.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageConfigNotSupportBarcodePrint.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageConfigNotSupportBarcodePrint);
                    }
                    break;
                case MessageDialogType.MessageDiscontinuedPlugin: {
                        MessageDiscontinuedPlugin messageConfigNotSupportBarcodePrint = new MessageDiscontinuedPlugin(DataObject as string);
                        messageConfigNotSupportBarcodePrint.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageConfigNotSupportBarcodePrint.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageConfigNotSupportBarcodePrint);
                    }
                    break;
                case MessageDialogType.MessageInvalidConfigFileForParser: {
                        MessageOutdatedConfigFile messageConfigNotSupportParser = new MessageOutdatedConfigFile();
                        messageConfigNotSupportParser.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageConfigNotSupportParser.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageConfigNotSupportParser);
                    }
                    break;
                case MessageDialogType.MessageCableLimitation: {
                        MessageCableLimitation messageCableLimitation = new MessageCableLimitation();
                        messageCableLimitation.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageCableLimitation.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageCableLimitation);
                    }
                    break;
                case MessageDialogType.MessageSearchBarHelp: {
                        MessageSearchBarHelp messageSearchBarHelp = new MessageSearchBarHelp();
                        messageSearchBarHelp.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageSearchBarHelp.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageSearchBarHelp);
                    }
                    break;
                case MessageDialogType.StatisticsSlowestDecodesHelp:
                    MessageStatsSlowestDecodeHelp messageStatsSlowestDecodeHelp = new MessageStatsSlowestDecodeHelp();
                    messageStatsSlowestDecodeHelp.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageStatsSlowestDecodeHelp.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageStatsSlowestDecodeHelp);
                    break;
                case MessageDialogType.StatisticsNoDecodesAvailable:
                    MessageStatsNoDecodesAvailable messageStatsNoDecodesAvailable = new MessageStatsNoDecodesAvailable();
                    messageStatsNoDecodesAvailable.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageStatsNoDecodesAvailable.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageStatsNoDecodesAvailable);
                    break;
                case MessageDialogType.MessagePairOverBluetooth:
                    MessagePairOverBluetooth messagePairOverBluetooth = new MessagePairOverBluetooth();
                    messagePairOverBluetooth.Margin = new Thickness(0, 16, 10, 0);
                    // GenerateBarcode runs before the panel is shown, so the pairing barcode is
                    // ready when the window appears.
                    messagePairOverBluetooth.GenerateBarcode();
                    this.Title = messagePairOverBluetooth.tbkMessageTitle.Text.ToString();
                    // The field is repointed at this shown panel. GetActionType, GetBTScanner and
                    // GetBTPlugin then read what the user did in it rather than in the unshown
                    // instance created with the field.
                    pairOverBTDialog = messagePairOverBluetooth;
                    this.gdChildContainer.Children.Add(messagePairOverBluetooth);
                    break;
                case MessageDialogType.Message123ScanDisabled: {
                        Message123ScanDisabledWarning messageConfigNotSupportBarcodePrint = new Message123ScanDisabledWarning();
                        messageConfigNotSupportBarcodePrint.Margin = new Thickness(0, 16, 10, 0);
                        Title = messageConfigNotSupportBarcodePrint.tbTitle.Text;
                        gdChildContainer.Children.Add(messageConfigNotSupportBarcodePrint);
                    }
                    break;
                case MessageDialogType.MessageScannerCommunicationDisableError:
                    MessageScannerCommunicationDisableError scannerCommDisableErrMsg = new MessageScannerCommunicationDisableError();
                    scannerCommDisableErrMsg.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = scannerCommDisableErrMsg.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(scannerCommDisableErrMsg);
                    break;
                case MessageDialogType.ValidateConfigNameWarning:
                    MessageValidateConfigNameWarning messageValidateConfigNameWarning = new MessageValidateConfigNameWarning();
                    messageValidateConfigNameWarning.Margin = new Thickness(0, 16, 10, 0);
                    messageValidateConfigNameWarning.SetConfigurationName(DataObject as string);
                    this.Title = messageValidateConfigNameWarning.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageValidateConfigNameWarning);
                    break;
                case MessageDialogType.MessageBluetoothUnpairDialog:
                    MessageBluetoothUnpairDialog messageBluetoothUnpairDialog = new MessageBluetoothUnpairDialog();
                    messageBluetoothUnpairDialog.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageBluetoothUnpairDialog.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageBluetoothUnpairDialog);
                    break;

                case MessageDialogType.MessageProhibitedNameUsed: {
                        MessageProhibitedNameUsed message = new MessageProhibitedNameUsed();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(message);
                    }
                    break;
                case MessageDialogType.MessagePRGDefinition: {
                        // The payload is cast with "as Parameter", so a payload of another type
                        // gives the panel a null parameter.
                        MessagePRGDefinition message = new MessagePRGDefinition(DataObject as Parameter);
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbkTitle.Text.ToString();
                        gdChildContainer.Children.Add(message);
                    }
                    break;
                case MessageDialogType.MessageMDFRuleLimitExceeded:
                    MessageMDFRuleLimitExceeded messageMDFRuleLimitExceeded = new MessageMDFRuleLimitExceeded();
                    messageMDFRuleLimitExceeded.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageMDFRuleLimitExceeded.tbkMessageTitle.Text.ToString();
                    // The payload must be a boxed Int32, because the direct unbox fails for a
                    // long, a short or a string. Every placeholder "##NO_OF_RULES##" in the user
                    // text is replaced by its decimal form; for example, 32 gives "32". The title
                    // was copied on the previous line, so a placeholder in the title text block
                    // would not be substituted.
                    messageMDFRuleLimitExceeded.tbkUserMessage.Text = messageMDFRuleLimitExceeded.tbkUserMessage.Text.Replace("##NO_OF_RULES##", ((Int32)DataObject).ToString());
                    this.gdChildContainer.Children.Add(messageMDFRuleLimitExceeded);
                    break;
                case MessageDialogType.MDFBarcodeReportWarning: {
                        MessageMDFBarcodeReportWarning message = new MessageMDFBarcodeReportWarning();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbTitle.Text.ToString();
                        gdChildContainer.Children.Add(message);
                    }
                    break;

                case MessageDialogType.MessageAdfRuleTooLarge:
                    MessageAdfRuleTooLargeError messageAdfRuleTooLarge = new MessageAdfRuleTooLargeError();
                    messageAdfRuleTooLarge.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageAdfRuleTooLarge.tbTitle.Text.ToString();
                    gdChildContainer.Children.Add(messageAdfRuleTooLarge);
                    break;

                case MessageDialogType.MessageMDFAddRuleMemoryError:

                    // The local variable has the same name as its type. C# binds the member
                    // accesses below to the variable, so the code works but reads oddly.
                    MessageMDFAddRuleMemoryError MessageMDFAddRuleMemoryError;

                    MessageMDFAddRuleMemoryError = new MessageMDFAddRuleMemoryError();
                    MessageMDFAddRuleMemoryError.Margin = new Thickness(0, 16, 10, 0);
                    MessageMDFAddRuleMemoryError.SetMemoryLimit(DataObject as string);
                    this.Title = MessageMDFAddRuleMemoryError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(MessageMDFAddRuleMemoryError);
                    break;
                case MessageDialogType.MessageMDFEditRuleMemoryError:

                    MessageMDFEditRuleMemoryError MessageMDFEditRuleMemoryError;

                    MessageMDFEditRuleMemoryError = new MessageMDFEditRuleMemoryError();
                    MessageMDFEditRuleMemoryError.Margin = new Thickness(0, 16, 10, 0);
                    MessageMDFEditRuleMemoryError.SetMemoryLimit(DataObject as string);
                    this.Title = MessageMDFEditRuleMemoryError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(MessageMDFEditRuleMemoryError);
                    break;

                case MessageDialogType.MessagePrefSymbMemoryError:

                    MessagePrefSymbMemoryError MessagePrefSymbMemoryError;

                    MessagePrefSymbMemoryError = new MessagePrefSymbMemoryError();
                    MessagePrefSymbMemoryError.Margin = new Thickness(0, 16, 10, 0);
                    MessagePrefSymbMemoryError.SetMemoryLimit(DataObject as string);
                    this.Title = MessagePrefSymbMemoryError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(MessagePrefSymbMemoryError);
                    break;

                case MessageDialogType.MessageMDFVersionInfo:
                    // Version info message
                    MessageMDFVersionInfo messageMDFVersionInfo = new MessageMDFVersionInfo();
                    messageMDFVersionInfo.Margin = new Thickness(0, 16, 10, 0);
                    // The version details come from the payload cast with "as MDFGlobalData". Any
                    // other type arrives as null.
                    messageMDFVersionInfo.SetVersions(DataObject as MDFGlobalData);
                    this.Title = messageMDFVersionInfo.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageMDFVersionInfo);
                    break;
                case MessageDialogType.MessageMDFHelp:
                    // Help dialog
                    MessageMDFHelp messageMDFHelp = new MessageMDFHelp((bool)DataObject);
                    messageMDFHelp.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageMDFHelp.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageMDFHelp);
                    break;
                case MessageDialogType.MessageMulticodeIncompatibilityWarning: {
                        // Warning for incompatible multicode fields when connecting in DV or Statistics tabs nextgen
                        MessageMulticodeIncompatibilityWarning WarningDialog2 = new MessageMulticodeIncompatibilityWarning(DataObject as Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string>, false);
                        WarningDialog2.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = WarningDialog2.tbkMessageTitle.Text.ToString();
                        gdChildContainer.Children.Add(WarningDialog2);
                    }
                    break;
                case MessageDialogType.MessageMulticodeIncompatibilityWarningWithDefaults: {
                        // Warning for incompatible multicode fields when setting defaults to device in Multicode, and mulicode fields are removed due to incompatibility
                        MessageMulticodeIncompatibilityWarning WarningDialog2 = new MessageMulticodeIncompatibilityWarning(DataObject as Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string>, true);
                        WarningDialog2.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = WarningDialog2.tbkMessageTitle.Text.ToString();
                        gdChildContainer.Children.Add(WarningDialog2);
                    }
                    break;
                case MessageDialogType.MessageAdfIncompatibilityError:
                    // Error message for ADF not being compatible with selected firmware and multicode fields
                    MessageAdfIncompatibilityError messageAdfIncInfo = new MessageAdfIncompatibilityError();
                    messageAdfIncInfo.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageAdfIncInfo.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageAdfIncInfo);
                    break;
                case MessageDialogType.MessageAdfNoCompatiblePluginError:
                    MessageAdfNoCompatiblePluginError messageAdfNoInfo = new MessageAdfNoCompatiblePluginError();
                    messageAdfNoInfo.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageAdfNoInfo.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageAdfNoInfo);
                    break;
                case MessageDialogType.MessageAdfFirmwareIncompatibility: {
                        // Warning for ADF not being compatible with the slected firmware when connecting to device with ADF enabled
                        MessageAdfIncompatibilityError adfInfo = new MessageAdfIncompatibilityError();
                        adfInfo.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = adfInfo.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(adfInfo);
                    }
                    break;
                case MessageDialogType.MessageAdfIncompatibilityErrorWithDefaults: {
                        // Error message for ADF not being compatible with selected firmware and multicode fields when setting FW to defaults
                        MessageAdfIncompatibilityError messageAdfIncInfo2 = new MessageAdfIncompatibilityError();
                        messageAdfIncInfo2.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageAdfIncInfo2.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageAdfIncInfo2);
                    }
                    break;
                case MessageDialogType.MessageIncompatiblePluginMdfWarning: {
                        MessageCompatibleConfigWarning messageCompatibleConfigMdf = new MessageCompatibleConfigWarning();
                        messageCompatibleConfigMdf.Margin = new Thickness(0, 16, 10, 0);
                        messageCompatibleConfigMdf.SetFirmwareState((IncompatiblePluginDialogData)DataObject);
                        // SetMDFWarning runs after SetFirmwareState. That order, plus this call,
                        // is what separates this case from IncompatiblePluginWarning, which builds
                        // the same panel without it.
                        messageCompatibleConfigMdf.SetMDFWarning();
                        this.Title = messageCompatibleConfigMdf.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageCompatibleConfigMdf);
                    }
                    break;
                case MessageDialogType.MessageLatestPluginSelectedMDF:
                    //Message for Latest Plugin is Selected in MDF.
                    MessageLatestPluginSelected messageLatestPluginSelected1 = new MessageLatestPluginSelected((ScannerPlugInVersion)DataObject, true);
                    messageLatestPluginSelected1.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageLatestPluginSelected1.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageLatestPluginSelected1);
                    break;

                case MessageDialogType.MessageMDFLoadConfigError:
                    // Error message for when an MDF loaded config cannot be complete
                    MessageMDFLoadConfigError MessageMDFLoadConfigError = new MessageMDFLoadConfigError();
                    MessageMDFLoadConfigError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = MessageMDFLoadConfigError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(MessageMDFLoadConfigError);
                    break;

                case MessageDialogType.MessageAdfLoadConfigError:
                    // Error message for when an ADF loaded config cannot be complete
                    MessageAdfLoadConfigError messageAdfLoadConfigError = new MessageAdfLoadConfigError();
                    messageAdfLoadConfigError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageAdfLoadConfigError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageAdfLoadConfigError);
                    break;

                case MessageDialogType.MessageDeviceIncompatibleError:
                    //Message for incompatible devices being loaded while others are connected
                    MessageDeviceIncompatibleError messageDeviceIncompatibleError = new MessageDeviceIncompatibleError();
                    messageDeviceIncompatibleError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageDeviceIncompatibleError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageDeviceIncompatibleError);
                    break;

                case MessageDialogType.MessageConfigLoadingError:
                    //Message for when a config cannot be loaded
                    MessageConfigLoadingError messageConfigLoadingError = new MessageConfigLoadingError();
                    messageConfigLoadingError.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageConfigLoadingError.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageConfigLoadingError);
                    break;

                case MessageDialogType.MessageSMSWarningForMDF:
                    //Message for when loading configs into the Suite Manager
                    MessageSMSWarningForMDF messageSMSWarningForMDF = new MessageSMSWarningForMDF(DataObject as Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string>);
                    messageSMSWarningForMDF.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageSMSWarningForMDF.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageSMSWarningForMDF);
                    break;
                case MessageDialogType.MessageMDFAdvOptions: {
                        MessageMDFAdvOptions MDFOptions = new MessageMDFAdvOptions(DataObject as MDFAdvSettingsData);
                        MDFOptions.Margin = new Thickness(0, 16, 10, 0);
                        // The window subscribes to the panel's SaveChanges event. When the user
                        // saves, TempMessage141_SaveChanges copies the updated settings into
                        // ReturnDataObject. If the panel never raises the event, ReturnDataObject
                        // stays null.
                        MDFOptions.SaveChanges += TempMessage141_SaveChanges;
                        this.Title = MDFOptions.tbkMessageTitle.Text.ToString();
                        gdChildContainer.Children.Add(MDFOptions);
                    }
                    break;
                case MessageDialogType.MessageMDFAdvHelp:
                    MessageMDFAdvHelp messageMDFAdvHelp = new MessageMDFAdvHelp();
                    messageMDFAdvHelp.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageMDFAdvHelp.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageMDFAdvHelp);
                    break;
                case MessageDialogType.MessageMDFAdvSettingsNotSupported:
                    // Info message that this settings is not supported in this type or generation
                    MessageMDFAdvSettingsNotSupported messageMDFAdvSettingsNotSupported = new MessageMDFAdvSettingsNotSupported();
                    messageMDFAdvSettingsNotSupported.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messageMDFAdvSettingsNotSupported.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(messageMDFAdvSettingsNotSupported);
                    break;
                case MessageDialogType.MessageMDFPatternMatchHelp: {
                        // Help message for pattern matching (all fields all bytes)
                        MessageMDFPatternMatchHelp messageMDFPatternMatchHelp = new MessageMDFPatternMatchHelp();
                        messageMDFPatternMatchHelp.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageMDFPatternMatchHelp.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageMDFPatternMatchHelp);
                    }
                    break;
                case MessageDialogType.MessageDeleteMDFGroup: {
                        // Deleting a group, user will be asked if actions should be removed
                        MessageDeleteMDFGroup messageGroupDelete = new MessageDeleteMDFGroup((int)DataObject);
                        messageGroupDelete.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = messageGroupDelete.tbkMessageTitle.Text.ToString();
                        gdChildContainer.Children.Add(messageGroupDelete);
                    }
                    break;
                case MessageDialogType.MDF_SaveConfig:
                    // Valid for all multicode tabs, when saving an MDF config
                    SaveMDFConfig mdfMessageSaveConfig = new SaveMDFConfig();
                    mdfMessageSaveConfig.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = mdfMessageSaveConfig.tbTitle.Text;
                    gdChildContainer.Children.Add(mdfMessageSaveConfig);
                    break;
                case MessageDialogType.MessageMDFMemoryDisplay:
                    // Memory display shown when there are more rules added than supported total
                    MDFMemoryDisplay mdfMemoryMessageWindow = new MDFMemoryDisplay(DataObject as MDFParaCat);
                    mdfMemoryMessageWindow.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = mdfMemoryMessageWindow.tbkMessageTitle.Text.ToString();
                    this.gdChildContainer.Children.Add(mdfMemoryMessageWindow);
                    break;
                case MessageDialogType.UDI_AutomaticallyVerifyAIsMessage: {
                        WarningMesageSwitchingBetweenScripting warning = new WarningMesageSwitchingBetweenScripting();
                        // The private ShowDialog overload with a control and a title is used here,
                        // not Window.ShowDialog. It applies the standard margin and the given
                        // title, then adds the control.
                        warning.SetMessage(ZalvoFenRes.UDI_ContentSwitchingToMDF);
                        ShowDialog(warning, ZalvoFenRes.WarningProceedingMa_Message699);
                    }
                    break;
                case MessageDialogType.SwitchBetweenUDIStandards: {
                        WarningMesageSwitchingBetweenScripting warning = new WarningMesageSwitchingBetweenScripting();
                        warning.SetMessage(ZalvoFenRes.SwitchBetweenUDIStandardsContent);
                        // UDIStandardsSwitchSettings adjusts the shared warning panel after its
                        // message is set. This call is what separates this case from the other
                        // uses of WarningMesageSwitchingBetweenScripting.
                        warning.UDIStandardsSwitchSettings();
                        ShowDialog(warning, ZalvoFenRes.SwitchBetweenUDIStandardsTitle);
                    }
                    break;
                case MessageDialogType.MessageEnableMDFParsing:
                    // The generic warning panel gets a margin with no top offset, matching the
                    // margin ShowGenericPanel uses rather than the 0,16,10,0 used for dedicated
                    // panels.
                    WarningDialog.Margin = new Thickness(0, 0, 10, 0);
                    this.Title = ZalvoFenRes.MDF_TitleEnableMDFParsing;
                    WarningDialog.MessageContent = ZalvoFenRes.MDF_ContentEnableMDFParsing;
                    // Replaces the OkCancel default set at the top of the method, so this prompt
                    // offers Yes and No.
                    WarningDialog.ButtonActions = ErrorInfoWarningDialog.ButtonAction.YesNo;
                    this.gdChildContainer.Children.Add(WarningDialog);
                    break;
                case MessageDialogType.MDFAdvOptionsMessage:
                    AdfGeneralSettings messageADFSettingsGeneral = new AdfGeneralSettings();
                    messageADFSettingsGeneral.Margin = new Thickness(0, 16, 10, 0);
                    // The payload must be an AdfAdvancedSettingsViewModel. The same object
                    // supplies the rule to the panel and, two lines down, the window title, and a
                    // null from the "as" cast throws when DialogTitle is read.
                    AdfAdvancedSettingsViewModel avm = (DataObject as AdfAdvancedSettingsViewModel);
                    // The view model is passed by reference, so SetRule can swap the local
                    // variable, but the window title below is read from the original payload, not
                    // from that variable.
                    messageADFSettingsGeneral.SetRule(ref avm);
                    this.Title = (DataObject as AdfAdvancedSettingsViewModel).DialogTitle;
                    this.gdChildContainer.Children.Add(messageADFSettingsGeneral);
                    break;
                case MessageDialogType.MessageAdfRuleFormatWarning:
                    MessageAdfRuleFormatWarning messagefarfw = new MessageAdfRuleFormatWarning();
                    messagefarfw.Margin = new Thickness(0, 16, 10, 0);
                    this.Title = messagefarfw.tbTitle.Text;
                    this.gdChildContainer.Children.Add(messagefarfw);
                    break;
                case MessageDialogType.MessageADFLossOfDataError: {
                        MessageADFLossOfDataError message = new MessageADFLossOfDataError();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbTitle.Text;
                        gdChildContainer.Children.Add(message);
                    }
                    break;
                case MessageDialogType.IncompleteMDFRuleWithActions:
                    // These two incomplete-rule warnings use a right margin of 16 instead of 10.
                    WarningDialog.Margin = new Thickness(0, 0, 16, 0);
                    this.Title = ZalvoFenRes.IncompleteMDFRule_Title;
                    WarningDialog.MessageContent = ZalvoFenRes.IncompleteMDFRule_Message;
                    WarningDialog.ButtonActions = ErrorInfoWarningDialog.ButtonAction.OkCancel;
                    this.gdChildContainer.Children.Add(WarningDialog);
                    break;
                case MessageDialogType.IncompleteMDFRuleWhileSavingWithActions:
                    WarningDialog.Margin = new Thickness(0, 0, 16, 0);
                    this.Title = ZalvoFenRes.SaveMdfConfigWithIncompleteRule_Title;
                    WarningDialog.MessageContent = ZalvoFenRes.SaveMdfConfigWithIncompleteRule_Message;
                    // Gives the save-time variant three buttons, Ok, No and Cancel, instead of the
                    // OkCancel default.
                    WarningDialog.ButtonActions = ErrorInfoWarningDialog.ButtonAction.OkNoCancel;
                    this.gdChildContainer.Children.Add(WarningDialog);
                    break;
                case MessageDialogType.UDIGS1DigitalLinkMode: {
                        MessageGS1DigitalLinkMode message = new MessageGS1DigitalLinkMode();
                        message.Margin = new Thickness(0, 16, 10, 0);
                        this.Title = message.tbTitle.Text.ToString();
                        gdChildContainer.Children.Add(message);
                    }
                    break;
                case MessageDialogType.UDIParsingTimeout: {
                        // The payload must be a Scanner with UdiParameterCat and its session
                        // timeout entry set. Both the message and the window title come from that
                        // entry.
                        Scanner scn = (DataObject as Scanner);
                        udiInfo.SetMessage(scn.UdiParameterCat.SelectedParsingStandardSessionTimeOut.ContentDescription);
                        ShowDialog(udiInfo, scn.UdiParameterCat.SelectedParsingStandardSessionTimeOut.ContentHeading);
                    }
                    break;
                case MessageDialogType.UDIBloodbagIfMissingInfo:
                    // The UDI info cases that add udiInfo directly set its margin by hand. The
                    // ones that go through ShowDialog get 0,16,10,0 from it instead.
                    udiInfo.Margin = new Thickness(0, 0, 10, 0);
                    Title = ZalvoFenRes.UDI_Bloodbag_ifmissing_title;
                    udiInfo.SetMessage(ZalvoFenRes.UDI_Bloodbag_ifmissing_content);
                    // The image is given as a WPF pack URI into application resources, so it is
                    // resolved at run time and not checked when this code compiles.
                    udiInfo.SetImage("pack://application:,,,/NGRDVault;component/images/icons/UDI/if_missing.png");
                    gdChildContainer.Children.Add(udiInfo);
                    break;
                case MessageDialogType.UDIPrioritizationTimeoutInfo:
                    udiInfo.Margin = new Thickness(0, 0, 10, 0);
                    // The title and the message both come from the scanner's prioritization-time
                    // settings, so the payload must be a Scanner whose UdiParameterCat, GlobalData
                    // and GlobalSettings are all set.
                    Title = (DataObject as Scanner).UdiParameterCat.GlobalData.GlobalSettings.PrioritizationTime.ContentHeading;
                    udiInfo.SetMessage((DataObject as Scanner).UdiParameterCat.GlobalData.GlobalSettings.PrioritizationTime.ContentDescription);
                    gdChildContainer.Children.Add(udiInfo);
                    break;
                case MessageDialogType.UDIDiscardBarcodesInfo: {
                        udiInfo.Margin = new Thickness(0, 0, 10, 0);
                        // Same Scanner payload contract as the prioritization case, here reading
                        // the discard-barcodes heading and description.
                        Title = (DataObject as Scanner).UdiParameterCat.GlobalData.GlobalSettings.DiscardBarcodes.DiscardBarcodesContentHeading;
                        udiInfo.SetMessage((DataObject as Scanner).UdiParameterCat.GlobalData.GlobalSettings.DiscardBarcodes.DiscardBarcodesContentDescription);
                        gdChildContainer.Children.Add(udiInfo);
                    }
                    break;
                case MessageDialogType.UDIAIDecimalPointInfo:
                    udiInfo.Margin = new Thickness(0, 0, 10, 0);
                    // Same Scanner payload contract, using the decimal-point heading and
                    // description from FieldFormat.
                    Title = (DataObject as Scanner).UdiParameterCat.GlobalData.GlobalSettings.FieldFormat.DecimalPointContentHeading;
                    udiInfo.SetMessage((DataObject as Scanner).UdiParameterCat.GlobalData.GlobalSettings.FieldFormat.DecimalPointContentDescription);
                    gdChildContainer.Children.Add(udiInfo);
                    break;
                case MessageDialogType.UDIDateFormatInfo:
                    udiInfo.Margin = new Thickness(0, 0, 10, 0);
                    Title = ZalvoFenRes.UDI_ChangingDateFormat;
                    udiInfo.SetMessage(ZalvoFenRes.UDI_ToChangeTheDateFormat);
                    udiInfo.SetImage("pack://application:,,,/NGRDVault;component/images/icons/UDI/date_info.png");
                    gdChildContainer.Children.Add(udiInfo);
                    break;
                case MessageDialogType.UDIDataSeparatorInfo:
                    udiInfo.Margin = new Thickness(0, 0, 10, 0);
                    Title = ZalvoFenRes.UDI_ChangingDataSeperator;
                    udiInfo.SetMessage(ZalvoFenRes.UDI_ToChangeTheDelimiterFormat);
                    udiInfo.SetImage("pack://application:,,,/NGRDVault;component/images/icons/UDI/data_sep_info.png");
                    gdChildContainer.Children.Add(udiInfo);
                    break;
                case MessageDialogType.UDIPauseIntervalInfo:
                    udiInfo.Margin = new Thickness(0, 0, 10, 0);
                    Title = ZalvoFenRes.UDI_ChangingPauseInterval;
                    udiInfo.SetMessage(ZalvoFenRes.UDI_ChangingPauseInterval);
                    udiInfo.SetImage("pack://application:,,,/NGRDVault;component/images/icons/UDI/pause_info.png");
                    gdChildContainer.Children.Add(udiInfo);
                    break;
                case MessageDialogType.UDIGRAIFormatInfo:
                    udiInfo.Margin = new Thickness(0, 0, 10, 0);
                    Title = ZalvoFenRes.UDI_ChangingGRAIFormat;
                    udiInfo.SetMessage(ZalvoFenRes.UDI_ToChangeTheGRAIFormat);
                    udiInfo.SetImage("pack://application:,,,/NGRDVault;component/images/icons/UDI/grai_info.png");
                    gdChildContainer.Children.Add(udiInfo);
                    break;
                case MessageDialogType.UDIAIParenthesisInfo:
                    udiInfo.Margin = new Thickness(0, 0, 10, 0);
                    // Same Scanner payload contract, using the AI parenthesis heading and
                    // description.
                    Title = (DataObject as Scanner).UdiParameterCat.GlobalData.GlobalSettings.FieldFormat.AIParenthesisContentHeading;
                    udiInfo.SetMessage((DataObject as Scanner).UdiParameterCat.GlobalData.GlobalSettings.FieldFormat.AIParenthesisContentDescription);
                    gdChildContainer.Children.Add(udiInfo);
                    break;
                case MessageDialogType.UDIParsingStandardHelpInfo:
                    // udiInfo is handed to ShowDialog without a prior margin, and ShowDialog then
                    // sets 0,16,10,0.
                    udiInfo.SetMessage(ZalvoFenRes.UDI_ParsingStandardHelpContent);
                    ShowDialog(udiInfo, ZalvoFenRes.UDI_ParsingStandardHelpTitle);
                    break;
                case MessageDialogType.UDIDigitalLinkHelpInfo:
                    udiInfo.SetMessage(ZalvoFenRes.UDI_DigitalLinkHelpContent);
                    ShowDialog(udiInfo, ZalvoFenRes.UDI_DigitalLinkHelpTitle);
                    break;
                case MessageDialogType.UDIAIFieldNumberInfo: {
                        Scanner scn = (DataObject as Scanner);
                        // The message joins two descriptions with Environment.NewLine: the
                        // field-number description on the first line and the parenthesis
                        // description on the second. The heading alone becomes the window title.
                        udiInfo.SetMessage(scn.UdiParameterCat.GlobalData.GlobalSettings.FieldFormat.AIFieldNumberContentDescription + System.Environment.NewLine + scn.UdiParameterCat.GlobalData.GlobalSettings.FieldFormat.AIParenthesisContentDescription);
                        ShowDialog(udiInfo, scn.UdiParameterCat.GlobalData.GlobalSettings.FieldFormat.AIFieldNumberContentHeading);
                    }
                    break;
                case MessageDialogType.UDIAboutInfo: {
                        // The payload must implement IUDIParsingGlobalData with UDIVersionInfo
                        // set.
                        IUDIParsingGlobalData globalData = (DataObject as IUDIParsingGlobalData);
                        // The text has three lines, each a resource label, a space and a version
                        // value, separated by Environment.NewLine. For example, label "UI" with
                        // version "2" gives a first line of "UI 2".
                        string contentStr = (ZalvoFenRes.UDI_UIVersion + " " + globalData.UDIVersionInfo.Version
                            + System.Environment.NewLine + ZalvoFenRes.UDI_FlexiScriptVersion + " " + globalData.UDIVersionInfo.FlexiScriptVersion
                            + System.Environment.NewLine + ZalvoFenRes.UDI_BuildingBlockVersion + " " + globalData.UDIVersionInfo.BuildBlocksVersion);

                        udiInfo.SetMessage(contentStr);
                        ShowDialog(udiInfo, ZalvoFenRes.UDI_About);
                    }
                    break;
                case MessageDialogType.UDIClearFields:
                    Title = ZalvoFenRes.UDI_ClearAll;
                    WarningDialog.MessageContent = ZalvoFenRes.UDI_ConfirmYouWantToClearAllFields;
                    // WarningDialog still carries the OkCancel buttons and Warning style it was
                    // given at the top of the method.
                    gdChildContainer.Children.Add(WarningDialog);
                    break;
                case MessageDialogType.UDI_EnableUDIMessage:
                    Title = ZalvoFenRes.UDI_TitleEnableUDIParsing;
                    WarningDialog.MessageContent = ZalvoFenRes.UDI_ContentEnableUDIParsing;
                    // Overwrites OkCancel with YesNo, as MessageEnableMDFParsing does.
                    WarningDialog.ButtonActions = ErrorInfoWarningDialog.ButtonAction.YesNo;
                    this.gdChildContainer.Children.Add(WarningDialog);
                    break;
                case MessageDialogType.UDI_EnableParsingMessage:
                    Title = ZalvoFenRes.UDI_TitleEnableParsing;
                    // The three UDI error cases below use ErrorDialog with its default Ok button
                    // and default margin, changing only its message.
                    ErrorDialog.MessageContent = ZalvoFenRes.UDI_ContentEnableParsing;
                    this.gdChildContainer.Children.Add(ErrorDialog);
                    break;
                case MessageDialogType.UDI_EnableParsingGS1DLMessage:
                    Title = ZalvoFenRes.UDI_TitleEnableParsingGS1DL;
                    ErrorDialog.MessageContent = ZalvoFenRes.UDI_ContentEnableParsingGS1DL;
                    this.gdChildContainer.Children.Add(ErrorDialog);
                    break;
                case MessageDialogType.UDI_MemoryExceeded:
                    Title = ZalvoFenRes.UDI_MemoryFull;
                    ErrorDialog.MessageContent = ZalvoFenRes.UDI_YouHaveExceededTheTotal;
                    gdChildContainer.Children.Add(ErrorDialog);
                    break;
                case MessageDialogType.UDIRestrictReorderOfBarcodes:
                    this.Title = ZalvoFenRes.UDI_RestrictReorderTitle;
                    ErrorDialog.MessageContent = ZalvoFenRes.UDI_RestrictReorderMessage;
                    this.gdChildContainer.Children.Add(ErrorDialog);
                    break;
                case MessageDialogType.UDIIntroUDI: {
                        UDIHelpDialog udiHelpIntro = new UDIHelpDialog();
                        udiHelpIntro.Message = ZalvoFenRes.UDI_ContentIntroUDI;
                        ShowDialog(udiHelpIntro, ZalvoFenRes.UDI_TitleIntroUDI);
                    }
                    break;
                case MessageDialogType.UDIIntroGS1: {
                        UDIHelpDialog udiHelpIntro = new UDIHelpDialog();
                        udiHelpIntro.Message = ZalvoFenRes.UDI_ContentIntroGS1;
                        ShowDialog(udiHelpIntro, ZalvoFenRes.UDI_TitleIntroGS1);
                    }
                    break;
                case MessageDialogType.UDIEnableAllAI: {
                        WarningMesageSwitchingBetweenScripting warning = new WarningMesageSwitchingBetweenScripting();
                        warning.SetMessage(ZalvoFenRes.MDF_ContentSwitchingToUDI);
                        ShowDialog(warning, ZalvoFenRes.WarningProceedingMa_Message699);
                    }
                    break;
                case MessageDialogType.UDIEnableAllDatachar: {
                        WarningMesageSwitchingBetweenScripting warning = new WarningMesageSwitchingBetweenScripting();
                        warning.SetMessage(ZalvoFenRes.MDF_ContentSwitchingToGS1DL);
                        ShowDialog(warning, ZalvoFenRes.WarningProceedingMa_Message699);
                    }
                    break;
                case MessageDialogType.UDISendAllServicesMessage:
                    WarningMessageSendAllAIs sendAlleMsg = new WarningMessageSendAllAIs();
                    // The payload must be a boxed Int32, which SetMessage receives as an int.
                    sendAlleMsg.SetMessage((Int32)DataObject);
                    ShowDialog(sendAlleMsg, ZalvoFenRes.WarningProceedingMa_Message699);
                    break;
                case MessageDialogType.UDIDigitalLinkModeChangeMessage:
                    // Warning message when changing between Digital link modes
                    MessageSwitchBetweenDigitalLinkModes messageChangeModeMsg = new MessageSwitchBetweenDigitalLinkModes();
                    ShowDialog(messageChangeModeMsg, ZalvoFenRes.WarningProceedingMa_Message699);
                    break;
                case MessageDialogType.UDIStandardErrorActionRequired:
                    // With a null payload neither branch runs. ErrorDialog is then added with no
                    // message set, and Title keeps whatever value the window already had.
                    if (DataObject != null) {
                        // A direct unbox, so a non-null payload must be a boxed Int32. Only the
                        // value 5 selects the first title and message; every other integer, such
                        // as 4 or 6, takes the else branch.
                        if ((Int32)DataObject == 5) {
                            this.Title = ZalvoFenRes.SendAllOther;
                            ErrorDialog.MessageContent = ZalvoFenRes.ToAddAdditionalSendAllOther;
                        } else {
                            this.Title = ZalvoFenRes.ErrorSendAll;
                            ErrorDialog.MessageContent = ZalvoFenRes.ToAddAdditional;
                        }
                    }
                    this.gdChildContainer.Children.Add(ErrorDialog);
                    break;
                case MessageDialogType.UDIMemoryDisplay:
                    // The payload is cast with "as UDIParsingParaCat". The memory display is shown
                    // through ShowDialog with a resource title rather than a title read from the
                    // panel.
                    UDIMemoryDisplay udiMemoryMessageWindow = new UDIMemoryDisplay(DataObject as UDIParsingParaCat);
                    ShowDialog(udiMemoryMessageWindow, ZalvoFenRes.UDI_MemoryUsed);
                    break;
                case MessageDialogType.UDIOtherSettemgsInfo:
                    // The Scanner payload goes to the control's constructor, and the title is a
                    // fixed resource string.
                    UDIOtherSettings udiOtherSettings = new UDIOtherSettings(DataObject as Scanner);
                    ShowDialog(udiOtherSettings, ZalvoFenRes.UDI_OtherSettings);
                    break;
                case MessageDialogType.PreferenceListRemoveAll:
                    Title = ZalvoFenRes.PLI_RemoveAllTitle;
                    // The two preference-list removals and the barcode-report warning keep the
                    // WarningDialog defaults of Warning style and OkCancel buttons.
                    WarningDialog.MessageContent = ZalvoFenRes.PLI_RemoveAllContent;
                    gdChildContainer.Children.Add(WarningDialog);
                    break;
                case MessageDialogType.PreferenceListRemoveSelected:
                    Title = ZalvoFenRes.PLI_RemoveSelectedTitle;
                    WarningDialog.MessageContent = ZalvoFenRes.PLI_RemoveSelectedContent;
                    gdChildContainer.Children.Add(WarningDialog);
                    break;
                case MessageDialogType.BarcodeReportWarning:
                    Title = ZalvoFenRes.PLI_BarcodeReportWarningTitle;
                    WarningDialog.MessageContent = ZalvoFenRes.PLI_BarcodeReportWarningContent;
                    gdChildContainer.Children.Add(WarningDialog);
                    break;

                case MessageDialogType.MessageNoPreUpgradeFirmware:
                    MessageNoPreUpgradeFirmware messageNoPreUpgradeFirmwareWarning = new MessageNoPreUpgradeFirmware();
                    messageNoPreUpgradeFirmwareWarning.Margin = new Thickness(0, 16, 10, 0);
                    Title = messageNoPreUpgradeFirmwareWarning.tbkMessageTitle.Text.ToString();
                    gdChildContainer.Children.Add(messageNoPreUpgradeFirmwareWarning);
                    break;

                // Messages with no panel class of their own: the generic panel with the texts the
                // resources hold for them and the buttons their callers answer to.
                case MessageDialogType.RBSC_INVALID_NAME:
                case MessageDialogType.RBSC_WRITE_ERROR:
                    // RBSC_INVALID_NAME falls through to this case, so both types show the same
                    // file I/O error title and message.
                    ShowGenericPanel(ErrorDialog, ZalvoFenRes.FileIoError181, ZalvoFenRes.SaveStatisticsFileE_Message502, ErrorInfoWarningDialog.ButtonAction.Ok);
                    break;
                case MessageDialogType.RBSC_FILEEXISTS_ERROR:
                    ShowGenericPanel(ErrorDialog, ZalvoFenRes.FileIoError181, ZalvoFenRes.FilesAlreadyExistsIn_Message713, ErrorInfoWarningDialog.ButtonAction.Ok);
                    break;
                case MessageDialogType.RBSC_FILENOTFOUND_ERROR:
                    ShowGenericPanel(ErrorDialog, ZalvoFenRes.FileIoError181, ZalvoFenRes.ThePathSpecifiedIsIn_Message533, ErrorInfoWarningDialog.ButtonAction.Ok);
                    break;
                case MessageDialogType.PARSE_FILE_EXTERNALLY_ERROR_INFO:
                    ShowGenericPanel(ErrorDialog, ZalvoFenRes.OpenStatisticsFile370, ZalvoFenRes.OpenStatisticsFileE_Message498, ErrorInfoWarningDialog.ButtonAction.Ok);
                    break;
                case MessageDialogType.ConfigurationFileLateOrBusy:
                    ShowGenericPanel(ErrorDialog, ZalvoFenRes.ConfigurationFile362, ZalvoFenRes.ScannerAndConfigurat_Message756, ErrorInfoWarningDialog.ButtonAction.Ok);
                    break;
                case MessageDialogType.AdfRuleLibMaxLimitErrorMsg:
                // Both rule-library limit types share this case and show identical text.
                case MessageDialogType.AdfRuleLibMaxLimitErrorMsg1:
                    ShowGenericPanel(ErrorDialog, ZalvoFenRes.ErrorMessage192, ZalvoFenRes.MaximumRuleCountReac_Message588, ErrorInfoWarningDialog.ButtonAction.Ok);
                    break;
                case MessageDialogType.DIALOG_TYPE_RSM_CONNECTION_ERROR:
                    ShowGenericPanel(ErrorDialog, ZalvoFenRes.ErrorMessage192, ZalvoFenRes.LostConnectionToScan_Message493, ErrorInfoWarningDialog.ButtonAction.Ok);
                    break;
                case MessageDialogType.CustomFirmwareActive:
                    // ShowGenericPanel sets ButtonActions explicitly, so this warning gets a
                    // single Ok button even though WarningDialog started with OkCancel.
                    ShowGenericPanel(WarningDialog, ZalvoFenRes.WarningMessage260, ZalvoFenRes.MaybeCustomFirmware_Message589, ErrorInfoWarningDialog.ButtonAction.Ok);
                    break;
                case MessageDialogType.OldCradle:
                    ShowGenericPanel(WarningDialog, ZalvoFenRes.WarningMessage260, ZalvoFenRes.OutdatedCradleConfig_Message623, ErrorInfoWarningDialog.ButtonAction.YesNo);
                    break;
                case MessageDialogType.OutputFieldClearConfirmation:
                    ShowGenericPanel(WarningDialog, ZalvoFenRes.UDI_ClearAll, ZalvoFenRes.UDI_ConfirmYouWantToClearAllFields, ErrorInfoWarningDialog.ButtonAction.YesNo);
                    break;
                case MessageDialogType.Information_PLUGINSucceded:
                    // The style is switched to Information before the panel is filled, so the
                    // shared ErrorDialog appears as an information message for this one case.
                    ErrorDialog.DialogStyles = ErrorInfoWarningDialog.DialogStyle.Information;
                    ShowGenericPanel(ErrorDialog, ZalvoFenRes.PlugIn108, ZalvoFenRes.YourPlugInImportedSu_Message, ErrorInfoWarningDialog.ButtonAction.Ok);
                    break;
                case MessageDialogType.DataViewNoPlugInAvailable:
                    MessageNoPlugInIsAvailableError messageNoPlugInIsAvailable = new MessageNoPlugInIsAvailableError();
                    // The title is read from the panel's title text and passed to ShowDialog,
                    // which sets the margin and adds the panel.
                    ShowDialog(messageNoPlugInIsAvailable, messageNoPlugInIsAvailable.tbkMessageTitle.Text);
                    break;
            }
            // Runs after every case, including type values with no case. The custom title label
            // always shows the same text as the window Title, whatever the last case set.
            labDialogTitle.Content = Title;
            // Mouse.OverrideCursor applies to the whole application. Setting it to Arrow replaces
            // any cursor override, such as a wait cursor, that was in force when the dialog was
            // prepared.
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Handler for MessageMDFAdvOptions.SaveChanges. It stores the updated settings object as
        /// the dialog's result; each save replaces the previous value, so the caller sees only the
        /// last one.
        /// </summary>
        private void TempMessage141_SaveChanges(MDFAdvSettingsData AdvSettingsUpdated) {
            ReturnDataObject = AdvSettingsUpdated;
        }

        /// <summary>
        /// Returns the Bluetooth action from pairOverBTDialog, which is the shown panel only after
        /// a MessagePairOverBluetooth dialog. The field is never set to null here, so the
        /// default-value branch is reached only if unshown code clears it.
        /// </summary>
        public GlobalEnumerations.BTScannerSearch GetActionType() {
            if (pairOverBTDialog != null) {
                return pairOverBTDialog.GetAction();
            } else {
                return default(GlobalEnumerations.BTScannerSearch);
            }
        }
        /// <summary>
        /// Returns the scanner chosen in the pairing panel. If the field were null, a new
        /// RSMScanner built from empty strings and IPAddress.None would be returned instead of
        /// null.
        /// </summary>
        public RSMScanner GetBTScanner() {
            if (pairOverBTDialog != null) {
                return pairOverBTDialog.GetBTScanner();
            } else {
                return new RSMScanner("", "", IPAddress.None);
            }
        }
        /// <summary>
        /// Same pattern for the plug-in: the panel's choice, or a new ScannerPlugIn built from
        /// empty strings if the field were null.
        /// </summary>
        public ScannerPlugIn GetBTPlugin() {
            if (pairOverBTDialog != null) {
                return pairOverBTDialog.GetBTPlugin();
            } else {
                return new ScannerPlugIn("", "");
            }
        }
        /// <summary>
        /// Two-payload variant for dialogs that need two inputs, such as a heading and a text, or a
        /// field and a scanner. Unlike the first overload, the whole body is wrapped in a try block
        /// whose catch discards any exception. A bad cast or null dereference therefore leaves the
        /// window partly filled, without a title label or cursor update. messageTypeToShow is not
        /// set here.
        /// </summary>
        public void SetMessageDialogType(MessageDialogType DialogToShow, object DataObject1, object DataObject2) {
            try {
                switch (DialogToShow) {
                    case MessageDialogType.ConfigPlugInNotFound:
                        // Config's plug-in file not found error messag
                        MessageConfigOpenPlugInNotFoundError messageConfigOpenPlugInNotFoundError = new MessageConfigOpenPlugInNotFoundError();
                        messageConfigOpenPlugInNotFoundError.Margin = new Thickness(0, 16, 10, 0);
                        // This overload has no parameter named DataObject, so the name refers to
                        // the public DataObject property, not to DataObject1 or DataObject2.
                        messageConfigOpenPlugInNotFoundError.SetConfigurationFileName(DataObject as string);
                        this.Title = messageConfigOpenPlugInNotFoundError.tbkMessageTitle.Text.ToString();
                        this.gdChildContainer.Children.Add(messageConfigOpenPlugInNotFoundError);
                        break;

                    case MessageDialogType.GENERIC_OK_DIALOG:
                        // DataObject1 is the text and DataObject2 the heading.
                        ShowDialog(new MessageGenericWhatIsthis(DataObject2 as string, DataObject1 as string), DataObject2 as string);
                        break;
                    case MessageDialogType.MessageShowVariantsList: {
                            //Message For Variant List
                            MessageShowVariantsList messageShowVariantsList = new MessageShowVariantsList(DataObject1 as Parameter, DataObject2 as Dictionary<string, Parameter>);
                            messageShowVariantsList.Margin = new Thickness(0, 16, 10, 0);
                            this.Title = messageShowVariantsList.tbkMessageTitle.Text.ToString();
                            this.gdChildContainer.Children.Add(messageShowVariantsList);
                        }
                        break;
                    case MessageDialogType.MessageConfigInfo: {
                            //Msg For ConfigInfo
                            MessageConfigInfo messageConfigInfoDialog = new MessageConfigInfo(DataObject1 as Scanner, DataObject2 as RSMScanner);
                            messageConfigInfoDialog.Margin = new Thickness(0, 16, 10, 0);
                            this.Title = messageConfigInfoDialog.tbkMessageTitle.Text.ToString();
                            this.gdChildContainer.Children.Add(messageConfigInfoDialog);
                        }
                        break;
                    case MessageDialogType.MessageSetScanToneError: {
                            //Msg For SetScanTone Error
                            MessageScanToneError messageSetScanToneErrorDialog = new MessageScanToneError(DataObject1 as string, DataObject2 as string);
                            messageSetScanToneErrorDialog.Margin = new Thickness(0, 16, 10, 0);
                            this.Title = messageSetScanToneErrorDialog.tbkMessageTitle.Text.ToString();
                            this.gdChildContainer.Children.Add(messageSetScanToneErrorDialog);
                        }
                        break;
                    case MessageDialogType.MessageSetScanToneWarning: {
                            //Warning For SetScanTone Error
                            MessageSetScanToneWarning messageSetScanToneErrorDialog = new MessageSetScanToneWarning(DataObject1 as string, DataObject2 as string);
                            messageSetScanToneErrorDialog.Margin = new Thickness(0, 16, 10, 0);
                            this.Title = messageSetScanToneErrorDialog.tbkMessageTitle.Text.ToString();
                            this.gdChildContainer.Children.Add(messageSetScanToneErrorDialog);
                        }
                        break;
                    case MessageDialogType.CheckForUpdatesAvailableMessage: {
                            // Confirm to download and install new plugins
                            MessageCheckForUpdatesAvailable messageCfuAvailable = new MessageCheckForUpdatesAvailable();
                            messageCfuAvailable.Margin = new Thickness(0, 16, 10, 0);
                            this.Title = messageCfuAvailable.tbkMessageTitle.Text.ToString();
                            this.gdChildContainer.Children.Add(messageCfuAvailable);
                            break;
                        }
                    case MessageDialogType.MessagePrefSymbolInfo: {
                            //Message PrefSymbolInfo
                            MessagePrefSymbolInfo messagePrefSymbolInfo = new MessagePrefSymbolInfo(DataObject1 as string);
                            messagePrefSymbolInfo.Margin = new Thickness(0, 16, 10, 0);
                            // A non-empty string in DataObject2 overrides the title. A null, an
                            // empty string or a non-string falls back to the panel's own title
                            // text.
                            if (!string.IsNullOrEmpty(DataObject2 as string)) {
                                Title = DataObject2 as string;
                            } else {
                                Title = messagePrefSymbolInfo.tbkMessageTitle.Text.ToString();
                            }
                            this.gdChildContainer.Children.Add(messagePrefSymbolInfo);
                            break;
                        }
                    case MessageDialogType.MessageMDFInfo: {
                            //Message MDFInfo
                            MessageMDFInfo messageMDFInfo = new MessageMDFInfo(DataObject1 as string);
                            messageMDFInfo.Margin = new Thickness(0, 16, 10, 0);
                            // Same title override rule as MessagePrefSymbolInfo: a non-empty
                            // DataObject2 string, otherwise the panel's title.
                            if (!string.IsNullOrEmpty(DataObject2 as string)) {
                                Title = DataObject2 as string;
                            } else {
                                Title = messageMDFInfo.tbkMessageTitle.Text.ToString();
                            }
                            this.gdChildContainer.Children.Add(messageMDFInfo);
                            break;
                        }
                    case MessageDialogType.MDFOutputPatternMatchHelp: {
                            // Help message for Data Formatter pattern matching
                            MDFOutputPatternMatchHelp messageDFPatternMatchHelp = new MDFOutputPatternMatchHelp((Boolean)DataObject1, (Boolean)DataObject2);
                            messageDFPatternMatchHelp.Margin = new Thickness(0, 16, 10, 0);
                            this.Title = messageDFPatternMatchHelp.tbkMessageTitle.Text.ToString();
                            this.gdChildContainer.Children.Add(messageDFPatternMatchHelp);
                        }
                        break;
                    case MessageDialogType.Message123ScanDisabled: {
                            Message123ScanDisabledWarning messageConfigNotSupportBarcodePrint = new Message123ScanDisabledWarning();
                            messageConfigNotSupportBarcodePrint.Margin = new Thickness(0, 16, 10, 0);
                            Title = messageConfigNotSupportBarcodePrint.tbTitle.Text;
                            gdChildContainer.Children.Add(messageConfigNotSupportBarcodePrint);
                        }
                        break;
                    case MessageDialogType.UDIDateFormat: {
                            // UDIDateFormat, UDIDataSeparator and UDIGRAIFormat all build the same
                            // UDIDateFormat control. Which format it edits depends only on the
                            // UDIParsingField passed in DataObject1, and the title comes from the
                            // control's DialogName.
                            UDIDateFormat udiDateFormat = new UDIDateFormat(DataObject1 as UDIParsingField, DataObject2 as Scanner);
                            udiDateFormat.Margin = new Thickness(0, 0, 10, 0);
                            Title = udiDateFormat.DialogName;
                            gdChildContainer.Children.Add(udiDateFormat);
                        }
                        break;

                    case MessageDialogType.UDIDataSeparator: {
                            UDIDateFormat udiDatSep = new UDIDateFormat(DataObject1 as UDIParsingField, DataObject2 as Scanner);
                            udiDatSep.Margin = new Thickness(0, 0, 10, 0);
                            Title = udiDatSep.DialogName;
                            gdChildContainer.Children.Add(udiDatSep);
                        }
                        break;
                    case MessageDialogType.UDIGRAIFormat: {
                            UDIDateFormat udiDateFormat = new UDIDateFormat(DataObject1 as UDIParsingField, DataObject2 as Scanner);
                            udiDateFormat.Margin = new Thickness(0, 0, 10, 0);
                            Title = udiDateFormat.DialogName;
                            gdChildContainer.Children.Add(udiDateFormat);
                        }
                        break;
                    case MessageDialogType.UDIPauseInterval: {
                            // The pause interval uses its own control but the same argument order:
                            // the field first, then the scanner.
                            UDIPauseFormat pauseFormat = new UDIPauseFormat(DataObject1 as UDIParsingField, DataObject2 as Scanner);
                            pauseFormat.Margin = new Thickness(0, 0, 10, 0);
                            Title = pauseFormat.DialogName;
                            gdChildContainer.Children.Add(pauseFormat);
                        }
                        break;
                }
                // Inside the try, so these two steps are skipped when a case throws. The label and
                // the cursor then keep their earlier state.
                labDialogTitle.Content = Title;
                Mouse.OverrideCursor = Cursors.Arrow;
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Adds one row per entry in spv.Models, in list order. An empty list adds nothing, and a
        /// null spv throws on its first access. The container is passed by reference, but only its
        /// methods are called, so the caller's variable is not reassigned.
        /// </summary>
        private void AddSupportedModels(ref SupportedModelList container, ScannerPlugInVersion spv) {
            for (int i = 0; i < spv.Models.Count; i++) {
                container.AddModel(spv.Models[i]);
            }
        }

        /// <summary>
        /// A general payload slot that callers can set and read. SetMessageDialogType does not fill
        /// it, though the three-argument overload reads it in its ConfigPlugInNotFound case.
        /// </summary>
        public object DataObject {
            get { return _DataObject; }
            set { _DataObject = value; }
        }

        /// <summary>
        /// Read by callers after the window closes to get data a panel handed back. Here it is
        /// written only by the MDF advanced options save handler.
        /// </summary>
        public object ReturnDataObject {
            set { _ReturnDataObject = value; }
            get { return _ReturnDataObject; }
        }
        /// <summary>
        /// The outcome callers check after the window closes. It is Close unless a child panel's
        /// routed event recorded another action, and the title-bar close button resets it to Close.
        /// </summary>
        public MessageActionType ActionType {
            get { return _ActionType; }
            set { _ActionType = value; }
        }


        /// <summary>
        /// Handles NGMessageRoutedEvent from any hosted panel. The action is copied only when the
        /// args are NGMessageRoutedEventArgs. The window closes in every case, so an event with
        /// plain RoutedEventArgs still closes it while keeping the previous action.
        /// </summary>
        void OnMessageAction(object sender, RoutedEventArgs args) {
            NGMessageRoutedEventArgs messageArgs = args as NGMessageRoutedEventArgs;
            if (messageArgs != null) {
                _ActionType = messageArgs.Action;
            }
            this.Close();
        }

        /// <summary>
        /// Records Close before closing, overwriting any action a panel may have reported earlier.
        /// For the plugin download prompt it first lets that panel run its own closing step through
        /// ClosingDialog.
        /// </summary>
        private void btnDialogClose_Click(object sender, RoutedEventArgs e) {
            _ActionType = MessageActionType.Close;
            // Both checks are needed: the type must match, and msgPluginDownload must be non-null,
            // which it is only if the ADFPluginDownloadPrompt case ran in the first overload.
            if (messageTypeToShow == MessageDialogType.ADFPluginDownloadPrompt && msgPluginDownload != null) {
                msgPluginDownload.ClosingDialog();
            }
            this.Close();
        }

        /// <summary>
        /// Lets the user move the window by dragging its menu bar. WPF's DragMove throws
        /// InvalidOperationException unless the left button is down, which is why the press is
        /// checked first.
        /// </summary>
        private void gdDialogMenuBar_MouseDown(object sender, MouseButtonEventArgs e) {
            if (e.LeftButton == MouseButtonState.Pressed) {
                DragMove();
            }
        }

        /// <summary>
        /// Closes the window without touching _ActionType, so the caller sees whatever action was
        /// last recorded.
        /// </summary>
        private void Exit() {
            Close();
        }
        /// <summary>
        /// Helper used by cases whose control and title are supplied separately. It overwrites any
        /// margin set earlier with 0,16,10,0, sets Title to the given text and adds the control. It
        /// does not update labDialogTitle; the end of each SetMessageDialogType overload does that.
        /// </summary>
        private void ShowDialog(UserControl control, String title) {
            control.Margin = new Thickness(0, 16, 10, 0);
            this.Title = title;
            this.gdChildContainer.Children.Add(control);
        }

        /// <summary>
        /// Fills one of the shared generic panels with a title, a message and its buttons.
        /// </summary>
        private void ShowGenericPanel(ErrorInfoWarningDialog panel, String title, String message, ErrorInfoWarningDialog.ButtonAction buttons) {
            // Generic panels get no top offset, unlike the 0,16,10,0 given to dedicated panels.
            // The message and buttons set here replace whatever the shared panel was given at the
            // top of SetMessageDialogType.
            panel.Margin = new Thickness(0, 0, 10, 0);
            this.Title = title;
            panel.MessageContent = message;
            panel.ButtonActions = buttons;
            this.gdChildContainer.Children.Add(panel);
        }
    }
}
