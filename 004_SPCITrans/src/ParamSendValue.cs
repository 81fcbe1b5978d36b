/*
 * Encodes and decodes parameter setting records for a serial link and holds the per-port state
 * used to exchange them. Each record starts with a byte packing a type in its top three bits and a
 * page in its low five, then a setting number, then one value byte, two value bytes, or a 2-byte
 * count, a 2-byte offset and that many value bytes. CreateParamSendValues walks a received buffer
 * record by record into a dictionary keyed by parameter id, joining array pieces by offset.
 * GenerateContentField and GenerateMultiPacketContentFields turn values back into bytes, packing
 * them into groups that fit the port's reported packet size and cutting oversized arrays into
 * offset pieces. SerialCommContext keeps the port, its capability reply, a circular read buffer
 * indexed by head and tail, and a locked first-in-first-out queue of response packets signalled by
 * an event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SPCITrans
{
    /// <summary>
    /// One setting record: its parameter id, type, page, setting number and value bytes, plus a
    /// count and offset for arrays. The bytes field holds the wire form last decoded or generated,
    /// and its length is how far the decoder steps to reach the next record.
    /// </summary>
    public class ParamSendValue
    {
        /// <summary>
        /// Smallest record: header byte, setting number and one value byte. It is also the point
        /// below which a remaining buffer is not decoded.
        /// </summary>
        private const int MIN_SIZE = 3;
        /// <summary>
        /// Page 3 with setting number 255 gives 3*256+255 = 1023, the largest id the decoder can
        /// produce; encoding refuses any id above it.
        /// </summary>
        public const int HIGHEST_PARAM_ID = 1023;
        private byte settingNumber;
        private ushort parameterId;
        private ushort arrayLength;
        private ushort arrayOffset;
        private byte[] settingValue;
        private byte[] bytes;
        private SettingType type = SettingType.Invalid;
        private SettingPageNumber pageNumber = SettingPageNumber.Invalid;

        public SettingType Type
        {
            get { return type; }
            set { type = value; }
        }
        public SettingPageNumber PageNumber
        {
            get { return pageNumber; }
            set { pageNumber = value; }
        }
        public byte SettingNumber
        {
            get { return settingNumber; }
            set { settingNumber = value; }
        }
        public ushort ParameterId
        {
            get { return parameterId; }
            set { parameterId = value; }
        }
        public ushort ArrayLength
        {
            get { return arrayLength; }
            set { arrayLength = value; }
        }
        public ushort ArrayOffset
        {
            get { return arrayOffset; }
            set { arrayOffset = value; }
        }
        public byte[] SettingValue
        {
            get { return settingValue; }
            set { settingValue = value; }
        }

        /// <summary>
        /// The parameter id starts at ushort.MaxValue, which is above HIGHEST_PARAM_ID, so an
        /// instance left this way fails GenerateContentField.
        /// </summary>
        public ParamSendValue()
        {
            type = SettingType.Invalid;
            bytes = null;
            settingValue = null;
            pageNumber = SettingPageNumber.Invalid;
            settingNumber = 0;
            parameterId = ushort.MaxValue;
        }
        public ParamSendValue(ushort paramId, SettingType paramType)
            : this(paramId, paramType, null)
        {
        }
        /// <summary>
        /// Page and setting number stay Invalid and 0 until GenerateContentField derives them from
        /// the parameter id through ParamRequest.
        /// </summary>
        public ParamSendValue(ushort paramId, SettingType paramType, byte[] paramValue)
        {
            this.parameterId = paramId;
            this.type = paramType;
            this.settingValue = paramValue;
            bytes = null;
            pageNumber = SettingPageNumber.Invalid;
            settingNumber = 0;
        }

        /// <summary>
        /// Decodes the single record at startIndex into psv. psv is always a new instance, so on
        /// false it may be partly filled and should be read only on true. Any exception thrown
        /// while reading is logged and turned into false.
        /// </summary>
        public static bool CreateParamSendValue(byte[] buffer, int startIndex, int length, out ParamSendValue psv)
        {
            psv = new ParamSendValue();

            try
            {
                if (buffer == null)
                    return false;
                // The claimed span must lie inside the buffer; the checks below then keep the
                // record within length.
                if (buffer.Length < startIndex + length)
                    return false;
                if (length < MIN_SIZE)
                    return false;

                // The top three bits are the type. Values 0 to 2 map to SettingType, and any
                // higher value rejects the record.
                int type = buffer[startIndex] >> 5;
                if (type <= 2)
                    psv.type = (SettingType)type;
                else
                {
                    psv.type = SettingType.Invalid;
                    return false;
                }

                // Size of the whole record, header included: 3 bytes for a byte value, 4 for a
                // word, and 6 plus the count for an array. For example, a count of 10 makes a
                // 16-byte array record.
                int size = 0;
                switch (psv.type)
                {
                    case SettingType.ByteType:
                        size = MIN_SIZE;
                        break;
                    case SettingType.ArrayType:
                        psv.arrayLength = BitConverter.ToUInt16(buffer, startIndex + 2);
                        byte[] arrayOffset = new byte[2];
                        // The offset bytes are taken in wire order, so on a little-endian
                        // host byte 4 becomes the low byte, the same as how the count is read.
                        arrayOffset[0] = buffer[startIndex + 4];
                        arrayOffset[1] = buffer[startIndex + 5];
                        psv.arrayOffset = BitConverter.ToUInt16(arrayOffset, 0);
                        size = 6 + psv.arrayLength;
                        break;
                    case SettingType.WordType:
                        size = 4;
                        break;
                }

                // A record that claims more bytes than remain is rejected, so the copy below stays
                // within length.
                if (size > length)
                    return false;

                // The raw record is kept so CreateParamSendValues knows how far to step to the
                // next one.
                psv.bytes = new byte[size];
                Array.Copy(buffer, startIndex, psv.bytes, 0, size);

                // The low five bits are the page, and only pages 0 to 3 are accepted.
                int pageNum = buffer[startIndex] & 0x1F;
                if (pageNum <= 3)
                    psv.pageNumber = (SettingPageNumber)pageNum;
                else
                {
                    psv.pageNumber = SettingPageNumber.Invalid;
                    return false;
                }
                psv.settingNumber = buffer[startIndex + 1];
                // The id is the page times 256 plus the setting number; page 2 with setting 5
                // gives 517.
                psv.parameterId = (ushort)((byte)psv.pageNumber * 256 + (ushort)psv.settingNumber);

                // Value bytes are copied into a new array, so the result shares no storage with
                // the buffer. For arrays the value is everything after the 6-byte header.
                switch(psv.type)
                {
                    case SettingType.ByteType:
                        psv.settingValue = new byte[1];
                        psv.settingValue[0] = buffer[startIndex + 2];
                        break;
                    case SettingType.ArrayType:
                        psv.settingValue = new byte[size - 6];
                        Array.Copy(buffer, startIndex + 6, psv.settingValue, 0, size - 6);
                        break;
                    case SettingType.WordType:
                        psv.settingValue = new byte[2];
                        psv.settingValue[0] = buffer[startIndex + 2];
                        psv.settingValue[1] = buffer[startIndex + 3];
                        break;
                    default:
                        return false;
                }

                return true;
            }
            catch (Exception e)
            {
                SpciTrans.Log(e.Message);
                SpciTrans.Log(e.StackTrace);

                return false;
            }
        }
        /// <summary>
        /// Decodes consecutive records from startIndex, each starting where the previous one's
        /// bytes end, and merges them into the dictionary by parameter id. Decoding stops at the
        /// first record that fails or once fewer than MIN_SIZE bytes remain, and either way the
        /// result is true. So false means only a bad span or an exception, and records decoded
        /// before that point stay in the dictionary.
        /// </summary>
        public static bool CreateParamSendValues(byte[] buffer, int startIndex, int length, ref Dictionary<ushort, ParamSendValue> paramSendValues)
        {
            if (buffer == null)
                return false;
            if (buffer.Length < startIndex + length)
                return false;

            ParamSendValue psv = new ParamSendValue();

            try
            {
                while (CreateParamSendValue(buffer, startIndex, length, out psv))
                {
                    // The first record seen for an id is stored as is.
                    if (!paramSendValues.ContainsKey(psv.parameterId))
                    {
                        paramSendValues.Add(psv.parameterId, psv);
                    }
                    else if (psv.Type == SettingType.ArrayType)
                    {
                        // An array piece at offset 0 starts the value over, replacing whatever was
                        // held for that id.
                        if (psv.ArrayOffset == 0)
                        {
                            if (paramSendValues.Remove(psv.parameterId))
                                paramSendValues.Add(psv.parameterId, psv);
                        }
                        else
                        {
                            ParamSendValue existingParamSendValue;
                            if (paramSendValues.TryGetValue(psv.ParameterId, out existingParamSendValue))
                            {
                                // A later piece grows the held value by its own count and copies
                                // its values at its offset. The held entry is changed in place and
                                // keeps its original offset. Pieces cut by
                                // GenerateMultiPacketContentFields carry offsets equal to the
                                // values sent before them, so in order they line up: 94 held plus
                                // 94 at offset 94 gives 188.
                                ushort newLength = (ushort)(existingParamSendValue.ArrayLength + psv.ArrayLength);
                                byte[] newSettingValue = new byte[newLength];
                                Array.Copy(existingParamSendValue.SettingValue, 0, newSettingValue, 0,
                                    existingParamSendValue.ArrayLength);
                                Array.Copy(psv.SettingValue, 0, newSettingValue, psv.ArrayOffset, psv.ArrayLength);
                                existingParamSendValue.SettingValue = newSettingValue;
                                existingParamSendValue.ArrayLength = (ushort)(newLength);
                            }
                        }
                    }
                    else
                    {
                        // A repeated byte or word value replaces the earlier one, so the last
                        // occurrence wins.
                        if (paramSendValues.Remove(psv.parameterId))
                            paramSendValues.Add(psv.parameterId, psv);
                    }

                    // Steps past the record just consumed; bytes.Length is its full size, header
                    // included.
                    startIndex += psv.bytes.Length;
                    length -= psv.bytes.Length;

                    if (length < MIN_SIZE)
                        break;
                }
            }
            catch (Exception e)
            {
                SpciTrans.Log(e.Message);
                SpciTrans.Log(e.StackTrace);
                SpciTrans.Log(psv.ToString());

                return false;
            }

            return true;
        }
        /// <summary>
        /// Encodes this value into the bytes field and returns that same array. It needs a value, a
        /// valid type and an id that ParamRequest.GetParamRequest resolves; page and setting number
        /// are overwritten from that lookup rather than taken from the properties. A value too
        /// short for its type throws inside the try and yields false.
        /// </summary>
        public bool GenerateContentField(out byte[] content)
        {
            content = null;

            try
            {
                if (settingValue == null)
                    return false;
                if (type == SettingType.Invalid)
                    return false;
                if (parameterId > HIGHEST_PARAM_ID)
                    return false;

                ParamRequest paramRequest;
                if (!ParamRequest.GetParamRequest(parameterId, out paramRequest))
                    return false;

                pageNumber = paramRequest.PageNumber;
                settingNumber = paramRequest.SettingNumber;

                int size = 0;
                switch (type)
                {
                    case SettingType.ByteType:
                        size = MIN_SIZE;
                        bytes = new byte[size];
                        bytes[2] = settingValue[0];
                        break;
                    case SettingType.ArrayType:
                        // The count is the whole value length and the offset is 0, so a generated
                        // record always describes a complete array; any splitting into offsets
                        // happens later. The count is written low byte first, so 300 becomes 44
                        // then 1.
                        arrayLength = (ushort)settingValue.Length;
                        arrayOffset = 0;
                        size = 6 + arrayLength;
                        bytes = new byte[size];
                        bytes[2] = (byte)(arrayLength & 0x00FF);
                        bytes[3] = (byte)(arrayLength >> 8);
                        bytes[4] = (byte)(arrayOffset & 0x00FF);
                        bytes[5] = (byte)(arrayOffset >> 8);
                        Array.Copy(settingValue, 0, bytes, 6, arrayLength);
                        break;
                    case SettingType.WordType:
                        size = 4;
                        bytes = new byte[size];
                        bytes[2] = settingValue[0];
                        bytes[3] = settingValue[1];
                        break;
                    default:
                        return false;
                }

                // Type goes in the top three bits and page in the low five, so a type of value 2
                // on page 1 gives 2*32+1 = 65.
                bytes[0] = (byte)(((byte)type << 5) + (byte)pageNumber);
                bytes[1] = settingNumber;

                content = bytes;

                return true;
            }
            catch (Exception e)
            {
                SpciTrans.Log(e.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Encodes the whole list into one buffer.
        /// </summary>
        public static bool GenerateContentField(List<ParamSendValue> paramSendValueList, out byte[] dataContent)
        {
            return GenerateContentField(paramSendValueList, 0, paramSendValueList.Count, out dataContent);
        }
        /// <summary>
        /// Encodes count entries from startIndex and joins their records in list order. Entries
        /// that fail to encode are skipped without failing the call. dataContent is allocated
        /// before the size check, so a false result for fewer than MIN_SIZE bytes still leaves an
        /// array, possibly empty, in it.
        /// </summary>
        public static bool GenerateContentField(List<ParamSendValue> paramSendValueList, int startIndex, int count, out byte[] dataContent)
        {
            dataContent = null;

            try
            {
                if (paramSendValueList.Count < startIndex + count)
                    return false;

                List<byte[]> contentFields = new List<byte[]>();
                byte[] contentField;

                int totalLength = 0;
                for (int i = startIndex; i < startIndex + count; ++i)
                {
                    if (paramSendValueList[i].GenerateContentField(out contentField))
                    {
                        contentFields.Add(contentField);
                        totalLength += contentField.Length;
                    }
                }
                dataContent = new byte[totalLength];
                if (totalLength < MIN_SIZE)
                    return false;

                int fieldCount = contentFields.Count;
                int index = 0;
                for (int i = 0; i < fieldCount; ++i)
                {
                    Array.Copy(contentFields[i], 0, dataContent, index, contentFields[i].Length);
                    index += contentFields[i].Length;
                }

                return true;
            }
            catch (Exception e)
            {
                SpciTrans.Log(e.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Encodes every entry and packs the records into contentFields, with each group no longer
        /// than the port's maxPacketSize minus 10. A record too large for any group is cut into
        /// array pieces, and those pieces form one list in multiPktContentFields. Entries that fail
        /// to encode are skipped. Both out lists are created before any check, so they are non-null
        /// even when the result is false.
        /// </summary>
        internal static bool GenerateMultiPacketContentFields(SerialCommContext context, List<ParamSendValue> paramSendValueList,
            out List<byte[]> contentFields, out List<List<byte[]>> multiPktContentFields)
        {
            contentFields = new List<byte[]>();
            multiPktContentFields = new List<List<byte[]>>();

            if (paramSendValueList == null)
                return false;
            if (paramSendValueList.Count == 0)
                return false;
            int TRUNCATED_MAX_DATAFIELD_SIZE = context.Capability.maxPacketSize - 10;
            int size = paramSendValueList.Count;

            // Staging buffer for the group being built. The limit must not exceed
            // SpciTrans.MAX_DATAFIELD_SIZE, or the copy into this buffer throws and the call
            // returns false.
            byte[] tmpContentField = new byte[SpciTrans.MAX_DATAFIELD_SIZE];
            int tmpContentFieldLength = 0;

            try
            {
                byte[] currentField;
                for (int i = 0; i < size; ++i)
                {
                    if (paramSendValueList[i].GenerateContentField(out currentField))
                    {
                        // With a limit of 100, records of 40, 40 and 30 bytes put 80 bytes in the
                        // first group. The 30 would make 110, so the 80 are flushed and the 30
                        // start a new group.
                        if (currentField.Length + tmpContentFieldLength <= TRUNCATED_MAX_DATAFIELD_SIZE)
                        {
                            Array.Copy(currentField, 0, tmpContentField, tmpContentFieldLength, currentField.Length);
                            tmpContentFieldLength += currentField.Length;
                        }
                        else
                        {
                            byte[] contentField;
                            // The group in progress is flushed first, so records keep their order
                            // in contentFields.
                            if (tmpContentFieldLength > 0)
                            {
                                contentField = new byte[tmpContentFieldLength];
                                Array.Copy(tmpContentField, 0, contentField, 0, tmpContentFieldLength);

                                contentFields.Add(contentField);
                                tmpContentFieldLength = 0;
                            }

                            // A record that fits the limit on its own becomes the start of the new
                            // group.
                            if (currentField.Length <= TRUNCATED_MAX_DATAFIELD_SIZE)
                            {
                                Array.Copy(currentField, 0, tmpContentField, 0, currentField.Length);
                                tmpContentFieldLength = currentField.Length;
                            }
                            else
                            {
                                List<byte[]> listMultiPacketContent = new List<byte[]>();
                                // fullPieceCount full-size pieces are cut first. Piece 1 keeps the original
                                // 6-byte header and carries limit - 6 values. Later pieces reuse
                                // the first two header bytes and carry limit - 6 values at the
                                // offset rbHead - 6. With a limit of 100 and a 256-byte record
                                // (250 values): pieces cover values 0-93 and 94-187, then a
                                // remainder of 62 values at offset 188.
                                int fullPieceCount = 1 + (currentField.Length - TRUNCATED_MAX_DATAFIELD_SIZE) / (TRUNCATED_MAX_DATAFIELD_SIZE - 6);
                                int rbHead = 0;
                                for (int j = 1; j <= fullPieceCount; ++j)
                                {
                                    contentField = new byte[TRUNCATED_MAX_DATAFIELD_SIZE];
                                    if (j == 1)
                                    {
                                        // The first piece copies the record's own header, so its
                                        // offset bytes keep the 0 that GenerateContentField wrote;
                                        // only the count is rewritten.
                                        Array.Copy(currentField, rbHead, contentField, 0, TRUNCATED_MAX_DATAFIELD_SIZE);
                                        contentField[2] = (byte)((TRUNCATED_MAX_DATAFIELD_SIZE - 6) & 0x00FF);
                                        contentField[3] = (byte)((TRUNCATED_MAX_DATAFIELD_SIZE - 6) >> 8);
                                        rbHead += TRUNCATED_MAX_DATAFIELD_SIZE;

                                    }
                                    else
                                    {
                                        // Later pieces copy only the type-and-page byte and the
                                        // setting number, then write their own count and offset.
                                        Array.Copy(currentField, 0, contentField, 0, 2);
                                        contentField[2] = (byte)((TRUNCATED_MAX_DATAFIELD_SIZE - 6) & 0x00FF);
                                        contentField[3] = (byte)((TRUNCATED_MAX_DATAFIELD_SIZE - 6) >> 8);
                                        contentField[4] = (byte)((rbHead - 6) & 0x00FF);
                                        contentField[5] = (byte)((rbHead - 6) >> 8);
                                        Array.Copy(currentField, rbHead, contentField, 6, TRUNCATED_MAX_DATAFIELD_SIZE - 6);
                                        rbHead += TRUNCATED_MAX_DATAFIELD_SIZE - 6;
                                    }

                                    listMultiPacketContent.Add(contentField);
                                }

                                // A leftover shorter than a full piece becomes a final piece sized
                                // to fit it. When the values divide evenly, as with a 194-byte
                                // record and a limit of 100, no leftover piece is made.
                                if (rbHead < currentField.Length)
                                {
                                    int length = currentField.Length - rbHead;
                                    contentField = new byte[length + 6];
                                    Array.Copy(currentField, 0, contentField, 0, 2);
                                    contentField[2] = (byte)(length & 0x00FF);
                                    contentField[3] = (byte)(length >> 8);
                                    contentField[4] = (byte)((rbHead - 6) & 0x00FF);
                                    contentField[5] = (byte)((rbHead - 6) >> 8);
                                    Array.Copy(currentField, rbHead, contentField, 6, length);


                                    listMultiPacketContent.Add(contentField);
                                }

                                multiPktContentFields.Add(listMultiPacketContent);
                            }
                        }
                    }
                }
                // The last group is flushed after the loop, because inside it a flush happens only
                // when a record does not fit.
                if (tmpContentFieldLength > 0)
                {
                    byte[] contentField = new byte[tmpContentFieldLength];
                    Array.Copy(tmpContentField, 0, contentField, 0, tmpContentFieldLength);

                    contentFields.Add(contentField);
                    tmpContentFieldLength = 0;
                }

            }
            catch (Exception e)
            {
                SpciTrans.Log(e.StackTrace);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Array count and offset are shown only for arrays. Value bytes are listed as decimal
        /// numbers separated by spaces.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("ParameterId = ");
            sb.Append(parameterId);
            sb.Append(", Type = ");
            sb.Append(this.type);
            sb.Append(", SettingPage = ");
            sb.Append(this.pageNumber);
            sb.Append(", SettingNumber = ");
            sb.Append(this.settingNumber);
            if (type == SettingType.ArrayType)
            {
                sb.Append(", Array Length = ");
                sb.Append(ArrayLength);
                sb.Append(", Array Offset = ");
                sb.Append(ArrayOffset);
            }
            sb.Append(", Value = ");
            int size = settingValue.Length;
            for (int i = 0; i < size; ++i)
            {
                sb.Append(settingValue[i]);
                sb.Append(" ");
            }

            return sb.ToString();
        }
    }


    /// <summary>
    /// Per-port state used by the reader thread, the serial event handlers and the senders: the
    /// port, its capability reply, notification events, the read buffer indices and the response
    /// queue. Only the response queue methods take a lock, on responseQueueSyncObj.
    /// </summary>
    public class SerialCommContext
    {
        private string portName;
        private System.IO.Ports.SerialPort serialPort;
        /// <summary>
        /// Supplies maxPacketSize, which GenerateMultiPacketContentFields uses to size its packet
        /// groups.
        /// </summary>
        private CapabilityReply capability;

        private System.Threading.AutoResetEvent ctsChangedEventNotifier;
        private System.Threading.AutoResetEvent dataReceivedEventNotifier;

        private System.Threading.Thread readerThread;
        private bool shutdownReaderThread;

        private byte[] readBuffer;
        private int rbHead;
        private int rbTail;

        private List<Packet> responseQueue;
        private System.Threading.AutoResetEvent responseQueueEvent;
        private object responseQueueSyncObj;

        private object syncObject;

        private System.IO.Ports.SerialPinChangedEventHandler pinChangedEventHandler;
        private System.IO.Ports.SerialDataReceivedEventHandler dataReceivedEventHander;
        public string PortName
        {
            get { return portName; }
        }
        internal System.IO.Ports.SerialPort SerialPort
        {
            get { return serialPort; }
        }

        public CapabilityReply Capability
        {
            get { return capability; }
            internal set { capability = value; }
        }

        internal System.Threading.AutoResetEvent CtsChangedEventNotifier
        {
            get { return ctsChangedEventNotifier; }
        }

        internal System.Threading.AutoResetEvent DataReceivedEventNotifier
        {
            get { return dataReceivedEventNotifier; }
        }

        internal System.Threading.Thread ReaderThread
        {
            get { return readerThread; }
            set { readerThread = value; }
        }

        internal bool ShutdownReaderThread
        {
            get { return shutdownReaderThread; }
            set { shutdownReaderThread = value; }
        }

        internal byte[] ReadBuffer
        {
            get { return readBuffer; }
            set { readBuffer = value; }
        }

        internal int BufferHead
        {
            get { return rbHead; }
            set { rbHead = value; }
        }

        internal int BufferTail
        {
            get { return rbTail; }
            set { rbTail = value; }
        }

        internal List<Packet> ResponseQueue
        {
            get { return responseQueue; }
        }

        internal System.Threading.AutoResetEvent ResponseQueueEvent
        {
            get { return responseQueueEvent; }
        }

        internal object SyncObject
        {
            get { return syncObject; }
        }

        internal System.IO.Ports.SerialPinChangedEventHandler PinChangedEventHandler
        {
            get { return pinChangedEventHandler; }
            set { pinChangedEventHandler = value; }
        }
        internal System.IO.Ports.SerialDataReceivedEventHandler DataReceivedEventHander
        {
            get { return dataReceivedEventHander; }
            set { dataReceivedEventHander = value; }
        }
        
        /// <summary>
        /// All events start unsignalled, and the read buffer starts empty with head and tail at 0.
        /// The port name is copied once here, so PortName returns that copy.
        /// </summary>
        internal SerialCommContext(System.IO.Ports.SerialPort serialPort)
        {
            this.serialPort = serialPort;

            // External thread shut down handling
            shutdownReaderThread = false;

            // Events for CTSChanged event and event handler
            ctsChangedEventNotifier = new System.Threading.AutoResetEvent(false);
            dataReceivedEventNotifier = new System.Threading.AutoResetEvent(false);

            // Reading Buffer control
            readBuffer = new byte[SpciTrans.READ_BUFFER_SIZE];
            rbHead = 0;
            rbTail = 0;

            syncObject = new object();

            portName = serialPort.PortName;

            responseQueue = new List<Packet>();
            responseQueueEvent = new System.Threading.AutoResetEvent(false);
            responseQueueSyncObj = new object();
        }

        private SerialCommContext()
        {
        }

        internal UInt16 GetPacketNumber()
        {
            return 1;
        }

        /// <summary>
        /// The packet is added and the event is signalled under the same lock. An AutoResetEvent
        /// holds at most one signal, so several adds before a wait wake the waiter once, and it may
        /// find more than one packet queued.
        /// </summary>
        internal void AddResponsePacket(Packet packet)
        {
            lock (responseQueueSyncObj)
            {
                ResponseQueue.Add(packet);
                responseQueueEvent.Set();
            }
        }
        /// <summary>
        /// Takes the oldest packet first. Returns false with packet set to null when the queue is
        /// empty.
        /// </summary>
        internal bool RemoveResponsePacket(out Packet packet)
        {
            packet = null;
            lock (responseQueueSyncObj)
            {
                if (ResponseQueue.Count > 0)
                {
                    packet = ResponseQueue.ElementAt(0);
                    responseQueue.RemoveAt(0);
                }
            }

            if (packet == null)
                return false;

            return true;
        }
        
        /// <summary>
        /// The answer is a snapshot; another thread may add or remove a packet as soon as the lock
        /// is released.
        /// </summary>
        internal bool IsResponseQueueEmpty()
        {
            bool empty;

            lock (responseQueueSyncObj)
            {
                empty = (ResponseQueue.Count <= 0 ? true : false);
            }

            return empty;
        }

        /// <summary>
        /// Drops queued packets but leaves responseQueueEvent unchanged, so a signal from an
        /// earlier add may still be pending.
        /// </summary>
        internal void ClearResponseQueue()
        {
            lock (responseQueueSyncObj)
            {
                ResponseQueue.Clear();
            }
        }

        /// <summary>
        /// rbHead is the first unread byte and rbTail the next index the reader writes to, in a
        /// circular buffer whose last index is MAX_RB_INDEX; equal values mean empty. For example,
        /// with head 2 and tail 5 the count is 3.
        /// </summary>
        internal int GetReadBufferContentLength()
        {
            int length;
            if (rbTail > rbHead)
            {
                length = rbTail - rbHead;
            }
            else if (rbTail < rbHead)
            {
                length = SpciTrans.MAX_RB_INDEX - rbHead + 1 + (rbTail + 1);
            }
            else
            {
                length = 0;
            }

            return length;
        }

        /// <summary>
        /// Moves the head forward by count without wrapping it at MAX_RB_INDEX. When the head meets
        /// the tail, everything has been read, and both return to 0 so the next write starts at the
        /// front.
        /// </summary>
        internal void AdvanceBufferHeader(int count)
        {
            rbHead += count;
            if (rbHead == rbTail)
            {
                rbHead = 0;
                rbTail = 0;
            }
        }

        /// <summary>
        /// Empties the buffer by resetting both indices; the stored bytes are left in place.
        /// </summary>
        internal void DiscardBufferContents()
        {
            rbHead = rbTail = 0;
        }
    }
}
