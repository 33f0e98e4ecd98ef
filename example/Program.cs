/*
 * Builds a small ECU configuration the way the host tool would and runs the PduR plug-in on it.
 * Module makes the EcuC, CanIf, FrIf, Com and PduR module containers, each owned by the one ECU
 * configuration. Path links a new global PDU in EcuC's collection to a source container and to
 * destination containers of those modules. The routing table is attached to the configuration
 * before the run, because the plug-in reads it from there. Print then walks the filled PduR tree
 * depth first, below the message lines that the run has already written.
 */
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;
using torneTec.SystemDesk.Entities.Topology;
using torneTec.SystemDesk.Libraries.BSWPluginBase;
using torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin;

namespace PduRouterExample
{
    /// <summary>
    /// Does the host tool's part: builds an ECU configuration with a routing table, runs the plug-in
    /// on an empty PduR module configuration and prints what it filled in.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The tests expect the run to copy this id into PduRConfigurationId of
            // PduRGlobalConfig, so 7 should show up in the printed tree.
            EcuInstanceValue ecu = new EcuInstanceValue { Name = "Ecu1", PduRConfigurationId = 7 };
            EcuConfiguration ecuConfiguration = new EcuConfiguration { Name = "Ecu1Configuration", Owner = ecu };
            // Every Path call adds its global PDU here with definition "Pdu"; the qualified names
            // then run /Ecu1/Ecu1Configuration/EcuC/PduCollection/<name>.
            EcuConfigurationContainer pdus = Module(ecuConfiguration, "EcuC").AddSubContainer("PduCollection", "PduCollection");
            ModuleConfiguration canIf = Module(ecuConfiguration, "CanIf");
            ModuleConfiguration frIf = Module(ecuConfiguration, "FrIf");
            ModuleConfiguration com = Module(ecuConfiguration, "Com");

            IPduRoutingTable routingTable = new IPduRoutingTable();
            routingTable.IPduPaths.Add(Path(pdus, "EngineSpeed", IPduDirectionType.UpPath, ComStackModuleType.CanIf, ComStackModuleType.Com,
                                            canIf.AddSubContainer("CanIfRxPdu_EngineSpeed", "CanIfRxPduCfg"),
                                            com.AddSubContainer("ComIPdu_EngineSpeed", "ComIPdu")));
            // Two destination modules are combined as flags: CanIf | FrIf is 8 | 16 = 24, and Path
            // gets one destination container per module.
            routingTable.IPduPaths.Add(Path(pdus, "Lights", IPduDirectionType.DownPath, ComStackModuleType.Com, ComStackModuleType.CanIf | ComStackModuleType.FrIf,
                                            com.AddSubContainer("ComIPdu_Lights", "ComIPdu"),
                                            canIf.AddSubContainer("CanIfTxPdu_Lights", "CanIfTxPduCfg"),
                                            frIf.AddSubContainer("FrIfTxPdu_Lights", "FrIfTxPdu")));
            // A bidirectional CanIf-to-CanIf path is a gateway; the tests expect such a path to
            // draw a message that names it.
            routingTable.IPduPaths.Add(Path(pdus, "Gateway", IPduDirectionType.BidirectionalPath, ComStackModuleType.CanIf, ComStackModuleType.CanIf,
                                            canIf.AddSubContainer("CanIfRxPdu_Gateway", "CanIfRxPduCfg"),
                                            canIf.AddSubContainer("CanIfTxPdu_Gateway", "CanIfTxPduCfg")));
            // This path has no global PDU, no source, no destinations and module flags of 0, so it
            // adds nothing to UsedModules. The tests expect a path like this to be skipped with
            // one warning for its PDU type.
            routingTable.IPduPaths.Add(new IPduPath { PduValue = new NPduValue { Name = "DiagRequest" } });
            ecuConfiguration.IPduRoutingTable = routingTable;

            ModuleConfiguration pduR = Module(ecuConfiguration, "PduR");
            // With SubmitMessages every message reaches MessageForwarder, which prints it to the
            // console during the run.
            new PduRouterBswPlugin().UpdateModuleConfiguration(ecuConfiguration, pduR, PluginMessageMode.SubmitMessages);

            Console.WriteLine();
            Print(pduR, String.Empty);
        }

        private static ModuleConfiguration Module(EcuConfiguration ecuConfiguration, String name)
        {
            // Definition is set to the module's own name, so each module container's definition
            // reads the same as its name.
            return new ModuleConfiguration { Name = name, Owner = ecuConfiguration, Definition = name };
        }

        /// <summary>
        /// A path for a new global PDU of that name, from the source PDU to the destination PDUs.
        /// </summary>
        private static IPduPath Path(EcuConfigurationContainer pdus, String name, IPduDirectionType direction, ComStackModuleType sourceModule,
                                     ComStackModuleType destModules, EcuConfigurationContainer source, params EcuConfigurationContainer[] destinations)
        {
            IPduPath path = new IPduPath
            {
                GlobalPdu = pdus.AddSubContainer(name, "Pdu"),
                SourceIPdu = source,
                PduValue = new IPduValue { Name = name },
                Direction = direction,
                SourceModule = sourceModule,
                DestModules = destModules
            };
            foreach (EcuConfigurationContainer destination in destinations)
            {
                path.DestinationIPdus.Add(destination);
            }

            return path;
        }

        /// <summary>
        /// Indentation grows by four spaces per level, and a null value prints as "null" instead of
        /// an empty text.
        /// </summary>
        private static void Print(EcuConfigurationContainer container, String indent)
        {
            Console.WriteLine("{0}{1} ({2})", indent, container.Name, container.Definition);
            foreach (KeyValuePair<String, Object> value in container.Values)
            {
                Console.WriteLine("{0}    {1} = {2}", indent, value.Key, value.Value ?? "null");
            }

            foreach (EcuConfigurationContainer subContainer in container.SubContainers)
            {
                Print(subContainer, indent + "    ");
            }
        }
    }
}
