namespace SPCITrans
{
    /// <summary>
    /// Opcodes of a <see cref="PacketTypes.CapabilityRequest"/> packet.
    /// </summary>
    internal enum CapabilitiesRequestTypes : byte
    {
        Capabilities = DataRequestOpcodes.ParamRequest,
    }

    /// <summary>
    /// Opcodes of a <see cref="PacketTypes.StoragePlane"/> packet.
    /// </summary>
    internal enum StoragePlaneSubCmdType : byte
    {
        Revision = DataRequestOpcodes.RequestRevision,
    }

    /// <summary>
    /// Opcodes of a <see cref="PacketTypes.Reply"/> packet.
    /// </summary>
    internal enum ReplyTypes : byte
    {
        Ack = HandshakeOpcodes.CmdAck,
        Nak = HandshakeOpcodes.CmdNak,
    }

    /// <summary>
    /// Opcodes of a <see cref="PacketTypes.CommandEntry"/> packet.
    /// </summary>
    internal enum CommandEntryType : byte
    {
        /// <summary>
        /// Parameter request; the content is page/setting number pairs.
        /// </summary>
        SessionBasedCmdEntry = 0x01,
    }

    /// <summary>
    /// Opcodes of a <see cref="PacketTypes.ParamBuffer"/> packet.
    /// </summary>
    internal enum ParamBufferOpCode : byte
    {
        ParamBufferCommand = ParamBufferOpcodes.ParamSend,
    }

    /// <summary>
    /// Setting number sent with page 0 to ask for every parameter at once.
    /// </summary>
    internal enum ParameterSelector : byte
    {
        AllCustom = 0xFE,
        AllDefaults = 0xFF,
    }
}
