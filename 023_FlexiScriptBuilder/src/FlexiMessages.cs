using System;

namespace FlexiScriptBuilder
{
    /// <summary>
    /// Values run from 0 to 30 without gaps. Flexi_No_Error is 0, so default(FlexiMessages) reads
    /// as success. Flexi_Stack (4) and Flexi_Stack_Overflow (23) are separate codes with the same
    /// description, so match on the number, not the text.
    /// </summary>
    public enum FlexiMessages
    {
        //! No error message is generated.
        Flexi_No_Error = 0,
        //! Expecting a comparison operator for this if statement.
        Flexi_Expect_CmpOp = 1,
        //! An attempt to divide by zero was made.
        Flexi_Div0 = 2,
        //! Internal software error.
        Flexi_Internal = 3,
        //! The stack has overflowed.
        Flexi_Stack = 4,
        //! A token is unrecognizable when parsing the script.
        Flexi_Token = 5,
        //! An unexpected token was encountered.
        Flexi_Unexpect = 6,
        //! An expected token was missing.
        Flexi_Expect = 7,
        //! Not enough memory to complete the operation.
        Flexi_Mem = 8,
        //! Unmatched if then else block.
        Flexi_Unmatched = 9,
        //! Script is in an infinite loop.
        Flexi_Infinite_Loop = 10,
        //! Memory operations on this variable are not permitted.
        Flexi_DisallowMem = 11,
        //! This variable has been previously defined.
        Flexi_Dupe_Definition = 12,
        //! This data is valid for data:parsing() function.
        Flexi_Valid = 13,
        //! Beep defined in a configuration contains a fault.
        Flexi_Default_Beep = 14,
        Flexi_Beep = 15,
        Flexi_Light = 16,
        Flexi_Vibrate = 17,
        //! A message box was generated for the user.
        Flexi_Message = 18,
        //! Output to port beeps or vibrates.
        Flexi_Output = 19,
        Flexi_Not_in_Session = 20,
        //! Data input object is full.
        Flexi_Buffer_Full = 21,
        //! An unknown keyword was used in the script.
        Flexi_Unknown_Word = 22,
        //! The stack has overflowed.
        Flexi_Stack_Overflow = 23,
        //! The stack has underflowed.
        Flexi_Stack_Underflow = 24,
        //! The indentation or title is bigger than the parameter value.
        Flexi_Indent = 25,
        //! The value is bigger than what the valid maximum value.
        Flexi_Number_Range = 26,
        Flexi_String_Length = 27,
        //! The metadata did not conform to FlexiScript.
        Flexi_Meta_Unexpect = 28,
        Flexi_No_EV = 29,
        //! Option does not exist or is not enabled.
        Flexi_Invalid = 30,
    }
}
