/*
 * Builds an AtrModel from the ATR and picks the card model class from three things: the reader's
 * physical interface, whether its type is on the SIO list, and whether the ATR classifies as low
 * frequency. Contactless readers get one of four contactless models that also receive the reader
 * API and the capabilities factory. Contact readers get ContactCardModel, and everything else gets
 * UnknownCardModel.
 */
using QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Cards.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Models
{
    internal class CardModelFactory : IParametrizedFactory<byte[], BaseReaderModel, BaseCardModel>
    {
        private readonly ICardCapabilitiesFactory _cardCapabilitiesFactory;

        public CardModelFactory(ICardCapabilitiesFactory cardCapabilitiesFactory)
        {
            ThrowIf.ArgumentIsNull(cardCapabilitiesFactory, nameof(cardCapabilitiesFactory));
            _cardCapabilitiesFactory = cardCapabilitiesFactory;
        }

        public BaseCardModel Create(byte[] atr, BaseReaderModel readerModel)
        {
            ThrowIf.ArgumentIsNull(readerModel, nameof(readerModel));

            // Parsing the ATR first means a null, too short or inconsistent ATR fails before any
            // model is chosen.
            var atrModel = new AtrModel(atr);

            // SupportedInterfaces is compared with ==, so only a value exactly equal to
            // Contactless takes this branch; any other value goes on to the contact check.
            if (IsContactlessReader(readerModel))
            {
                if (HasSioSupport(readerModel))
                {
                    if (IsLowFrequencyCard(atrModel))
                        return new LfClWithSioSupportCardModel(atrModel, readerModel.ReaderApi, _cardCapabilitiesFactory);

                    return new HfClWithSioSupportCardModel(atrModel, readerModel.ReaderApi, _cardCapabilitiesFactory);
                }

                if (IsLowFrequencyCard(atrModel))
                    return new LfClCardModel(atrModel, readerModel.ReaderApi, _cardCapabilitiesFactory);

                return new HfClCardModel(atrModel, readerModel.ReaderApi, _cardCapabilitiesFactory);
            }
            
            if (IsContactReader(readerModel)) 
                return new ContactCardModel(atrModel);

            return new UnknownCardModel(atrModel);
        }

        /// <summary>
        /// A fixed list of ten reader types; a type not listed here gets a model without SIO
        /// support.
        /// </summary>
        private static bool HasSioSupport(IReaderModel readerModel)
            => readerModel.Type == ReaderType.OK5027 ||
               readerModel.Type == ReaderType.OK5023 ||
               readerModel.Type == ReaderType.OK5127Core ||
               readerModel.Type == ReaderType.OK5127Gen1 ||
               readerModel.Type == ReaderType.OK5127Gen2Mini ||
               readerModel.Type == ReaderType.OK5127Gen2Modular ||
               readerModel.Type == ReaderType.OK5127IPCModularMini ||
               readerModel.Type == ReaderType.OK5427Gen1 ||
               readerModel.Type == ReaderType.OK5427Gen2 ||
               readerModel.Type == ReaderType.OK5427Gen2Ble;

        private static bool IsContactReader(IReaderModel readerModel)
            => readerModel.SupportedInterfaces == ReaderPhysicalInterface.Contact;

        private static bool IsContactlessReader(IReaderModel readerModel)
            => readerModel.SupportedInterfaces == ReaderPhysicalInterface.Contactless;

        /// <summary>
        /// LowFreq can only come from the type byte after a historical-byte prefix match in
        /// AtrModel, since no other branch there assigns it.
        /// </summary>
        private static bool IsLowFrequencyCard(AtrModel atrModel)
            => atrModel.IccProtocolType == Readers.Data.IccProtocolType.LowFreq;
    }
}
