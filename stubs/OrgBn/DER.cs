// Stand-in for the ASN.1 library's DER coder (org.bn.coders.der): encodes 010's generated classes by
// their attributes and decodes them back; the bytes themselves are written and read by System.Formats.Asn1.
// Tags are context-specific and implicit (a tagged NULL is `85 00`), as the reader messages use them;
// a tagged CHOICE has no tag of its own to replace, so its tag wraps the chosen alternative (explicit).
using System.Formats.Asn1;
using org.bn.attributes;
using org.bn.types;

namespace org.bn.coders.der
{
    public class DEREncoder : IEncoder
    {
        public void encode<T>(T obj, Stream stream)
        {
            var writer = new AsnWriter(AsnEncodingRules.DER);
            Write(writer, obj, null);
            stream.Write(writer.Encode());
        }

        private static void Write(AsnWriter writer, object value, Asn1Tag? tag)
        {
            if (value == null) throw new InvalidOperationException("A null value cannot be encoded.");
            var data = ASN1PreparedElementData.For(value.GetType());
            switch (data.Kind)
            {
                case ElementKind.Null:
                    writer.WriteNull(tag);
                    break;
                case ElementKind.Boxed:
                    WriteElement(writer, data.Value, data.Value.Property.GetValue(value), tag ?? data.Value.Tag);
                    break;
                default:
                    var chosen = data.Alternatives.FirstOrDefault(a => (bool)a.IsSelected.Invoke(value, null))
                        ?? throw new InvalidOperationException("No alternative of " + data.Type.Name + " is selected.");
                    if (tag == null)
                        WriteElement(writer, chosen, chosen.Property.GetValue(value), chosen.Tag);
                    else
                        using (writer.PushSequence(tag))
                            WriteElement(writer, chosen, chosen.Property.GetValue(value), chosen.Tag);
                    break;
            }
        }

        private static void WriteElement(AsnWriter writer, ElementInfo element, object value, Asn1Tag? tag)
        {
            if (value == null && !(element.ValueAttribute is ASN1NullAttribute))
                throw new InvalidOperationException(element.Property.DeclaringType.Name + "." + element.Property.Name + " is null.");
            switch (element.ValueAttribute)
            {
                case ASN1OctetStringAttribute:
                    var bytes = (byte[])value;
                    if (bytes.Length > element.MaxSize)
                        throw new InvalidOperationException(element.Property.DeclaringType.Name + " holds " + bytes.Length + " bytes, at most " + element.MaxSize + " allowed.");
                    writer.WriteOctetString(bytes, tag);
                    break;
                case ASN1IntegerAttribute:
                    writer.WriteInteger(Convert.ToInt64(value), tag);
                    break;
                case ASN1BooleanAttribute:
                    writer.WriteBoolean((bool)value, tag);
                    break;
                case ASN1ObjectIdentifierAttribute:
                    writer.WriteObjectIdentifier(((ObjectIdentifier)value).Value, tag);
                    break;
                case ASN1StringAttribute s:
                    writer.WriteCharacterString((UniversalTagNumber)s.StringType, (string)value, tag);
                    break;
                case ASN1NullAttribute:
                    writer.WriteNull(tag);
                    break;
                default:
                    Write(writer, value, tag);
                    break;
            }
        }
    }

    public class DERDecoder : IDecoder
    {
        public T decode<T>(Stream stream)
        {
            using var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            return (T)Read(new AsnReader(buffer.ToArray(), AsnEncodingRules.BER), typeof(T), null);
        }

        private static object Read(AsnReader reader, Type type, Asn1Tag? tag)
        {
            var data = ASN1PreparedElementData.For(type);
            if (data.Kind == ElementKind.Choice && tag != null)
            {
                var inner = reader.ReadSequence(tag);
                var choice = ReadChoice(inner, data);
                inner.ThrowIfNotEmpty();
                return choice;
            }
            if (data.Kind == ElementKind.Choice) return ReadChoice(reader, data);

            var obj = Create(type);
            if (data.Kind == ElementKind.Null)
                reader.ReadNull(tag);
            else
            {
                var value = ReadElement(reader, data.Value, tag ?? data.Value.Tag);
                if (data.Value.Property.CanWrite) data.Value.Property.SetValue(obj, value);
            }
            return obj;
        }

        /// <summary>
        /// Alternatives may share a tag (RequestType has three [0]): each whose tag matches is tried on
        /// the element in declaration order, and the first that reads it whole is selected.
        /// </summary>
        private static object ReadChoice(AsnReader reader, ASN1PreparedElementData data)
        {
            var tag = reader.PeekTag();
            var encoded = reader.ReadEncodedValue();
            foreach (var alternative in data.Alternatives)
            {
                if (alternative.Tag is Asn1Tag expected && (expected.TagClass != tag.TagClass || expected.TagValue != tag.TagValue))
                    continue;
                try
                {
                    var alternativeReader = new AsnReader(encoded, reader.RuleSet);
                    var value = ReadElement(alternativeReader, alternative, alternative.Tag);
                    alternativeReader.ThrowIfNotEmpty();
                    var obj = Create(data.Type);
                    alternative.Property.SetValue(obj, value); // the setter selects the alternative
                    return obj;
                }
                catch (AsnContentException) { }
            }
            throw new AsnContentException("No alternative of " + data.Type.Name + " matches tag " + tag + ".");
        }

        private static object ReadElement(AsnReader reader, ElementInfo element, Asn1Tag? tag)
        {
            var type = element.Property.PropertyType;
            switch (element.ValueAttribute)
            {
                case ASN1OctetStringAttribute:
                    return reader.ReadOctetString(tag);
                case ASN1IntegerAttribute:
                    if (!reader.TryReadInt64(out var number, tag)) throw new AsnContentException("The INTEGER does not fit " + type.Name + ".");
                    return Convert.ChangeType(number, type);
                case ASN1BooleanAttribute:
                    return reader.ReadBoolean(tag);
                case ASN1ObjectIdentifierAttribute:
                    return new ObjectIdentifier(reader.ReadObjectIdentifier(tag));
                case ASN1StringAttribute s:
                    return reader.ReadCharacterString((UniversalTagNumber)s.StringType, tag);
                case ASN1NullAttribute:
                    reader.ReadNull(tag);
                    return new NullObject();
                default:
                    return Read(reader, type, tag);
            }
        }

        private static object Create(Type type)
        {
            var obj = Activator.CreateInstance(type);
            (obj as IASN1PreparedElement)?.initWithDefaults();
            return obj;
        }
    }
}
