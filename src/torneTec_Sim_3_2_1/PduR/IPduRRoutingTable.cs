namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR
{
    using System.ComponentModel;
    using torneTec.CmnEcuConfigBaseServices;

    /// <summary>
    /// This container is a subcontainer of PduRGlobalConfig and specifies the routing table.
    /// </summary>
    public interface IPduRRoutingTable : IModuleContainer
    {
        /// <summary>
        /// This container is a subcontainer of PduRRoutingTable and specifies the routing path of a PDU.
        /// </summary>
        [Description("This container is a subcontainer of PduRRoutingTable and specifies the routing path of a PDU.")]
        IContainers<IPduRRoutingPath> PduRRoutingPath { get; }
    }
}
