using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using MeltaLor;
using NGSynapseCodec;

namespace EvraLin
{
    /// <summary>
    /// Text of the scanner's parameter barcodes. A barcode is a Code 128 encoding
    /// "^{STARTCODE B}^{FNC3}" + data section. Data sections used here:
    /// "N5" + commands (a list of fixed command sections, e.g. "N500" disables all ADF rule sets),
    /// "N6" + settings (each setting is the parameter id in hex, ids above FF as F0xx/F1xx/F2xx,
    /// followed by its value in hex, as wide as its data type).
    /// </summary>
    public static class ParamBarcodes
    {
        public const string PARAM_BARCODE_PREFIX = "^{STARTCODE B}^{FNC3}";
        public const string N5_RULE = "N5";
        public const string N6_RULE = "N6";

        /// <summary>Config option whose value "1" adds the custom defaults barcode.</summary>
        public const string CUSTOM_DEFAULTS_PARAM_ID = "CustomDefaults";

        /// <summary>Synapse buffer layout, set by the caller before a Synapse report is made.</summary>
        public static SynapseBufferMetaData SynapseBufferData { get; set; }
        public static string SynapseMetaFileVersion { get; set; }

        /// <summary>Hex digits of a value of each data type (a list/flag/byte takes 2).</summary>
        private static Dictionary<GlobalEnumerations.NGParaDataType, int> valueDigits = null;

        /// <summary>Array parameters sent in their own buffers, not as settings.</summary>
        private static readonly HashSet<int> hiddenArrayParams = new HashSet<int>();

        /// <summary>Fills the value width table used by GenericN6Rule.</summary>
        public static void LoadParamBarcodeTable()
        {
            Dictionary<GlobalEnumerations.NGParaDataType, int> t = new Dictionary<GlobalEnumerations.NGParaDataType, int>();
            t[GlobalEnumerations.NGParaDataType.W] = 4;
            t[GlobalEnumerations.NGParaDataType.I] = 4;
            t[GlobalEnumerations.NGParaDataType.D] = 8;
            valueDigits = t;
        }

        public static bool IsHiddenArrayParam(int paramId)
        {
            return hiddenArrayParams.Contains(paramId);
        }

        /// <summary>Decimal text (e.g. "65") as hex with an even number of digits ("41"); other text unchanged.</summary>
        public static string toHexStr(string decimalValue)
        {
            long v;
            if (decimalValue == null || !long.TryParse(decimalValue.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) || v < 0)
                return decimalValue ?? "";
            return toHexStr(v);
        }

        public static string toHexStr(long value)
        {
            string s = value.ToString("X", CultureInfo.InvariantCulture);
            return (s.Length % 2 == 1) ? "0" + s : s;
        }

        /// <summary>Only the hex digits of a value such as "0x1F" or "1F h": "1F".</summary>
        public static string GetHexDigits(string value)
        {
            if (string.IsNullOrEmpty(value))
                return "";
            string v = value.Trim();
            if (v.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                v = v.Substring(2);
            StringBuilder sb = new StringBuilder();
            foreach (char c in v)
            {
                if (Uri.IsHexDigit(c))
                    sb.Append(char.ToUpperInvariant(c));
            }
            return sb.ToString();
        }

        /// <summary>A buffer value ("0x01 0x02", "01,02" or "0102") as plain hex "0102".</summary>
        public static string ToHexBuffer(string value)
        {
            if (string.IsNullOrEmpty(value))
                return "";
            StringBuilder sb = new StringBuilder();
            foreach (string part in value.Split(new char[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string h = GetHexDigits(part);
                sb.Append(part.Trim().StartsWith("0x", StringComparison.OrdinalIgnoreCase) && h.Length % 2 == 1 ? "0" + h : h);
            }
            string r = sb.ToString();
            return (r.Length % 2 == 1) ? "0" + r : r;
        }

        /// <summary>The data section of an encoding: what follows "^{STARTCODE B}^{FNC3}".</summary>
        public static string GetParamDataSection(string encoding)
        {
            if (string.IsNullOrEmpty(encoding))
                return "";
            int i = encoding.LastIndexOf('}');
            return i >= 0 ? encoding.Substring(i + 1) : encoding;
        }

        /// <summary>Id of a parameter as sent: up to FF as is, 100-3FF as F0/F1/F2 + low byte, above as F8 + 4 digits.</summary>
        public static string GetParamIdSection(string idHex)
        {
            int id;
            if (!int.TryParse(idHex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id))
                return idHex;
            if (id <= 0xFF)
                return id.ToString("X2");
            if (id <= 0x3FF)
                return (0xF0 + (id >> 8) - 1).ToString("X2") + (id & 0xFF).ToString("X2");
            return "F8" + id.ToString("X4");
        }

        /// <summary>A value padded to the width of its data type; strings and arrays get a length byte first.</summary>
        public static string GetValueSection(string valueHex, GlobalEnumerations.NGParaDataType dataType)
        {
            string v = valueHex ?? "";
            if (dataType == GlobalEnumerations.NGParaDataType.S || dataType == GlobalEnumerations.NGParaDataType.A
                || dataType == GlobalEnumerations.NGParaDataType.ArrayData)
                return (v.Length / 2).ToString("X2") + v;
            if (valueDigits == null)
                LoadParamBarcodeTable();
            int digits;
            if (!valueDigits.TryGetValue(dataType, out digits))
                digits = 2;
            return v.PadLeft(digits, '0');
        }

        /// <summary>
        /// Adds one setting to an N6 rule: the first one starts "N6"; later ones are appended to
        /// prevRule. asciiValue makes the value text be sent as its character codes.
        /// </summary>
        public static string GenericN6Rule(string paramIdHex, string valueHex, string displayValueHex, GlobalEnumerations.NGParaDataType dataType, bool firstParam, string prevRule, bool asciiValue)
        {
            string value = valueHex;
            if (asciiValue)
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in Encoding.ASCII.GetBytes(valueHex ?? ""))
                    sb.Append(b.ToString("X2"));
                value = sb.ToString();
            }
            string setting = GetParamIdSection(paramIdHex) + GetValueSection(value, dataType);
            return firstParam ? N6_RULE + setting : prevRule + setting;
        }

        /// <summary>Adds a command section to an N5 rule (first one starts "N5").</summary>
        public static string GenericN5Rule(string section, bool firstParam, string prevRule, bool lastParam)
        {
            return firstParam ? N5_RULE + section : prevRule + section;
        }

        /// <summary>Adds an ADF rule section to an N5 rule (first one starts "N5").</summary>
        public static string GenericN5ADFRule(string section, bool firstParam, string prevRule, bool lastParam)
        {
            return GenericN5Rule(section, firstParam, prevRule, lastParam);
        }

        /// <summary>
        /// An array value as binary setting: id bytes, a length byte and the data. False when
        /// the data is longer than maxLen bytes.
        /// </summary>
        public static bool GenericN6ArrayParamList(string paramIdHex, string bufferHex, int maxLen, out byte[] bytes)
        {
            byte[] data = HexToBytes(bufferHex);
            bytes = null;
            if (data.Length > maxLen)
                return false;
            List<byte> list = new List<byte>(HexToBytes(GetParamIdSection(paramIdHex)));
            list.Add((byte)data.Length);
            list.AddRange(data);
            bytes = list.ToArray();
            return true;
        }

        /// <summary>
        /// A long array value cut into blocks of at most maxLen bytes; each block is id bytes,
        /// block number, block count, a two-byte length and the data.
        /// </summary>
        public static bool GenericN6ExtendedArrayParamList(string paramIdHex, string bufferHex, int maxLen, out List<byte[]> blocks)
        {
            byte[] data = HexToBytes(bufferHex);
            byte[] id = HexToBytes(GetParamIdSection(paramIdHex));
            blocks = new List<byte[]>();
            int room = maxLen - id.Length - 4;
            if (room <= 0 || data.Length == 0)
                return false;
            int count = (data.Length + room - 1) / room;
            if (count > 255)
                return false;
            for (int n = 0; n < count; n++)
            {
                int len = Math.Min(room, data.Length - n * room);
                List<byte> b = new List<byte>(id);
                b.Add((byte)(n + 1));
                b.Add((byte)count);
                b.Add((byte)(len >> 8));
                b.Add((byte)len);
                for (int i = 0; i < len; i++)
                    b.Add(data[n * room + i]);
                blocks.Add(b.ToArray());
            }
            return true;
        }

        public static byte[] HexToBytes(string hex)
        {
            string h = GetHexDigits(hex);
            if (h.Length % 2 == 1)
                h = "0" + h;
            byte[] r = new byte[h.Length / 2];
            for (int i = 0; i < r.Length; i++)
                r[i] = byte.Parse(h.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return r;
        }

        /// <summary>Encoding of one parameter's own barcode: "^{STARTCODE B}^{FNC3}N6" + id + value.</summary>
        public static string GetBarcodeEncoding(string paramName, string paramId, string value, string displayValue, GlobalEnumerations.NGParaDataType dataType, string scannerFamily)
        {
            string valueHex = (dataType == GlobalEnumerations.NGParaDataType.NG_HEX) ? GetHexDigits(value)
                : (dataType == GlobalEnumerations.NGParaDataType.ArrayData || dataType == GlobalEnumerations.NGParaDataType.A) ? ToHexBuffer(value)
                : toHexStr(value);
            return PARAM_BARCODE_PREFIX + GenericN6Rule(toHexStr(paramId), valueHex, valueHex, dataType, true, "", dataType == GlobalEnumerations.NGParaDataType.S);
        }

        /// <summary>Encoding of an ADF barcode; with a value prefix the value follows it in hex.</summary>
        public static string GetADFBarcode(int value, string barcode, string valuePrefix)
        {
            string b = barcode ?? "";
            if (!b.StartsWith("^{"))
                b = PARAM_BARCODE_PREFIX + b;
            return string.IsNullOrEmpty(valuePrefix) ? b : b + valuePrefix + toHexStr(value);
        }

        public static string GetADFBarcode(double value, string barcode, string valuePrefix)
        {
            return GetADFBarcode((int)value, barcode, valuePrefix);
        }

        /// <summary>Encoding of an ADF rule part: the rule code followed by its value.</summary>
        public static string GetADFBarcode(string rule, string ruleValue, int adfParamGroup)
        {
            if (string.IsNullOrEmpty(rule) && string.IsNullOrEmpty(ruleValue))
                return "";
            return PARAM_BARCODE_PREFIX + rule + ruleValue;
        }

        /// <summary>Length field of an ADF string rule: the bytes its hex body holds, two hex digits.</summary>
        public static string CalcADFStringRuleLen(int hexChars)
        {
            return ((hexChars + 1) / 2).ToString("X2");
        }
    }
}
