using System;
using System.Text;

namespace SPCITrans
{
    /// <summary>
    /// One SPCI packet. On the wire:
    /// <para/>bytes 0-1 length (little-endian) of everything before the CRC, i.e. 8 + data length
    /// <para/>byte 2 header type, byte 3 packet type, byte 4 opcode, byte 5 status
    /// <para/>bytes 6-7 packet number (little-endian), then the data content
    /// <para/>last 2 bytes CRC-16 CCITT (little-endian) of all bytes before it.
    /// <para/>A multi-packet reply starts with a <see cref="HeaderTypes.Multi"/> packet numbered 0;
    /// its last packet has <see cref="LAST_MULTI_PACKET"/> set in the status byte.
    /// </summary>
    public class Packet
    {
        internal const int HEADER_SIZE = 8;
        internal const int CRC_SIZE = 2;
        internal const byte LAST_MULTI_PACKET = 0x80;

        private HeaderTypes headerType;
        private PacketTypes packetType;
        private byte opcode;
        private byte status;
        private ushort packetNumber;
        private byte[] dataContent;
        private byte[] packetBytes;

        private Packet()
        {
        }

        internal HeaderTypes HeaderType { get { return headerType; } }
        public PacketTypes PacketType { get { return packetType; } }
        public byte Opcode { get { return opcode; } }
        public StatusType Status { get { return (StatusType)(status & ~LAST_MULTI_PACKET); } }
        public ushort PacketNumber { get { return packetNumber; } }

        /// <summary>
        /// The data field; null when the packet carries none.
        /// </summary>
        public byte[] DataContent { get { return dataContent; } }

        /// <summary>
        /// The whole frame as sent on the wire, CRC included.
        /// </summary>
        public byte[] PacketBytes { get { return packetBytes; } }

        internal static bool CreatePacket(HeaderTypes headerType, PacketTypes packetType, CapabilitiesRequestTypes opcode, StatusType status, ushort packetNumber, byte[] dataContent, out Packet packet)
        {
            return CreatePacket(headerType, packetType, (byte)opcode, status, packetNumber, dataContent, out packet);
        }

        internal static bool CreatePacket(HeaderTypes headerType, PacketTypes packetType, ReplyTypes opcode, StatusType status, ushort packetNumber, byte[] dataContent, out Packet packet)
        {
            return CreatePacket(headerType, packetType, (byte)opcode, status, packetNumber, dataContent, out packet);
        }

        internal static bool CreatePacket(HeaderTypes headerType, PacketTypes packetType, CommandEntryType opcode, StatusType status, ushort packetNumber, byte[] dataContent, out Packet packet)
        {
            return CreatePacket(headerType, packetType, (byte)opcode, status, packetNumber, dataContent, out packet);
        }

        /// <summary>
        /// Builds a packet to send and its frame bytes with the CRC.
        /// </summary>
        internal static bool CreatePacket(HeaderTypes headerType, PacketTypes packetType, byte opcode, StatusType status, ushort packetNumber, byte[] dataContent, out Packet packet)
        {
            packet = null;
            int dataLength = dataContent == null ? 0 : dataContent.Length;
            if (dataLength > SpciTrans.MAX_DATAFIELD_SIZE)
                return false;

            int length = HEADER_SIZE + dataLength;
            byte[] bytes = new byte[length + CRC_SIZE];
            bytes[0] = (byte)(length & 0xFF);
            bytes[1] = (byte)(length >> 8);
            bytes[2] = (byte)headerType;
            bytes[3] = (byte)packetType;
            bytes[4] = opcode;
            bytes[5] = (byte)status;
            bytes[6] = (byte)(packetNumber & 0xFF);
            bytes[7] = (byte)(packetNumber >> 8);
            if (dataLength > 0)
                Array.Copy(dataContent, 0, bytes, HEADER_SIZE, dataLength);
            ushort crc = Crc16Ccitt.ComputeCrc(bytes, 0, length);
            bytes[length] = (byte)(crc & 0xFF);
            bytes[length + 1] = (byte)(crc >> 8);

            packet = new Packet
            {
                headerType = headerType,
                packetType = packetType,
                opcode = opcode,
                status = (byte)status,
                packetNumber = packetNumber,
                dataContent = dataLength > 0 ? (byte[])dataContent.Clone() : null,
                packetBytes = bytes
            };
            return true;
        }

        /// <summary>
        /// Reads a received frame of <paramref name="length"/> bytes (CRC included). Fails on a
        /// length field that does not match, an unknown header or a wrong CRC.
        /// </summary>
        internal static bool CreatePacket(byte[] buffer, int startIndex, int length, out Packet packet)
        {
            packet = null;
            if (buffer == null || startIndex < 0 || length < HEADER_SIZE + CRC_SIZE || buffer.Length < startIndex + length)
                return false;

            int msb = BitConverter.ToUInt16(buffer, startIndex);
            HeaderTypes headerType;
            if (msb != length - CRC_SIZE || !IsValidPacketHeader(buffer[startIndex + 2], out headerType))
                return false;
            if (BitConverter.ToUInt16(buffer, startIndex + msb) != Crc16Ccitt.ComputeCrc(buffer, startIndex, msb))
                return false;

            byte[] bytes = new byte[length];
            Array.Copy(buffer, startIndex, bytes, 0, length);
            byte[] data = null;
            if (msb > HEADER_SIZE)
            {
                data = new byte[msb - HEADER_SIZE];
                Array.Copy(bytes, HEADER_SIZE, data, 0, data.Length);
            }
            packet = new Packet
            {
                headerType = headerType,
                packetType = (PacketTypes)bytes[3],
                opcode = bytes[4],
                status = bytes[5],
                packetNumber = BitConverter.ToUInt16(bytes, 6),
                dataContent = data,
                packetBytes = bytes
            };
            return true;
        }

        internal static bool IsValidPacketHeader(byte value, out HeaderTypes headerType)
        {
            headerType = (HeaderTypes)value;
            return headerType == HeaderTypes.Single || headerType == HeaderTypes.Multi;
        }

        /// <summary>
        /// The packet types a scanner sends to the host.
        /// </summary>
        internal static bool IsValidScannerResponsePacketType(byte value)
        {
            switch ((PacketTypes)value)
            {
                case PacketTypes.Event:
                case PacketTypes.Handshake:
                case PacketTypes.Data:
                case PacketTypes.Image:
                case PacketTypes.Video:
                case PacketTypes.ParamBuffer:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A NAK for a transmission fault asks for the packet again; a refusal does not.
        /// </summary>
        internal static bool ShouldPacketBeResent(NakReasonCodes reason)
        {
            switch (reason)
            {
                case NakReasonCodes.Resend:
                case NakReasonCodes.InterCharacterTimeout:
                case NakReasonCodes.InterPacketTimeout:
                case NakReasonCodes.Sequence:
                    return true;
                default:
                    return false;
            }
        }

        public bool IsAck()
        {
            return packetType == PacketTypes.Reply && opcode == (byte)ReplyTypes.Ack;
        }

        /// <summary>
        /// A NAK carries its reason code as its first data byte.
        /// </summary>
        public bool IsNak()
        {
            return packetType == PacketTypes.Reply && opcode == (byte)ReplyTypes.Nak && dataContent != null;
        }

        public bool IsCapabilityReply()
        {
            return packetType == PacketTypes.Data && opcode == (byte)DataOpcodes.CapabilityReply;
        }

        public bool IsReplyRevision()
        {
            return packetType == PacketTypes.Data && opcode == (byte)DataOpcodes.ReplyRevision;
        }

        public bool IsParamSend()
        {
            return packetType == PacketTypes.ParamBuffer && opcode == (byte)ParamBufferOpcodes.ParamSend;
        }

        public bool IsMultiPacketHeader()
        {
            return headerType == HeaderTypes.Multi && packetNumber == 0;
        }

        public bool IsLastMultiPacket()
        {
            return (status & LAST_MULTI_PACKET) != 0;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Header = {0}, Type = {1}, Opcode = 0x{2:X2}, Status = 0x{3:X2}, Number = {4}, Data =",
                headerType, packetType, opcode, status, packetNumber);
            if (dataContent != null)
            {
                foreach (byte b in dataContent)
                    sb.AppendFormat(" {0:X2}", b);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// CRC-16 CCITT (polynomial 0x1021, MSB first) over the packet bytes before the CRC field.
    /// </summary>
    internal static class Crc16Ccitt
    {
        private const ushort POLYNOMIAL = 0x1021;

        internal static ushort ComputeCrc(byte[] buffer, int startIndex, int length)
        {
            ushort crc = (ushort)InitialCrcValue.NonZero1;
            for (int i = startIndex; i < startIndex + length; i++)
            {
                crc ^= (ushort)(buffer[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ POLYNOMIAL) : (ushort)(crc << 1);
                }
            }
            return crc;
        }
    }
}
