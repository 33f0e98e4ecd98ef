// Stand-in for the host tool's API: the entities of an ECU configuration that the plug-in reads
// (ECU, routing table, PDUs) and the containers that it fills.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;
using torneTec.SystemDesk.Entities.EntityFoundation;
using torneTec.SystemDesk.Entities.EntityFoundation.Collections;

namespace torneTec.SystemDesk.Entities.EntityFoundation
{
    /// <summary>
    /// A named element of the model, owned by another one.
    /// </summary>
    public class Entity
    {
        public String Name { get; set; }

        public Entity Owner { get; set; }

        /// <summary>
        /// The names of the owner chain and this entity, each behind a "/".
        /// </summary>
        public String QualifiedName
        {
            get { return (this.Owner == null ? String.Empty : this.Owner.QualifiedName) + "/" + this.Name; }
        }

        public Boolean IsDeleted { get; private set; }

        public virtual void Delete()
        {
            this.IsDeleted = true;
        }
    }
}

namespace torneTec.SystemDesk.Entities.EntityFoundation.Collections
{
    /// <summary>
    /// References to entities. Count counts every reference, AliveTargets leaves deleted targets out.
    /// </summary>
    public class ReferenceCollection<T> : Collection<T> where T : Entity
    {
        public IEnumerable<T> AliveTargets
        {
            get { return this.Where(target => !target.IsDeleted); }
        }
    }
}

namespace torneTec.SystemDesk.Entities.Communication
{
    public class PduValue : Entity
    {
    }

    public class IPduValue : PduValue
    {
    }

    public class MultiplexedIPduValue : IPduValue
    {
    }

    public class DcmIPduValue : IPduValue
    {
    }

    public class NPduValue : PduValue
    {
    }

    public class NmPduValue : PduValue
    {
    }

    public enum IPduDirectionType
    {
        UpPath,
        DownPath,
        BidirectionalPath,
    }

    [Flags]
    public enum ComStackModuleType
    {
        Com = 1,
        Dcm = 2,
        IPduM = 4,
        CanIf = 8,
        FrIf = 16,
        LinIf = 32,
        CanTp = 64,
        FrTp = 128,
        LinTp = 256,
    }
}

namespace torneTec.SystemDesk.Entities.Topology
{
    public class EcuInstanceValue : Entity
    {
        public Int64? PduRConfigurationId { get; set; }
    }
}

namespace torneTec.SystemDesk.Entities.EcuConfigurations.Core
{
    /// <summary>
    /// A container of an ECU configuration: its parameter values by name and its sub-containers,
    /// each knowing the definition it was made for.
    /// </summary>
    public class EcuConfigurationContainer : Entity
    {
        public String Definition { get; set; }

        public Dictionary<String, Object> Values { get; } = new Dictionary<String, Object>();

        public List<EcuConfigurationContainer> SubContainers { get; } = new List<EcuConfigurationContainer>();

        public EcuConfigurationContainer AddSubContainer(String name, String definition)
        {
            EcuConfigurationContainer container = new EcuConfigurationContainer { Name = name, Owner = this, Definition = definition };
            this.SubContainers.Add(container);
            return container;
        }

        /// <summary>
        /// Marks the container deleted and takes it out of its owner.
        /// </summary>
        public override void Delete()
        {
            base.Delete();
            EcuConfigurationContainer owner = this.Owner as EcuConfigurationContainer;
            if (owner != null)
            {
                owner.SubContainers.Remove(this);
            }
        }
    }
}

namespace torneTec.SystemDesk.Entities.EcuConfigurations
{
    public class EcuConfiguration : Entity
    {
        public IPduRoutingTable IPduRoutingTable { get; set; }
    }

    /// <summary>
    /// The configuration of one module, itself a container.
    /// </summary>
    public class ModuleConfiguration : EcuConfigurationContainer
    {
    }

    /// <summary>
    /// The I-PDU routing table of an ECU configuration.
    /// </summary>
    public class IPduRoutingTable
    {
        public List<IPduPath> IPduPaths { get; } = new List<IPduPath>();

        /// <summary>
        /// Every path's source and destination modules.
        /// </summary>
        public ComStackModuleType UsedModules
        {
            get { return this.IPduPaths.Aggregate((ComStackModuleType)0, (modules, path) => modules | path.SourceModule | path.DestModules); }
        }
    }

    /// <summary>
    /// One routed PDU: its global PDU, where it comes from and where it goes.
    /// </summary>
    public class IPduPath
    {
        public EcuConfigurationContainer GlobalPdu { get; set; }

        public EcuConfigurationContainer SourceIPdu { get; set; }

        public ReferenceCollection<Entity> DestinationIPdus { get; } = new ReferenceCollection<Entity>();

        public PduValue PduValue { get; set; }

        public IPduDirectionType Direction { get; set; }

        public ComStackModuleType SourceModule { get; set; }

        public ComStackModuleType DestModules { get; set; }
    }
}
