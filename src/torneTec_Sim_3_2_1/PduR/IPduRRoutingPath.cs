namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR
{
    using System.ComponentModel;
    using torneTec.CmnEcuConfigBaseServices;

    /// <summary>
    /// This container is a subcontainer of PduRGlobalConfig and specifies one routing path.
    /// </summary>
    public interface IPduRRoutingPath : IModuleContainer
    {
        /// <summary>
        /// This container is a subcontainer of PduRRoutingPath and specifies one destination for the PDU to be routed.
        /// </summary>
        [Description("This container is a subcontainer of PduRRoutingPath and specifies one destination for the PDU to be routed.")]
        IContainers<IPduRDestPdu> PduRDestPdu { get; }

        /// <summary>
        /// This container is a subcontainer of PduRRoutingPath and specifies the source of the PDU to be routed.
        /// </summary>
        [Description("This container is a subcontainer of PduRRoutingPath and specifies the source of the PDU to be routed.")]
        IPduRSrcPdu PduRSrcPdu { get; }
    }
}
