/*
 * Tests that run PduRouterBswPlugin the way the host tool does and check what it writes into an
 * in-memory PduR container. The constructor builds a fresh ECU, configuration, EcuC module and
 * PduR module for every test and clears the static message list, because MessageForwarder keeps
 * messages across tests. AddPath fills the shared routing table, Run starts the plug-in, and
 * RoutingPaths, TrueFlags and Messages turn the results into strings that the assertions compare.
 * The cases cover the general flags and options, the routing paths, a second run, a missing
 * routing table, skipped paths and gateways, unsupported modules and silent mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;
using torneTec.SystemDesk.Entities.Topology;
using torneTec.SystemDesk.Libraries.BSWPluginBase;
using torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin;
using torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.Exceptions;
using torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.Internal;
using torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.torneTec_Sim_3_2_1.PduR;
using Xunit;

namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.Tests
{
    /// <summary>
    /// Runs the plug-in as the host tool does, on a small ECU configuration of each test's own. The
    /// tests read the host's one message list, so they stay in this class and run one by one.
    /// </summary>
    public class PduRouterBswPluginTests
    {
        #region Member
        /// <summary>
        /// The id 5 is expected in PduRGlobalConfig after a run. The second-run test sets it to
        /// null to see the null copied over.
        /// </summary>
        private readonly EcuInstanceValue ecu = new EcuInstanceValue { Name = "Ecu", PduRConfigurationId = 5 };
        private readonly IPduRoutingTable routingTable = new IPduRoutingTable();
        private readonly EcuConfiguration ecuConfiguration;
        private readonly ModuleConfiguration ecuC;
        private readonly ModuleConfiguration pduRConfiguration;

        #endregion

        public PduRouterBswPluginTests()
        {
            // xUnit builds a new instance for each test, so clearing here gives every test an
            // empty list.
            MessageForwarder.SubmittedMessages.Clear();
            // The owner chain gives the qualified names in the expectations: the ECU has no owner,
            // so global PDU Up becomes "" + "/Ecu" + "/Config" + "/EcuC" + "/Up" =
            // /Ecu/Config/EcuC/Up.
            this.ecuConfiguration = new EcuConfiguration { Name = "Config", Owner = this.ecu, IPduRoutingTable = this.routingTable };
            this.ecuC = new ModuleConfiguration { Name = "EcuC", Owner = this.ecuConfiguration };
            this.pduRConfiguration = new ModuleConfiguration { Name = "PduR", Owner = this.ecuConfiguration };
        }

        [Fact]
        public void UpdateFillsGeneralGlobalConfigAndRoutingPaths()
        {
            this.AddPath("Up", IPduDirectionType.UpPath, ComStackModuleType.CanIf, ComStackModuleType.Com, "ComRx_Up");
            this.AddPath("Down", IPduDirectionType.DownPath, ComStackModuleType.Com, ComStackModuleType.CanIf | ComStackModuleType.FrIf,
                         "CanIfTx_Down", "FrIfTx_Down", "XcpTx_Down");
            this.AddPath("Both", IPduDirectionType.BidirectionalPath, ComStackModuleType.CanIf, ComStackModuleType.CanIf, "CanIfTx_Both");
            // The names are in alphabetical order because TrueFlags sorts them and Assert.Equal
            // compares the sequences in order.
            String[] supported = { "PduRCanIfSupport", "PduRComSupport", "PduRFrIfSupport" };
            // The flags are set before the run, so the assertions prove that the run overwrites
            // existing values instead of only filling empty ones.
            IPduRGeneral general = this.HandEditGeneral(supported);

            this.Run(PluginMessageMode.SubmitMessages);

            Assert.Equal(supported, TrueFlags(general));
            // The run clears both options even though HandEditGeneral set them to CAN_IF and 64.
            Assert.Null(general.PduRSingleIf);
            Assert.Equal(0L, general.PduRMemorySize);
            Assert.Equal(5L, this.PduR.PduRGlobalConfig.PduRConfigurationId);
            // Both references point at the global PDU (/Ecu/Config/EcuC/Up), not at the Src_
            // container. The Com destination is named DestCom with ComIPdu_Up from PduHelper.
            // CanIf and FrIf destinations keep the destination PDU's own name, and XcpTx_Down gets
            // no entry.
            Assert.Equal(new[]
            {
                "Up(PduRSrc_Up(HandleId=0 PduRLayerType=CANIF SrcPduRef=/Ecu/Config/EcuC/Up) PduRDest_Up(DestPduRef=/Ecu/Config/EcuC/Up"
                    + " DestCom(DestLayerPduName=ComIPdu_Up PduRLayerType=COM)))",
                "Down(PduRSrc_Down(HandleId=0 PduRLayerType=COM SrcPduRef=/Ecu/Config/EcuC/Down) PduRDest_Down(DestPduRef=/Ecu/Config/EcuC/Down"
                    + " CanIfTx_Down(DestLayerPduName=CanIfTx_Down PduRLayerType=CANIF) FrIfTx_Down(DestLayerPduName=FrIfTx_Down PduRLayerType=FRIF)))",
                "Both(PduRSrc_Both(HandleId=1 PduRLayerType=CANIF SrcPduRef=/Ecu/Config/EcuC/Both) PduRDest_Both(DestPduRef=/Ecu/Config/EcuC/Both"
                    + " CanIfTx_Both(DestLayerPduName=CanIfTx_Both PduRLayerType=CANIF)))",
            }, this.RoutingPaths());
            // The first and last entries come from the started and finished messages around the
            // update. Between them is one message for the gateway path Both.
            Assert.Equal(new[] { "1000 Log PduR", "1002 Dialog Both", "1001 Dialog" }, Messages());
        }

        [Fact]
        public void SecondRunReusesRenamedRoutingPathAndCopiesMissingId()
        {
            this.AddPath("Up", IPduDirectionType.UpPath, ComStackModuleType.CanIf, ComStackModuleType.Com, "ComRx_Up");
            this.Run(PluginMessageMode.SubmitMessages);
            // SetName renames the container itself. The next run must find this path by something
            // other than its name to keep "Renamed".
            this.PduR.PduRGlobalConfig.PduRRoutingTable.PduRRoutingPath.Single().SetName("Renamed");
            this.ecu.PduRConfigurationId = null;

            this.Run(PluginMessageMode.SubmitMessages);

            // Exactly one path remains, still named Renamed, so the second run reused it instead
            // of adding a new PduRDest_-style path beside it.
            Assert.StartsWith("Renamed(PduRSrc_Up(HandleId=0 ", Assert.Single(this.RoutingPaths()));
            // The id is copied even when it is null, so the 5 from the first run is replaced.
            Assert.Null(this.PduR.PduRGlobalConfig.PduRConfigurationId);
        }

        [Fact]
        public void MissingRoutingTableReportsErrorAndLeavesPduREmpty()
        {
            this.ecuConfiguration.IPduRoutingTable = null;

            this.Run(PluginMessageMode.SubmitMessages);

            // The error names the configuration "Config", and the started and finished messages
            // are still submitted around it.
            Assert.Equal(new[] { "1000 Log PduR", "1003 Dialog Config", "1001 Dialog" }, Messages());
            // Without a routing table the run creates nothing under PduR, not even PduRGeneral.
            Assert.Empty(this.pduRConfiguration.SubContainers);
        }

        [Fact]
        public void WarnsOnceAboutGatewaysAsDialogAndOncePerSkippedPduType()
        {
            // Each PDU type is used by three paths, so twelve paths are skipped in all.
            foreach (PduValue pdu in new PduValue[] { new MultiplexedIPduValue(), new DcmIPduValue(), new NPduValue(), new NmPduValue() })
            {
                // Skipped three times per type: without a source, a destination or a global PDU.
                IPduPath noSource = this.AddPath("NoSource", IPduDirectionType.UpPath, ComStackModuleType.Dcm | ComStackModuleType.IPduM,
                                                 ComStackModuleType.CanTp, "CanIfTx");
                noSource.SourceIPdu = null;
                noSource.PduValue = pdu;
                // No destination names are given, so DestinationIPdus stays empty.
                this.AddPath("NoDestination", IPduDirectionType.UpPath, ComStackModuleType.LinIf, ComStackModuleType.FrTp | ComStackModuleType.LinTp).PduValue = pdu;
                // A path with no global PDU and no module flags.
                this.routingTable.IPduPaths.Add(new IPduPath { PduValue = pdu });
            }
            this.AddPath("G1", IPduDirectionType.BidirectionalPath, ComStackModuleType.LinIf, ComStackModuleType.LinIf, "LinIfTx_G1");
            this.AddPath("G2", IPduDirectionType.BidirectionalPath, ComStackModuleType.LinIf, ComStackModuleType.LinIf, "LinIfTx_G2");
            // Skipped paths still count as used modules.
            String[] supported = { "PduRCanTpSupport", "PduRDcmSupport", "PduRFrTpSupport", "PduRIPduMSupport", "PduRLinIfSupport", "PduRLinTpSupport" };
            // The supported flags come from the skipped paths' modules (Dcm, IPduM, CanTp, FrTp,
            // LinTp) plus LinIf from G1 and G2. CanIfTx is only a PDU name, so CanIf stays false.
            IPduRGeneral general = this.HandEditGeneral(supported);

            this.Run(PluginMessageMode.SubmitMessages);

            // There is one 1004 per PDU type despite three skipped paths each, in the order the
            // types first appear. The first gateway gets a dialog and the second only a log entry.
            Assert.Equal(new[] { "1000 Log PduR", "1004 Dialog multiplexed IPDU", "1004 Dialog DCM IPDU", "1004 Dialog NPDU", "1004 Dialog NM PDU",
                                 "1002 Dialog G1", "1002 Log G2", "1001 Dialog" }, Messages());
            // Only the gateways become routing paths, and their HandleIds count 0 and 1.
            Assert.Equal(new[]
            {
                "G1(PduRSrc_G1(HandleId=0 PduRLayerType=LINIF SrcPduRef=/Ecu/Config/EcuC/G1) PduRDest_G1(DestPduRef=/Ecu/Config/EcuC/G1"
                    + " LinIfTx_G1(DestLayerPduName=LinIfTx_G1 PduRLayerType=LINIF)))",
                "G2(PduRSrc_G2(HandleId=1 PduRLayerType=LINIF SrcPduRef=/Ecu/Config/EcuC/G2) PduRDest_G2(DestPduRef=/Ecu/Config/EcuC/G2"
                    + " LinIfTx_G2(DestLayerPduName=LinIfTx_G2 PduRLayerType=LINIF)))",
            }, this.RoutingPaths());
            Assert.Equal(supported, TrueFlags(general));
        }

        /// <summary>
        /// A CanTp module as the source, or among the destinations next to CanIf, must make the run
        /// throw.
        /// </summary>
        [Theory]
        [InlineData(ComStackModuleType.CanTp, ComStackModuleType.Com)]
        [InlineData(ComStackModuleType.Com, ComStackModuleType.CanIf | ComStackModuleType.CanTp)]
        public void UnsupportedSourceOrDestinationModuleThrows(ComStackModuleType sourceModule, ComStackModuleType destModules)
        {
            this.AddPath("Tp", IPduDirectionType.DownPath, sourceModule, destModules, "CanIfTx_Tp");

            PduRouterPluginException thrown = Assert.Throws<PduRouterPluginException>(() => this.Run(PluginMessageMode.SubmitMessages));

            // The host tool rebuilds the exception when it crosses into its own domain.
            DataContractSerializer serializer = new DataContractSerializer(typeof(PduRouterPluginException));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, thrown);
                // The stream is rewound so that ReadObject reads the whole object that WriteObject
                // just wrote.
                stream.Position = 0;
                // The round trip must keep the message, which needs the exception to be
                // serializable with DataContractSerializer.
                Assert.Equal(thrown.Message, ((Exception)serializer.ReadObject(stream)).Message);
            }
        }

        [Fact]
        public void SilentModeSubmitsNoWrappedMessages()
        {
            this.AddPath("Both", IPduDirectionType.BidirectionalPath, ComStackModuleType.CanIf, ComStackModuleType.CanIf, "CanIfTx_Both");
            this.Run(PluginMessageMode.SuppressMessages);
            // The second run without a routing table would report an error if messages were
            // submitted.
            this.ecuConfiguration.IPduRoutingTable = null;
            this.Run(PluginMessageMode.SuppressMessages);

            // No message at all is expected, not even the started, finished or error messages.
            Assert.Empty(MessageForwarder.SubmittedMessages);
            // When called directly with no PduR container and no routing table,
            // UpdatePduRConfiguration must return null instead of throwing.
            Assert.Null(PduRouterConfigPlugin.UpdatePduRConfiguration(this.ecuConfiguration, null, PluginMessageMode.SubmitMessages));
        }

        #region Helpers

        private IPduR PduR
        {
            // Each access wraps the same container again. Values live in the container, so a
            // wrapper taken before the run sees what the run wrote.
            get { return ContainerWrapper.Wrap<IPduR>(this.pduRConfiguration); }
        }

        /// <summary>
        /// Sets the general flags and options by hand, each flag to the opposite of what the run must
        /// give (only the supported ones true), for the run to overwrite.
        /// </summary>
        private IPduRGeneral HandEditGeneral(String[] supported)
        {
            // Reading PduRGeneral through the wrapper finds or adds the sub-container with that
            // definition, so the run starts with a PduRGeneral that already exists.
            IPduRGeneral general = this.PduR.PduRGeneral;
            foreach (PropertyInfo flag in typeof(IPduRGeneral).GetProperties().Where(p => p.PropertyType == typeof(Boolean)))
            {
                // Each Boolean flag gets the opposite of its expected result: true for unsupported
                // flags, false for supported ones.
                flag.SetValue(general, !supported.Contains(flag.Name));
            }
            general.PduRSingleIf = EnumPduRSingleIf.CAN_IF;
            general.PduRMemorySize = 64;
            return general;
        }

        private void Run(PluginMessageMode mode)
        {
            // A new plug-in object for each run; anything that carries over from one run to the
            // next lives only in the containers.
            new PduRouterBswPlugin().UpdateModuleConfiguration(this.ecuConfiguration, this.pduRConfiguration, mode);
        }

        /// <summary>
        /// Adds a path for a new global PDU of that name, with a source PDU and the named destination PDUs.
        /// </summary>
        private IPduPath AddPath(String name, IPduDirectionType direction, ComStackModuleType sourceModule, ComStackModuleType destModules,
                                 params String[] destinations)
        {
            // GlobalPdu and SourceIPdu are two separate EcuC containers, "Up" and "Src_Up", so the
            // expectations can tell which one a reference points at.
            IPduPath path = new IPduPath
            {
                GlobalPdu = this.ecuC.AddSubContainer(name, "Pdu"),
                SourceIPdu = this.ecuC.AddSubContainer("Src_" + name, "Pdu"),
                PduValue = new IPduValue { Name = name },
                Direction = direction,
                SourceModule = sourceModule,
                DestModules = destModules
            };
            foreach (String destination in destinations)
            {
                // Destinations keep the order given, and the expected sub-containers follow that
                // order.
                path.DestinationIPdus.Add(this.ecuC.AddSubContainer(destination, "Pdu"));
            }

            this.routingTable.IPduPaths.Add(path);
            return path;
        }

        /// <summary>
        /// Each routing path as one line: name(values sorted by name, then sub-containers).
        /// </summary>
        private IEnumerable<String> RoutingPaths()
        {
            // PduRGlobalConfig is found by name, and its single sub-container holds the routing
            // paths. Single throws if either lookup does not find exactly one.
            return this.pduRConfiguration.SubContainers.Single(c => c.Name == "PduRGlobalConfig").SubContainers.Single().SubContainers.Select(Render);
        }

        private static String Render(EcuConfigurationContainer container)
        {
            // Values are sorted by key, so HandleId comes before PduRLayerType and SrcPduRef
            // whatever order the run wrote them in.
            IEnumerable<String> values = container.Values.OrderBy(v => v.Key).Select(v => v.Key + "=" + v.Value);
            return container.Name + "(" + String.Join(" ", values.Concat(container.SubContainers.Select(Render))) + ")";
        }

        private static IEnumerable<String> TrueFlags(IPduRGeneral general)
        {
            // Flags are read through the wrapper, and unset ones read as false, so only flags set
            // true are listed.
            return typeof(IPduRGeneral).GetProperties().Where(p => p.PropertyType == typeof(Boolean) && (Boolean)p.GetValue(general)).Select(p => p.Name).OrderBy(n => n);
        }

        private static IEnumerable<String> Messages()
        {
            // Each message becomes its code, its dialog format and its parameter texts joined by
            // spaces, for example "1002 Dialog Both". Link infos are left out.
            return MessageForwarder.SubmittedMessages.Select(m => String.Join(" ", new[] { m.MessageCode.ToString(), m.DialogFormat.ToString() }
                                                                                    .Concat(m.Parameters.Select(p => p.Key))));
        }

        #endregion
    }
}
