using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

using NLog;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.CardTechDetection
{
  /// <summary>
  /// Represents the initial state of the polling on the reader.
  /// </summary>
  internal readonly struct PollingState
  {
    public bool IsIso14443AEnabled { get; }

    public bool IsIso14443BEnabled { get; }

    public bool IsFeliCaEnabled { get; }

    public bool IsIClass15693Enabled { get; }

    public bool IsIso15693Enabled { get; }

    public bool IsIClass14443BEnabled { get; }

    public bool IsProxEnabled { get; }

    public bool IsEnhancedPollingEnabled { get; }

    public TechOrderSequence TechOrder { get; }

    public PollingState(bool iso14443A, bool iso14443B, bool iClass14443B, bool iso15693, bool iClass15693,
      bool felica, bool prox, bool enhancedPolling, TechOrderSequence techOrder)
    {
      IsIso14443AEnabled = iso14443A;
      IsIso14443BEnabled = iso14443B;
      IsIClass14443BEnabled = iClass14443B;
      IsIso15693Enabled = iso15693;
      IsIClass15693Enabled = iClass15693;
      IsFeliCaEnabled = felica;
      IsProxEnabled = prox;
      IsEnhancedPollingEnabled = enhancedPolling;
      TechOrder = techOrder ?? throw new ArgumentNullException(nameof(techOrder));
    }
  }

  /// <inheritdoc cref="ICardTechnologyDetectionService"/>
  internal class CardTechnologyDetectionService : ICardTechnologyDetectionService
  {
    private IReadersService ReadersService { get; }

    private ILogger Logger { get; }

    private const int CardTechnologyRecognizeTimeout = 1500;

    private const string MinimalSupportedFwVersion = "01.03.013D";

    /// <summary>
    /// Iteration order of this set drives both the scan order and which technology
    /// ApplyFakeTechnologyStripFix treats as suspect.
    /// </summary>
    private readonly IReadOnlyCollection<ContactlessTechnology> _supportedTechnologies = new HashSet<ContactlessTechnology>()
    {
      ContactlessTechnology.TopazNfcTypeA,
      ContactlessTechnology.FelicaNfcTypeB,
      ContactlessTechnology.Iso15693Vc,
      ContactlessTechnology.IClass14443BV1X,
      ContactlessTechnology.GenericIso14443A,
      ContactlessTechnology.GenericIso14443B,
      ContactlessTechnology.GenericIso15693,
      ContactlessTechnology.NfcTagType1,
      ContactlessTechnology.Iso15693SrxOxIdp,
      ContactlessTechnology.NfcTagType2,
      ContactlessTechnology.NfcTagType3,
      ContactlessTechnology.NfcTagType4a,
      ContactlessTechnology.NfcTagType4b,
      ContactlessTechnology.MifareDesfire,
      ContactlessTechnology.PicassoAsel,
      ContactlessTechnology.MifareProx,
      ContactlessTechnology.FelicaLr
    };

    /// <summary>
    /// Contains technology which detection results for which should be simplified.
    /// Key represents a generic technology.
    /// Values represent specific technologies; if any of them is detected, the generic technology is removed from results.
    /// </summary>
    private readonly IReadOnlyDictionary<ContactlessTechnology, IReadOnlyCollection<ContactlessTechnology>> _genericTechnologies =
      new Dictionary<ContactlessTechnology, IReadOnlyCollection<ContactlessTechnology>>()
      {
        { ContactlessTechnology.GenericIso14443A, new List<ContactlessTechnology>()
        {
          ContactlessTechnology.NfcTagType1,
          ContactlessTechnology.NfcTagType2,
          ContactlessTechnology.NfcTagType3,
          ContactlessTechnology.NfcTagType4a,
          ContactlessTechnology.NfcTagType4b,
          ContactlessTechnology.MifareDesfire,
          ContactlessTechnology.PicassoAsel,
          ContactlessTechnology.MifareProx
        } },
        { ContactlessTechnology.GenericIso14443B, new List<ContactlessTechnology>()
        {
          ContactlessTechnology.FelicaNfcTypeB
        } },
        { ContactlessTechnology.GenericIso15693, new List<ContactlessTechnology>()
        {
          ContactlessTechnology.Iso15693SrxOxIdp
        } }
      };

    /// <summary>
    /// Initializes a new instance of the <see cref="CardTechnologyDetectionService"/> class.
    /// </summary>
    /// <param name="readersService">The readers service object reference.</param>
    /// <param name="diagnosticLogger">Diagnostic logger.</param>
    public CardTechnologyDetectionService(IReadersService readersService, IDiagnosticLogger diagnosticLogger)
    {
      ReadersService = ThrowIf.ArgumentIsNull(readersService, nameof(readersService));
      Logger = ThrowIf.ArgumentIsNull(diagnosticLogger, nameof(diagnosticLogger)).GetLogger<CardTechnologyDetectionService>();
    }

    /// <inheritdoc cref="ICardTechnologyDetectionService.DetectCardTechnology"/>
    public IList<SmartCardTechnologyDetails> DetectCardTechnology(string modelSerialNumber,
      IProgress<PercentageProgress<int>> progress, CancellationToken cancellationToken)
    {
      var model = GetReaderModel(modelSerialNumber);
      // Setup reads and keeps the original polling settings; FinalizeDetectionProcess writes them
      // back whether detection returns or throws.
      var (initialState, techOrderTableSize) = SetupDetectionProcess(model, cancellationToken);
      IList<SmartCardTechnologyDetails> technologies;
      try
      {
        technologies = PerformDetectionProcess(model, techOrderTableSize, progress, cancellationToken);
      }
      finally
      {
        FinalizeDetectionProcess(model, initialState);
      }

      // Generic entries are removed before the strip filter runs, so the strip filter compares
      // only against the remaining results.
      RemoveRedundantGenericTechnologies(technologies);
      ApplyFakeTechnologyStripFix(technologies);

      return technologies;
    }

    /// <summary>
    /// Gets the reader model based on the serial number.
    /// </summary>
    /// <param name="modelSerialNumber">The serial number of the reader model.</param>
    /// <returns>The reader model.</returns>
    private IReaderModel GetReaderModel(string modelSerialNumber)
    {
      var model = ReadersService.Readers.FirstOrDefault(x => x.SerialNumber == modelSerialNumber);
      if (model == null)
      {
        throw new ArgumentOutOfRangeException($"Unable to find reader with serial number = {modelSerialNumber}.");
      }
      // Only readers exposing polling configuration can have their technology order rewritten, so
      // others are rejected before any change is made.
      if (!(model is IContactlessPollingConfigurationCapabilities))
      {
        throw new NotSupportedException($"Reader {model.Name} is not supported, needs to be OK5x27 Gen2.");
      }
      if (!model.InvokeOverConnection(IsReaderFwVersionProper))
      {
        throw new NotSupportedException(
          $"Reader is not supported, its FW version should be {MinimalSupportedFwVersion.ToUpperInvariant()} or newer.");
      }
      return model;
    }

    /// <summary>
    /// Sets up the detection process by configuring the reader and obtaining the initial state.
    /// </summary>
    /// <param name="model">The reader model.</param>
    /// <param name="cancellationToken">A cancellation token to cancel the detection process.</param>
    /// <returns>A tuple containing the initial polling state and the technology order table size.</returns>
    private (PollingState initialState, int techOrderTableSize) SetupDetectionProcess(IReaderModel model,
      CancellationToken cancellationToken)
    {
      var initialState = model.InvokeOverConnection(ReadInitialPollingState);
      model.InvokeOverConnection(x =>
      {
        // Protocols are switched off before the order table is rewritten and back on afterwards;
        // the table alone then decides which technology is polled.
        SwitchAllProtocols(x, false);
        SetClTechToPoll(x, ContactlessTechnology.GenericIso14443A, initialState.TechOrder.RawValue.Length);
        SwitchAllProtocols(x, true);
      });
      // The result of this first probe is discarded; it runs against generic ISO 14443A polling
      // before the scan loop starts.
      try
      {
        TryProbeCardData(model, out _);
        // Waits for the reader to recognize a card under the new setting; cancellation ends the wait
        // by throwing OperationCanceledException.
        Task.Delay(CardTechnologyRecognizeTimeout, cancellationToken).Wait(cancellationToken);
      }
      catch
      {
        FinalizeDetectionProcess(model, initialState);
        throw;
      }

      return (initialState, initialState.TechOrder.RawValue.Length);
    }

    /// <summary>
    /// Performs the card technology detection process.
    /// </summary>
    /// <param name="model">The reader model.</param>
    /// <param name="techOrderTableSize">The size of the technology order table.</param>
    /// <param name="progress">The progress reporting interface.</param>
    /// <param name="cancellationToken">A cancellation token to cancel the detection process.</param>
    /// <returns>A list of detected smart card technology details.</returns>
    private IList<SmartCardTechnologyDetails> PerformDetectionProcess(IReaderModel model, int techOrderTableSize,
      IProgress<PercentageProgress<int>> progress, CancellationToken cancellationToken)
    {
      var technologies = new List<SmartCardTechnologyDetails>();
      var progressData = new PercentageProgress<int>(_supportedTechnologies.Count);

      try
      {
        int i = 0;
        foreach (var tech in _supportedTechnologies)
        {
          // On cancellation the loop stops early and the partial results are still returned and
          // filtered; a cancellation during the delay throws instead.
          if (cancellationToken.IsCancellationRequested)
          {
            break;
          }
          // Progress reports the index of the technology about to be probed, so it reaches the
          // total only after the loop.
          progressData.Value = i++;
          progress?.Report(progressData);

          model.InvokeOverConnection(x => SetClTechToPoll(x, tech, techOrderTableSize));
          // Each technology gets the full recognition delay before probing; with 17 supported
          // technologies that is at least about 25 seconds per scan.
          Task.Delay(CardTechnologyRecognizeTimeout, cancellationToken).Wait(cancellationToken);
          if (TryProbeCardData(model, out var cardData))
          {
            var (atr, csn, pacs) = cardData;
            technologies.Add(new SmartCardTechnologyDetails { Technology = tech, Atr = atr, Csn = csn, Pacs = pacs });
            Logger.Debug($"Smart card supports {tech.GetDescription()}");
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Error(ex, "Error occured during card technology scan");
        throw;
      }
      // Final report sets the value to the total even if the loop stopped early.
      progressData.Value = _supportedTechnologies.Count;
      progress?.Report(progressData);

      return technologies;
    }

    /// <summary>
    /// Finalizes the detection process by reverting the reader configuration to the initial state.
    /// </summary>
    /// <param name="model">The reader model.</param>
    /// <param name="initialState">The initial polling state.</param>
    private static void FinalizeDetectionProcess(IReaderModel model, PollingState initialState)
    {
      model.InvokeOverConnection(x =>
      {
        // The capabilities are taken from the outer model rather than the connection argument
        // passed to the lambda.
        var readerModel = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>();
        readerModel.SetIso14443AEnable(initialState.IsIso14443AEnabled);
        readerModel.SetIso14443BEnable(initialState.IsIso14443BEnabled);
        readerModel.SetFeliCaEnable(initialState.IsFeliCaEnabled);
        readerModel.SetiClass14443BEnable(initialState.IsIClass14443BEnabled);
        readerModel.SetiClass15693Enable(initialState.IsIClass15693Enabled);
        readerModel.SetIso15693Enable(initialState.IsIso15693Enabled);
        readerModel.SetProxEnable(initialState.IsProxEnabled);
        readerModel.SetEnhancedPollingEnable(initialState.IsEnhancedPollingEnabled);
        readerModel.SetTechOrder(initialState.TechOrder);
      });
    }

    /// <summary>
    /// Removes redundant generic technologies from the list of detected technologies.
    /// This is to simplify the results and remove generic results.
    /// </summary>
    /// <param name="technologies">The list of detected technologies.</param>
    private void RemoveRedundantGenericTechnologies(ICollection<SmartCardTechnologyDetails> technologies)
    {
      foreach (var (genericTechnology, specificTechnologies) in _genericTechnologies)
      {
        var techDetails = technologies.FirstOrDefault(t => t.Technology == genericTechnology);

        // The generic result is removed only if at least one of its specific technologies was also
        // detected; a generic result alone is kept.
        if (techDetails != null && technologies.Any(t => specificTechnologies.Contains(t.Technology)))
        {
          technologies.Remove(techDetails);
        }
      }
    }

    /// <summary>
    /// Applies a fix to remove potential fake technology results caused by strip (SAM) card RID detection.
    /// </summary>
    /// <param name="technologies">The list of detected technologies.</param>
    private void ApplyFakeTechnologyStripFix(ICollection<SmartCardTechnologyDetails> technologies)
    {
      // The technology treated as possibly fake is whichever comes first when enumerating the
      // supported set; for a HashSet that is the enumeration order, not a declared priority.
      var suspectedFakeResult = technologies.FirstOrDefault(x => x.Technology == _supportedTechnologies.First());
      if (suspectedFakeResult == null)
      {
        return;
      }

      // The suspected result is dropped only when another detected technology reported equal ATR
      // and PACS values, meaning the same answer was seen under a different polling setting.
      if (technologies.Where(x => x.Technology != suspectedFakeResult.Technology)
        .FirstOrDefault(x => x.Atr == suspectedFakeResult.Atr && x.Pacs == suspectedFakeResult.Pacs) != null)
      {
        technologies.Remove(suspectedFakeResult);
      }
    }

    /// <summary>
    /// Checks if the reader's firmware version meets the minimum requirements.
    /// </summary>
    /// <param name="model">The reader model.</param>
    /// <returns>True if the firmware version is proper, false otherwise.</returns>
    private bool IsReaderFwVersionProper(IReaderModel model)
    {
      var diagnosticCapabilities = model.GetCapabilities<ICommonDiagnosticReaderCapabilities>();
      // Versions are compared as ordinal strings, which orders correctly only while versions keep
      // the same fixed-width format as the minimum.
      if (string.Compare(diagnosticCapabilities.GetFirmwareVersion(),
        MinimalSupportedFwVersion, StringComparison.OrdinalIgnoreCase) < 0)
      {
        Logger.Error($"Reader is not supported, its FW version: {diagnosticCapabilities.GetFirmwareVersion()} is too old.");
        return false;
      }
      return true;
    }

    /// <summary>
    /// Reads the initial polling state of the reader model.
    /// </summary>
    /// <param name="model">The reader model.</param>
    /// <returns>The initial polling state.</returns>
    private static PollingState ReadInitialPollingState(IReaderModel model)
    {
      var readerModel = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>();
      bool isIso14443AEnabled = readerModel.GetIso14443AEnable();
      bool isIso14443BEnabled = readerModel.GetIso14443BEnable();
      bool isFeliCaEnabled = readerModel.GetFeliCaEnable();
      bool isIClass15693Enabled = readerModel.GetiClass15693Enable();
      bool isIso15693Enabled = readerModel.GetIso15693Enable();
      // The iClass 14443B flag is read with its own getter, so FinalizeDetectionProcess writes that
      // value back to the iClass 14443B setting.
      bool isIClass14443BEnabled = readerModel.GetiClass14443BEnable();
      bool isProxEnabled = readerModel.GetProxEnable();
      bool isEnhancedPollingEnabled = readerModel.GetEnhancedPollingEnable();
      var techOrder = readerModel.GetTechOrder();

      return new PollingState(isIso14443AEnabled, isIso14443BEnabled, isIClass14443BEnabled, isIso15693Enabled,
        isIClass15693Enabled, isFeliCaEnabled, isProxEnabled, isEnhancedPollingEnabled, techOrder);
    }

    /// <summary>
    /// Switches the reader model's contactless protocols on or off.
    /// </summary>
    /// <param name="model">The reader model.</param>
    /// <param name="enabled">True to enable all protocols, false to disable them.</param>
    private static void SwitchAllProtocols(IReaderModel model, bool enabled)
    {
      var readerModel = model.GetCapabilities<IContactlessPollingConfigurationCapabilities>();
      readerModel.SetIso14443AEnable(enabled);
      readerModel.SetIso14443BEnable(enabled);
      readerModel.SetFeliCaEnable(enabled);
      readerModel.SetiClass14443BEnable(enabled);
      readerModel.SetiClass15693Enable(enabled);
      readerModel.SetIso15693Enable(enabled);
      readerModel.SetProxEnable(enabled);
      readerModel.SetEnhancedPollingEnable(enabled);
    }

    /// <summary>
    /// Sets the contactless technology to poll on the reader model.
    /// </summary>
    /// <param name="readerModel">The reader model.</param>
    /// <param name="technology">The contactless technology to set.</param>
    /// <param name="techOrderLength">The length of the technology order table.</param>
    private static void SetClTechToPoll(IReaderModel readerModel, ContactlessTechnology technology, int techOrderLength)
    {
      // Every slot of the order table is filled with the same technology byte, so the reader polls
      // only that technology; e.g. a table length of 4 gives four copies of it. The length comes
      // from the reader's original table so the written sequence has the size the reader reported.
      var sequence = new TechOrderSequence(Enumerable.Repeat((byte)technology, techOrderLength));
      readerModel.GetCapabilities<IContactlessPollingConfigurationCapabilities>().SetTechOrder(sequence);
    }

    /// <summary>
    /// Attempts to probe card data from the reader model.
    /// </summary>
    /// <param name="model">The reader model.</param>
    /// <param name="cardData">The probed card data.</param>
    /// <returns>True if card data is successfully probed, false otherwise.</returns>
    private bool TryProbeCardData(IReaderModel model, out (SmartCardData atr, SmartCardData? csn, SmartCardData? pacs) cardData)
    {
      try
      {
        // The card is opened in shared mode and unpowered on release so the next polling setting
        // starts from a fresh card activation.
        cardData = model.InvokeOverConnection(ReadCardData, AccessMode.Shared, ProtocolId.T0 | ProtocolId.T1, CardAction.Unpower);
        // A card counts as detected only when an ATR was read; missing CSN or PACS does not reject
        // it.
        return cardData.atr != SmartCardData.None;
      }
      catch (Exception ex)
      {
        Logger.Debug(ex, "Unable to probe card data.");
        cardData = (default, default, default);
        return false;
      }
    }

    /// <summary>
    /// Reads the card data from the reader model.
    /// </summary>
    /// <param name="model">The reader model.</param>
    /// <returns>The card data consisting of ATR, CSN, and PACS bits.</returns>
    private (SmartCardData atr, SmartCardData? csn, SmartCardData? pacs) ReadCardData(IReaderModel model)
    {
      // No card or no ATR yields default values, which TryProbeCardData reports as not detected.
      if (model.SmartCard?.Atr == null)
      {
        return (default, default, default);
      }

      SmartCardData atr = new SmartCardData(model.SmartCard.Atr);
      SmartCardData? csn = ReadCardSerialNumber(model);
      SmartCardData? pacs = ReadCardPacsBits(model);

      return (atr, csn, pacs);
    }

    /// <summary>
    /// Reads the card serial number from the reader model.
    /// </summary>
    /// <param name="model">The reader model.</param>
    /// <returns>The card serial number.</returns>
    private SmartCardData? ReadCardSerialNumber(IReaderModel model)
    {
      try
      {
        var identificationCapabilities = model.SmartCard?.GetCapabilities<ICardIdentificationCapabilities>();

        // A card without the identification capability yields a default value, while a failed read
        // yields null; callers can tell the two apart.
        return identificationCapabilities != null ? new SmartCardData(identificationCapabilities.GetCardId()) : default(SmartCardData);
      }
      catch (Exception ex)
      {
        Logger.Debug(ex, "Unable to read card serial number.");
        return null;
      }
    }

    /// <summary>
    /// Reads the card PACS bits from the reader model.
    /// </summary>
    /// <param name="model">The reader model.</param>
    /// <returns>The card PACS bits.</returns>
    private SmartCardData? ReadCardPacsBits(IReaderModel model)
    {
      try
      {
        var pacsCapabilities = model.SmartCard?.GetCapabilities<IPhysicalAccessControlBitsCapabilities>();

        // Same distinction as for the serial number: default when the capability is absent, null
        // when reading fails.
        return pacsCapabilities != null ? new SmartCardData(pacsCapabilities.GetPacsData()) : default(SmartCardData);
      }
      catch (Exception ex)
      {
        Logger.Debug(ex, "Unable to read PACS data.");
        return null;
      }
    }
  }
}
