/*
 * Keeps a live table of supported smart-card readers and their cards, driven by events from a
 * PC/SC status tracker. The tracker's callback only queues each change. A dedicated consumer
 * thread, started in the constructor, takes the changes one at a time in arrival order and applies
 * them: it creates reader or card models through the model service, stores them in a dictionary
 * keyed by reader name, and raises the public events. Start and Stop attach and detach the tracker
 * under a lock. A tracking error triggers Restart, which clears every model and renews the
 * communication context. Dispose drains the queue and joins the consumer thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using QuaroFen.Tortenix.Workbench.Core.Cards.ICC;
using QuaroFen.Tortenix.Workbench.Core.Cards.Models;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.TrackerService;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using NLog;

namespace QuaroFen.Tortenix.Workbench.Core.Readers
{
  /// <summary>
  /// Reader and card models are changed only by the consumer thread, apart from Restart, which can
  /// also be called from outside. Every public event is raised on whichever of those threads makes
  /// the change.
  /// </summary>
  internal class ReaderServiceImplementation : IReadersService, IDisposable
  {
    private readonly IModelService _modelService;
    private readonly ICommunicationProvider _communicationProvider;
    private readonly IPcScStatusTracker _pcScTracker;
    private readonly ILogger _logger;
    private bool _isRunning;

    /// <summary>
    /// Hand-off queue between the tracker's callback thread and the single consumer thread. It is
    /// FIFO, so changes for one reader are applied in the order they were reported.
    /// </summary>
    private readonly BlockingCollection<StateChangedArgs> _stageChangeCollection;
    private const string StateChangeConsumerThreadName = "StateChangesConsumer";
    private Thread _stateChangesConsumer;
    /// <summary>
    /// Keyed by reader name. TryAdd rejects a second model with the same name, so a duplicate
    /// "added" report raises no event.
    /// </summary>
    private readonly ConcurrentDictionary<string, BaseReaderModel> _readers = new ConcurrentDictionary<string, BaseReaderModel>();

    /// <summary>
    /// Returns a new list built at call time, so later additions or removals do not show up in it.
    /// </summary>
    public IReadOnlyList<IReaderModel> Readers => _readers.Values.ToList();
    public event EventHandler<IReaderModel> ReaderAdded;
    public event EventHandler<IReaderModel> ReaderRemoved;
    public event EventHandler<ICardModel> SmartCardPresented;
    public event EventHandler<ICardModel> SmartCardWithdrawn;

    public ReaderServiceImplementation(IModelService modelService,
      ICommunicationProvider communicationProvider,
      IPcScStatusTracker pcScTracker,
      IDiagnosticLogger diagnosticLogger)
    {
      ThrowIf.ArgumentIsNull(modelService, nameof(modelService));
      ThrowIf.ArgumentIsNull(communicationProvider, nameof(communicationProvider));
      ThrowIf.ArgumentIsNull(pcScTracker, nameof(pcScTracker));
      ThrowIf.ArgumentIsNull(diagnosticLogger, nameof(diagnosticLogger));
      _modelService = modelService;
      _communicationProvider = communicationProvider;
      _logger = diagnosticLogger.GetLogger<ReaderServiceImplementation>();

      _pcScTracker = pcScTracker;
      _stageChangeCollection = new BlockingCollection<StateChangedArgs>();
      // This is a foreground thread. It blocks in Take from construction onward, even before
      // Start, and it keeps the process alive until Dispose completes the queue.
      _stateChangesConsumer = new Thread(ConsumeStateChanges)
      {
        Name = StateChangeConsumerThreadName
      };
      _stateChangesConsumer.Start();
    }

    public void Start()
    {
      // Locking on the tracker serialises Start and Stop. _isRunning makes a repeated call a
      // no-op, so the handler is never subscribed twice.
      lock (_pcScTracker)
      {
        if (_isRunning) 
        {
          return;
        }
        // Subscribed before the tracker starts, so the readers its first pass reports aren't lost.
        _pcScTracker.StateChangedOccured += OnStateChangeOccurred;
        _pcScTracker.Start();
        _isRunning = true;
        _logger.Info("Reader Service STARTED");
      }
    }

    public void Stop()
    {
      lock (_pcScTracker)
      {
        if (!_isRunning)
        {
          return;
        }
        _pcScTracker.StateChangedOccured -= OnStateChangeOccurred;
        _pcScTracker.Stop();
        _isRunning = false;
        _logger.Info("PC/SC Reader Tracker STOPPED");
      }
    }

    /// <summary>
    /// The order matters. Stopping first means no new changes arrive while every model is removed,
    /// which raises withdrawn and removed events. The context is then renewed, and Start subscribes
    /// again so readers are reported afresh.
    /// </summary>
    public void Restart()
    {
      Stop();
      RemoveAllKnownModels();
      _communicationProvider.RenewContext();
      Start();
      _logger.Info("Reader Service RE-STARTED");
    }

    private static bool IsSupported(IReaderModel model)
    {
      return !IsNotSupported(model);
    }

    private static bool IsNotSupported(IReaderModel model)
    {
      return model is NotSupportedReaderModel;
    }

    /// <summary>
    /// Called on the consumer thread, so the whole Restart runs there before the next queued change
    /// is taken.
    /// </summary>
    private void TrackingErrorOccurred(string error)
    {
      var msg = $"Tracking error occured, exception={error}.";
      _logger.Error(msg);
      Restart();
    }

    private void RemoveAllKnownModels()
    {
      if (!_readers.Any())
      {
        return;
      }
      // Walks a copied list, because RemoveReader deletes entries from the dictionary being read.
      foreach (var model in new List<BaseReaderModel>(_readers.Values))
      {
        RemoveReader(model.Name);
      }
    }

    /// <summary>
    /// Runs on the tracker's thread and only enqueues. All model work happens later on the consumer
    /// thread.
    /// </summary>
    private void OnStateChangeOccurred(object sender, StateChangedArgs arg)
    {
      _stageChangeCollection.TryAdd(arg);
      _logger.Info($"Producing new state, StateChangeCollection size is {_stageChangeCollection.Count}.");
    }

    /// <summary>
    /// Take blocks while the queue is empty. Once CompleteAdding has been called and the queue is
    /// drained, Take throws InvalidOperationException, and the loop ends. Any error while applying
    /// a single change is logged, and the loop goes on to the next one.
    /// </summary>
    private void ConsumeStateChanges()
    {
      while (!_stageChangeCollection.IsCompleted)
      {
        StateChangedArgs stateChanged;
        try
        {
          stateChanged = _stageChangeCollection.Take();
          _logger.Info($"Consuming new state, StateChangeCollection size is {_stageChangeCollection.Count}.");
        }
        catch (InvalidOperationException)
        {
          _logger.Info("State change collection complited detected.");
          break;
        }
        try
        {
          switch (stateChanged)
          {
            // The reader model is built for the card-present case before the card is attached. If
            // the reader was not stored, for example because it is unsupported, AddCard finds
            // nothing and returns.
            case ReaderWithCardAddedArgs args:
              AddReader(args.ReaderName, true);
              AddCard(args.ReaderName, args.Atr);
              break;
            case ReaderAddedArgs args:
              AddReader(args.ReaderName, false);
              break;
            case ReaderRemovedArgs args:
              RemoveReader(args.ReaderName);
              break;
            // A reader stored as not recognised may be swapped for a newly created model before
            // the card is attached to whichever model is then stored.
            case CardPresentedArgs args:
              ReloadNotRecognizedReaderModel(args.ReaderName, true);
              AddCard(args.ReaderName, args.Atr);
              break;
            case CardWithdrawnArgs args:
              RemoveCard(args.ReaderName);
              break;
            case PcScTrackingErrorArgs args:
              TrackingErrorOccurred(args.Exception.Message);
              break;
          }
        }
        catch (Exception e)
        {
          _logger.Error($"Error detected during consuming state: {e.Message} .");
        }
      }
    }

    private void AddReader(string smartCardReaderName, bool cardIsPresent)
    {
      var model = CreateReaderModel(smartCardReaderName, cardIsPresent);
      AddReader(model);
    }

    /// <summary>
    /// A null or NotSupportedReaderModel is logged but never stored, so later card events for that
    /// name are ignored.
    /// </summary>
    private void AddReader(BaseReaderModel model)
    {
      if (model == null)
      {
        return;
      }
      _logger.Info($"New reader {model.Name} recognized as {model.Type}");

      if (IsNotSupported(model))
      {
        return;
      }
      if (_readers.TryAdd(model.Name, model))
      {
        _logger.Info($"Reader {model.Name} added.");
        RaiseReaderAdded(model);
      }
    }

    /// <summary>
    /// Picks the model-service factory according to whether a card is already in the reader.
    /// </summary>
    private BaseReaderModel CreateReaderModel(string smartCardReaderName, bool cardIsPresent)
    {
      return !cardIsPresent
        ? _modelService.CreateReaderModelWhenCardAbsent(smartCardReaderName, _communicationProvider)
        : _modelService.CreateReaderModelWhenCardPresent(smartCardReaderName, _communicationProvider);
    }

    /// <summary>
    /// If a card was attached, SmartCardWithdrawn is raised before ReaderRemoved. An unknown name
    /// does nothing.
    /// </summary>
    private void RemoveReader(string smartCardReaderName)
    {
      var reader = _readers.Values.FirstOrDefault(m => m.Name == smartCardReaderName);
      if (reader == null)
      {
        return;
      }
      if (_readers.TryRemove(reader.Name, out _))
      {
        _logger.Info($"Reader {reader.Name} removed.");
        if (reader.SmartCard != null)
        {
          RaiseSmartCardWithdrawn(reader.SmartCard);
        }
        RaiseReaderRemoved(reader);
      }
    }

    /// <summary>
    /// The reader is looked up again by key after the card model is built. This way a reader
    /// removed in the meantime is not given the card, and no event is raised.
    /// </summary>
    private void AddCard(string readerName, byte[] atr)
    {
      _logger.Info($"Card presented on readerName={readerName}, ATR={atr.ToHexString(true)}");
      var reader = _readers.Values.FirstOrDefault(m => m.Name == readerName);
      if (reader == null)
      {
        return;
      }
      var card = _modelService.CreateCardModel(atr, reader);
      if (card == null)
      {
        return;
      }
      _logger.Info($"Card recognized: IccProtocolType={card.IccProtocolType.ToString()}");

      if (!_readers.TryGetValue(reader.Name, out reader))
      {
        return;
      }
      reader.AddCard(card);
      _logger.Info($"Card {card.Atr.ToHexString(true)} added.");
      RaiseSmartCardPresented(card);
    }

    /// <summary>
    /// Acts only when the stored model is NotRecognizedQuaroFenReaderModel. A new model is built as
    /// card-present and kept only if it is supported and recognised. For example, a not-recognised
    /// model is replaced by a recognised one through RemoveReader and AddReader, which raises
    /// ReaderRemoved and then ReaderAdded. If the new model is still not recognised, the old one
    /// stays.
    /// </summary>
    private void ReloadNotRecognizedReaderModel(string readerName, bool cardIsPresented)
    {
      var reader = _readers.Values.FirstOrDefault(m => m.Name == readerName);
      if (reader == null)
      {
        return;
      }
      if (DoesNotNeedToBeReloaded(reader))
      {
        _logger.Info("Reader model needn't to be reloaded.");
        return;
      }
      var updated = CreateReaderModel(readerName, cardIsPresented);
      if (updated == null) return;
      if (!IsSupported(updated) || !DoesNotNeedToBeReloaded(updated)) return;
      _logger.Info("Reader model needs to be reloaded.");
      RemoveReader(readerName);
      AddReader(updated);
    }

    /// <summary>
    /// Returns true for every model except NotRecognizedQuaroFenReaderModel.
    /// </summary>
    private static bool DoesNotNeedToBeReloaded(IReaderModel model)
    {
      return !(model is NotRecognizedQuaroFenReaderModel);
    }

    private void RemoveCard(string readerName)
    {
      _logger.Info($"Card withdrawn on readerName={readerName}");

      var reader = _readers.Values.FirstOrDefault(m => m.Name == readerName);
      if (reader?.SmartCard == null)
      {
        return;
      }
      // Keeps the card reference before RemoveCard so the withdrawn event can still carry it.
      var oldCard = reader.SmartCard;
      if (!_readers.TryGetValue(reader.Name, out reader))
      {
        return;
      }
      reader.RemoveCard();
      _logger.Info($"Card model removed from the {reader.Name} reader.");
      RaiseSmartCardWithdrawn(oldCard);
    }

    /// <summary>
    /// Handlers run synchronously on the raising thread. A slow handler delays every queued change
    /// behind it.
    /// </summary>
    private void RaiseReaderAdded(IReaderModel readerModel)
    {
      _logger.Info($"ReaderServiceImplementation: {readerModel.Name} added.");
      ReaderAdded?.Invoke(this, readerModel);
    }

    private void RaiseReaderRemoved(IReaderModel readerModel)
    {
      _logger.Info($"ReaderServiceImplementation: {readerModel.Name} removed.");
      ReaderRemoved?.Invoke(this, readerModel);
    }

    private void RaiseSmartCardPresented(ICardModel cardModel)
    {
      _logger.Info($"ReaderServiceImplementation: card {cardModel.Atr.ToHexString(true)} added.");
      SmartCardPresented?.Invoke(this, cardModel);
    }

    private void RaiseSmartCardWithdrawn(ICardModel cardModel)
    {
      _logger.Info($"ReaderServiceImplementation: card {cardModel.Atr.ToHexString(true)} removed.");
      SmartCardWithdrawn?.Invoke(this, cardModel);
    }

    /// <summary>
    /// CompleteAdding comes first so the consumer exits once the queue is drained, and Join waits
    /// for that. Called from a handler of these events, Join would wait on the consumer thread
    /// itself.
    /// </summary>
    public void Dispose()
    {
      _stageChangeCollection?.CompleteAdding();
      Stop();
      if (_stateChangesConsumer is {IsAlive: true})
      {
        _logger.Info("ReaderService waiting for the consumer task to complete execution.");
        _stateChangesConsumer.Join();
        _stateChangesConsumer = null;
      }
      _stageChangeCollection?.Dispose();
    }
  }
}
