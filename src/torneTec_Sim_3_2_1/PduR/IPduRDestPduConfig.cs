namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR
{
    using System.ComponentModel;
    using torneTec.CmnEcuConfigBaseServices;

    /// <summary>
    /// This container is a subcontainer of PduRDestPdu and specifies the destination layer of the PDU to be routed.
    /// </summary>    
    public interface IPduRDestPduConfig : IModuleContainer
    {
        /// <summary>
        /// Destination layer; identifies the target PDU name.
        /// </summary>
        [Description("Destination layer; identifies the target PDU name.")]
        string DestLayerPduName { get; set; }

        /// <summary>
        /// Destination layer; identifies the target PDU Layer, i.e. the PDU shall be sent to.
        /// </summary>
        [Description("Destination layer; identifies the target PDU Layer, i.e. the PDU shall be sent to.")]
        EnumPduRLayerType PduRLayerType { get; set; }
    }
}
