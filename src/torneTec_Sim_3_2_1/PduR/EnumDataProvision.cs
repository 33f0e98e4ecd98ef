namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR
{
    using System.ComponentModel;

    /// <summary>
    /// Specifies how data are provided: direct (as part of the Transmit call) or via the TriggerTransmit callback function. Only required for non-TP gateway PDUs.
    /// </summary>
    [Description("Specifies how data are provided: direct (as part of the Transmit call) or via the TriggerTransmit callback function. Only required for non-TP gateway PDUs.")]
    public enum EnumDataProvision
    {
        /// <summary>
        /// Direct
        /// </summary>
        DIRECT,

        /// <summary>
        /// Trigger transmit
        /// </summary>
        TRIGGER_TRANSMIT,
    }
}
