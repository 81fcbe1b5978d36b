/*
 * Card presence, ATR, protocol type, card id and raw PACS text, with flags for whether a card and
 * PACS data are present, plus inherited error state.
 */
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
    public class CardDiagnosticView : BaseView
    {
        public bool IsCardAvailable { get; set; }
        public string Atr { get; set; }
        public string IccProtocolType { get; set; }
        public string CardId { get; set; }
        public bool IsPacsAvailable { get; set; }
        public string RawPacs { get; set; }
    }
}
