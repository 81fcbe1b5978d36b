/*
 * The public side of reader tracking: the current reader list, events when readers are added or
 * removed and cards are presented or withdrawn, and Start, Stop and Restart.
 */
using QuaroFen.Tortenix.Workbench.Core.Cards.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using System;
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Core.Readers
{
    public interface IReadersService
    {
        IReadOnlyList<IReaderModel> Readers { get; }

        event EventHandler<IReaderModel> ReaderAdded;
        event EventHandler<IReaderModel> ReaderRemoved;

        event EventHandler<ICardModel> SmartCardPresented;
        event EventHandler<ICardModel> SmartCardWithdrawn;

        void Start();
        void Stop();
        void Restart();
    }
}
