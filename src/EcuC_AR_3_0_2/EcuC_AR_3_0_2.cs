using System.Collections.Generic; 
using torneTec.CmnEcuConfigBaseServices; 
using System.Xml.Serialization; 
using System.ComponentModel;
using System.Collections;

namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.EcuC_AR_3_0_2
{ 
    //======================================================================
    // Generated Basic SW interfaces for PduRouterPlugin
    //======================================================================
 
  /// <summary>
  /// AUTOSAR module EcuC
  /// </summary>
  [DefinitionRefAttribute("/torneTec_Sim/EcuC")]
  public interface IEcuC : IModule
  {
   /// <summary>
   /// Collection of all Pdu objects flowing through the Com-Stack.
   /// </summary>
   [Description("Collection of all Pdu objects flowing through the Com-Stack.")]
   IContainers<IPduCollection> PduCollection { get; }

  };
  
  /// <summary>
  /// A type of the container element IPdu
  /// </summary>
  public interface IPdu : IModuleContainer {
   /// <summary>
   /// Length in bits of the Pdu.
   /// </summary>
   [Description("Length in bits of the Pdu.")]
   long PduLength { get; set; }
   /// <summary>
   /// Optional reference to the PduToFrameMapping from the SystemTemplate which this Pdu represents.
   /// </summary>
   [Description("Optional reference to the PduToFrameMapping from the SystemTemplate which this Pdu represents.")]
   string SysTPduToFrameMappingRef { get; set; }
  }
  
  /// <summary>
  /// A type of the container element IPduCollection
  /// </summary>
  public interface IPduCollection : IModuleContainer {
   /// <summary>
   /// One Pdu flowing through the COM-Stack.
   /// This Pdu is used by all Com-Stack modules to agree on referencing the same Pdu.
   /// </summary>
   [Description("\r\n                                            One Pdu flowing through the COM-Stack.\r\n                                            This Pdu is used by all Com-Stack modules to aggree on referencing the same Pdu.\r\n                                        ")]
   IContainers<IPdu> Pdu { get; }

  };
}
