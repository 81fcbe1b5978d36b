namespace NGSMSView
{
    /// <summary>
    /// Steps of a device group panel, in the order of its arrows (RulePanel.PointerArrow):
    /// 0 = group title, 1 = group name, then scanner model, cable connection, parameters, firmware.
    /// </summary>
    public enum PanelTab
    {
        RULE_TAB = 0,
        DEVICE_GROUP_NAME_TAB = 1,
        SCANNER_MODEL_TAB = 2,
        CABLE_CONNECTION_TAB = 3,
        PARAMETERS_TAB = 4,
        FIRMWARE_TAB = 5
    }
}
