namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR
{
    using System.ComponentModel;

    /// <summary>
    /// Destination layer; identifies the target PDU Layer, i.e. the PDU shall be sent to.
    /// </summary>
    [Description("Destination layer; identifies the target PDU Layer, i.e. the PDU shall be sent to.")]
    public enum EnumPduRLayerType
    {
        /// <summary>
        /// CANIF
        /// </summary>
        CANIF,

        /// <summary>
        /// COM
        /// </summary>
        COM,

        /// <summary>
        /// FRIF
        /// </summary>
        FRIF,

        /// <summary>
        /// LINIF
        /// </summary>
        LINIF,
    }
}
