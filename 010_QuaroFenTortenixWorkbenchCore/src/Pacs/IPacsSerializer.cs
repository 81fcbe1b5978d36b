namespace QuaroFen.Tortenix.Workbench.Core.Pacs;

/// <summary>
/// Turns PACS fields into the card's bit stream and back.
/// </summary>
public interface IPacsSerializer<TDeserialized, TSerialized>
{
    TSerialized Serialize(TDeserialized input);

    TDeserialized Deserialize(TSerialized input);
}
