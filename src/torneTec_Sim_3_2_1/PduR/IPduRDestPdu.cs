namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR
{
    using System.ComponentModel;
    using torneTec.CmnEcuConfigBaseServices;

    /// <summary>
    /// This container is a subcontainer of PduRRoutingPath and specifies one destination for the PDU to be routed.
    /// </summary>
    public interface IPduRDestPdu : IModuleContainer
    {
        /// <summary>
        /// Specifies how data are provided: direct (as part of the Transmit call) or via the TriggerTransmit callback function. Only required for non-TP gateway PDUs.
        /// </summary>
        [Description("Specifies how data are provided: direct (as part of the Transmit call) or via the TriggerTransmit callback function. Only required for non-TP gateway PDUs.")]
        EnumDataProvision? DataProvision { get; set; }

        /// <summary>
        /// Destination PDU reference; reference to unique PDU identifier which shall be used by the PDU Router instead of the source PDU ID when calling the related function of the destination module.
        /// </summary>
        [Description("Destination PDU reference; reference to unique PDU identifier which shall be used by the PDU Router instead of the source PDU ID when calling the related function of the destination module.")]
        string DestPduRef { get; set; }

        /// <summary>
        /// This container is a subcontainer of IPduRDestPdu and specifies the destination layer, i.e. the PDU shall be transmitted to.
        /// </summary>
        [Description("")]
        IContainers<IPduRDestPduConfig> PduRDestPduConfig { get; }
    }
}
