namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR
{
    using System.ComponentModel;
    using torneTec.CmnEcuConfigBaseServices;

    /// <summary>
    /// This container is a subcontainer of PduRRoutingPath and specifies the source of the PDU to be routed.
    /// </summary>
    public interface IPduRSrcPdu : IModuleContainer
    {
        /// <summary>
        /// PDU identifier assigned by PDU Router.
        /// </summary>
        [Description("PDU identifier assigned by PDU Router.")]
        long HandleId { get; set; }

        /// <summary>
        /// Source layer; identifies the source PDU Layer, i.e. the PDU will be received from.
        /// </summary>
        [Description("Source layer; identifies the source PDU Layer, i.e. the PDU will be received from.")]
        EnumPduRLayerType PduRLayerType { get; set; }

        /// <summary>
        /// Source PDU reference; reference to unique PDU identifier which shall be used for the requested PDU Router operation.
        /// </summary>
        [Description("Source PDU reference; reference to unique PDU identifier which shall be used for the requested PDU Router operation.")]
        string SrcPduRef { get; set; }
    }
}
