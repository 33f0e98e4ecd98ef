using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Libraries.BSWPluginBase;
using torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.Internal;
using torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.Messages;
using torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR;

namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin
{
    /// <summary>
    /// The class that the host tool calls to update the PduR module configuration of one ECU
    /// configuration.
    /// </summary>
    public class PduRouterBswPlugin
    {
        #region Methods

        /// <summary>
        /// Fills pduRConfiguration from the routing table of ecuConfiguration, between a started
        /// and a finished message. Messages are submitted only when mode is SubmitMessages.
        /// </summary>
        public void UpdateModuleConfiguration(EcuConfiguration ecuConfiguration, ModuleConfiguration pduRConfiguration, PluginMessageMode mode)
        {
            MessageWrapper messageWrapper = new MessageWrapper(mode == PluginMessageMode.SubmitMessages);
            messageWrapper.Submit(new UpdatePduRStartedInfoMessage(pduRConfiguration));

            PduRouterConfigPlugin.UpdatePduRConfiguration(ecuConfiguration, ContainerWrapper.Wrap<IPduR>(pduRConfiguration), mode);

            messageWrapper.Submit(new UpdatePduRFinishedInfoMessage());
        }

        #endregion
    }
}
