/*
 * Exposes named text entries from an embedded resource set as static string properties, and every
 * read goes through one shared ResourceManager that is created on first use. The first access
 * builds the manager for the base name DorriLia.Properties.BarcodeListRes in this class's
 * assembly, and later reads reuse it. Each K_ property passes its own name as the lookup key
 * together with the shared Culture value. Setting Culture therefore changes what all later reads
 * return, while leaving it null lets lookups follow the calling thread's CurrentUICulture. No call
 * order is required, because Culture can be set before or after the manager exists.
 */
namespace DorriLia.Properties {
    /// <summary>
    ///   強く型付けされたリソース クラスです。 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class BarcodeListRes {
        
        /// <summary>
        /// Holds the manager once it has been created. It stays null until the ResourceManager
        /// getter first runs and is only ever assigned there, so it is never reset afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString call. It is null by default, which makes
        /// ResourceManager fall back to the current thread's CurrentUICulture. Because the field is
        /// static, a value set on one thread affects lookups on every thread.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal and empty, so only code in this assembly can create an
        /// instance, and an instance carries no state because every member is static. The attribute
        /// only suppresses the analyzer warning about a constructor that is never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BarcodeListRes() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを
        ///   返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Creates the manager lazily, so merely loading this class does not touch the resource
            // stream.
            get {
                // Uses a plain reference test, which cannot be affected by any equality operator
                // overload.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the namespace-qualified name of the embedded
                    // .resources file. If it does not, this constructor still succeeds, but the
                    // first GetString call throws MissingManifestResourceException instead of
                    // returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DorriLia.Properties.BarcodeListRes", typeof(BarcodeListRes).Assembly);
                    // The manager is built into a local before it is stored. If two threads arrive
                    // here together, each may create its own manager and the later store wins.
                    // Both managers use the same base name and assembly, so callers get the same
                    // strings either way.
                    resourceMan = temp;
                }
                // Every later call returns the stored instance without building another one.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース クラスを使用するすべての検索で、現在のスレッドの CurrentUICulture をオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            // Returns whatever was last assigned, or null if nothing was assigned, in which case
            // lookups use the thread's UI culture.
            get {
                return resourceCulture;
            }
            // The new value takes effect on the next property read, since this class keeps no
            // per-string cache. Assigning null restores the use of the thread's CurrentUICulture.
            // A culture with no matching satellite resources falls back along its parent chain to
            // the neutral resources.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each K_ property follows this pattern: the key passed to GetString is a literal that
        /// spells the property name. Renaming the property leaves the literal, and so the lookup,
        /// unchanged. Editing the literal without adding a matching resource entry makes the
        /// property return null.
        /// </summary>
        public static string K_2000000000 {
            get {
                // Returns null, rather than throwing, when the resource sets reachable through the
                // fallback chain lack this key.
                return ResourceManager.GetString("K_2000000000", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read performs a fresh lookup. A string a caller already holds does not change when
        /// Culture is changed later.
        /// </summary>
        public static string K_2000000001 {
            get {
                return ResourceManager.GetString("K_2000000001", resourceCulture);
            }
        }
        
        public static string K_2000000002 {
            get {
                // Resolves against resourceCulture at the moment of the read, not at the moment
                // the manager was created.
                return ResourceManager.GetString("K_2000000002", resourceCulture);
            }
        }
        
        public static string K_2000000003 {
            get {
                return ResourceManager.GetString("K_2000000003", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns a value only if the entry is a string. A non-string entry stored under this name
        /// makes GetString throw InvalidOperationException.
        /// </summary>
        public static string K_2000000004 {
            get {
                return ResourceManager.GetString("K_2000000004", resourceCulture);
            }
        }
        
        public static string K_2000000006 {
            get {
                // Lookup is case-sensitive by default, so the literal must match the entry name
                // exactly.
                return ResourceManager.GetString("K_2000000006", resourceCulture);
            }
        }
        
        public static string K_2000000007 {
            get {
                return ResourceManager.GetString("K_2000000007", resourceCulture);
            }
        }
        
        /// <summary>
        /// The first read of any property, this one included, triggers creation of the shared
        /// manager.
        /// </summary>
        public static string K_2000000008 {
            get {
                return ResourceManager.GetString("K_2000000008", resourceCulture);
            }
        }
        
        public static string K_2000000009 {
            get {
                return ResourceManager.GetString("K_2000000009", resourceCulture);
            }
        }
        
        public static string K_2000000010 {
            get {
                // The result can come from a satellite assembly for Culture or from the neutral
                // resources, depending on which one holds the key.
                return ResourceManager.GetString("K_2000000010", resourceCulture);
            }
        }
        
        public static string K_2000000011 {
            get {
                return ResourceManager.GetString("K_2000000011", resourceCulture);
            }
        }
        
        public static string K_2000000012 {
            get {
                // Has no setter, so values can only change by editing the resource file or
                // switching Culture.
                return ResourceManager.GetString("K_2000000012", resourceCulture);
            }
        }
        
        public static string K_2000000013 {
            get {
                return ResourceManager.GetString("K_2000000013", resourceCulture);
            }
        }
        
        public static string K_2000000014 {
            get {
                // Calls through the ResourceManager property rather than the field, which
                // guarantees the manager exists before GetString runs.
                return ResourceManager.GetString("K_2000000014", resourceCulture);
            }
        }
        
        public static string K_2000000015 {
            get {
                return ResourceManager.GetString("K_2000000015", resourceCulture);
            }
        }
        
        public static string K_2000000016 {
            get {
                // Callers that concatenate or format this value should allow for null if the entry
                // might be absent.
                return ResourceManager.GetString("K_2000000016", resourceCulture);
            }
        }
        
        public static string K_2000000017 {
            get {
                return ResourceManager.GetString("K_2000000017", resourceCulture);
            }
        }
        
        public static string K_2000000018 {
            get {
                // Passing resourceCulture explicitly lets one Culture assignment redirect every
                // property at once.
                return ResourceManager.GetString("K_2000000018", resourceCulture);
            }
        }
        
        public static string K_2000000019 {
            get {
                return ResourceManager.GetString("K_2000000019", resourceCulture);
            }
        }
        
        public static string K_2000000020 {
            get {
                // A failure to find any resources at all surfaces here as
                // MissingManifestResourceException, not as null.
                return ResourceManager.GetString("K_2000000020", resourceCulture);
            }
        }
        
        public static string K_2000000021 {
            get {
                return ResourceManager.GetString("K_2000000021", resourceCulture);
            }
        }
        
        public static string K_2000000022 {
            get {
                return ResourceManager.GetString("K_2000000022", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key literal and property name are kept identical, and the pattern of this accessor
        /// depends on that pairing.
        /// </summary>
        public static string K_2000000023 {
            get {
                return ResourceManager.GetString("K_2000000023", resourceCulture);
            }
        }
        
        public static string K_2000000024 {
            get {
                return ResourceManager.GetString("K_2000000024", resourceCulture);
            }
        }
        
        public static string K_2000000025 {
            get {
                // Reads the same shared static culture as every sibling property, so a change made
                // on another thread also affects this read.
                return ResourceManager.GetString("K_2000000025", resourceCulture);
            }
        }
        
        public static string K_2000000026 {
            get {
                return ResourceManager.GetString("K_2000000026", resourceCulture);
            }
        }
        
        public static string K_2000000027 {
            get {
                return ResourceManager.GetString("K_2000000027", resourceCulture);
            }
        }
        
        /// <summary>
        /// No trimming or formatting is applied; the string is returned exactly as stored.
        /// </summary>
        public static string K_2000000028 {
            get {
                return ResourceManager.GetString("K_2000000028", resourceCulture);
            }
        }
        
        public static string K_2000000029 {
            get {
                return ResourceManager.GetString("K_2000000029", resourceCulture);
            }
        }
        
        public static string K_2000000030 {
            get {
                // The lookup goes through the fallback chain on each read, starting from Culture
                // or the thread UI culture.
                return ResourceManager.GetString("K_2000000030", resourceCulture);
            }
        }
        
        public static string K_2000000031 {
            get {
                return ResourceManager.GetString("K_2000000031", resourceCulture);
            }
        }
        
        public static string K_2000000032 {
            get {
                return ResourceManager.GetString("K_2000000032", resourceCulture);
            }
        }
        
        public static string K_2000000033 {
            get {
                // Several properties may hold equal text. Each one is still looked up
                // independently under its own key.
                return ResourceManager.GetString("K_2000000033", resourceCulture);
            }
        }
        
        public static string K_2000000034 {
            get {
                return ResourceManager.GetString("K_2000000034", resourceCulture);
            }
        }
        
        public static string K_2000000035 {
            get {
                return ResourceManager.GetString("K_2000000035", resourceCulture);
            }
        }
        
        public static string K_2000000037 {
            get {
                // The returned value follows whichever culture is in effect at this read.
                return ResourceManager.GetString("K_2000000037", resourceCulture);
            }
        }
        
        public static string K_2000000038 {
            get {
                return ResourceManager.GetString("K_2000000038", resourceCulture);
            }
        }
        
        public static string K_2000000039 {
            get {
                return ResourceManager.GetString("K_2000000039", resourceCulture);
            }
        }
        
        public static string K_2000000040 {
            get {
                return ResourceManager.GetString("K_2000000040", resourceCulture);
            }
        }
        
        public static string K_2000000041 {
            get {
                // An entry with an empty value returns an empty string, which is distinct from the
                // null returned for a missing key.
                return ResourceManager.GetString("K_2000000041", resourceCulture);
            }
        }
        
        public static string K_2000000042 {
            get {
                return ResourceManager.GetString("K_2000000042", resourceCulture);
            }
        }
        
        public static string K_2000000043 {
            get {
                return ResourceManager.GetString("K_2000000043", resourceCulture);
            }
        }
        
        public static string K_2000000044 {
            get {
                return ResourceManager.GetString("K_2000000044", resourceCulture);
            }
        }
        
        public static string K_2000000045 {
            get {
                // Depends on the manager created from this class's own assembly, so the entry must
                // be embedded in that assembly or its satellites.
                return ResourceManager.GetString("K_2000000045", resourceCulture);
            }
        }
        
        public static string K_2000000046 {
            get {
                return ResourceManager.GetString("K_2000000046", resourceCulture);
            }
        }
        
        public static string K_2000000048 {
            get {
                return ResourceManager.GetString("K_2000000048", resourceCulture);
            }
        }
        
        public static string K_2000000049 {
            get {
                // Like the other accessors, this one only reads; it never writes to the resource
                // set.
                return ResourceManager.GetString("K_2000000049", resourceCulture);
            }
        }
        
        public static string K_2000000050 {
            get {
                return ResourceManager.GetString("K_2000000050", resourceCulture);
            }
        }
        
        public static string K_2000000051 {
            get {
                return ResourceManager.GetString("K_2000000051", resourceCulture);
            }
        }
        
        public static string K_2000000052 {
            get {
                return ResourceManager.GetString("K_2000000052", resourceCulture);
            }
        }
        
        public static string K_2000000053 {
            get {
                // A missing satellite for Culture does not throw as long as the neutral resources
                // are present.
                return ResourceManager.GetString("K_2000000053", resourceCulture);
            }
        }
        
        public static string K_2000000054 {
            get {
                return ResourceManager.GetString("K_2000000054", resourceCulture);
            }
        }
        
        public static string K_2000000055 {
            get {
                return ResourceManager.GetString("K_2000000055", resourceCulture);
            }
        }
        
        public static string K_2000000056 {
            get {
                return ResourceManager.GetString("K_2000000056", resourceCulture);
            }
        }
        
        public static string K_2000000057 {
            get {
                // Exceptions from GetString propagate directly to the caller, because nothing here
                // catches them.
                return ResourceManager.GetString("K_2000000057", resourceCulture);
            }
        }
        
        public static string K_2000000058 {
            get {
                return ResourceManager.GetString("K_2000000058", resourceCulture);
            }
        }
        
        public static string K_2000000059 {
            get {
                return ResourceManager.GetString("K_2000000059", resourceCulture);
            }
        }
        
        public static string K_2000000060 {
            get {
                return ResourceManager.GetString("K_2000000060", resourceCulture);
            }
        }
        
        public static string K_2000000061 {
            get {
                // The key is fixed at compile time, so a typo in the literal is found only when
                // the read returns null.
                return ResourceManager.GetString("K_2000000061", resourceCulture);
            }
        }
        
        public static string K_2000000062 {
            get {
                return ResourceManager.GetString("K_2000000062", resourceCulture);
            }
        }
        
        public static string K_2000000063 {
            get {
                return ResourceManager.GetString("K_2000000063", resourceCulture);
            }
        }
        
        public static string K_2000000064 {
            get {
                return ResourceManager.GetString("K_2000000064", resourceCulture);
            }
        }
        
        public static string K_2000000065 {
            get {
                // Thread UI culture is consulted only while resourceCulture is null.
                return ResourceManager.GetString("K_2000000065", resourceCulture);
            }
        }
        
        public static string K_2000000066 {
            get {
                return ResourceManager.GetString("K_2000000066", resourceCulture);
            }
        }
        
        public static string K_2000000067 {
            get {
                return ResourceManager.GetString("K_2000000067", resourceCulture);
            }
        }
        
        public static string K_2000000068 {
            get {
                return ResourceManager.GetString("K_2000000068", resourceCulture);
            }
        }
        
        public static string K_2000000069 {
            get {
                // Reuses the manager created by the first access, wherever that access happened.
                return ResourceManager.GetString("K_2000000069", resourceCulture);
            }
        }
        
        public static string K_2000000070 {
            get {
                return ResourceManager.GetString("K_2000000070", resourceCulture);
            }
        }
        
        public static string K_2000000071 {
            get {
                return ResourceManager.GetString("K_2000000071", resourceCulture);
            }
        }
        
        public static string K_2000000072 {
            get {
                return ResourceManager.GetString("K_2000000072", resourceCulture);
            }
        }
        
        public static string K_2000000073 {
            get {
                // To add a new entry, add both a resource row and a property in this same pattern
                // with a matching literal.
                return ResourceManager.GetString("K_2000000073", resourceCulture);
            }
        }
        
        public static string K_2000000074 {
            get {
                return ResourceManager.GetString("K_2000000074", resourceCulture);
            }
        }
        
        public static string K_2000000075 {
            get {
                return ResourceManager.GetString("K_2000000075", resourceCulture);
            }
        }
        
        public static string K_2000000076 {
            get {
                return ResourceManager.GetString("K_2000000076", resourceCulture);
            }
        }
        
        public static string K_2000000077 {
            get {
                // The result may be null when neither the selected culture nor the neutral
                // resources define this key.
                return ResourceManager.GetString("K_2000000077", resourceCulture);
            }
        }
        
        public static string K_2000000078 {
            get {
                return ResourceManager.GetString("K_2000000078", resourceCulture);
            }
        }
        
        public static string K_2000000079 {
            get {
                return ResourceManager.GetString("K_2000000079", resourceCulture);
            }
        }
        
        public static string K_2000000080 {
            get {
                return ResourceManager.GetString("K_2000000080", resourceCulture);
            }
        }
        
        public static string K_2000000081 {
            get {
                // Resolved through the same static state as every other K_ property.
                return ResourceManager.GetString("K_2000000081", resourceCulture);
            }
        }
        
        public static string K_2000000082 {
            get {
                return ResourceManager.GetString("K_2000000082", resourceCulture);
            }
        }
        
        public static string K_2000000083 {
            get {
                return ResourceManager.GetString("K_2000000083", resourceCulture);
            }
        }
        
        public static string K_2000000084 {
            get {
                return ResourceManager.GetString("K_2000000084", resourceCulture);
            }
        }
        
        public static string K_2000000085 {
            get {
                // Each call costs one dictionary-style lookup inside the resource set after the
                // first load.
                return ResourceManager.GetString("K_2000000085", resourceCulture);
            }
        }
        
        public static string K_2000000086 {
            get {
                return ResourceManager.GetString("K_2000000086", resourceCulture);
            }
        }
        
        public static string K_2000000087 {
            get {
                return ResourceManager.GetString("K_2000000087", resourceCulture);
            }
        }
        
        public static string K_2000000088 {
            get {
                return ResourceManager.GetString("K_2000000088", resourceCulture);
            }
        }
        
        public static string K_2000000089 {
            get {
                // No null check is applied before returning, so a missing entry reaches the caller
                // unchanged as null.
                return ResourceManager.GetString("K_2000000089", resourceCulture);
            }
        }
        
        public static string K_2000000090 {
            get {
                return ResourceManager.GetString("K_2000000090", resourceCulture);
            }
        }
        
        public static string K_2000000091 {
            get {
                return ResourceManager.GetString("K_2000000091", resourceCulture);
            }
        }
        
        public static string K_2000000092 {
            get {
                return ResourceManager.GetString("K_2000000092", resourceCulture);
            }
        }
        
        public static string K_2000000093 {
            get {
                // The key literal here must stay in step with the resource file entry of the same
                // name.
                return ResourceManager.GetString("K_2000000093", resourceCulture);
            }
        }
        
        public static string K_2000000094 {
            get {
                return ResourceManager.GetString("K_2000000094", resourceCulture);
            }
        }
        
        public static string K_2000000095 {
            get {
                return ResourceManager.GetString("K_2000000095", resourceCulture);
            }
        }
        
        public static string K_2000000096 {
            get {
                return ResourceManager.GetString("K_2000000096", resourceCulture);
            }
        }
        
        public static string K_2000000097 {
            get {
                // Reading this property does not reset or alter Culture.
                return ResourceManager.GetString("K_2000000097", resourceCulture);
            }
        }
        
        public static string K_2000000098 {
            get {
                return ResourceManager.GetString("K_2000000098", resourceCulture);
            }
        }
        
        public static string K_2000000099 {
            get {
                return ResourceManager.GetString("K_2000000099", resourceCulture);
            }
        }
        
        public static string K_2000000100 {
            get {
                // Follows the same lazy manager path as the properties above it.
                return ResourceManager.GetString("K_2000000100", resourceCulture);
            }
        }
        
        public static string K_2000000101 {
            get {
                return ResourceManager.GetString("K_2000000101", resourceCulture);
            }
        }
        
        public static string K_2000000102 {
            get {
                // As with every property here, the value is looked up on each read under
                // resourceCulture, and null is returned when the key is absent.
                return ResourceManager.GetString("K_2000000102", resourceCulture);
            }
        }
    }
}
