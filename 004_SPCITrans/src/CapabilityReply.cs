using System;
using System.Collections.Generic;
using System.Text;

namespace SPCITrans
{
    /// <summary>
    /// The data content of a capability reply:
    /// <para/>bytes 0-1 supported baud rates (<see cref="SupportedBaudRates"/>, little-endian)
    /// <para/>byte 2 serial settings (<see cref="MiscSerialParams"/>)
    /// <para/>bytes 3-4 largest packet the scanner takes (little-endian)
    /// <para/>then one (packet type, opcode) pair per supported command.
    /// </summary>
    public class CapabilityReply
    {
        private const int FIXED_SIZE = 5;

        internal SupportedBaudRates baudRates;
        internal MiscSerialParams serialParams;
        public int maxPacketSize;
        public List<SupportedCommand> supportedCommands = new List<SupportedCommand>();

        public static bool CreateCapabilityReply(byte[] buffer, int startIndex, int length, out CapabilityReply capabilityReply)
        {
            capabilityReply = null;
            // Length must be 5 plus whole command pairs: 9 is accepted as two commands, 8 is
            // rejected. The buffer must also hold startIndex + length bytes.
            if (buffer == null || length < FIXED_SIZE || (length - FIXED_SIZE) % 2 != 0 || buffer.Length < startIndex + length)
                return false;

            CapabilityReply reply = new CapabilityReply();
            // BitConverter reads in host byte order, which matches the little-endian layout only
            // on little-endian hosts.
            reply.baudRates = (SupportedBaudRates)BitConverter.ToUInt16(buffer, startIndex);
            reply.serialParams = (MiscSerialParams)buffer[startIndex + 2];
            reply.maxPacketSize = BitConverter.ToUInt16(buffer, startIndex + 3);
            // A maximum below header plus CRC could not carry any packet, so the reply is
            // rejected.
            if (reply.maxPacketSize < Packet.HEADER_SIZE + Packet.CRC_SIZE)
                return false;
            for (int i = startIndex + FIXED_SIZE; i < startIndex + length; i += 2)
            {
                reply.supportedCommands.Add(new SupportedCommand { processingType = (PacketTypes)buffer[i], opcode = buffer[i + 1] });
            }
            capabilityReply = reply;
            return true;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("BaudRates = {0}, SerialParams = {1}, MaxPacketSize = {2}, Commands =", baudRates, serialParams, maxPacketSize);
            foreach (SupportedCommand command in supportedCommands)
                sb.AppendFormat(" {0}:0x{1:X2}", command.processingType, command.opcode);
            return sb.ToString();
        }
    }

    /// <summary>
    /// The page and setting number a parameter id is asked for with: id = page * 256 + setting.
    /// </summary>
    public class ParamRequest
    {
        private SettingPageNumber pageNumber;
        private byte settingNumber;

        public SettingPageNumber PageNumber { get { return pageNumber; } }
        public byte SettingNumber { get { return settingNumber; } }

        public static bool GetParamRequest(ushort paramNumber, out ParamRequest paramRequest)
        {
            paramRequest = null;
            // Ids above HIGHEST_PARAM_ID are rejected, and paramRequest stays null.
            if (paramNumber > ParamSendValue.HIGHEST_PARAM_ID)
                return false;
            // For example, id 0x0123 gives page 1 and setting 0x23.
            paramRequest = new ParamRequest
            {
                pageNumber = (SettingPageNumber)(paramNumber >> 8),
                settingNumber = (byte)(paramNumber & 0xFF)
            };
            return true;
        }
    }
}
