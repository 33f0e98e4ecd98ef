/*
 * Defines the messages the PduR plugin reports: one error, two warnings and two info messages.
 * Each constructor sets the same module name and main and sub module numbers, its own message code
 * from 1000 to 1004 and a display format, then adds parameters. Messages about an entity pass that
 * entity's name together with link info encoded from the entity.
 */
using System;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Messages;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;

namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.Messages
{
    public class IPduRoutingTableNotSetErrorMessage : ErrorMessage
    {
        public IPduRoutingTableNotSetErrorMessage(EcuConfiguration ecuConfiguration)
        {
            ModuleName = "PduRouterPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 150;
            DialogFormat = DialogFormat.Dialog;
            MessageCode = 1003;

            // The routing table is missing, so the message points at the ECU configuration, the
            // nearest entity that can be linked.
            string linkInfo = MessageForwarder.EncodeParameterLinkInfo("entity", ecuConfiguration);
            AddParameter(ecuConfiguration.Name, linkInfo);
        }
    }

    public class GatewayNotSupportedWarningMessage : WarningMessage
    {
        public GatewayNotSupportedWarningMessage(PduValue ipdu)
        {
            ModuleName = "PduRouterPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 150;
            // Dialog is only the default: UpdateRoutingTable switches this warning to Log for
            // every bidirectional path after the first.
            DialogFormat = DialogFormat.Dialog;
            MessageCode = 1002;

            string linkInfo = MessageForwarder.EncodeParameterLinkInfo("entity", ipdu);
            AddParameter(ipdu.Name, linkInfo);
        }
    }

    public class PduTypeNotSupportedWarningMessage : WarningMessage
    {
        public PduTypeNotSupportedWarningMessage(String pduType)
        {
            ModuleName = "PduRouterPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 150;
            DialogFormat = DialogFormat.Dialog;
            MessageCode = 1004;

            // Only the PDU kind text is passed, without link info, since no entity is given.
            AddParameter(pduType);
        }
    }

    public class UpdatePduRFinishedInfoMessage : InfoMessage
    {
        public UpdatePduRFinishedInfoMessage()
        {
            ModuleName = "PduRouterPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 150;
            DialogFormat = DialogFormat.Dialog;
            MessageCode = 1001;
        }
    }

    public class UpdatePduRStartedInfoMessage : InfoMessage
    {
        public UpdatePduRStartedInfoMessage(ModuleConfiguration pduRConfiguration)
        {
            ModuleName = "PduRouterPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 150;
            // The start message goes to the log rather than a dialog, unlike the other four
            // messages.
            DialogFormat = DialogFormat.Log;
            MessageCode = 1000;


            string linkInfo = MessageForwarder.EncodeParameterLinkInfo("entity", pduRConfiguration);
            AddParameter(pduRConfiguration.Name, linkInfo);
        }
    }

}
