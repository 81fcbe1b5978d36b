namespace NGScannerCommunication.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class NGScannerCommunicationRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NGScannerCommunicationRes() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NGScannerCommunication.Properties.NGScannerCommunicationRes", typeof(NGScannerCommunicationRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AztecRune {
            get {
                return ResourceManager.GetString("AztecRune", resourceCulture);
            }
        }
        
        public static string Calibration {
            get {
                return ResourceManager.GetString("Calibration", resourceCulture);
            }
        }
        
        public static string CanadianPostal {
            get {
                return ResourceManager.GetString("CanadianPostal", resourceCulture);
            }
        }
        
        public static string CCAEAN128 {
            get {
                return ResourceManager.GetString("CCAEAN128", resourceCulture);
            }
        }
        
        public static string CCAEAN13 {
            get {
                return ResourceManager.GetString("CCAEAN13", resourceCulture);
            }
        }
        
        public static string CCAEAN8 {
            get {
                return ResourceManager.GetString("CCAEAN8", resourceCulture);
            }
        }
        
        public static string CCAUPCA {
            get {
                return ResourceManager.GetString("CCAUPCA", resourceCulture);
            }
        }
        
        public static string CCAUPCE {
            get {
                return ResourceManager.GetString("CCAUPCE", resourceCulture);
            }
        }
        
        public static string CCBEAN128 {
            get {
                return ResourceManager.GetString("CCBEAN128", resourceCulture);
            }
        }
        
        public static string CCBEAN13 {
            get {
                return ResourceManager.GetString("CCBEAN13", resourceCulture);
            }
        }
        
        public static string CCBEAN8 {
            get {
                return ResourceManager.GetString("CCBEAN8", resourceCulture);
            }
        }
        
        public static string CCBGS1DataBar14 {
            get {
                return ResourceManager.GetString("CCBGS1DataBar14", resourceCulture);
            }
        }
        
        public static string CCBGS1DataBarExpanded {
            get {
                return ResourceManager.GetString("CCBGS1DataBarExpanded", resourceCulture);
            }
        }
        
        public static string CCBGS1DataBarLimited {
            get {
                return ResourceManager.GetString("CCBGS1DataBarLimited", resourceCulture);
            }
        }
        
        public static string CCBUPCA {
            get {
                return ResourceManager.GetString("CCBUPCA", resourceCulture);
            }
        }
        
        public static string CCBUPCE {
            get {
                return ResourceManager.GetString("CCBUPCE", resourceCulture);
            }
        }
        
        public static string CCCEAN128 {
            get {
                return ResourceManager.GetString("CCCEAN128", resourceCulture);
            }
        }
        
        public static string Code16K {
            get {
                return ResourceManager.GetString("Code16K", resourceCulture);
            }
        }
        
        public static string CodeZ {
            get {
                return ResourceManager.GetString("CodeZ", resourceCulture);
            }
        }
        
        public static string CueCode {
            get {
                return ResourceManager.GetString("CueCode", resourceCulture);
            }
        }
        
        public static string DATAMATRIXPARAMETER {
            get {
                return ResourceManager.GetString("DATAMATRIXPARAMETER", resourceCulture);
            }
        }
        
        public static string DISTANCE {
            get {
                return ResourceManager.GetString("DISTANCE", resourceCulture);
            }
        }
        
        public static string EAN135supplemental {
            get {
                return ResourceManager.GetString("EAN135supplemental", resourceCulture);
            }
        }
        
        public static string EAN13Supplemental {
            get {
                return ResourceManager.GetString("EAN13Supplemental", resourceCulture);
            }
        }
        
        public static string EAN82Supplemental {
            get {
                return ResourceManager.GetString("EAN82Supplemental", resourceCulture);
            }
        }
        
        public static string EAN85supplemental {
            get {
                return ResourceManager.GetString("EAN85supplemental", resourceCulture);
            }
        }
        
        public static string GS1DatabarCoupon {
            get {
                return ResourceManager.GetString("GS1DatabarCoupon", resourceCulture);
            }
        }
        
        public static string HidData {
            get {
                return ResourceManager.GetString("HidData", resourceCulture);
            }
        }
        
        public static string IATA {
            get {
                return ResourceManager.GetString("IATA", resourceCulture);
            }
        }
        
        public static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        public static string K4StateUS {
            get {
                return ResourceManager.GetString("K4StateUS", resourceCulture);
            }
        }
        
        public static string K4StateUS4 {
            get {
                return ResourceManager.GetString("K4StateUS4", resourceCulture);
            }
        }
        
        public static string Kg {
            get {
                return ResourceManager.GetString("Kg", resourceCulture);
            }
        }
        
        public static string Lb {
            get {
                return ResourceManager.GetString("Lb", resourceCulture);
            }
        }
        
        public static string MacroMicroPDF {
            get {
                return ResourceManager.GetString("MacroMicroPDF", resourceCulture);
            }
        }
        
        public static string MacroPDF {
            get {
                return ResourceManager.GetString("MacroPDF", resourceCulture);
            }
        }
        
        public static string MacroQRCode {
            get {
                return ResourceManager.GetString("MacroQRCode", resourceCulture);
            }
        }
        
        public static string MicroPDF {
            get {
                return ResourceManager.GetString("MicroPDF", resourceCulture);
            }
        }
        
        public static string MicroPDFCCA {
            get {
                return ResourceManager.GetString("MicroPDFCCA", resourceCulture);
            }
        }
        
        public static string MicroQRCode {
            get {
                return ResourceManager.GetString("MicroQRCode", resourceCulture);
            }
        }
        
        public static string MOA {
            get {
                return ResourceManager.GetString("MOA", resourceCulture);
            }
        }
        
        public static string NW7 {
            get {
                return ResourceManager.GetString("NW7", resourceCulture);
            }
        }
        
        public static string OtherComposite {
            get {
                return ResourceManager.GetString("OtherComposite", resourceCulture);
            }
        }
        
        public static string PARAMETER {
            get {
                return ResourceManager.GetString("PARAMETER", resourceCulture);
            }
        }
        
        public static string ParsedNDC {
            get {
                return ResourceManager.GetString("ParsedNDC", resourceCulture);
            }
        }
        
        public static string ParsedXML {
            get {
                return ResourceManager.GetString("ParsedXML", resourceCulture);
            }
        }
        
        public static string PDF417PARAMETER {
            get {
                return ResourceManager.GetString("PDF417PARAMETER", resourceCulture);
            }
        }
        
        public static string ScaleDisabledPoleMessage {
            get {
                return ResourceManager.GetString("ScaleDisabledPoleMessage", resourceCulture);
            }
        }
        
        public static string ScaleError {
            get {
                return ResourceManager.GetString("ScaleError", resourceCulture);
            }
        }
        
        public static string ScaleNotCalibratedError {
            get {
                return ResourceManager.GetString("ScaleNotCalibratedError", resourceCulture);
            }
        }
        
        public static string ScaleNotFound {
            get {
                return ResourceManager.GetString("ScaleNotFound", resourceCulture);
            }
        }
        
        public static string ScaleUnavailablePoleMessage {
            get {
                return ResourceManager.GetString("ScaleUnavailablePoleMessage", resourceCulture);
            }
        }
        
        public static string ScaleWeight {
            get {
                return ResourceManager.GetString("ScaleWeight", resourceCulture);
            }
        }
        
        public static string ScaleWeightOverLimitPoleMessage {
            get {
                return ResourceManager.GetString("ScaleWeightOverLimitPoleMessage", resourceCulture);
            }
        }
        
        public static string ScaleWeightUnderZeroPoleMessage {
            get {
                return ResourceManager.GetString("ScaleWeightUnderZeroPoleMessage", resourceCulture);
            }
        }
        
        public static string ScalingDataError_Message {
            get {
                return ResourceManager.GetString("ScalingDataError_Message", resourceCulture);
            }
        }
        
        public static string Scanlet {
            get {
                return ResourceManager.GetString("Scanlet", resourceCulture);
            }
        }
        
        public static string UnstableWeightPoleMessage {
            get {
                return ResourceManager.GetString("UnstableWeightPoleMessage", resourceCulture);
            }
        }
        
        public static string UPCA2Supplemental {
            get {
                return ResourceManager.GetString("UPCA2Supplemental", resourceCulture);
            }
        }
        
        public static string UPCA5supplemental {
            get {
                return ResourceManager.GetString("UPCA5supplemental", resourceCulture);
            }
        }
        
        public static string UPCD {
            get {
                return ResourceManager.GetString("UPCD", resourceCulture);
            }
        }
        
        public static string UPCE02Supplemental {
            get {
                return ResourceManager.GetString("UPCE02Supplemental", resourceCulture);
            }
        }
        
        public static string UPCE05supplemental {
            get {
                return ResourceManager.GetString("UPCE05supplemental", resourceCulture);
            }
        }
        
        public static string UPCE12Supplemental {
            get {
                return ResourceManager.GetString("UPCE12Supplemental", resourceCulture);
            }
        }
        
        public static string UPCE15Supplemental {
            get {
                return ResourceManager.GetString("UPCE15Supplemental", resourceCulture);
            }
        }
    }
}
