/*
 * Checks ParamBarcodes' text builders: one parameter's barcode string and its data section,
 * chaining N6 settings through the previous result, an N5 section, and the byte form of an array
 * parameter with its length limit.
 */
using EvraLin;
using MeltaLor;
using Xunit;

namespace Desktop.Tests.EvraLin
{
    public class ParamBarcodesTests
    {
        [Fact]
        public void SettingsAndCommandsBuildTheBarcodeText()
        {
            // one parameter's own barcode, and its data section as the reports read it back
            string enc = ParamBarcodes.GetBarcodeEncoding("Enable", "1", "1", "1", GlobalEnumerations.NGParaDataType.F, "");
            Assert.Equal("^{STARTCODE B}^{FNC3}N60101", enc);
            Assert.Equal("N60101", ParamBarcodes.GetParamDataSection(enc));

            // concatenated settings: an id above FF takes the F0 form, a word value four digits
            string n6 = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr("1"), ParamBarcodes.toHexStr("1"), ParamBarcodes.toHexStr("1"), GlobalEnumerations.NGParaDataType.F, true, "", false);
            // The previous n6 is passed in, so its text is extended. 300 is 0x12C, above FF, so
            // the id is written as F0 and 2C, and the W type writes its value 2 as 0002.
            n6 = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr("300"), ParamBarcodes.toHexStr("2"), ParamBarcodes.toHexStr("2"), GlobalEnumerations.NGParaDataType.W, false, n6, false);
            Assert.Equal("N60101F02C0002", n6);

            string n5 = ParamBarcodes.GenericN5ADFRule(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}00"), true, "", false);
            Assert.Equal("N500", n5);

            byte[] bytes;
            Assert.True(ParamBarcodes.GenericN6ArrayParamList(ParamBarcodes.toHexStr("300"), ParamBarcodes.ToHexBuffer("0x01 0x0A"), 255, out bytes));
            // The bytes are F0 2C for id 300, then 2, the count of value bytes, then 01 and 0A.
            Assert.Equal(new byte[] { 0xF0, 0x2C, 2, 0x01, 0x0A }, bytes);
            // The call gives false here, where the value has three bytes and the limit passed is
            // 2.
            Assert.False(ParamBarcodes.GenericN6ArrayParamList("01", "010203", 2, out bytes));
        }
    }
}
