/*
 * Fills a PduR module configuration from the ECU configuration's IPdu routing table. The static
 * UpdatePduRConfiguration builds a short-lived instance holding the ECU configuration, its owning
 * ECU instance and a message wrapper. It then runs two steps in a fixed order: UpdatePduRGeneral
 * derives the module-support switches from the table's used modules, and UpdatePduRGlobalConfig
 * copies the configuration id and rebuilds the routing paths. Each complete IPdu path becomes one
 * routing path with a source PDU, one destination PDU and per-module destination configs, with
 * receive and transmit handle ids drawn from two counters that restart at 0 on each run. Problems
 * with single paths are reported as warnings, while unsupported source or destination modules
 * abort the run with PduRouterPluginException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.CmnEcuConfigBaseServices; 
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Exceptions;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;
using torneTec.SystemDesk.Entities.EntityFoundation.Collections;
using torneTec.SystemDesk.Entities.Topology;
using torneTec.SystemDesk.Libraries.BSWPluginBase;
using torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.Exceptions;
using torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.Messages;
using torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR;

namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.Internal
{
    public class PduRouterConfigPlugin
    {
        #region Member
        /// <summary>
        /// PduR configuration being written; set once per run by the private
        /// UpdatePduRConfiguration before any update step reads it.
        /// </summary>
        private IPduR pdurWrapper;
        /// <summary>
        /// ECU instance that owns the ECU configuration; source of the configuration id written
        /// into the PduR global config.
        /// </summary>
        private EcuInstanceValue ecu;
        private EcuConfiguration ecuConfiguration;
        /// <summary>
        /// Receives every error and warning of the run; its constructor argument is fixed once,
        /// when the instance is built.
        /// </summary>
        private readonly MessageWrapper messageWrapper;
        /// <summary>
        /// Next handle id for routing paths whose direction is not DownPath; it grows by one for
        /// each such path processed, so ids within one run are consecutive.
        /// </summary>
        private long currentRxHandleId;
        /// <summary>
        /// Next handle id for DownPath sources; counted separately from the receive ids, so a
        /// receive source and a transmit source can both carry id 0.
        /// </summary>
        private long currentTxHandleId;

        #endregion

        #region Constructor

        /// <summary>
        /// Private, and in the shown code called only by the static entry point, which also sets
        /// the ECU fields the update steps need.
        /// </summary>
        private PduRouterConfigPlugin(Boolean runsInteractive)
        {
            this.messageWrapper = new MessageWrapper(runsInteractive);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null without touching anything when no PduR configuration is given; otherwise it
        /// returns the same object, updated in place. The message wrapper is given true only when
        /// mode is SubmitMessages.
        /// </summary>
        public static IPduR UpdatePduRConfiguration(EcuConfiguration ecuConfiguration, IPduR pduR, PluginMessageMode mode)
        {
            if (pduR != null)
            {
                PduRouterConfigPlugin plugin = new PduRouterConfigPlugin(mode == PluginMessageMode.SubmitMessages)
                {
                    ecuConfiguration = ecuConfiguration,
                    ecu = ecuConfiguration.Owner as EcuInstanceValue
                };

                return plugin.UpdatePduRConfiguration(pduR);
            }

            return null;
        }

        /// <summary>
        /// Stores pduR in pdurWrapper before running the update, because every update step reads
        /// the configuration from that field rather than from a parameter.
        /// </summary>
        private IPduR UpdatePduRConfiguration(IPduR pduR)
        {
            if (pduR == null)
            {
                throw new ArgumentNullException("pduR");
            }

            pdurWrapper = pduR;
            InternalUpdatePduRConfiguration();

            return pduR;
        }
        
        /// <summary>
        /// Entry point for BSW Configuration. Gets all Ids and General Config.
        /// </summary>
        private void InternalUpdatePduRConfiguration()
        {
            // Checked first because both UpdatePduRGeneral and UpdateRoutingTable read the routing
            // table; when it is missing, an error is submitted and the PduR configuration is
            // returned unchanged.
            if (ecuConfiguration.IPduRoutingTable == null)
            {
                this.messageWrapper.Submit(new IPduRoutingTableNotSetErrorMessage(this.ecuConfiguration));
                return;
            }
            
            this.currentRxHandleId = this.currentTxHandleId = 0; // Ids start with 0

            // The handle counters reset above are used only by the routing-table step;
            // UpdatePduRGeneral reads just the used-module flags.
            UpdatePduRGeneral();
            UpdatePduRGlobalConfig();
        }

        /// <summary>
        /// Sets given values.
        /// </summary>
        private void UpdatePduRGlobalConfig()
        {
            // PduRGlobalConfig
            var globalConfiguration = pdurWrapper.PduRGlobalConfig;
            // The configuration id comes from the owning ECU instance, not from the ECU
            // configuration itself.
            globalConfiguration.PduRConfigurationId = this.ecu.PduRConfigurationId;

            UpdateRoutingTable();
        }

        /// <summary>
        /// Updates the MulicastIf/Tp routing paths and the path to the global PDU as source for it.
        /// </summary>
        private void UpdateRoutingTable()
        {
            // Becomes true after the first gateway warning, so later bidirectional paths log their
            // warning instead of opening another dialog.
            Boolean warningDisplayed = false;
            // One flag per unsupported PDU kind: each kind is warned about at most once per run,
            // however many incomplete paths of that kind occur.
            Boolean warnUnsupportedMultiplexedIPdu = false;
            Boolean warnUnsupportedDcmIPdu = false;
            Boolean warnUnsupportedNPdu = false;
            Boolean warnUnsupportedNmPdu = false;

            // All routing paths of the run are created or reused through this list, which wraps
            // the PduR routing-path containers for the whole loop.
            using (var pduRRoutingPath = new SynchronizedContainerList<IPduRRoutingPath>(this.pdurWrapper.PduRGlobalConfig.PduRRoutingTable.PduRRoutingPath))
            {
                foreach (IPduPath path in ecuConfiguration.IPduRoutingTable.IPduPaths)
                {
                    // Paths without a global PDU, a source IPdu or at least one destination are
                    // skipped; if their PDU is multiplexed, DCM, NPDU or NM, a type warning is
                    // also submitted. Incomplete paths of any other kind are skipped without a
                    // message.
                    if (path.GlobalPdu == null || path.SourceIPdu == null || path.DestinationIPdus.Count == 0)
                    {
                        
                        if (warnUnsupportedMultiplexedIPdu == false)
                        {
                            if (path.PduValue is MultiplexedIPduValue)
                            {
                                this.messageWrapper.Submit(new PduTypeNotSupportedWarningMessage("multiplexed IPDU"));
                                warnUnsupportedMultiplexedIPdu = true;
                            }
                        }

                        if (warnUnsupportedDcmIPdu == false)
                        {
                            if (path.PduValue is DcmIPduValue)
                            {
                                this.messageWrapper.Submit(new PduTypeNotSupportedWarningMessage("DCM IPDU"));
                                warnUnsupportedDcmIPdu = true;
                            }
                        }

                        if (warnUnsupportedNPdu == false)
                        {
                            if (path.PduValue is NPduValue)
                            {
                                this.messageWrapper.Submit(new PduTypeNotSupportedWarningMessage("NPDU"));
                                warnUnsupportedNPdu = true;
                            }
                        }

                        if (warnUnsupportedNmPdu == false)
                        {
                            if (path.PduValue is NmPduValue)
                            {
                                this.messageWrapper.Submit(new PduTypeNotSupportedWarningMessage("NM PDU"));
                                warnUnsupportedNmPdu = true;
                            }
                        }
                        
                        continue;
                    }

                    // Bidirectional paths are still configured below; they only add a warning.
                    // Example: three such paths give one dialog warning followed by two logged
                    // ones.
                    if (path.Direction == IPduDirectionType.BidirectionalPath)
                    {
                        GatewayNotSupportedWarningMessage warning =
                            new GatewayNotSupportedWarningMessage(path.PduValue)
                            {
                                DialogFormat = warningDisplayed ? DialogFormat.Log : DialogFormat.Dialog
                            };
                        this.messageWrapper.Submit(warning);
                        warningDisplayed = true;
                    }

                    // The container is looked up or created under the global PDU's name, with
                    // IsRoutingPathForGlobalPdu as the match test for routing paths already
                    // present.
                    IPduRRoutingPath currentPath = pduRRoutingPath.CreateOrGetContainer(path.GlobalPdu.Name, 
                                                                                        routingPath => IsRoutingPathForGlobalPdu(routingPath, path));
                    
                    // Set on every run, so a reused routing path takes the name derived from the
                    // current path's PDU.
                    currentPath.PduRSrcPdu.SetName(PduHelper.GetPduRPduName(path.PduValue));

                    // Every path except DownPath takes a receive id. Example: paths in the order
                    // up, down, bidirectional, down get receive ids 0 and 1 and transmit ids 0 and
                    // 1.
                    currentPath.PduRSrcPdu.HandleId = path.Direction != IPduDirectionType.DownPath ? currentRxHandleId++ : currentTxHandleId++;
                    // Throws PduRouterPluginException for a source module other than Com, CanIf,
                    // FrIf or LinIf, ending the run.
                    currentPath.PduRSrcPdu.PduRLayerType = ConvertToSrcLayer(path.SourceModule);
                    // Both source and destination reference the global PDU's qualified name;
                    // IsRoutingPathForGlobalPdu relies on this reference ending in the global
                    // PDU's name to find the path again.
                    currentPath.PduRSrcPdu.SrcPduRef = path.GlobalPdu.QualifiedName;

                    using (var destinationPdu = new SynchronizedContainerList<IPduRDestPdu>(currentPath.PduRDestPdu))
                    {
                        String ipduName = PduHelper.GetPduRPduName(path.PduValue, false);
                        // One destination PDU per routing path, named from the path's PDU; its
                        // per-module destination configs are filled by ConfigureDestModules.
                        IPduRDestPdu currentDestPdu = destinationPdu.CreateOrGetContainer(ipduName);

                        currentDestPdu.DestPduRef = path.GlobalPdu.QualifiedName;

                        ConfigureDestModules(currentDestPdu, path);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the values of PduRGeneral with fix and collected values.
        /// </summary>
        private void UpdatePduRGeneral()
        {
            // Each support switch mirrors one flag of the routing table's used modules, so a
            // module not in UsedModules is switched off explicitly rather than left at its
            // previous value.
            IPduRGeneral pdurGeneral = pdurWrapper.PduRGeneral;

            Int32 upperLayerCount = 0;
            Int32 interfaceCount = 0;
            Int32 transportProtocolCount = 0;

            if (ecuConfiguration.IPduRoutingTable.UsedModules.HasFlag(ComStackModuleType.Com))
            {
                pdurGeneral.PduRComSupport = true;
                ++upperLayerCount;
            }
            else
            {
                pdurGeneral.PduRComSupport = false;
            }

            if (ecuConfiguration.IPduRoutingTable.UsedModules.HasFlag(ComStackModuleType.Dcm))
            {
                pdurGeneral.PduRDcmSupport = true;
                ++upperLayerCount;
            }
            else
            {
                pdurGeneral.PduRDcmSupport = false;
            }

            pdurGeneral.PduRIPduMSupport = ecuConfiguration.IPduRoutingTable.UsedModules.HasFlag(ComStackModuleType.IPduM);

            if (ecuConfiguration.IPduRoutingTable.UsedModules.HasFlag(ComStackModuleType.CanIf))
            {
                pdurGeneral.PduRCanIfSupport = true;
                ++interfaceCount;
            }
            else
            {
                pdurGeneral.PduRCanIfSupport = false;
            }

            if (ecuConfiguration.IPduRoutingTable.UsedModules.HasFlag(ComStackModuleType.FrIf))
            {
                pdurGeneral.PduRFrIfSupport = true;
                ++interfaceCount;
            }
            else
            {
                pdurGeneral.PduRFrIfSupport = false;
            }

            if (ecuConfiguration.IPduRoutingTable.UsedModules.HasFlag(ComStackModuleType.LinIf))
            {
                pdurGeneral.PduRLinIfSupport = true;
                ++interfaceCount;
            }
            else
            {
                pdurGeneral.PduRLinIfSupport = false;
            }

            if (ecuConfiguration.IPduRoutingTable.UsedModules.HasFlag(ComStackModuleType.CanTp))
            {
                pdurGeneral.PduRCanTpSupport = true;
                ++transportProtocolCount;
            }
            else
            {
                pdurGeneral.PduRCanTpSupport = false;
            }

            if (ecuConfiguration.IPduRoutingTable.UsedModules.HasFlag(ComStackModuleType.FrTp))
            {
                pdurGeneral.PduRFrTpSupport = true;
                ++transportProtocolCount;
            }
            else
            {
                pdurGeneral.PduRFrTpSupport = false;
            }

            if (ecuConfiguration.IPduRoutingTable.UsedModules.HasFlag(ComStackModuleType.LinTp))
            {
                pdurGeneral.PduRLinTpSupport = true;
                ++transportProtocolCount;
            }
            else
            {
                pdurGeneral.PduRLinTpSupport = false;
            }

            // All remaining options are forced to fixed values, overwriting what the configuration
            // held: error detection, version API, multicast, cancel and change-parameter APIs,
            // zero-cost and gateway operation and both Tx buffer variants are off, PduRSingleIf is
            // cleared and the memory size is 0.
            pdurGeneral.PduRDevErrorDetect = false;
            pdurGeneral.PduRVersionInfoApi = false;
            pdurGeneral.PduRMulticastFromIfSupport = false;
            pdurGeneral.PduRMulticastFromTpSupport = false;
            pdurGeneral.PduRMulticastToIfSupport = false;
            pdurGeneral.PduRMulticastToTpSupport = false;
            pdurGeneral.PduRCanTpCancelReceive = false;
            pdurGeneral.PduRCanTpChangeParameterRequestApi = false;
            pdurGeneral.PduRFrTpCancelReceive = false;
            pdurGeneral.PduRFrTpChangeParameterRequestApi = false;
            pdurGeneral.PduRLinTpChangeParameterRequestApi = false;
            pdurGeneral.PduRZeroCostOperation = false;
            pdurGeneral.PduRSingleIf = null;
            pdurGeneral.PduRGatewayOperation = false;
            pdurGeneral.PduRMemorySize = 0L;
            pdurGeneral.PduRFifoTxBufferSupport = false;
            pdurGeneral.PduRSbTxBufferSupport = false;            
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Matches when the source layer equals the path's converted source module and the source
        /// reference ends with a slash plus the global PDU's name. Example: reference "/Pdus/Speed"
        /// matches global PDU Speed, while "/Pdus/MaxSpeed" does not, because the slash is part of
        /// the suffix. A missing source PDU or an empty reference never matches.
        /// </summary>
        private static Boolean IsRoutingPathForGlobalPdu(IPduRRoutingPath routingPath, IPduPath ipduPath)
        {
            if (routingPath.PduRSrcPdu != null && 
                routingPath.PduRSrcPdu.PduRLayerType == ConvertToSrcLayer(ipduPath.SourceModule) &&
                !String.IsNullOrEmpty(routingPath.PduRSrcPdu.SrcPduRef) &&
                routingPath.PduRSrcPdu.SrcPduRef.EndsWith("/" + ipduPath.GlobalPdu.Name))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts SystemDesk source module type to AUTOSAR enum type
        /// </summary>
        private static EnumPduRLayerType ConvertToSrcLayer(ComStackModuleType srcModule)
        {
            switch (srcModule)
            {
                case ComStackModuleType.Com:
                    return EnumPduRLayerType.COM;
                case ComStackModuleType.CanIf:
                    return EnumPduRLayerType.CANIF;
                case ComStackModuleType.FrIf:
                    return EnumPduRLayerType.FRIF;
                case ComStackModuleType.LinIf:
                    return EnumPduRLayerType.LINIF;
                default:
                    throw new PduRouterPluginException("Unsupported source module used in IPduPath");
            }
        }

        /// <summary>
        /// Converts SystemDesk destination module and their destinations to AUTOSAR types and names.
        /// </summary>
        private static void ConfigureDestModules(IPduRDestPdu destPdu, IPduPath ipduPath)
        {
            using (var destPduConfig = new SynchronizedContainerList<IPduRDestPduConfig>(destPdu.PduRDestPduConfig))
            {
                // Collects the destination flags handled below; zero means none so far.
                ComStackModuleType destModule = 0;

                if (ipduPath.DestModules.HasFlag(ComStackModuleType.Com))
                {
                    destModule |= ComStackModuleType.Com;

                    // The Com destination always uses the fixed container name DestCom and takes
                    // its layer PDU name from the path's PDU viewed as an IPdu value.
                    IPduRDestPduConfig currentConfig = destPduConfig.CreateOrGetContainer("DestCom");
                    
                    currentConfig.PduRLayerType = EnumPduRLayerType.COM;
                    currentConfig.DestLayerPduName = PduHelper.GetComIPduName(ipduPath.PduValue as IPduValue);
                }

                if (ipduPath.DestModules.HasFlag(ComStackModuleType.CanIf))
                {
                    destModule |= ComStackModuleType.CanIf;

                    // One config for each alive destination container whose name starts with
                    // CanIf, compared case-sensitively; with no such container the flag still
                    // counts as handled, but no config is added.
                    foreach (EcuConfigurationContainer ipdu in ipduPath.DestinationIPdus.AliveTargets.OfType<EcuConfigurationContainer>().Where(ipdu => ipdu.Name.StartsWith("CanIf", StringComparison.InvariantCulture)))
                    {
                        // The destination container's own name serves as both the config's
                        // container name and its layer PDU name.
                        IPduRDestPduConfig currentConfig = destPduConfig.CreateOrGetContainer(ipdu.Name);

                        currentConfig.PduRLayerType = EnumPduRLayerType.CANIF;
                        currentConfig.DestLayerPduName = ipdu.Name;
                    }
                }

                if (ipduPath.DestModules.HasFlag(ComStackModuleType.LinIf))
                {
                    destModule |= ComStackModuleType.LinIf;

                    // Same pattern for LinIf, so a single path can get configs for several
                    // interface modules.
                    foreach (EcuConfigurationContainer ipdu in ipduPath.DestinationIPdus.AliveTargets.OfType<EcuConfigurationContainer>().Where(ipdu => ipdu.Name.StartsWith("LinIf", StringComparison.InvariantCulture)))
                    {
                        IPduRDestPduConfig currentConfig = destPduConfig.CreateOrGetContainer(ipdu.Name);

                        currentConfig.PduRLayerType = EnumPduRLayerType.LINIF;
                        currentConfig.DestLayerPduName = ipdu.Name;
                    }
                }

                if (ipduPath.DestModules.HasFlag(ComStackModuleType.FrIf))
                {
                    destModule |= ComStackModuleType.FrIf;

                    foreach (EcuConfigurationContainer ipdu in ipduPath.DestinationIPdus.AliveTargets.OfType<EcuConfigurationContainer>().Where(ipdu => ipdu.Name.StartsWith("FrIf", StringComparison.InvariantCulture)))
                    {
                        IPduRDestPduConfig currentConfig = destPduConfig.CreateOrGetContainer(ipdu.Name);

                        currentConfig.PduRLayerType = EnumPduRLayerType.FRIF;
                        currentConfig.DestLayerPduName = ipdu.Name;
                    }
                }

                // Any flag not collected above is unsupported. Example: DestModules Com|CanTp
                // leaves CanTp after masking out Com and throws, after the Com config has already
                // been written.
                if ((ipduPath.DestModules & ~destModule) != 0)
                {
                    throw new PduRouterPluginException("Unsupported destination module used in IPduPath");
                }
            }
        }

        #endregion
    }
}
