/*
 * Translates a numeric barcode data-type code into a readable label through one static lookup
 * table. The table is built once, when the class is first used, from resource strings of two
 * resource classes; GetDataType then only reads it, so lookups need no locking as long as nothing
 * modifies the private dictionary. RSMScannerBarcodeDataArgs.DataTypeString calls GetDataType with
 * its stored code, including the -2 that the image constructor of that class assigns, which this
 * table maps to the Image string. Codes with no entry yield an empty string rather than an error.
 */
using System.Collections.Generic;

namespace NGScannerCommunication
{
  /// <summary>
  /// Static and stateless apart from the table, so callers never create an instance and every
  /// caller shares the same map.
  /// </summary>
  public static class BarcodeDataTypes
  {
    /// <summary>
    /// Keys are the codes a scanner reports, and entries need not appear in numeric order (116
    /// precedes 114, 224 and 225 precede 200) because lookup is by hash. The collection initializer
    /// calls Add for each entry, so adding a key that already exists makes the static initializer
    /// throw and leaves the class unusable from its first access. Several codes share one label:
    /// 84, 85 and 86 reuse the resources of 50, 49 and 48. Each resource string is read once while
    /// the table is built, so later lookups return the captured text.
    /// </summary>
    private static Dictionary<int, string> dataTypes = new Dictionary<int, string>()
    {
      { -3, Properties.NGScannerCommunicationRes.ScaleWeight},
      { -2, Properties.NGScannerCommunicationRes.Image},
      { -1, Properties.NGScannerCommunicationRes.HidData},
      {  0,BelveDex.Properties.PluginRes.K_5970 },
      {  1,BelveDex.Properties.PluginRes.K_313 },
      {  2,BelveDex.Properties.PluginRes.K_64},
      {  3,BelveDex.Properties.PluginRes.K_312 },
      {  4,BelveDex.Properties.PluginRes.K_336 },
      {  5,Properties.NGScannerCommunicationRes.IATA},
      {  6,BelveDex.Properties.PluginRes.K_335 },
      {  7,BelveDex.Properties.PluginRes.K_887 },
      {  8,BelveDex.Properties.PluginRes.K_316 },
      {  9,BelveDex.Properties.PluginRes.K_317 },
      { 10,BelveDex.Properties.PluginRes.K_319 },
      { 11,BelveDex.Properties.PluginRes.K_318 },
      { 12,BelveDex.Properties.PluginRes.K_332 },
      { 13,BelveDex.Properties.PluginRes.K_2941},
      { 14,BelveDex.Properties.PluginRes.K_68},
      { 15,BelveDex.Properties.PluginRes.K_1329 },
      { 16,BelveDex.Properties.PluginRes.K_69},
      { 17,BelveDex.Properties.PluginRes.K_751},
      { 18,Properties.NGScannerCommunicationRes.Code16K  },
      { 19,BelveDex.Properties.PluginRes.K_1212},
      { 20,Properties.NGScannerCommunicationRes.UPCD},
      { 21,BelveDex.Properties.PluginRes.K_876 },
      { 22,BelveDex.Properties.PluginRes.K_891 },
      { 23,BelveDex.Properties.PluginRes.K_1359 },
      { 24,Properties.NGScannerCommunicationRes.NW7},
      { 25,BelveDex.Properties.PluginRes.K_872 },
      { 26,Properties.NGScannerCommunicationRes.MicroPDF},
      { 27,BelveDex.Properties.PluginRes.K_160 },
      { 28,BelveDex.Properties.PluginRes.K_964 },
      { 29,Properties.NGScannerCommunicationRes.MicroPDFCCA},
      { 30,BelveDex.Properties.PluginRes.K_969 },
      { 31,BelveDex.Properties.PluginRes.K_970 },
      { 32,BelveDex.Properties.PluginRes.K_2075},
      { 33,BelveDex.Properties.PluginRes.K_1770},
      { 34,BelveDex.Properties.PluginRes.K_974 },
      { 35,BelveDex.Properties.PluginRes.K_975 },
      { 36,BelveDex.Properties.PluginRes.K_976 },
      { 37,BelveDex.Properties.PluginRes.K_162 },
      { 38,Properties.NGScannerCommunicationRes.CanadianPostal},
      { 39,BelveDex.Properties.PluginRes.K_971 },
      { 40,Properties.NGScannerCommunicationRes.MacroPDF},
      { 41,Properties.NGScannerCommunicationRes.MacroQRCode},
      { 44,Properties.NGScannerCommunicationRes.MicroQRCode},
      { 45,BelveDex.Properties.PluginRes.K_967 },
      { 46,Properties.NGScannerCommunicationRes.AztecRune },
      { 47,Properties.NGScannerCommunicationRes.DISTANCE},
      { 48,BelveDex.Properties.PluginRes.K_785 },
      { 49,BelveDex.Properties.PluginRes.K_786 },
      { 50,BelveDex.Properties.PluginRes.K_787 },
      { 51,Properties.NGScannerCommunicationRes.PARAMETER},
      { 52,Properties.NGScannerCommunicationRes.K4StateUS},
      { 53,Properties.NGScannerCommunicationRes.K4StateUS4 },
      { 54,BelveDex.Properties.PluginRes.K_763},
      { 55,Properties.NGScannerCommunicationRes.Scanlet},
      { 56,Properties.NGScannerCommunicationRes.CueCode},
      { 57,BelveDex.Properties.PluginRes.K_1299 },
      { 72,Properties.NGScannerCommunicationRes.UPCA2Supplemental},
      { 73,Properties.NGScannerCommunicationRes.UPCE02Supplemental},
      { 74,Properties.NGScannerCommunicationRes.EAN82Supplemental},
      { 75,Properties.NGScannerCommunicationRes.EAN13Supplemental},
      { 80,Properties.NGScannerCommunicationRes.UPCE12Supplemental},
      { 81,Properties.NGScannerCommunicationRes.CCAEAN128},
      { 82,Properties.NGScannerCommunicationRes.CCAEAN13},
      { 83,Properties.NGScannerCommunicationRes.CCAEAN8},
      { 84,BelveDex.Properties.PluginRes.K_787},
      { 85,BelveDex.Properties.PluginRes.K_786},
      { 86,BelveDex.Properties.PluginRes.K_785},
      { 87,Properties.NGScannerCommunicationRes.CCAUPCA},
      { 88,Properties.NGScannerCommunicationRes.CCAUPCE},
      { 89,Properties.NGScannerCommunicationRes.CCCEAN128},
      { 90,BelveDex.Properties.PluginRes.K_981},
      { 97,Properties.NGScannerCommunicationRes.CCBEAN128},
      { 98,Properties.NGScannerCommunicationRes.CCBEAN13},
      { 99,Properties.NGScannerCommunicationRes.CCBEAN8},
      { 100,Properties.NGScannerCommunicationRes.CCBGS1DataBarExpanded},
      { 101,Properties.NGScannerCommunicationRes.CCBGS1DataBarLimited},
      { 102,Properties.NGScannerCommunicationRes.CCBGS1DataBar14},
      { 103,Properties.NGScannerCommunicationRes.CCBUPCA},
      { 104,Properties.NGScannerCommunicationRes.CCBUPCE},
      { 105,BelveDex.Properties.PluginRes.K_386},
      { 106,Properties.NGScannerCommunicationRes.MOA},
      { 112,Properties.NGScannerCommunicationRes.PDF417PARAMETER},
      { 116,Properties.NGScannerCommunicationRes.DATAMATRIXPARAMETER},
      { 114,BelveDex.Properties.PluginRes.K_338},
      { 115,BelveDex.Properties.PluginRes.K_1528},
      { 117,Properties.NGScannerCommunicationRes.CodeZ},
      { 136,Properties.NGScannerCommunicationRes.UPCA5supplemental},
      { 137,Properties.NGScannerCommunicationRes.UPCE05supplemental},
      { 138,Properties.NGScannerCommunicationRes.EAN85supplemental},
      { 139,Properties.NGScannerCommunicationRes.EAN135supplemental},
      { 144,Properties.NGScannerCommunicationRes.UPCE15Supplemental},
      { 153,Properties.NGScannerCommunicationRes.OtherComposite},
      { 154,Properties.NGScannerCommunicationRes.MacroMicroPDF},
      { 160,BelveDex.Properties.PluginRes.K_1568 },
      { 161,BelveDex.Properties.PluginRes.K_1561 },
      { 177,BelveDex.Properties.PluginRes.K_2016 },
      { 178,BelveDex.Properties.PluginRes.K_1616 },
      { 179,Properties.NGScannerCommunicationRes.ParsedNDC},
      { 180,Properties.NGScannerCommunicationRes.GS1DatabarCoupon},
      { 182,Properties.NGScannerCommunicationRes.ParsedXML},
      { 183,BelveDex.Properties.PluginRes.K_2549},
      { 192,Properties.NGScannerCommunicationRes.Calibration},
      { 193,BelveDex.Properties.PluginRes.K_3072},
      { 194,BelveDex.Properties.PluginRes.K_3073},
      { 196,BelveDex.Properties.PluginRes.K_5990},
      { 198,BelveDex.Properties.PluginRes.K_3951},
      { 224,BelveDex.Properties.PluginRes.K_1994},
      { 225,BelveDex.Properties.PluginRes.K_1995},
      { 200,BelveDex.Properties.PluginRes.K_4681},
      { 204,BelveDex.Properties.PluginRes.K_6000},
    };

    /// <summary>
    /// Returns the label for dataTypeId, or string.Empty when the code is absent, for instance 42,
    /// 43 or anything from 58 to 71; a caller can therefore test the result for emptiness instead
    /// of catching an exception.
    /// </summary>
    public static string GetDataType(int dataTypeId)
    {
      // Holds the looked-up label; TryGetValue leaves it null when the key is missing, which is
      // why the empty string is returned explicitly.
      string outString;

      // TryGetValue avoids the KeyNotFoundException the indexer would raise. Example: -2 returns
      // the Image resource text, 5 returns the IATA resource text, and 300 returns an empty
      // string.
      if (dataTypes.TryGetValue(dataTypeId, out outString))
        return outString;
      else
        return string.Empty;
    }
  }
}
