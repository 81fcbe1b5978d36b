// Stand-in for the ASN.1 library's attributes (org.bn.attributes, org.bn.attributes.constraints):
// the marks 010's generated classes carry, read by the DER coder (org.bn.coders.der).
namespace org.bn.attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ASN1PreparedElementAttribute : Attribute { }

    /// <summary>Names a module. The coder tags implicitly (see DER.cs); the flag is kept as given.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ASN1ModuleAttribute : Attribute
    {
        public string Name { get; set; }
        public bool IsImplicitTags { get; set; }
    }

    /// <summary>A CHOICE: one of the tagged properties, told by its is...Selected() method.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ASN1ChoiceAttribute : Attribute { public string Name { get; set; } }

    /// <summary>A type that boxes one value: its one ASN.1-marked property.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ASN1BoxedTypeAttribute : Attribute { public string Name { get; set; } }

    /// <summary>A member of a choice or box; HasTag gives it the context tag [Tag].</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ASN1ElementAttribute : Attribute
    {
        public string Name { get; set; }
        public bool IsOptional { get; set; }
        public bool HasTag { get; set; }
        public int Tag { get; set; }
        public bool HasDefaultValue { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public sealed class ASN1NullAttribute : Attribute { public string Name { get; set; } }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ASN1OctetStringAttribute : Attribute { public string Name { get; set; } }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ASN1IntegerAttribute : Attribute { public string Name { get; set; } }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ASN1BooleanAttribute : Attribute { public string Name { get; set; } }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ASN1ObjectIdentifierAttribute : Attribute { public string Name { get; set; } }

    /// <summary>A character string; StringType is its universal tag number (12 = UTF8String).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ASN1StringAttribute : Attribute
    {
        public string Name { get; set; }
        public int StringType { get; set; }
        public bool IsUCS { get; set; }
    }
}

namespace org.bn.attributes.constraints
{
    /// <summary>Largest size of an octet string, checked when the value is encoded.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ASN1SizeConstraintAttribute : Attribute { public long Max { get; set; } }
}
