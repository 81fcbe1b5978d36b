using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using SPCITrans;
using Xunit;

namespace Desktop.Tests.SPCITransTests
{
    public class PacketTests
    {
        [Fact]
        public void ParameterRequestPacketCarriesPageSettingAndCrc()
        {
            ParamRequest request;
            Assert.True(ParamRequest.GetParamRequest(517, out request));
            Packet packet;
            // The content field is exactly the two bytes taken from 517's page and setting
            // numbers.
            Packet.CreatePacket(HeaderTypes.Single, PacketTypes.CommandEntry, CommandEntryType.SessionBasedCmdEntry, StatusType.Default, 1,
                new byte[] { (byte)request.PageNumber, request.SettingNumber }, out packet);

            byte[] bytes = packet.PacketBytes;
            // With two content bytes, the packet is 12 bytes long: ten bytes, then the CRC over
            // them.
            Assert.Equal(new byte[] { 10, 0, 1, 9, 1, 0, 1, 0, 2, 5 }, bytes.Take(10));
            ushort crc = Crc16Ccitt.ComputeCrc(bytes, 0, 10);
            // The CRC follows the bytes it covers, low byte first.
            Assert.Equal(new byte[] { (byte)crc, (byte)(crc >> 8) }, bytes.Skip(10));
            // 0x29B1 over "123456789" is the check value of the CCITT CRC that starts from 0xFFFF,
            // which pins the variant ComputeCrc has to keep.
            Assert.Equal(0x29B1, Crc16Ccitt.ComputeCrc(Encoding.ASCII.GetBytes("123456789"), 0, 9));
        }

        [Fact]
        public void ParamSendReplyIsReadBackAndAWrongCrcIsRefused()
        {
            byte[] content;
            Assert.True(new ParamSendValue(517, SettingType.ByteType, new byte[] { 7 }).GenerateContentField(out content));
            Packet reply;
            Packet.CreatePacket(HeaderTypes.Single, PacketTypes.ParamBuffer, (byte)ParamBufferOpcodes.ParamSend, StatusType.Default, 3, content, out reply);
            byte[] bytes = reply.PacketBytes;

            Packet read;
            Assert.True(Packet.CreatePacket(bytes, 0, bytes.Length, out read));
            Assert.True(read.IsParamSend());
            Assert.Equal(3, read.PacketNumber);
            ParamSendValue value;
            Assert.True(ParamSendValue.CreateParamSendValue(read.DataContent, 0, read.DataContent.Length, out value));
            Assert.Equal(517, value.ParameterId);
            Assert.Equal(new byte[] { 7 }, value.SettingValue);

            // XOR with 0xFF always changes the byte, so the CRC no longer matches and the read
            // must fail.
            bytes[9] ^= 0xFF;
            Assert.False(Packet.CreatePacket(bytes, 0, bytes.Length, out read));
        }

        [Fact]
        public void ArraySplitIntoPiecesFitsTheLimitAndMergesBack()
        {
            byte[] values = Enumerable.Range(0, 293).Select(i => (byte)i).ToArray();
            // Constructing a SerialPort doesn't open it. The 12-byte packet around 2 content bytes
            // above leaves 10 bytes of overhead, so a 110-byte packet holds at most 100 content
            // bytes and 293 values need several pieces.
            var context = new SerialCommContext(new SerialPort("COM9")) { Capability = new CapabilityReply { maxPacketSize = 110 } };
            List<byte[]> fields;
            List<List<byte[]>> pieces;
            Assert.True(ParamSendValue.GenerateMultiPacketContentFields(context,
                new List<ParamSendValue> { new ParamSendValue(392, SettingType.ArrayType, values) }, out fields, out pieces));

            var merged = new Dictionary<ushort, ParamSendValue>();
            foreach (byte[] piece in pieces.Single())
            {
                Assert.True(piece.Length <= 100);
                // Pieces of one parameter merge into a single entry under its id, in the order
                // they come.
                Assert.True(ParamSendValue.CreateParamSendValues(piece, 0, piece.Length, ref merged));
            }
            Assert.Equal(values, merged[392].SettingValue);
        }
    }
}
