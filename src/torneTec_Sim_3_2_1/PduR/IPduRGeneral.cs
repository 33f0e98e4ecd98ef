namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR
{
    using System.ComponentModel;
    using torneTec.CmnEcuConfigBaseServices;

    /// <summary>
    /// This container is a subcontainer of PduR and specifies the general configuration parameters of the PDU Router.
    /// </summary>
    public interface IPduRGeneral : IModuleContainer
    {
        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for CAN interface.
        /// </summary>
        [Description("Configuration parameter to enable or disable PDU Router support for CAN interface.")]
        bool PduRCanIfSupport { get; set; }

        /// <summary>
        /// Specifies if the Can Transport protocol module supports the CancelReceive API or not. Value true the API is supported.
        /// Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
        /// </summary>
        [Description(@"
                                            Specifies if the Can Transport protocol module supports the CancelReceive API or not. Value true the API is supported.
                                            Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
                                        ")]
        bool PduRCanTpCancelReceive { get; set; }

        /// <summary>
        /// This parameter, if set to true, enables the PduR_CanTpChangeParameterRequest Api for CanTp.
        /// Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
        /// </summary>
        [Description(@"
                                            This parameter, if set to true, enables the PduR_CanTpChangeParameterRequest Api for CanTp.
                                            Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
                                        ")]
        bool PduRCanTpChangeParameterRequestApi { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for CAN TP.
        /// Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
        /// </summary>
        [Description(@"
                                            Configuration parameter to enable or disable PDU Router support for CAN TP.
                                            Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
                                        ")]
        bool PduRCanTpSupport { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for COM.
        /// </summary>
        [Description("Configuration parameter to enable or disable PDU Router support for COM.")]
        bool PduRComSupport { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for DCM.
        /// Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
        /// </summary>
        [Description(@"
                                            Configuration parameter to enable or disable PDU Router support for DCM.
                                            Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
                                        ")]
        bool PduRDcmSupport { get; set; }

        /// <summary>
        /// Switches the Development Error Detection and Notification ON or OFF.
        /// </summary>
        [Description("Switches the Development Error Detection and Notification ON or OFF.")]
        bool PduRDevErrorDetect { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for FIFOs as PDU transmit buffers; if PDUR_GATEWAY_OPERATION is disabled, this parameter has to be disabled.
        /// </summary>
        [Description("Configuration parameter to enable or disable PDU Router support for FIFOs as PDU transmit buffers; if PDUR_GATEWAY_OPERATION is disabled, this parameter has to be disabled.")]
        bool PduRFifoTxBufferSupport { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for FlexRay interface.
        /// </summary>
        [Description("Configuration parameter to enable or disable PDU Router support for FlexRay interface.")]
        bool PduRFrIfSupport { get; set; }

        /// <summary>
        /// Specifies if the Flaxray Transport protocol module supports the CancelReceive API or not. Value true the API is supported.
        /// Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
        /// </summary>
        [Description(@"
                                            Specifies if the Flaxray Transport protocol module supports the CancelReceive API or not. Value true the API is supported.
                                            Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
                                        ")]
        bool PduRFrTpCancelReceive { get; set; }

        /// <summary>
        /// This parameter, if set to true, enables the PduR_FrTpChangeParameterRequest Api for FrTp.
        /// Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
        /// </summary>
        [Description(@"
                                            This parameter, if set to true, enables the PduR_FrTpChangeParameterRequest Api for FrTp.
                                            Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
                                        ")]
        bool PduRFrTpChangeParameterRequestApi { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for FlexRay TP.
        /// Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
        /// </summary>
        [Description(@"
                                            Configuration parameter to enable or disable PDU Router support for FlexRay TP.
                                            Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
                                        ")]
        bool PduRFrTpSupport { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router gateway operation; if PDUR_ZERO_COST_OPERATION is enabled, this parameter has to be disabled.
        /// Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
        /// </summary>
        [Description(@"
                                            Configuration parameter to enable or disable PDU Router gateway operation; if PDUR_ZERO_COST_OPERATION is enabled, this parameter has to be disabled.
                                            Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
                                        ")]
        bool PduRGatewayOperation { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for IPDUM; if PDUR_ZERO_COST_OPERATION is enabled, this parameter has to be disabled.
        /// Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
        /// </summary>
        [Description(@"
                                            Configuration parameter to enable or disable PDU Router support for IPDUM; if PDUR_ZERO_COST_OPERATION is enabled, this parameter has to be disabled.
                                            Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
                                        ")]
        bool PduRIPduMSupport { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for LIN interface.
        /// </summary>
        [Description("Configuration parameter to enable or disable PDU Router support for LIN interface.")]
        bool PduRLinIfSupport { get; set; }

        /// <summary>
        /// This parameter, if set to true, enables the PduR_LinTpChangeParameterRequest Api for LinTp.
        /// Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
        /// </summary>
        [Description(@"
                                            This parameter, if set to true, enables the PduR_LinTpChangeParameterRequest Api for LinTp.
                                            Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
                                        ")]
        bool PduRLinTpChangeParameterRequestApi { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for LIN TP.
        /// Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
        /// </summary>
        [Description(@"
                                            Configuration parameter to enable or disable PDU Router support for LIN TP.
                                            Note: This parameter is currently not supported. Setting this value to true will produce an error during code generation phase.
                                        ")]
        bool PduRLinTpSupport { get; set; }

        /// <summary>
        /// Memory size reserved for PDU Router buffers. Only required for gateway operation.
        /// Note: This parameter is currently not supported. The values set will be ignored.
        /// </summary>
        [Description(@"
                                            Memory size reserved for PDU Router buffers. Only required for gateway operation.
                                            Note: This parameter is currently not supported. The values set will be ignored.
                                        ")]
        long PduRMemorySize { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for multicasts from an interface module to upper layer modules or lower layer interface modules; if PDUR_ZERO_COST_OPERATION is enabled, this parameter has to be disabled.
        /// </summary>
        [Description("Configuration parameter to enable or disable PDU Router support for multicasts from an interface module to upper layer modules or lower layer interface modules; if PDUR_ZERO_COST_OPERATION is enabled, this parameter has to be disabled.")]
        bool PduRMulticastFromIfSupport { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for multicasts from a TP module to upper layer modules or lower layer TP modules; if PDUR_ZERO_COST_OPERATION is enabled, this parameter has to be disabled.
        /// Note: This parameter is currently not supported. This value will be ignored.
        /// </summary>
        [Description(@"
                                            Configuration parameter to enable or disable PDU Router support for multicasts from a TP module to upper layer modules or lower layer TP modules; if PDUR_ZERO_COST_OPERATION is enabled, this parameter has to be disabled.
                                            Note: This parameter is currently not supported. This value will be ignored.
                                        ")]
        bool PduRMulticastFromTpSupport { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for multicasts from an upper layer module to interface modules; if PDUR_ZERO_COST_OPERATION is enabled, this parameter has to be disabled.
        /// </summary>
        [Description("Configuration parameter to enable or disable PDU Router support for multicasts from an upper layer module to interface modules; if PDUR_ZERO_COST_OPERATION is enabled, this parameter has to be disabled.")]
        bool PduRMulticastToIfSupport { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for multicasts from an upper layer module to TP modules; if PDUR_ZERO_COST_OPERATION is enabled, this parameter has to be disabled.
        /// Note: This parameter is currently not supported. This value will be ignored.
        /// </summary>
        [Description(@"
                                            Configuration parameter to enable or disable PDU Router support for multicasts from an upper layer module to TP modules; if PDUR_ZERO_COST_OPERATION is enabled, this parameter has to be disabled.
                                            Note: This parameter is currently not supported. This value will be ignored.
                                        ")]
        bool PduRMulticastToTpSupport { get; set; }

        /// <summary>
        /// Configuration parameter to enable or disable PDU Router support for single buffers as PDU transmit buffers; if PDUR_GATEWAY_OPERATION is disabled, this parameter has to be disabled.
        /// Note: This parameter is currently not supported. This value will be ignored.
        /// </summary>
        [Description(@"
                                            Configuration parameter to enable or disable PDU Router support for single buffers as PDU transmit buffers; if PDUR_GATEWAY_OPERATION is disabled, this parameter has to be disabled.
                                            Note: This parameter is currently not supported. This value will be ignored.
                                        ")]
        bool PduRSbTxBufferSupport { get; set; }

        /// <summary>
        /// Single interface module in case zero cost operation is enabled (PDUR_ZERO_COST_OPERATION).
        /// </summary>
        [Description("Single interface module in case zero cost operation is enabled (PDUR_ZERO_COST_OPERATION).")]
        EnumPduRSingleIf? PduRSingleIf { get; set; }

        /// <summary>
        /// Activates/Deactivates the Version Info API.
        /// </summary>
        [Description("Activates/Deactivates the Version Info API.")]
        bool PduRVersionInfoApi { get; set; }

        /// <summary>
        /// All routing paths are implicitly defined and the communication modules directly above or below the PDU Router shall directly call each other without using PDU Router functions (zero cost operation). The configuration parameters PDUR_SINGLE_IF and PDUR_SINGLE_TP are used to specify the related lower layer module.
        /// </summary>
        [Description("All routing paths are implicitly defined and the communication modules directly above or below the PDU Router shall directly call each other without using PDU Router functions (zero cost operation). The configuration parameters PDUR_SINGLE_IF and PDUR_SINGLE_TP are used to specify the related lower layer module.")]
        bool PduRZeroCostOperation { get; set; }
    }
}
