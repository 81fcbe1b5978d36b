// Stand-in for the ASN.1 library's prepared-element contract (org.bn.coders): the interface 010's
// generated classes implement, and the metadata the coder reads from their attributes, built once per type.
using System.Collections.Concurrent;
using System.Formats.Asn1;
using System.Reflection;
using org.bn.attributes;
using org.bn.attributes.constraints;

namespace org.bn.coders
{
    public interface IASN1PreparedElement
    {
        void initWithDefaults();
        IASN1PreparedElementData PreparedData { get; }
    }

    public interface IASN1PreparedElementData { }

    internal enum ElementKind { Null, Boxed, Choice }

    /// <summary>What an ASN.1-marked property holds: its value attribute, tag and size limit.</summary>
    internal sealed class ElementInfo
    {
        public PropertyInfo Property;
        public Attribute ValueAttribute; // ASN1OctetString, ASN1Integer …; null: a class with its own metadata
        public Asn1Tag? Tag;             // context tag from ASN1Element(HasTag = true)
        public long? MaxSize;
        public MethodInfo IsSelected;    // choices only: is<Property>Selected()
    }

    internal sealed class ASN1PreparedElementData : IASN1PreparedElementData
    {
        private static readonly ConcurrentDictionary<Type, ASN1PreparedElementData> cache = new();

        public Type Type { get; private set; }
        public ElementKind Kind { get; private set; }
        public ElementInfo Value { get; private set; }                 // boxed types
        public List<ElementInfo> Alternatives { get; private set; }    // choices, in declaration order

        public static ASN1PreparedElementData For(Type type) => cache.GetOrAdd(type, Prepare);

        private static ASN1PreparedElementData Prepare(Type type)
        {
            var data = new ASN1PreparedElementData { Type = type };
            var elements = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => Describe(p)).Where(e => e != null).ToList();
            if (type.IsDefined(typeof(ASN1ChoiceAttribute), false))
            {
                data.Kind = ElementKind.Choice;
                data.Alternatives = elements;
                foreach (var e in elements)
                    e.IsSelected = type.GetMethod("is" + e.Property.Name + "Selected", Type.EmptyTypes)
                        ?? throw new InvalidOperationException(type.Name + " has no is" + e.Property.Name + "Selected().");
            }
            else if (type.IsDefined(typeof(ASN1BoxedTypeAttribute), false))
            {
                data.Kind = ElementKind.Boxed;
                data.Value = elements.SingleOrDefault()
                    ?? throw new InvalidOperationException(type.Name + " boxes no ASN.1 value.");
            }
            else if (type.IsDefined(typeof(ASN1NullAttribute), false))
                data.Kind = ElementKind.Null;
            else
                throw new InvalidOperationException(type.Name + " carries no ASN.1 type attribute.");
            return data;
        }

        private static ElementInfo Describe(PropertyInfo p)
        {
            var element = p.GetCustomAttribute<ASN1ElementAttribute>();
            var value = p.GetCustomAttributes().FirstOrDefault(a => a is ASN1NullAttribute || a is ASN1OctetStringAttribute
                || a is ASN1IntegerAttribute || a is ASN1BooleanAttribute || a is ASN1ObjectIdentifierAttribute || a is ASN1StringAttribute);
            if (element == null && value == null) return null;
            return new ElementInfo
            {
                Property = p,
                ValueAttribute = value,
                Tag = element != null && element.HasTag ? new Asn1Tag(TagClass.ContextSpecific, element.Tag) : null,
                MaxSize = p.GetCustomAttribute<ASN1SizeConstraintAttribute>()?.Max,
            };
        }
    }
}
