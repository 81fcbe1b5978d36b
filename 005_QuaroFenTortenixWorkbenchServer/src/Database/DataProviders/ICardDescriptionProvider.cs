/*
 * Maps a card ATR string to a default description and to a user-settable description.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Database.DataProviders;

public interface ICardDescriptionProvider
{
    string GetDefaultCardDescription(string atr);
    string GetUserCardDescription(string atr);
    void SetUserCardDescription(string atr, string description);
}
