namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR
{
    using System.ComponentModel;
    using torneTec.CmnEcuConfigBaseServices;

    /// <summary>
    /// Configuration of the PDU Router module.
    /// </summary>
    [DefinitionRefAttribute("/torneTec_Sim/PduR")]
    [RefinedDefinitionRefAttribute("/AUTOSAR/PduR")]
    public interface IPduR : IModule
    {
        /// <summary>
        /// This container is a subcontainer of PduR and specifies the general configuration parameters of the PDU Router.
        /// </summary>
        [Description("This container is a subcontainer of PduR and specifies the general configuration parameters of the PDU Router.")]
        IPduRGeneral PduRGeneral { get; }

        /// <summary>
        /// This container contains the global configuration parameter of the PduR.
        /// It is a MultipleConfigurationContainer, i.e. this container and its sub-containers exit once per configuration set.
        /// </summary>
        [Description(@"
                                    This container contains the global configuration parameter of the PduR.
                                    It is a MultipleConfigurationContainer, i.e. this container and its sub-containers exit once per configuration set.
                                ")]
        IPduRGlobalConfig PduRGlobalConfig { get; }
    }
}
