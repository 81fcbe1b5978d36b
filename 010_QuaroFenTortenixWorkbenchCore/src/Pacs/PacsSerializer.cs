namespace QuaroFen.Tortenix.Workbench.Core.Pacs;

/// <summary>
/// Wraps one converter for each direction. Being a struct, a default instance has both fields null.
/// </summary>
internal readonly struct PacsSerializer<TDeserialized, TSerialized> : IPacsSerializer<TDeserialized, TSerialized>
{
    private readonly IConverter<TDeserialized, TSerialized> _serializer;
    private readonly IConverter<TSerialized, TDeserialized> _deserializer;

    public PacsSerializer(IConverter<TDeserialized, TSerialized> serializer, IConverter<TSerialized, TDeserialized> deserializer)
    {
        // Null checks here mean Serialize and Deserialize never see a missing converter in an
        // instance built with this constructor.
        _serializer = serializer ?? throw new System.ArgumentNullException(nameof(serializer));
        _deserializer = deserializer ?? throw new System.ArgumentNullException(nameof(deserializer));
    }

    TSerialized IPacsSerializer<TDeserialized, TSerialized>.Serialize(TDeserialized input)
    {
        return _serializer.Convert(input);
    }

    TDeserialized IPacsSerializer<TDeserialized, TSerialized>.Deserialize(TSerialized input)
    {
        return _deserializer.Convert(input);
    }
}
