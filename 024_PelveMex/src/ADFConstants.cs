/*
 * Holds the fixed values shared by ADF and ADF2 rule encoding: per-rule and total memory limits,
 * hex-string fragments that build ADF2 preambles, criteria and operators, hex format strings with
 * their digit widths, and string keys for action groups, items, barcodes and code-length
 * conditions. There is no state and there are no methods; callers read the constants directly.
 * Because every member is const, C# copies its value into each assembly that uses it, so a change
 * only reaches callers once they are rebuilt.
 */
using NLog;

namespace PelveMex
{
    /// <summary>
    /// Many string members are concatenations of shorter members here, so changing one fragment can
    /// leave the combined literals out of step.
    /// </summary>
    public class ADFConstants
    {
        #region Constants for ADF and ADF2 Versions 1 and 2
        public const int ACTION_MEM_PER_RULE_MAX = 120;
        public const int CRITERIA_MEM_PER_RULE_MAX = 120;
        public const int ACTION_COMPACT_MEM_PER_RULE_MAX = 100;
        public const int CRITERIA_COMPACT_MEM_PER_RULE_MAX = 100;
        public const int PREAMBLE_MEM_PER_RULE_MAX = 40;
        public const int TOT_MEMORY_MAX = 256;
        public const string PREFIX = "2188";
        public const string ARRAY_OFFSET_LSB = "00";
        public const string ARRAY_OFFSET_MSB = "00";
        public const string KEYSTROKE_START_VALUE = "4";
        public const int KEYSTROKE_SUBSTRACTOR = 64;

        /// <summary>
        /// Widths in hex characters that match the format strings below: a word is 4, a byte is 2
        /// and a nibble is 1.
        /// </summary>
        public const int DOUBLE_BYTE_LENGTH = 4;
        public const int ADF2_PREAMBLE_PREFIX_LENGTH = 10;

        public const string ADF2_PREAMBLE_START = "EFFE";
        public const string ADF2_PREAMBLE_END = "F0F1";

        /// <summary>
        /// Numeric form of ADF2_LED_INDICATION_HEX: 0xFF10 is 65296, so 65296.ToString("X4") gives
        /// "FF10".
        /// </summary>
        public const int ADF2_LED_INDICATION = 65296;
        /// <summary>
        /// Numeric form of ADF2_TRIM_DATA_HEX: 0x69 is 105, and 105.ToString("X2") gives "69".
        /// </summary>
        public const int ADF2_TRIM_DATA = 105;

        public const string ADF2_LED_INDICATION_HEX = "FF10";
        public const string ADF2_CHARACTER_SET_ANY = "00";        
        /// <summary>
        /// ADF2_END_CRITERIA_PREFIX "FF" followed by ADF2_CHARACTER_SET "16".
        /// </summary>
        public const string ADF2_CHARACTER_SET_PREFIX = "FF16";
        public const string ADF2_TRIM_DATA_HEX = "69";
        public const int BYTE_LENGTH = 2;

        public const string ADF2_CODELENGTH_GREATER_THAN = "11";
        public const string ADF2_CODELENGTH_EQUAL = "10";
        public const string ADF2_CODELENGTH_LESS_THAN = "12";
        public const string ADF2_CODELENGTH_BETWEEN = "14";

        public const string ADF2_STRING_AT_END = "17";
        public const string ADF2_STRING_FROM_END = "1A";


        public const string ADF2_CHARACTER_SET = "16";
        public const string ADF2_COMM_PROTOCOL = "19";
        public const string ADF2_TRIGGER_MODE = "18";

        public const string ADF2_CRITERIA_END = "1F";
        public const string ADF2_END_CRITERIA_PREFIX = "FF";

        public const string ADF2_VERSION_HEXSTRING = "FE02";
        public const string ADF2_LENGTH_CONFIG = "FB01";
        public const string ADF2_LENGTH_CONFIG_BYTE = "FB00";

        public const string ADF2_PREAMBLE_CRITERIA_SECTIONS = "FD";
        public const string ADF2_PREAMBLE_FAILURE_RECOVERY = "FC";
        public const string ADF2_PREAMBLE_UNDO_CHANGES = "F9";
        public const string ADF2_PREAMBLE_CHAR_SET = "FA";

        /// <summary>
        /// ADF2_END_CRITERIA_PREFIX "FF" followed by ADF2_CRITERIA_END "1F".
        /// </summary>
        public const string ADF2_END_CRITERIA_HEXSTRING = "FF1F";
        /// <summary>
        /// ADF2_BOOLEAN_OPERATOR_START with ADF2_AND_OPERATOR_END ("2D"), followed by
        /// ADF2_NOT_OPERATOR "2C"; the OR form is likewise "2E" + "2C".
        /// </summary>
        public const string ADF2_AND_NOT_OPERATOR = "2D2C";
        public const string ADF2_OR_NOT_OPERATOR = "2E2C";


        public const int NIBBLE_LENGTH = 1;

        public const char CRITERIA_RULESET_ID = 'A';
        public const char CRITERIA_CODETYPE_ID = 'D';
        public const char CRITERIA_CODELENGTH_ID = '7';
        public const string ADF2_BARCODE_LENGTH_ID = "FF10";
        public const char CRITERIA_STRMATCH_START_ID_CHAR = '8';
        public const char CRITERIA_STRMATCH_AT_ID_CHAR = '9';
        public const char CRITERIA_STRMATCH_ANYWHERE_ID_CHAR = 'C';
        /// <summary>
        /// Same digits as the char members above, kept as strings for use in string operations.
        /// </summary>
        public const string CRITERIA_STRMATCH_START_ID = "8";
        public const string CRITERIA_STRMATCH_AT_ID = "9";
        public const string CRITERIA_STRMATCH_ANYWHERE_ID = "C";
        /// <summary>
        /// "FF" followed by ADF2_STRING_AT_END "17"; the next member is "FF" followed by
        /// ADF2_STRING_FROM_END "1A".
        /// </summary>
        public const string CRITERIA_STRMATCH_END_ID = "FF17";
        public const string CRITERIA_STRMATCH_FROMEND_ID = "FF1A";
        public const string CRITERIA_START_ID = "11";
        public const string ADF2_CRITERIA_START_ID = "F115";
        public const string ADF2_NON_DEFAULT_CRITERIA_START_ID = "F1";
        /// <summary>
        /// ADF2_PREAMBLE_START "EFFE", then "02", ADF2_PREAMBLE_CRITERIA_SECTIONS "FD" with "01",
        /// ADF2_LENGTH_CONFIG_BYTE "FB00", ADF2_PREAMBLE_FAILURE_RECOVERY "FC" with "01",
        /// ADF2_PREAMBLE_UNDO_CHANGES "F9" with "01", and the "F0" that opens ADF2_PREAMBLE_END.
        /// </summary>
        public const string ADF2_UPCONVERT_PREAMBLE_STRING = "EFFE02FD01FB00FC01F901F0";
        public const string CRITERIA_START_ID_2 = "10";
        public const char CRITERIA_END_ID = 'F';
        public const string ADF2_NOT_OPERATOR = "2C";

        public const char PLACEHOLDER_CHAR = 'E';

        public const string LANG_ID = "text-id";

        public const string ADF_ACTION_GROUPS = "ADFActionGroups";
        public const string ADF_ACTION_GROUP = "ActionGroup";
        public const string ADF_ACTION_ITEM = "ADFActionItem";
        public const string ADF_BARCODE_LIST_ITEM = "ADFBarcode";
        public const string ADF_CODE_LENGTH_CONDITION = "CodeLengthCondition";

        public const string ADF_ACTION_VIBRATE_INDICATION = "Vibrate Indication";

        /// <summary>
        /// Uppercase hex format strings with a minimum digit count: "X2" pads 10 to "0A", "X4" pads
        /// 10 to "000A", and "X" uses as many digits as the value needs.
        /// </summary>
        public const string ADF_BYTE_FORMAT = "X2";
        public const string ADF_WORD_FORMAT = "X4";
        public const string ADF_NIBBLE_FORMAT = "X";
        public const string ADF2_OR_OPERATOR_HEXVALUE = "2E";
        /// <summary>
        /// Joined with one of the three end chars below, this gives a two-digit operator code:
        /// "2E", "2D" or "2C".
        /// </summary>
        public const char ADF2_BOOLEAN_OPERATOR_START = '2';
        public const char ADF2_OR_OPERATOR_END = 'E';
        public const char ADF2_AND_OPERATOR_END = 'D';
        public const char ADF2_NOT_OPERATOR_END = 'C';

        public const char BINARY_TRUE = '1';
        public const int ADF2_VERSION = 2;


        public const string ADF2_VERSION_STRING = "2.0";
        public const string ADF_VERSION_STRING = "1.0;";

        public const string ADF_LENGTH_SUPPORT_BYTE = "BYTE";
        public const string ADF_LENGTH_SUPPORT_WORD = "WORD";
        public const string ADF_LENGTH_SUPPORT_NIBBLE = "NIBBLE";

        /// <summary>
        /// 65297 is 0xFF11, one above ADF2_LED_INDICATION; 106 is 0x6A, one above ADF2_TRIM_DATA.
        /// </summary>
        public const int AdfVibrateIndicationAdfValue = 65297;
        public const int FilterOutputDataAdfValue = 106;

        public const int ADF_ACTION_VALUE_LONG_7 = 7;
        public const int ADF_ACTION_VALUE_LONG_8 = 8;
        #endregion Constants for ADF and ADF2 Versions 1 and 2




    }

}
