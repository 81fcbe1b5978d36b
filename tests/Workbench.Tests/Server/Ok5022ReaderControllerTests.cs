/*
 * Drives Ok5022ReaderController.SetCardSettings against a proxy reader that records every property
 * it is given, then checks which properties were written. RecordingReader stands behind
 * ICardModules, so one object is both the reader view model and each card configuration module.
 * OneReader serves that object for any id, so "5022" reaches it.
 */
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging.Abstractions;
using QuaroFen.Tortenix.Workbench.Server.Communication.Controllers.ReaderControllers;
using QuaroFen.Tortenix.Workbench.Server.Communication.Views;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;
using Xunit;

namespace Workbench.Tests.Server
{
    public class Ok5022ReaderControllerTests
    {
        // Card settings as a 5022 whose modules gave no baud rates reports them (null rate views),
        // posted back with every technology turned off: the flags are written, the rates left alone.
        [Fact]
        public void CardSettingsWithoutBaudRatesWriteTheFlags()
        {
            // DispatchProxy.Create returns an object that implements ICardModules and sends every
            // call to RecordingReader.Invoke. The cast through object at the assert reaches its
            // Written list.
            var reader = DispatchProxy.Create<ICardModules, RecordingReader>();
            var controller = new Ok5022ReaderController(new OneReader(reader), NullLogger<Ok5022ReaderController>.Instance);

            var result = controller.SetCardSettings("5022", new Ok5022CardSettingsView
            {
                IsiClass15693Enabled = false, IsIso14443AEnabled = false, IsIso14443BEnabled = false, IsFelicaEnabled = false, IsIso15693Enabled = false
            });

            Assert.IsType<OkResult>(result);
            // The names are sorted ordinally, so the order of the controller's writes does not
            // matter, while a property written twice would still fail. No baud rate name is in the
            // list, so no rate setter was called. The two Mifare flags, which the view did not
            // set, are written too.
            Assert.Equal(new[] { "IsFelicaEnabled", "IsIso14443AEnabled", "IsIso14443BEnabled", "IsIso15693Enabled", "IsMifareEmulationEnabled", "IsMifareKeyCacheEnabled", "IsiClass15693Enabled" },
                ((RecordingReader)(object)reader).Written.Order(StringComparer.Ordinal));
        }

        /// <summary>
        /// Joins the view model and the five card modules into one interface, so a single proxy can
        /// be used as each of them.
        /// </summary>
        public interface ICardModules : ICommonAviatorContactlessReaderViewModel, IiClassCardConfigurationModule, IIso14443AConfigurationModule,
            IIso14443BConfigurationModule, IFelicaCardConfigurationModule, IIso15693ConfigurationModule
        {
        }

        // Notes the properties written and answers every read with the type's default.
        public class RecordingReader : DispatchProxy
        {
            public List<string> Written { get; } = new();

            /// <summary>
            /// Property setters arrive as methods named "set_X", and Substring(4) keeps only "X".
            /// Any getter returns a default: for example a bool reads false, an int reads 0, and a
            /// reference-typed property such as a rate view reads null. Void is excluded because
            /// Activator cannot create it.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                if (method.Name.StartsWith("set_"))
                {
                    Written.Add(method.Name.Substring(4));
                }
                return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            }
        }

        /// <summary>
        /// Returns the same reader whatever id is asked for, and lists no keyboard wedges.
        /// </summary>
        private class OneReader : IReadersService
        {
            private readonly IReaderViewModel _reader;
            public OneReader(IReaderViewModel reader) => _reader = reader;
            public IEnumerable<IReaderViewModel> Readers => new[] { _reader };
            public IReaderViewModel GetReaderViewModel(string id) => _reader;
            public IEnumerable<IKeyboardWedgeViewModel> KeyboardWedges => Array.Empty<IKeyboardWedgeViewModel>();
            public IKeyboardWedgeViewModel GetKeyboardWedgeViewModel(string id) => null;
        }
    }
}
