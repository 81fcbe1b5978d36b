/*
 * Runs the SPCI request/reply protocol with a scanner over serial ports. A process-wide instance
 * keeps one SerialCommContext per port name; OpenDevice creates and opens it, and CloseDevice
 * tears it down. Each open port has a background reader thread that copies incoming bytes into the
 * context's read buffer and splits CRC-checked packets into a response queue. Request methods lock
 * the context and build a packet, then send it through SendBytes with a manual RTS/CTS handshake.
 * They wait on the queue event, ACK good replies, NAK bad ones and retry up to three times.
 * Instance() must run first, because it creates the shared context dictionary and the logging
 * state that the static helpers reach through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using Microsoft.Win32;
using System.IO;

namespace SPCITrans
{
    /// <summary>
    /// Implements the SPCI protocol for a scanner connected through a (simulated) serial port.
    /// Keeps one communication context per open port and exchanges request, reply, ACK and NAK packets with the device.
    /// </summary>
    public class SpciTrans
    {
        /// <summary>
        /// The resulting name is also the dictionary key for the port's context, and both serial
        /// event handlers use it to find that context again.
        /// </summary>
        private const string COM = "COM";
        /// <summary>
        /// Reply wait used by InitializeSPCI, GetFirmwareVersion, DoAction and
        /// SendDataRequestMessage.
        /// </summary>
        private const int RESPONSE_TIMEOUT = 2000; //in milliseconds
        /// <summary>
        /// Applied afresh to each packet in ReadMultiParamSendPackets, so a reply of n packets can
        /// take up to n times this long in total.
        /// </summary>
        private const int RESPONSE_TIMEOUT_EX = 3000; //in milliseconds
        /// <summary>
        /// Used only by SendParamBufferMessage, which waits for the scanner's echo of the written
        /// settings.
        /// </summary>
        private const int RESPONSE_TIMEOUT_PARAMSEND = 10000; //in milliseconds
        
        /// <summary>
        /// Serves two waits: the reader thread's wait for a data-received signal before it parses
        /// what it already holds, and SendBytes' wait for CTS after raising RTS.
        /// </summary>
        private const int INTER_CHARACTER_TIMEOUT = 250; //in milliseconds
        /// <summary>
        /// SendBytes sleeps for this long before every write, including ACK and NAK packets.
        /// </summary>
        private const int MIN_DELAY_BETWEEN_CONSECUTIVE_PACKETS = 25; //in milliseconds. Any number lower than this will fail with some scanners - QS6416HC.
        private const int MAX_CTS_WAIT = 250; //in milliseconds
        /// <summary>
        /// ReadMultiParamSendPackets cancels with a NAK once a received packet number exceeds this
        /// while no packet has yet carried data.
        /// </summary>
        private const int MAX_EMPTY_MULTI_PACKETS = 5; //Maximum number of empty multi-packets allowed
        /// <summary>
        /// SetParameter sends this id through the list-based SetParameters path instead of a single
        /// ParamBuffer message.
        /// </summary>
        private const int ADF_BUFFER_PARAM_ID = 392; //ADF buffer hex-params are not sent back to host by scanner. 
                                                    //Therefore they are to be considered write-only params at the DLL level

        internal static readonly int MAX_DATAFIELD_SIZE         = 65535 - 8;
        /// <summary>
        /// 65537: a full 16-bit length-counted part plus the two CRC bytes that follow it.
        /// </summary>
        internal static readonly int MAX_PACKET_SIZE            = 65535 + 2;

//Since we dont need to retain more than one packet at any given point in time, we can live with just about 2 x the max packet size
        internal static readonly int READ_BUFFER_SIZE           = MAX_PACKET_SIZE*2;
        /// <summary>
        /// 131073 for a 131074-byte buffer; the reader thread treats a tail at this index as the
        /// signal to parse and move the remainder to the front.
        /// </summary>
        internal static readonly int MAX_RB_INDEX               = READ_BUFFER_SIZE-1;
        internal static readonly int ZERO_INDEX                 = 0;

        private const int MAXIMUM_SEND_ATTEMPTS = 3; //A maximum of 3 consecutive attempts are made by the dll before declaring 
                                                     //communication failure.
        private const int MIN_PACKET_SIZE = 10; //The minimum size of a packet - would definitely contain a packet type byte,
                                                //5 byte-header and 2 bytes packet size bytes plus a 2 byte CRC checksum.
                                                //Could contain additional data following this. 
                                                
        private const int MIN_PACKET_LENGTH = 8; //The minimum size of the packet assuming it has no data fields

        //Keeps track of the contexts for all active devices (by port name)
        private static Dictionary<string, SerialCommContext> commContexts;
        /// <summary>
        /// Set once by SetLogingParams; true only when the registry level parses to an integer
        /// above zero.
        /// </summary>
        private readonly bool logging;
        /// <summary>
        /// Highest level that Log(level, obj) writes; calls in this class use 1 for errors and
        /// warnings and 3 for packet traffic.
        /// </summary>
        private readonly int loglevel;
        /// <summary>
        /// Null when logging is off or the file could not be created; in that case Log(obj) writes
        /// nothing.
        /// </summary>
        private readonly StreamWriter logfileWriter;
        /// <summary>
        /// Read through Registry.GetValue, so a missing key or value leaves logging disabled.
        /// </summary>
        private const string LOGING_REGISTRY_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\Zebra\Zebra Scanners\123Scan2\SPCITrans.dll";
        /// <summary>
        /// Registry value names: the integer log level and an optional log file path.
        /// </summary>
        private const string LOGING_REGISTRY_VALUE = "level";
        private const string LOGING_REGISTRY_FILEPATH = "filepath";

        #region Private Constructor 

        /// <summary>
        /// Runs once, from Instance(). It reads the logging settings and then creates the shared
        /// context dictionary. The dictionary is static but assigned only here, so no device method
        /// works before the instance exists.
        /// </summary>
        private SpciTrans()
        {
            //set loging variables
            SetLogingParams(out this.loglevel, out this.logfileWriter, out this.logging);
            // Initialize member variables.
            commContexts = new Dictionary<string, SerialCommContext>();
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Finalizer that closes and disposes every registered port, then empties the dictionary.
        /// It swallows exceptions per port, so one failing port does not stop the others from being
        /// closed.
        /// </summary>
        ~SpciTrans()
        {
            foreach (var kv in commContexts)
            {
                SerialPort port = kv.Value.SerialPort;
                try
                {
                    port.Close();
                    port.Dispose();
                }
                catch
                {
                }
            }
            commContexts.Clear();
        }

        #endregion

        /// <summary>
        /// Guards singleton creation and every lookup in the context dictionary; each per-port
        /// exchange separately locks its context's SyncObject.
        /// </summary>
        private static object syncObj = new object();
        /// <summary>
        /// Set by Instance(). SendAck, SendNak, ReadMultiParamSendPackets and the event handlers
        /// log through this field directly, while the reader thread and SendBytes call Instance().
        /// </summary>
        private static SpciTrans instance = null;
        /// <summary>
        /// The method used to create an instance of the class.
        /// </summary>
        /// <remarks>
        /// Since there is only one implementation, it serves as a "singleton" instance.
        /// </remarks>
        /// <returns>The singleton instance.</returns>
        public static SpciTrans Instance()
        {
            // Holding the lock makes creation happen once, even when several threads make the
            // first call at the same time.
            lock (syncObj)
            {
                if (instance == null)
                {
                    instance = new SpciTrans();
                }
            }
            return instance;
        }


        /// <summary>
        /// Returns the context for COM plus portNumber, creating it on first use and opening the
        /// port if it is closed; for example, 3 gives "COM3". A second call for an already open
        /// port returns the same context with Success and starts no second reader thread. Settings
        /// are fixed at 9600 baud, 8 data bits, no parity, one stop bit and no built-in handshake,
        /// because SendBytes drives RTS and reads CTS itself.
        /// </summary>
        public DeviceOpenStatus OpenDevice(int portNumber, out SerialCommContext context)
        {
            context = null;
            // Zero and negative numbers are refused before any port name is built.
            if (portNumber <= 0) return DeviceOpenStatus.InvalidParameter;

            string portname = COM + portNumber.ToString();
            SerialPort port = null;
            // Lookup and insertion share one lock, so two callers for the same port cannot both
            // add a context.
            lock (syncObj)
            {
                if (commContexts.TryGetValue(portname, out context))
                {
                    port = context.SerialPort;
                }
                else
                {
                    try
                    {
                        // Constructing a SerialPort does not open it; opening happens below, under
                        // the context's own lock.
                        port = new SerialPort(portname,9600, Parity.None, 8, StopBits.One);
                        port.Handshake = Handshake.None;
                        context = new SerialCommContext(port);
                        commContexts.Add(portname, context);
                    }
                    catch (Exception e)
                    {
                        Log(1, e.ToString());
                        return DeviceOpenStatus.IOError;
                    }
                }
            }

            // Per-port lock, so open, close and command exchanges on the same port do not
            // interleave.
            lock (context.SyncObject)
            {
                if (!port.IsOpen)
                {
                    try
                    {
                        // Open runs before the handlers are attached, so if it throws, CloseDevice
                        // in the catch finds both handler fields still null and skips unhooking
                        // them.
                        port.Open();

                        //Register Event Handlers
                        context.PinChangedEventHandler = new SerialPinChangedEventHandler(serialPort_PinChanged);
                        port.PinChanged += context.PinChangedEventHandler;
                        context.DataReceivedEventHander = new SerialDataReceivedEventHandler(serialPort_DataReceived);
                        port.DataReceived += context.DataReceivedEventHander;

                        // The buffer indices are reset so the new reader thread starts with an
                        // empty read buffer.
                        context.BufferHead = 0;
                        context.BufferTail = 0;

                        // The reader thread copies the caller's cultures. It runs until
                        // CloseDevice sets ShutdownReaderThread or a port read throws
                        // InvalidOperationException.
                        Thread thread = new Thread(new ParameterizedThreadStart(ReadSerialPort))
                        {
                            CurrentCulture = Thread.CurrentThread.CurrentCulture,
                            CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                        };
                        thread.Start(context);
                    }
                    catch (Exception e)
                    {
                        Log(1, e.ToString());
                        // CloseDevice removes the context registered above, so a later OpenDevice
                        // builds a fresh one.
                        CloseDevice(context);
                        context = null;
                        // ArgumentOutOfRangeException is tested before ArgumentException because
                        // it derives from it; swapping the two checks would report it as
                        // InvalidParameter.
                        if (e is InvalidOperationException)
                        {
                            return DeviceOpenStatus.InvalidOperation;
                        }
                        else if (e is ArgumentOutOfRangeException)
                        {
                            return DeviceOpenStatus.ArgumentOutofRange;
                        }
                        else if (e is ArgumentException)
                        {
                            return DeviceOpenStatus.InvalidParameter;
                        }
                        else if (e is System.IO.IOException)
                        {
                            return DeviceOpenStatus.IOError;
                        }
                        else if (e is UnauthorizedAccessException)
                        {
                            return DeviceOpenStatus.AccessDenied;
                        }
                        else
                        {
                            return DeviceOpenStatus.UnknownError;
                        }
                    }
                }
            }
            return DeviceOpenStatus.Success;
        }

        /// <summary>
        /// Returns false for null or for a context that is not registered. Otherwise it stops the
        /// reader loop, unhooks both handlers, closes and disposes the port, and removes the
        /// context by port name. Any exception is logged and reported as false, and the context may
        /// then stay registered.
        /// </summary>
        public bool CloseDevice(SerialCommContext context)
        {
            if (context == null)
                return false;
            lock (syncObj)
            {
                if (!commContexts.ContainsValue(context))
                {
                    return false;
                }
            }

            lock (context.SyncObject)
            {
                try
                {
                    // The reader thread tests this flag at the top of each loop pass, so it exits
                    // after its current wait of up to 250 ms.
                    context.ShutdownReaderThread = true;

                    //UnRegister Event Handlers                    
                    if (context.PinChangedEventHandler != null)
                    {
                        context.SerialPort.PinChanged -= context.PinChangedEventHandler;
                    }
                    if (context.DataReceivedEventHander != null)
                    {
                        context.SerialPort.DataReceived -= context.DataReceivedEventHander;
                    }

                    if (context.SerialPort.IsOpen)
                    {
                        context.SerialPort.Close();
                    }
                    context.SerialPort.Dispose();
                    // Once removed by PortName, the context can no longer be found, and OpenDevice
                    // builds a new one for that port.
                    commContexts.Remove(context.PortName);
                }
                catch (Exception e)
                {
                    Log(1, e.Message);
                    Log(1, e.StackTrace);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Asks the scanner for its capabilities and stores the parsed CapabilityReply in
        /// context.Capability. It succeeds only when a capability reply arrives, parses, and its
        /// ACK is sent. A resendable NAK leads to another attempt. Any other packet draws a
        /// BadContext NAK and fails, and three timeouts in a row fail. The context is passed by ref
        /// but never replaced.
        /// </summary>
        public bool InitializeSPCI(ref SerialCommContext context)
        {
            Log(3, "-----------------InitializeSPCI---------------");
            if (context == null)
                              return false;
            try
            {
                lock (syncObj)
                {
                    if (!commContexts.ContainsValue(context))
                    {
                        return false;
                    }
                }

                lock (context.SyncObject)
                {
                    string portName = context.PortName;

                    int sendAttempts = 0;
                    byte[] dataContent = null;
                    // Up to MAXIMUM_SEND_ATTEMPTS sends; each attempt takes a fresh packet number
                    // from the context.
                    while (sendAttempts < MAXIMUM_SEND_ATTEMPTS)
                    {
                        //Obtain a packet number
                        ushort packetNumber = context.GetPacketNumber();
                        Packet requestPacket;

                        //A SPCI capability request packet is created and sent...
                        //For the first attempt, a status Default is set, for subsequent attempts, the status field is set to SubsequentTransTempChange
                        if (sendAttempts == 0)
                        {
                            // The first send carries StatusType.Default; the retries below carry
                            // SubsequentTransTempChange instead.
                            Packet.CreatePacket(HeaderTypes.Single, PacketTypes.CapabilityRequest, CapabilitiesRequestTypes.Capabilities, StatusType.Default, packetNumber, dataContent, out requestPacket);

                        }
                        else
                        {
                            Packet.CreatePacket(HeaderTypes.Single, PacketTypes.CapabilityRequest, CapabilitiesRequestTypes.Capabilities, StatusType.SubsequentTransTempChange, packetNumber, dataContent, out requestPacket);
                        }

                        //Clear the Resonse queue before we send a packet...especially important for the Sub-sequent sent packets.
                        //Any spurious responses would corrupt the rest of the command execution
                        context.ClearResponseQueue();

                        byte[] packetBytes = requestPacket.PacketBytes;
                        // A failed send (CTS not given, port closed or write exception) ends the
                        // call at once, without using the remaining attempts.
                        if (SendBytes(context, packetBytes))
                        {
                            Log(3, String.Format("___________ Command Packet Sent _________  \r\n{0}", requestPacket));
                        }
                        else
                        {
                            return false;
                        }

                        //Record the number of attempts...
                        sendAttempts++;

                        //Wait for response packet. The timeout is 2 seconds...
                        if (context.ResponseQueueEvent.WaitOne(RESPONSE_TIMEOUT, false))
                        {
                            Packet responsePacket = null;
                            // If the signalled queue turns out to be empty, nothing is done and
                            // the loop goes on to the next send attempt.
                            if (context.RemoveResponsePacket(out responsePacket))
                            {
                                Log(3, String.Format("___________ Response Packet _________  \r\n{0} ", responsePacket));
                                if (responsePacket.IsCapabilityReply())
                                {
                                    CapabilityReply capReply = null;
                                    // The whole data field is parsed; if parsing fails, the
                                    // scanner gets a BadContext NAK and the call fails.
                                    if (CapabilityReply.CreateCapabilityReply(responsePacket.DataContent, 0, responsePacket.DataContent.Length, out capReply))
                                    {
                                        // The capability is stored before the ACK is sent. If the
                                        // ACK then fails, the call returns false, but the
                                        // capability stays on the context.
                                        context.Capability = capReply;

                                        //Send Ack
                                        if (!SendAck(context)) return false;

                                        Log(3, String.Format("___________ Capability Reply _________  \r\n{0} ", capReply));
                                        
                                        return true;
                                    }
                                    else
                                    {
                                        SendNak(context, NakReasonCodes.BadContext);
                                        return false;
                                    }
                                }
                                else if (responsePacket.IsNak())
                                {
                                    // The first data byte of a NAK is its reason code;
                                    // ShouldPacketBeResent decides whether to make another
                                    // attempt.
                                    if (Packet.ShouldPacketBeResent((NakReasonCodes)responsePacket.DataContent[0]))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    SendNak(context, NakReasonCodes.BadContext);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            //Timed out...Resend the packet if retries left...
                            if (sendAttempts == MAXIMUM_SEND_ATTEMPTS)
                            {
                                // sendAttempts is counted before the wait, so the third timed-out
                                // attempt returns here, while earlier timeouts fall through and
                                // resend.
                                return false;
                            }
                        }

                    } //While loop
                }
            }
            catch (Exception e)
            {
                // Exceptions from packet building or parsing are logged at level 1 and end the
                // call as false.
                Log(1, e.Message);
                Log(1, e.StackTrace);
                return false;
            }
            return false;
        }

        /// <param name="firmwareRevision"> The firmware revision reported by the scanner.</param>
        public bool GetFirmwareVersion(SerialCommContext context, out string firmwareRevision)
        {
            // Requests the firmware revision with a StoragePlane Revision packet and turns the
            // reply data into a string, one character per byte. Unlike the other exchanges, it
            // handles a reply already waiting in the queue even if the wait timed out. A
            // capability reply that arrives here is ACKed, and the loop sends the request again.
            Log(3, "----------GetFirmwareVersion---------");
            firmwareRevision = null;
            if (context == null) return false;

            lock (syncObj)
            {
                if (!commContexts.ContainsValue(context))
                {
                    return false;
                }
            }

            lock (context.SyncObject)
            {
                string portName = context.PortName;

                int sendAttempts = 0;
                while (sendAttempts < MAXIMUM_SEND_ATTEMPTS)
                {
                    Packet requestPacket;
                    if (sendAttempts == 0)
                    {
                        Packet.CreatePacket(HeaderTypes.Single, PacketTypes.StoragePlane, (byte)StoragePlaneSubCmdType.Revision, StatusType.Default, context.GetPacketNumber(), null, out requestPacket);
                    }
                    else
                    {
                        Packet.CreatePacket(HeaderTypes.Single, PacketTypes.StoragePlane, (byte)StoragePlaneSubCmdType.Revision, StatusType.SubsequentTransTempChange, context.GetPacketNumber(), null, out requestPacket);
                    }

                    //Clear the Resonse queue before we send a packet...especially important for the Sub-sequent sent packets.
                    //Any spurious responses would corrupt the rest of the command execution
                    context.ClearResponseQueue();

                    byte[] packetBytes = requestPacket.PacketBytes;
                    if (SendBytes(context, packetBytes))
                    {
                        Log(3, String.Format("___________ Command Packet Sent _________  \r\n{0}", requestPacket));
                    }
                    else
                    {
                        return false;
                    }

                    sendAttempts++;
                    
                    // The OR lets a packet that is already queued be handled even when WaitOne
                    // returns false.
                    if (context.ResponseQueueEvent.WaitOne(RESPONSE_TIMEOUT, false) || !context.IsResponseQueueEmpty())
                    {
                        Packet responsePacket = null;
                        if (context.RemoveResponsePacket(out responsePacket))
                        {
                            Log(3, String.Format("___________ Response Packet _________  \r\n{0} ", responsePacket));
                            if (responsePacket.IsReplyRevision())
                            {
                                //Send Ack
                                if (!SendAck(context)) return false;

                                // Each byte becomes the char with the same code (0 to 255), so
                                // bytes above 127 are not decoded as multi-byte text.
                                firmwareRevision = ReadString(responsePacket.DataContent, 0, responsePacket.DataContent.Length);
                                Log(3, String.Format("___________ Firmware Revision _________  \r\n{0} ", firmwareRevision));
                                return true;
                            }
                            else if (responsePacket.IsNak())
                            {
                                if (Packet.ShouldPacketBeResent((NakReasonCodes)responsePacket.DataContent[0]))
                                {
                                    break;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else if (responsePacket.IsCapabilityReply())
                            {
                                //Send Ack
                                if (!SendAck(context)) return false;
                            }
                            else
                            {
                                SendNak(context, NakReasonCodes.BadContext);
                                return false;
                            }
                        }
                    }

                } //While loop
            }
            // Reached after three attempts without a revision reply, or when the loop is left
            // early.
            return false;
        }

        /// <param name="parameterNumber"> The parameter to read.</param>
        /// <param name="paramValue"> The raw parameter buffer returned by the scanner.</param>
        public bool GetParameter(SerialCommContext context, int parameterNumber, out byte[] paramValue)
        {
            // Reads one parameter and returns the raw data field of the scanner's reply.
            // ParamRequest maps the number to a two-byte page/setting request; a number it cannot
            // map fails before anything is sent. A successful exchange can still leave paramValue
            // null when the reply carried no data.
            Log(3, "-----------------GetParameter---------------");
            paramValue = null;
            if (context == null) return false;

            lock (syncObj)
            {
                if (!commContexts.ContainsValue(context))
                {
                    return false;
                }
            }
            lock (context.SyncObject)
            {

                byte[] paramRequest;
                // The cast keeps only the low 16 bits, so 65537 would be requested as parameter 1.
                if (GetParamRequestDataContent((ushort)parameterNumber, out paramRequest))
                {
                    //Is the response required to be saved?
                    if (SendDataRequestMessage(context, paramRequest, out paramValue))
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Wraps the raw overload and parses its buffer into a ParamSendValue. A null buffer counts
        /// as success and yields a SettingType.Invalid value that carries only the id. The nested
        /// call takes the same context lock again, which works because Monitor locks are re-entrant
        /// for the thread that owns them.
        /// </summary>
        public bool GetParameter(SerialCommContext context, int parameterNumber, out ParamSendValue paramSendValue)
        {
            paramSendValue = null;
            if (context == null) return false;

            lock (syncObj)
            {
                if (!commContexts.ContainsValue(context))
                {
                    return false;
                }
            }

            lock (context.SyncObject)
            {
                byte[] paramValue = null;
                if (GetParameter(context, parameterNumber, out paramValue))
                {
                    if (paramValue == null)
                    {
                        //A valid parameter with no data. This is not an error condition
                        paramSendValue = new ParamSendValue((UInt16)parameterNumber, SettingType.Invalid);
                    }
                    else
                    {
                        // The whole buffer is parsed as one parameter; a parse failure fails the
                        // call even though the exchange itself succeeded.
                        if (!ParamSendValue.CreateParamSendValue(paramValue, 0, paramValue.Length, out paramSendValue))
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        
        /// <param name="paramNumberList"> The parameters to read.</param>
        /// <param name="paramBuffer"> The raw parameter buffer returned by the scanner.</param>
        public bool GetParameters(SerialCommContext context, List<ushort> paramNumberList, out byte[] paramBuffer)
        {
            // Builds one request holding two bytes per parameter, in list order, and returns the
            // raw reply. The reply may have been combined from several multi-packets.
            paramBuffer = null;
            Log(3, "-----------------GetParameters---------------");
            if (context == null) return false;

            lock (syncObj)
            {
                if (!commContexts.ContainsValue(context))
                {
                    return false;
                }
            }
            lock (context.SyncObject)
            {
                string portName = context.PortName;

                byte[] paramRequest;
                //Get the parameter request content
                if (GetParamRequestDataContent(paramNumberList, out paramRequest))
                {
                    //Is the response required to be saved?
                    if (SendDataRequestMessage(context, paramRequest, out paramBuffer))
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Parses the raw reply into a dictionary keyed by parameter number. A null reply gives an
        /// empty dictionary and true. On a parse failure the method returns false, with paramValues
        /// still referring to the dictionary created here.
        /// </summary>
        public bool GetParameters(SerialCommContext context, List<ushort> paramNumberList, out Dictionary<ushort, ParamSendValue> paramValues)
        {
            paramValues = null;
            if (context == null) return false;

            lock (syncObj)
            {
                if (!commContexts.ContainsValue(context))
                {
                    return false;
                }
            }
            lock (context.SyncObject)
            {
                byte[] paramBuffer = null;
                if (GetParameters(context, paramNumberList, out paramBuffer))
                {
                    paramValues = new Dictionary<ushort, ParamSendValue>();
                    if (paramBuffer != null)
                    {
                        if (!ParamSendValue.CreateParamSendValues(paramBuffer, 0, paramBuffer.Length, ref paramValues))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <param name="paramBuffer"> The raw parameter buffer returned by the scanner.</param>
        public bool GetAllParameters(SerialCommContext context, bool isDefault, out byte[] paramBuffer)
        {
            // Starts as a one-byte array; the call below overwrites it, so on failure the caller
            // can receive null.
            paramBuffer = new byte[1];

            Log(3, "-----------------GetAllParameters---------------");
            if (context == null) return false;

            lock (syncObj)
            {
                if (!commContexts.ContainsValue(context))
                {
                    return false;
                }
            }
            lock (context.SyncObject)
            {
                string portName = context.PortName;
                byte[] paramRequest;
                // The request is a zero byte followed by this selector, which chooses either the
                // default set or the custom set of all parameters.
                byte selector = isDefault ? (byte)ParameterSelector.AllDefaults : (byte)ParameterSelector.AllCustom;
                paramRequest = new byte[2] { (byte)0, selector};
                //Is the response required to be saved?
                if (SendDataRequestMessage(context, paramRequest, out paramBuffer))
                {
                    // A successful exchange with no data still returns false here, unlike
                    // GetParameter.
                    if (paramBuffer != null)
                    {
                        //Obtained a stream of Param+values for all the parameters requested
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same shape as the dictionary overload of GetParameters, but the request asks for every
        /// parameter instead of a list.
        /// </summary>
        public bool GetAllParameters(SerialCommContext context, bool isDefault, out Dictionary<ushort, ParamSendValue> paramValues)
        {
            paramValues = null;
            if (context == null) return false;

            lock (syncObj)
            {
                if (!commContexts.ContainsValue(context))
                {
                    return false;
                }
            }
            lock (context.SyncObject)
            {
                byte[] paramBuffer = null;
                if(GetAllParameters(context, isDefault, out paramBuffer))
                {
                    paramValues = new Dictionary<ushort, ParamSendValue>();
                    if(paramBuffer != null)
                    {
                        if (!ParamSendValue.CreateParamSendValues(paramBuffer, 0, paramBuffer.Length, ref paramValues))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <param name="paramSendValue"> The parameter and value to set; replaced by the value reported back.</param>
        /// <param name="isPermanent"> </param>
        public bool SetParameter(SerialCommContext context, ref ParamSendValue paramSendValue, bool isPermanent)
        {
            // Writes one parameter and replaces paramSendValue with what the scanner reports back.
            // An ordinary parameter goes out as a single ParamBuffer message. The ADF buffer id
            // goes through the list-based SetParameters instead. When no usable value comes back,
            // the caller gets a ParamSendValue with the same id and type but no value.
            Log(3, "-----------------SetParameter---------------");
            if (context == null) return false;

            lock (syncObj)
            {
                if (!commContexts.ContainsValue(context))
                {
                    return false;
                }
            }
            lock (context.SyncObject)
            {

                //If this is not the ADF buffer, follow the standard SPCI protocol
                if (paramSendValue.ParameterId != ADF_BUFFER_PARAM_ID)
                {
                    //Generate the SPCI param buffer content field compatible with a SPCI Param Buffer message type.
                    byte[] paramSendValueContent;
                    // GenerateContentField encodes the id and value; an encoding failure fails the
                    // call before anything is sent.
                    if (paramSendValue.GenerateContentField(out paramSendValueContent))
                    {
                        byte[] paramResponse;
                        // isPermanent selects the permanent or temporary status codes inside
                        // SendParamBufferMessage.
                        if (SendParamBufferMessage(context, paramSendValueContent, isPermanent, out paramResponse))
                        {
                            if (paramResponse != null)
                            {
                                if (ParamSendValue.CreateParamSendValue(paramResponse, 0, paramResponse.Length, out paramSendValue))
                                {
                                    return true;
                                }
                                else
                                {
                                    paramSendValue = new ParamSendValue(paramSendValue.ParameterId, paramSendValue.Type);
                                    return true;
                                }

                            }
                            else
                            {
                                //The paramter doesn't have a setting. Just return the passed in buffer itself...
                                paramSendValue = new ParamSendValue(paramSendValue.ParameterId, paramSendValue.Type);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    //Otherwise, try to send using hex-parameters protocol.
                    List<ParamSendValue> paramSendValueList = new List<ParamSendValue>(new ParamSendValue[] { paramSendValue });
                    Dictionary<ushort, ParamSendValue> paramResponses;

                    // A one-element list is passed to the public SetParameters; any replies are
                    // collected in a dictionary keyed by id.
                    if (SetParameters(context, paramSendValueList, isPermanent, out paramResponses))
                    {
                        // When the replies hold no ADF entry, an ArrayType placeholder with id 392
                        // is returned, and the call still succeeds.
                        if (!paramResponses.TryGetValue(ADF_BUFFER_PARAM_ID, out paramSendValue))
                        {
                            paramSendValue = new ParamSendValue(ADF_BUFFER_PARAM_ID, SettingType.ArrayType);
                        }
                        return true;
                    }
                }
            }
            // Reached when the ParamBuffer exchange fails or the list-based path fails.
            return false;
        }

        /// <param name="paramSendValueList"> </param>
        /// <param name="isPermanent"> </param>
        /// <param name="paramSendValues"> </param>
        public bool SetParameters(SerialCommContext context, List<ParamSendValue> paramSendValueList, bool isPermanent, out Dictionary<ushort, ParamSendValue> paramSendValues)
        {
            // Sends a list of settings that ParamSendValue.GenerateMultiPacketContentFields has
            // split into content fields, each sent as one ParamBuffer message. Every reply is
            // merged into paramSendValues. The flat list goes first, then each nested list in
            // order. Any send or reply-parse failure stops the loop and returns false. Fields sent
            // before that point are not undone, and their replies stay in the dictionary.
            paramSendValues = new Dictionary<ushort, ParamSendValue>();
            if (context == null) return false;

            lock (syncObj)
            {
                if (!commContexts.ContainsValue(context))
                {
                    return false;
                }
            }

            lock (context.SyncObject)
            {
                string portName = context.PortName;

                List<byte[]> multiPacketContentFields;
                List<List<byte[]>> lstOfMultiPacketListOfContentFields;

                // If the split fails, nothing is sent and the call returns false.
                if (ParamSendValue.GenerateMultiPacketContentFields(context, paramSendValueList, out multiPacketContentFields, out lstOfMultiPacketListOfContentFields))
                {
                    byte[] paramSendValueContent;
                    //We have some multi-packets now - That means there are ADF objects that are to be sent - Go ahead and send them....
                    if (multiPacketContentFields != null && multiPacketContentFields.Count > 0)
                    {
                        for (int i = 0; i < multiPacketContentFields.Count; i++)
                        {
                            // Resolves to the byte[] overload, which sends the field through
                            // SendParamBufferMessage and returns the raw reply.
                            if (SetParameters(context, multiPacketContentFields[i], isPermanent, out paramSendValueContent))
                            {
                                // A null reply counts as success; otherwise its values are parsed
                                // into the same dictionary, which collects results across all
                                // fields.
                                if (paramSendValueContent == null||ParamSendValue.CreateParamSendValues(paramSendValueContent, 0, paramSendValueContent.Length, ref paramSendValues))
                                {
                                    //Nothing to do here - the info already in the parameters dictionary is what is used. 
                                    //Just move on to the next set buffer if any exist
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    if (lstOfMultiPacketListOfContentFields != null && lstOfMultiPacketListOfContentFields.Count > 0)
                    {
                        for (int i = 0; i < lstOfMultiPacketListOfContentFields.Count; i++)
                        {
                            List<byte[]> multiPacketListOfContentFields = lstOfMultiPacketListOfContentFields[i];
                            if (multiPacketListOfContentFields != null && multiPacketListOfContentFields.Count > 0)
                            {
                                for (int j = 0; j < multiPacketListOfContentFields.Count; j++)
                                {
                                    if (SetParameters(context, multiPacketListOfContentFields[j], isPermanent, out paramSendValueContent))
                                    {
                                        if (paramSendValueContent == null ||ParamSendValue.CreateParamSendValues(paramSendValueContent, 0, paramSendValueContent.Length, ref paramSendValues))
                                        {
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    // Also true when both lists are null or empty, in which case nothing was sent.
                    return true;
                }
            }
            return false;
        }

        /// <param name="opcode"> The action to perform.</param>
        /// <param name="dataContent"> The data sent with the action.</param>
        public bool DoAction(SerialCommContext context, ActionOpcodes opcode, byte[] dataContent)
        {
            // Sends an ActionCode packet whose subtype byte is the opcode, with dataContent as its
            // data, and waits for a plain ACK; no reply data is returned.
            Log(3, String.Format("-----------------DoAction({0})---------------", opcode));
            if (context == null) return false;

            lock (syncObj)
            {
                if (!commContexts.ContainsValue(context))
                {
                    return false;
                }
            }
            lock (context.SyncObject)
            {
                string portName = context.PortName;

                int sendAttempts = 0;

                while (sendAttempts < MAXIMUM_SEND_ATTEMPTS)
                {
                    Packet requestPacket;
                    if (sendAttempts == 0)
                    {
                        Packet.CreatePacket(HeaderTypes.Single, PacketTypes.ActionCode, (byte)opcode, StatusType.Default, context.GetPacketNumber(), dataContent, out requestPacket);
                    }
                    else
                    {
                        Packet.CreatePacket(HeaderTypes.Single, PacketTypes.ActionCode, (byte)opcode, StatusType.SubsequentTransTempChange, context.GetPacketNumber(), dataContent, out requestPacket);
                    }

                    byte[] packetBytes = requestPacket.PacketBytes;
                    
                    if (SendBytes(context, packetBytes))
                    {
                        Log(3, String.Format("___________ Command Packet Sent _________  \r\n{0}", requestPacket));
                    }
                    else
                    {
                        return false;
                    }

                    sendAttempts++;
                    
                    // Only an ACK completes the action. A resendable NAK leads to another attempt,
                    // and any other packet draws a BadContext NAK and fails.
                    if (context.ResponseQueueEvent.WaitOne(RESPONSE_TIMEOUT, false))
                    {
                        Packet responsePacket;
                        if (context.RemoveResponsePacket(out responsePacket))
                        {
                            Log(3, String.Format("___________ Response Packet _________  \r\n{0}", responsePacket));
                            if (responsePacket.IsAck())
                            {
                                return true;
                            }
                            else if (responsePacket.IsNak())
                            {
                                if (Packet.ShouldPacketBeResent((NakReasonCodes)responsePacket.DataContent[0]))
                                {
                                    continue;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                SendNak(context, NakReasonCodes.BadContext);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        //Timed out...Resend the packet if retries left...
                        if (sendAttempts == MAXIMUM_SEND_ATTEMPTS)
                        {
                            return false;
                        }
                    }
                } //While loop
            }
            
            return false;
        }

        /// <param name="dataContent"> </param>
        /// <param name="isPermanent"> </param>
        /// <param name="paramSendValues"> </param>
        private bool SetParameters(SerialCommContext context, byte[] dataContent, bool isPermanent, out Dictionary<ushort, ParamSendValue> paramSendValues)
        {
            // Parses dataContent into parameter values and passes them to the public list
            // overload; it returns false when the bytes do not parse.
            Log(3, "-----------------SetParameters---------------");
            paramSendValues = null;
            if (context == null) return false;

            lock (context.SyncObject)
            {
                Dictionary<ushort, ParamSendValue> paramValues = new Dictionary<ushort, ParamSendValue>();
                if(ParamSendValue.CreateParamSendValues(dataContent, 0, dataContent.Length, ref paramValues))
                {
                    List<ParamSendValue> paramSendValueList = paramValues.Values.ToList<ParamSendValue>();
                    return SetParameters(context, paramSendValueList, isPermanent, out paramSendValues);
                }
                return false;
            }
        }

        /// <param name="dataContent"> </param>
        /// <param name="isPermanent"> </param>
        /// <param name="paramBuffer"> </param>
        private bool SetParameters(SerialCommContext context, byte[] dataContent, bool isPermanent, out byte[] paramBuffer)
        {
            // Sends one already encoded content field as a ParamBuffer message after checking that
            // the context is registered. paramBuffer receives the raw reply, or null when the
            // reply had no data.
            Log(3, "-----------------SetParameters---------------");
            paramBuffer = new byte[1];
            if (context == null) return false;

            lock (syncObj)
            {
                if (!commContexts.ContainsValue(context))
                {
                    return false;
                }
            }

            lock (context.SyncObject)
            {
                string portName = context.PortName;

                if (SendParamBufferMessage(context, dataContent, isPermanent, out paramBuffer))
                {
                    return true;
                }
            }

            return false;
        }

        /// <param name="paramObject"> The communication context of the port to read.</param>
        private static void ReadSerialPort(object paramObject)
        {
            // Reader thread body for one port. It waits for data-received signals, copies whatever
            // the port holds into ReadBuffer after BufferTail, and parses complete packets
            // whenever a wait ends without a signal. bytesAvailable carries over the bytes that
            // did not fit last pass, so the loop runs again without waiting while data is known to
            // be left.
            if (!(paramObject is SerialCommContext))
            {
                return;
            }

            SerialCommContext context = (SerialCommContext)paramObject;
            SerialPort port = context.SerialPort;
            int bytesAvailable = 0;

            while (!context.ShutdownReaderThread)
            {
                // When no data signal arrives for INTER_CHARACTER_TIMEOUT, the else branch parses.
                // Packets are therefore queued after a 250 ms pause in signals, or when the buffer
                // nears its end.
                if (bytesAvailable > 0 || context.DataReceivedEventNotifier.WaitOne(INTER_CHARACTER_TIMEOUT, false))
                {
                    try
                    {
                        if (port.IsOpen)
                        {
                            //find out how much room we have in our rbuffer for data
                            int available;
                            // Example: with the tail at 131000, there is room for 73 bytes before
                            // the tail reaches MAX_RB_INDEX.
                            if (context.BufferTail < MAX_RB_INDEX)  //not full
                            {
                                available = MAX_RB_INDEX - context.BufferTail;
                            }
                            else if (context.BufferTail == MAX_RB_INDEX)    //one off from full
                            {
                                // Parses first, so only the unparsed remainder is kept, then moves
                                // that remainder to index 0. For example, if 73 bytes are still
                                // pending after the parse, they move to 0..72, leaving room for
                                // 131000 more.
                                TryComposeResponsePacket(context);
                                int pending = context.BufferTail - context.BufferHead;
                                Array.Copy(context.ReadBuffer, context.BufferHead, context.ReadBuffer, 0, pending);
                                context.BufferHead = 0;
                                context.BufferTail = pending;
                                available = MAX_RB_INDEX - context.BufferTail;
                            }
                            else //full
                            {
                                available = context.BufferHead - context.BufferTail - 1;
                            }

                            // The port is asked again each pass, which replaces the leftover count
                            // from the last pass.
                            bytesAvailable = port.BytesToRead;
                            int wanted;
                            if (bytesAvailable <= available)
                                wanted = bytesAvailable;
                            else
                                wanted = available;

                            int bytesRead = 0;
                            // Read may return fewer bytes than requested; the shortfall stays in
                            // bytesAvailable and keeps the loop from waiting.
                            bytesRead = port.Read(context.ReadBuffer, context.BufferTail, wanted);
                            context.BufferTail += bytesRead;

                            bytesAvailable = bytesAvailable - bytesRead;
                        }
                    }
                    catch (Exception e)
                    {
                        Instance().Log(1, String.Format("Exception occurred in ReadSerialPort: {0}", e.ToString()));
                        Instance().Log(1, e.StackTrace.ToString());
                        // InvalidOperationException, which SerialPort raises when the port is
                        // closed, ends the thread; other exceptions are logged and the loop
                        // continues.
                        if (e is InvalidOperationException)
                        {
                            break;
                        }
                    }                     
                }
                else
                {
                    /* No serial port data events received and no bytes to read. */

                    /*
                     * Drain the complete receive buffer and parse out packets if any.
                     */
                    TryComposeResponsePacket(context);
                }
            }
        }

        /// <param name="context"> The communication context whose read buffer is parsed.</param>
        private static void TryComposeResponsePacket(SerialCommContext context)
        {
            // Parses as many packets as the buffer holds, starting at BufferHead. Each packet
            // starts with a 16-bit length covering header and data, then a header-type byte and a
            // packet-type byte, and CRC_SIZE bytes of CRC follow the counted part. Bytes that
            // cannot start a packet are skipped one at a time until a valid start is found. The
            // loop stops when fewer than MIN_PACKET_SIZE bytes remain or a packet is still
            // incomplete.
            while (context.GetReadBufferContentLength() >= MIN_PACKET_SIZE)
            {
                byte[] buffer = context.ReadBuffer;
                int startIndex = context.BufferHead;
                
                // BitConverter uses the machine's byte order, so on a little-endian host the bytes
                // 0x0A 0x00 read as a length of 10.
                ushort msb = BitConverter.ToUInt16(buffer, startIndex);
                HeaderTypes headerType;
                // A length below eight cannot hold the framing, so such a start is skipped like
                // any other non-packet byte.
                if (msb >= MIN_PACKET_LENGTH && Packet.IsValidPacketHeader(buffer[startIndex + 2], out headerType))
                {
                    // A single-type packet whose type byte IsValidScannerResponsePacketType
                    // rejects is skipped one byte at a time, like any other non-packet byte.
                    if (headerType == HeaderTypes.Single && !Packet.IsValidScannerResponsePacketType(buffer[startIndex + 3]))
                    {
                        context.AdvanceBufferHeader(1);
                        if (context.BufferHead == context.BufferTail)
                        {
                            // Once the buffer is empty, both indices are reset to 0, so later
                            // reads start again at the front of the array.
                            context.BufferHead = context.BufferTail = 0;
                        }
                    }
                    else
                    {
                        // Example: a length of 12 needs 14 bytes in the buffer; with only 13, the
                        // loop stops and waits for more data.
                        if (context.GetReadBufferContentLength() < (msb + Packet.CRC_SIZE))
                        {
                            /*
                             * Enough data is not present in the buffer.
                             * Lets break, frame more data and hope to complete the packet.
                             */
                            break;
                        }
                        
                        /*
                         * Enough data is present in the buffer to compose packet.
                         * First lets check the CRC correctness of the candidate packet.
                         */
                        ushort memoryCrc = BitConverter.ToUInt16(buffer, startIndex + msb); // 2 bytes at the end of the packet contain the CRC field
                        // Calculate CRC on the contents of the packet...
                        ushort packetCrc = Crc16Ccitt.ComputeCrc(buffer, startIndex, msb); // the MSB field is the size of the packet header plus data content.

                        // For a length of 8, the CRC sits in bytes 8 and 9 and is computed over
                        // bytes 0 to 7, length field included.
                        if (memoryCrc == packetCrc)
                        {
                            /* 
                             * Good Packet - CRC-16 checks are valid.
                             * Now try to create the packet data structure from the buffer content.
                             */
                            Packet packet;
                            // The packet is built from the length plus CRC bytes, and then the
                            // head moves past exactly those bytes to the next packet.
                            if (Packet.CreatePacket(buffer, startIndex, msb + Packet.CRC_SIZE, out packet))
                            {
                                /*
                                 * Save the response packet in the packet queue.
                                 */
                                context.AddResponsePacket(packet);
                                /*
                                 * Shift the read buffer head to account for the bytes removed for processing the packet.
                                 */
                                context.AdvanceBufferHeader(msb + Packet.CRC_SIZE);
                            }
                            else
                            {
                                /* Since CRC check has passed, the possibility of a malformed buffer packet is next to nil. 
                                 * If packets are found to return null here, better to discard the packet, clean up the context
                                 * and wait for the packet to be resent.
                                 */
                                context.DiscardBufferContents();
                                SendNak(context, NakReasonCodes.BadContext);
                            }
                        }
                        else
                        {
                            // On a CRC mismatch, all pending bytes are dropped, including any
                            // later packets, and a Resend NAK asks the scanner to send again.
                            context.DiscardBufferContents();
                            SendNak(context, NakReasonCodes.Resend);
                        }
                    }
                }
                else
                {
                    context.AdvanceBufferHeader(1);
                    if (context.BufferHead == context.BufferTail)
                    {
                        context.BufferHead = context.BufferTail = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Sends an ACK reply with a fresh packet number. It logs through the static instance
        /// field, which Instance() must already have set.
        /// </summary>
        private static bool SendAck(SerialCommContext context)
        {
            Packet packet;
            Packet.CreatePacket(HeaderTypes.Single, PacketTypes.Reply, ReplyTypes.Ack, StatusType.Default, context.GetPacketNumber(), null, out packet);
            byte[] packetBytes = packet.PacketBytes;
            if (SendBytes(context, packetBytes))
            {
                instance.Log(3, String.Format("___________ ACK Packet Sent _________  \r\n{0}", packet));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <param name="reason"> The NAK reason code sent to the scanner.</param>
        private static bool SendNak(SerialCommContext context, NakReasonCodes reason)
        {
            // The NAK carries its reason code as a one-byte data field, the same place where the
            // request methods read the reason from the scanner's NAKs.
            Packet packet;
            Packet.CreatePacket(HeaderTypes.Single, PacketTypes.Reply, ReplyTypes.Nak, StatusType.Default, context.GetPacketNumber(), new byte[] { (byte)reason }, out packet);
            byte[] packetBytes = packet.PacketBytes;
            if (SendBytes(context, packetBytes))
            {
                instance.Log(3, String.Format("___________ NAK Packet Sent _________  \r\n{0}", packet));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <param name="data"> The bytes to write to the port.</param>
        private static bool SendBytes(SerialCommContext context, byte[] data)
        {
            // Locking the SerialPort object makes writes from the request methods and NAKs sent by
            // the reader thread happen one at a time.
            lock (context.SerialPort)
            {
                try
                {
                    //Sleep for a minimum duration - between packets like a SNAPI host does 
                    //Without this, QS6416 has a hard time dealing inter-packet inter-character spacing
                    Thread.Sleep(MIN_DELAY_BETWEEN_CONSECUTIVE_PACKETS);

                    SerialPort port = context.SerialPort;
                    if (port.IsOpen)
                    {
                        // Raising RTS requests clearance. The write happens only if a CTS change
                        // arrives within 250 ms and CTS is high at that point. RTS is lowered
                        // again after the write and on each refusal.
                        port.RtsEnable = true;
                        if(context.CtsChangedEventNotifier.WaitOne(INTER_CHARACTER_TIMEOUT, false))
                        {
                            if (port.CtsHolding)
                            {
                                port.Write(data, 0, data.Length);
                                port.RtsEnable = false;
                                return true;
                            }
                            else
                            {
                                port.RtsEnable = false;
                                return false;
                            }
                        }
                        else
                        {
                            //Timed out...
                            Instance().Log(1, "Warning: Wait timed out for CTS line to be set by scanner");
                            port.RtsEnable = false;
                            return false;
                        }
                    }
                    else
                    {
                        Instance().Log(1, "Warning:  Serial port is not open");
                        return false;
                    }
                }
                catch (Exception e)
                {
                    Instance().Log(1, String.Format("Exception occurred in SendBytes method. Exception: {0}", e.ToString()));
                    // Exceptions are logged and reported as a failed send, which every caller
                    // treats as an immediate failure without retrying.
                    return false;
                }
            }
        }
        /// <param name="paramBuffer"> The combined data content of all received multi-packets.</param>
        private static bool ReadMultiParamSendPackets(SerialCommContext context, Packet headerPkt, out byte[] paramBuffer)
        {
            // Collects the packets that follow a multi-packet header the caller has already ACKed;
            // headerPkt itself is not read. Each ParamSend packet is ACKed and its data kept, in
            // arrival order, until a packet is flagged as the last. The method fails on a 3000 ms
            // silence, on a failed ACK, or when packet numbers pass MAX_EMPTY_MULTI_PACKETS with
            // no data received.
            paramBuffer = null;
            bool expectPackets = true;
            List<byte[]> multiPacketsBuffers = new List<byte[]>();
            while (expectPackets)
            {
                if (context.ResponseQueueEvent.WaitOne(RESPONSE_TIMEOUT_EX, false))
                {
                    Packet responsePacket;
                    if (context.RemoveResponsePacket(out responsePacket))
                    {
                        instance.Log(3, String.Format("___________ Response Packet _________  \r\n{0}", responsePacket));
                        if (responsePacket.IsParamSend())
                        {
                            if (!SendAck(context)) return false;
                            if (responsePacket.DataContent != null)
                            {
                                multiPacketsBuffers.Add(responsePacket.DataContent);
                            }
                        }
                        // Any packet flagged as last ends the sequence, ParamSend or not; packets
                        // of other types are otherwise ignored and not ACKed.
                        expectPackets = !responsePacket.IsLastMultiPacket();
                    }

                    // Example: with the limit at 5, a packet numbered 6 arriving while no data has
                    // been kept makes the host send a Cancel NAK and give up.
                    if (responsePacket.PacketNumber > MAX_EMPTY_MULTI_PACKETS && multiPacketsBuffers.Count == 0)
                    {
                        SendNak(context, NakReasonCodes.Cancel);
                        return false;
                    }

                }
                else
                {
                    Instance().Log(1, "Wait timed out for a multi-packet response");
                    return false;
                }
            }
            //Combine into one response buffer..
            int count = multiPacketsBuffers.Count;

            int length = 0;

            for (int i = 0; i < count; i++)
            {
                length += multiPacketsBuffers[i].Length;
            }
            // A sequence that brought no data at all counts as failure, unlike a single empty
            // ParamSend reply.
            if (length > 0)
            {
                paramBuffer = new byte[length];
                int index = 0;
                for (int i = 0; i < count; i++)
                {
                    // Parts are joined in arrival order; parts of 100 and 40 bytes give a 140-byte
                    // buffer, with the second part at offset 100.
                    Array.Copy(multiPacketsBuffers[i], 0, paramBuffer, index, multiPacketsBuffers[i].Length);
                    index += multiPacketsBuffers[i].Length;
                }
            }
            else              
            {
                return false;
            }

            return true;
        }

        /// <param name="buffer"> </param>
        /// <param name="startIndex"> </param>
        /// <param name="length"> </param>
        private string ReadString(byte[] buffer, int startIndex, int length)
        {
            // Turns each byte into the char with the same code, one per byte, without using a text
            // decoder.
            StringBuilder builder = new StringBuilder();
            for (int i = startIndex; i < length; i++)
            {
                builder.Append((char)buffer[i]);
            }
            return builder.ToString();
        }

        /// <param name="dataContent"> </param>
        /// <param name="paramBuffer"> </param>
        private static bool SendDataRequestMessage(SerialCommContext context, byte[] dataContent, out byte[] paramBuffer)
        {
            // Sends a session-based CommandEntry request and returns the data of a ParamSend
            // reply, or the joined data of a multi-packet reply. It makes up to three attempts,
            // each with a fresh packet number, retrying on a resendable NAK or a timeout. Any
            // other packet draws a BadContext NAK and fails.
            paramBuffer = null;
            int sendAttempts = 0;
             
            while (sendAttempts < MAXIMUM_SEND_ATTEMPTS)
            {
                Packet requestPacket;
                if (sendAttempts == 0)
                {
                    Packet.CreatePacket(HeaderTypes.Single, PacketTypes.CommandEntry, CommandEntryType.SessionBasedCmdEntry, StatusType.Default, context.GetPacketNumber(), dataContent, out requestPacket);
                }
                else
                {
                    Packet.CreatePacket(HeaderTypes.Single, PacketTypes.CommandEntry, CommandEntryType.SessionBasedCmdEntry, StatusType.SubsequentTransTempChange, context.GetPacketNumber(), dataContent, out requestPacket);
                }

                byte[] packetBytes = requestPacket.PacketBytes;
                
                //Clear the Resonse queue before we send a packet...especially important for the Sub-sequent sent packets.
                //Any spurious responses would corrupt the rest of the command execution
                context.ClearResponseQueue();
                
                if (SendBytes(context, packetBytes))
                {
                    instance.Log(3, String.Format("___________ Command Packet Sent_________  \r\n{0}", requestPacket));
                }
                else
                {
                    return false;
                }

                sendAttempts++;

                //Wait for response packet. The timeout is 2 seconds...
                if (context.ResponseQueueEvent.WaitOne(RESPONSE_TIMEOUT, false))
                {
                    Packet responsePacket;
                    if (context.RemoveResponsePacket(out responsePacket))
                    {
                        instance.Log(3, String.Format("___________ Response Packet _________  \r\n{0}", responsePacket));
                        // The data of a single-packet reply may be null, which callers treat as a
                        // parameter without a value.
                        if (responsePacket.IsParamSend())
                        {
                            //Send Ack
                            if (!SendAck(context)) return false;

                            paramBuffer = responsePacket.DataContent;
                            return true;
                        }
                        else if (responsePacket.IsMultiPacketHeader())
                        {
                            //Send Ack
                            if (!SendAck(context)) return false;

                            // The header is ACKed first; ReadMultiParamSendPackets then waits with
                            // its own longer per-packet timeout.
                            if (ReadMultiParamSendPackets(context, responsePacket, out paramBuffer))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (responsePacket.IsNak())
                        {
                            // A resendable NAK falls through to the next attempt, which sends the
                            // same dataContent under a new packet number.
                            bool shouldResend = Packet.ShouldPacketBeResent((NakReasonCodes)responsePacket.DataContent[0]);
                            if(!shouldResend) return false;
                            //Do not break - retry..
                        }
                        else
                        {
                            SendNak(context, NakReasonCodes.BadContext);
                            return false;
                        }
                    }
                }
                else
                {
                    //Timed out...Resend the packet if retries left...
                    if (sendAttempts == MAXIMUM_SEND_ATTEMPTS)
                    {
                        return false;
                    }
                }

            } //While loop
            return false;
        }

        /// <param name="dataContent"> </param>
        /// <param name="isPermanent"> </param>
        /// <param name="paramBuffer"> </param>
        private static bool SendParamBufferMessage(SerialCommContext context, byte[] dataContent, bool isPermanent, out byte[] paramBuffer)
        {
            // Sends an encoded parameter buffer and returns the values the scanner sends back. It
            // handles single and multi-packet replies like SendDataRequestMessage, but waits up to
            // 10 seconds for the first reply.
            paramBuffer = null;
            Packet requestPacket;
            int sendAttempts = 0;

            
            StatusType firstPacketType;
            StatusType subsequentPacketType;

            // isPermanent chooses the status pair: FirstTimeTransPermChange then
            // SubsequentTransPermChange for permanent writes, Default then
            // SubsequentTransTempChange otherwise.
            if (isPermanent)
            {
                firstPacketType = StatusType.FirstTimeTransPermChange;
                subsequentPacketType = StatusType.SubsequentTransPermChange;
            }
            else
            {
                firstPacketType = StatusType.Default;
                subsequentPacketType = StatusType.SubsequentTransTempChange;
            }

            while (sendAttempts < MAXIMUM_SEND_ATTEMPTS)
            {
                if (sendAttempts == 0)
                {
                    Packet.CreatePacket(HeaderTypes.Single, PacketTypes.ParamBuffer, (byte)ParamBufferOpCode.ParamBufferCommand, firstPacketType, context.GetPacketNumber(), dataContent, out requestPacket);
                }
                else
                {
                    Packet.CreatePacket(HeaderTypes.Single, PacketTypes.ParamBuffer, (byte)ParamBufferOpCode.ParamBufferCommand, subsequentPacketType, context.GetPacketNumber(), dataContent, out requestPacket);
                }

                byte[] packetBytes = requestPacket.PacketBytes;
                if (SendBytes(context, packetBytes))
                {
                    instance.Log(3, String.Format("___________ Command Packet Sent _________  \r\n{0}", requestPacket));
                }
                else
                {
                    return false;
                }

                sendAttempts++;
                
                //Wait for response packet. The timeout is 10 seconds...
                if (context.ResponseQueueEvent.WaitOne(RESPONSE_TIMEOUT_PARAMSEND, false))
                {
                    Packet responsePacket;
                    if (context.RemoveResponsePacket(out responsePacket))
                    {
                         instance.Log(3, String.Format("___________ Response Packet _________  \r\n{0}", responsePacket));
                        if (responsePacket.IsParamSend())
                        {
                            //Send Ack
                            if (!SendAck(context)) return false;

                            paramBuffer = responsePacket.DataContent;

                            return true;
                        }
                        else if (responsePacket.IsMultiPacketHeader())
                        {
                            //Send Ack
                            if (!SendAck(context)) return false;

                            if (ReadMultiParamSendPackets(context, responsePacket, out paramBuffer))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (responsePacket.IsNak())
                        {
                            bool shouldResend = Packet.ShouldPacketBeResent((NakReasonCodes)responsePacket.DataContent[0]);
                            if (!shouldResend)
                                return false;
                        }
                        else
                        {
                            SendNak(context, NakReasonCodes.BadContext);
                            return false;
                        }
                    }
                }
                else
                {
                    //Timed out...Resend the packet if retries left...
                    if (sendAttempts >= MAXIMUM_SEND_ATTEMPTS)
                    {
                        return false;
                    }
                }
            } //While loop

            return false;
        }

        /// <param name="paramNumber"> </param>
        /// <param name="dataContent"> </param>
        private static bool GetParamRequestDataContent(ushort paramNumber, out byte[] dataContent)
        {
            // Maps one parameter number to its page and setting bytes; when the number cannot be
            // mapped, dataContent is null and the caller sends nothing.
            ParamRequest paramRequest;
            if (ParamRequest.GetParamRequest(paramNumber, out paramRequest))
            {
                // Two bytes in page-then-setting order; the list overload writes the same pair for
                // each parameter.
                dataContent = new byte[] { (byte)paramRequest.PageNumber, paramRequest.SettingNumber };
                return true;
            }
            dataContent = null;
            return false;
        }

        /// <param name="paramNumberList"> </param>
        /// <param name="dataContent"> </param>
        private static bool GetParamRequestDataContent(List<ushort> paramNumberList, out byte[] dataContent)
        {
            // Example: three numbers produce six bytes, with pairs at offsets 0, 2 and 4. An empty
            // list gives an empty array and true. The first number that cannot be mapped makes the
            // method return false, leaving the array partly filled.
            int count = paramNumberList.Count;
            dataContent = new byte[count * 2];
            ParamRequest paramRequest;
            for (int cnt = 0; cnt < count; cnt++)
            {
                if (ParamRequest.GetParamRequest(paramNumberList[cnt], out paramRequest))
                {
                    dataContent[cnt * 2] = (byte)paramRequest.PageNumber;
                    dataContent[cnt * 2 + 1] = (byte)paramRequest.SettingNumber;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the log level from the registry; a missing or non-integer value leaves logging off
        /// and returns false. With a level above zero, it takes the file path value, or falls back
        /// to SPCITrans.log under NGVendor.Paths.LogPath when the value is missing or blank,
        /// creating that directory if needed. If the writer cannot be created, logging stays
        /// enabled but writes nothing.
        /// </summary>
        private bool SetLogingParams(out int level, out StreamWriter writer, out bool enableLoging)
        {
            level = 0;
            string file_path = "";
            writer = null;
            enableLoging = false;           

            object key = Registry.GetValue(LOGING_REGISTRY_KEY, LOGING_REGISTRY_VALUE, null);
            if (key == null)
            {
                return false;
            }
            else
            {
                if (!int.TryParse(key.ToString(), out level))
                {
                    return false;
                }
            }

            // A level of zero or below still returns true, with logging left off.
            if (level > 0)
            {
                enableLoging = true;
            }
 
            if (enableLoging)
            {//if enabled, then see if a path is given to write to
                key = Registry.GetValue(LOGING_REGISTRY_KEY, LOGING_REGISTRY_FILEPATH, null);
                if (key != null)
                {
                    file_path = ((string)key).Trim();
                }

                if (file_path == String.Empty)
                {
                    file_path = NGVendor.Paths.LogPath.ToString() + @"\" + "SPCITrans.log";
                    DirectoryInfo dir = new DirectoryInfo(NGVendor.Paths.LogPath);
                    if (!dir.Exists)
                    {
                        dir.Create();
                    }
                }

                // Keeps one previous log: any old .bak is deleted and the current file is copied
                // over it before CreateText empties the file.
                if (File.Exists(file_path))
                {
                    //get rid of the old .bak
                    string bak = file_path + ".bak";
                    if (File.Exists(bak))
                    {
                        File.Delete(bak);
                    }
                    //create a new .bak
                    File.Copy(file_path, bak);
                }

                try
                {
                    writer = File.CreateText(file_path);
                }
                catch (Exception)
                {
                    writer = null;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes a date-and-time line and then the object's text, flushing each time so the file
        /// holds every entry even if the process ends abruptly.
        /// </summary>
        internal void Log(
            object obj)
        {
            if (this.logging && this.logfileWriter != null)
            {
                this.logfileWriter.Write(DateTime.Now.ToShortDateString());
                this.logfileWriter.Write(" ");
                this.logfileWriter.Write(DateTime.Now.ToLongTimeString());
                this.logfileWriter.WriteLine();
                this.logfileWriter.WriteLine(obj);
                this.logfileWriter.Flush();
            }
        }

        /// <summary>
        /// Filters by level: level 1 errors are written whenever logging is on, and level 3 traffic
        /// only when the registry level is 3 or higher.
        /// </summary>
        internal void Log(
            int level,
            object obj)
        {
            if (this.logging && level <= this.loglevel)
            {
                this.Log(obj);
            }
        }

        /// <summary>
        /// Static shortcut that writes regardless of level, as long as logging is on and a writer
        /// exists.
        /// </summary>
        internal static void Log(
            string message)
        {
            Instance().Log((object)message);
        }

        /// <summary>
        /// Wakes SendBytes when CTS rises on a registered port; CTS falling and other pin changes
        /// are ignored. The context is found by the sender's port name while holding syncObj.
        /// </summary>
        private void serialPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            if (sender is SerialPort)
            {
                try
                {
                    SerialPort port = (SerialPort)sender;
                    string portName = port.PortName;
                    SerialCommContext context;
                    bool retval = false;
                    lock (syncObj)
                    {
                        retval = commContexts.TryGetValue(portName, out context);
                    }
                    if (retval && e.EventType == SerialPinChange.CtsChanged)
                    {
                        if (port.CtsHolding)
                        {
                            context.CtsChangedEventNotifier.Set();
                        }
                    }
                }
                catch (Exception exc)
                {
                    instance.Log(1, String.Format("Exception occurred in serialPort_PinChanged. Details : {0}", exc.ToString()));
                    instance.Log(1, exc.StackTrace.ToString());
                }
            }
        }

        /// <summary>
        /// Signals the port's reader thread that bytes have arrived; the thread does the reading,
        /// so this handler does no I/O itself.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (sender is SerialPort)
            {
                try
                {
                    string portName = ((SerialPort)sender).PortName;
                    SerialCommContext context;
                    bool retval = false;
                    lock (syncObj)
                    {
                        retval = commContexts.TryGetValue(portName, out context);
                    }
                    if (retval)
                    {
                        context.DataReceivedEventNotifier.Set();
                    }
                }
                catch (Exception exc)
                {
                    instance.Log(1, exc.Message);
                    instance.Log(1, exc.StackTrace.ToString());
                }
            }
        }
    }
}
