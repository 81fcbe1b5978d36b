/*
 * Keeps the server's lists of reader and keyboard wedge view models in step with the core readers
 * service and the keyboard wedge service. The constructor copies what both services already
 * report, then subscribes to their added and removed events, then starts the core service. Each
 * list has its own lock, which the event handlers and the getters take, and the getters hand out
 * copies that the Id lookups search. Readers of one hidden type, and not-supported wedges that
 * arrive through events, are left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers
{
    public class ReadersService : IReadersService
    {
        #region Fields

        private readonly object _readersMutex = new object();
        private readonly object _keyboardWedgesMutex = new object();

        private readonly List<IReaderViewModel> _readers = new List<IReaderViewModel>();
        private readonly List<IKeyboardWedgeViewModel> _keyboardWedges = new List<IKeyboardWedgeViewModel>();
        private readonly IReaderViewModelFactory _readerViewModelFactory;
        private readonly QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService _coreReadersService;
        private readonly IKeyboardWedgeService _keyboardWedgesService;

        #endregion Fields

        #region Properties

        /// <summary>
        /// A copy taken under the lock, so callers (the readers list, serialized after the request's
        /// action) enumerate it while readers are added and removed.
        /// </summary>
        public IEnumerable<IReaderViewModel> Readers
        {
            get
            {
                lock (_readersMutex)
                {
                    return _readers.ToList();
                }
            }
        }

        public IReaderViewModel GetReaderViewModel(string id)
        {
            // The Id match uses string ==, so it is case-sensitive; the result is null when no
            // reader matches.
            return Readers.FirstOrDefault(r => r.Id == id);
        }

        public IEnumerable<IKeyboardWedgeViewModel> KeyboardWedges
        {
            get
            {
                lock (_keyboardWedgesMutex)
                {
                    return _keyboardWedges.ToList();
                }
            }
        }

        public IKeyboardWedgeViewModel GetKeyboardWedgeViewModel(string id)
        {
            // Searches a fresh copy, as GetReaderViewModel does, and returns null when nothing
            // matches.
            return KeyboardWedges.FirstOrDefault(r => r.Id == id);
        }

        #endregion Properties

        #region Constructors

        public ReadersService(IReaderViewModelFactory readerViewModelFactory, QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService coreReadersService, IKeyboardWedgeService keyboardWedgesService)
        {
            _readerViewModelFactory = readerViewModelFactory ??
                                      throw new ArgumentNullException(nameof(readerViewModelFactory));
            _coreReadersService = coreReadersService ?? throw new ArgumentNullException(nameof(coreReadersService));
            _keyboardWedgesService = keyboardWedgesService?? throw new ArgumentNullException(nameof(keyboardWedgesService));

            // Initial population runs without the locks, since no handler is attached yet. The
            // initial wedges skip ShouldKeyboardWedgeBeHidden, which only the event handlers
            // apply.
            _coreReadersService.Readers.ToList().ForEach(AddReader);
            _keyboardWedgesService.GetKeyboardWedges().ToList().ForEach(AddKeyboardWedge);

            _coreReadersService.ReaderAdded += OnReaderAdded;
            _coreReadersService.ReaderRemoved += OnReaderRemoved;

            _keyboardWedgesService.KeyboardWedgeAdded += OnKeyboardWedgeAdded;
            _keyboardWedgesService.KeyboardWedgeRemoved += OnKeyboardWedgeRemoved;

            // Called last, so the handlers are already attached for any ReaderAdded that starting
            // raises.
            _coreReadersService.Start();
        }
        #endregion Constructors

        #region Methods
        void AddReader(QuaroFen.Tortenix.Workbench.Core.Readers.Models.IReaderModel? readerModel)
        {
            ThrowIf.ArgumentIsNull(readerModel, nameof(readerModel));

            // Hidden readers are never added, and RemoveReader never looks them up.
            if (ShouldReaderBeHidden(readerModel))
            {
                return;
            }

            var readerViewModel = _readerViewModelFactory.CreateReaderViewModel(readerModel);
            // A null from the factory becomes NotSupportedException. Thrown during the constructor
            // it aborts construction; thrown in OnReaderAdded it reaches whoever raised the event.
            if (readerViewModel == null)
            {
                throw new NotSupportedException(readerModel.Name + " isn't supported");
            }

            _readers.Add(readerViewModel);
        }

        void RemoveReader(QuaroFen.Tortenix.Workbench.Core.Readers.Models.IReaderModel? readerModel)
        {
            ThrowIf.ArgumentIsNull(readerModel, nameof(readerModel));

            if (ShouldReaderBeHidden(readerModel))
            {
                return;
            }
                
            // Matches by Name, not Id. With two readers of the same name the first in the list is
            // removed, and an unknown name is ignored.
            var readerViewModel = _readers.Find(r => r.Name == readerModel.Name);
            if (readerViewModel == null)
            {
                return;
            }

            _readers.Remove(readerViewModel);
        }

        void OnReaderRemoved(object? sender, QuaroFen.Tortenix.Workbench.Core.Readers.Models.IReaderModel? readerModel)
        {
            // Adds and removals run under the same lock as the Readers getter, so a copy never
            // sees a half-finished change.
            lock (_readersMutex)
            {
                RemoveReader(readerModel);
            }
        }

        void OnReaderAdded(object? sender, QuaroFen.Tortenix.Workbench.Core.Readers.Models.IReaderModel readerModel)
        {
            lock (_readersMutex)
            {
                AddReader(readerModel);
            }
        }

        bool ShouldReaderBeHidden(QuaroFen.Tortenix.Workbench.Core.Readers.Models.IReaderModel readerModel)
        {
            return readerModel.Type ==
                   QuaroFen.Tortenix.Workbench.Core.Readers.Models.ReaderType.Cherry2WindowsLogonBioReader;
        }

        bool ShouldKeyboardWedgeBeHidden(IKeyboardWedgeViewModel keyboardWedgeViewModel)
        {
            return keyboardWedgeViewModel is NotSupportedKeyboardWedgeViewModel;
        }

        void OnKeyboardWedgeAdded(object? sender, IKeyboardWedgeViewModel keyboardWedgeViewModel)
        {
            if (ShouldKeyboardWedgeBeHidden(keyboardWedgeViewModel))
            {
                return;
            }

            // This lock is separate from the readers' lock, so wedge updates and reader updates
            // don't wait on each other.
            lock (_keyboardWedgesMutex)
            {
                AddKeyboardWedge(keyboardWedgeViewModel);
            }
        }

        void OnKeyboardWedgeRemoved(object? sender, IKeyboardWedgeViewModel keyboardWedgeViewModel)
        {
            if (ShouldKeyboardWedgeBeHidden(keyboardWedgeViewModel))
            {
                return;
            }

            lock (_keyboardWedgesMutex)
            {
                RemoveKeyboardWedge(keyboardWedgeViewModel);
            }
        }

        void AddKeyboardWedge(IKeyboardWedgeViewModel keyboardWedgeViewModel)
        {
            _keyboardWedges.Add(keyboardWedgeViewModel);
        }

        void RemoveKeyboardWedge(IKeyboardWedgeViewModel keyboardWedgeViewModel)
        {
            // List.Remove uses the view model's Equals and removes only the first equal entry; if
            // none matches, the list is left unchanged.
            _keyboardWedges.Remove(keyboardWedgeViewModel);
        }
        #endregion Methods
    }
}
