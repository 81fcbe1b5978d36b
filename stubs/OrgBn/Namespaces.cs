// Stand-in for namespaces of the ASN.1 library that 010's files import (`using`) but take nothing from:
// org.bn.utils, org.bn.compressors, org.bn.metadata.constraints, org.bn.attributes.constraint, BinaryNotes.
// A namespace only exists in a referenced assembly through a type, so each holds one empty internal class.
namespace org.bn.utils { internal static class NamespaceMarker { } }
namespace org.bn.compressors { internal static class NamespaceMarker { } }
namespace org.bn.metadata.constraints { internal static class NamespaceMarker { } }
namespace org.bn.attributes.constraint { internal static class NamespaceMarker { } }
namespace BinaryNotes { internal static class NamespaceMarker { } }
