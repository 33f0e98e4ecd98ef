namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Single interface module in case zero cost operation is enabled (PDUR_ZERO_COST_OPERATION).
    /// </summary>
    [Description("Single interface module in case zero cost operation is enabled (PDUR_ZERO_COST_OPERATION).")]
    public enum EnumPduRSingleIf
    {
        /// <summary>
        /// CAN_IF
        /// </summary>
        CAN_IF,

        /// <summary>
        /// FR_IF
        /// </summary>
        FR_IF,

        /// <summary>
        /// LIN_IF
        /// </summary>
        LIN_IF,
    }
}
