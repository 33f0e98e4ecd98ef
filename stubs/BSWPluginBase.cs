// Stand-in for the host tool's API: the helpers that basic software plug-ins share.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.Core.Messages;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;

namespace torneTec.SystemDesk.Libraries.BSWPluginBase
{
    public enum PluginMessageMode
    {
        SubmitMessages,
        SuppressMessages,
    }

    /// <summary>
    /// Submits messages only when the plug-in runs interactive; otherwise drops them.
    /// </summary>
    public class MessageWrapper
    {
        private readonly Boolean runsInteractive;

        public MessageWrapper(Boolean runsInteractive)
        {
            this.runsInteractive = runsInteractive;
        }

        public void Submit(Message message)
        {
            if (this.runsInteractive)
            {
                message.Submit();
            }
        }
    }

    /// <summary>
    /// The names that the modules give to a PDU.
    /// </summary>
    public static class PduHelper
    {
        /// <summary>
        /// PduRSrc_ and the PDU's name, or PduRDest_ and its name when isSource is false.
        /// </summary>
        public static String GetPduRPduName(PduValue pdu, Boolean isSource = true)
        {
            return (isSource ? "PduRSrc_" : "PduRDest_") + pdu.Name;
        }

        public static String GetComIPduName(IPduValue ipdu)
        {
            return "ComIPdu_" + ipdu.Name;
        }
    }

    /// <summary>
    /// Hands out the containers of one list, creating the missing ones. Dispose removes every
    /// container of the list that was not handed out, so the list ends up holding exactly those.
    /// </summary>
    public class SynchronizedContainerList<T> : IDisposable
    {
        #region Member
        private readonly IContainers<T> containers;
        private readonly HashSet<EcuConfigurationContainer> handedOut = new HashSet<EcuConfigurationContainer>();

        #endregion

        public SynchronizedContainerList(IContainers<T> containers)
        {
            this.containers = containers;
        }

        #region Methods

        /// <summary>
        /// The container of that name, created when there is none.
        /// </summary>
        public T CreateOrGetContainer(String name)
        {
            return this.CreateOrGetContainer(name, container => ContainerWrapper.Unwrap(container).Name == name);
        }

        /// <summary>
        /// The first container that matches, or a new one under the name.
        /// </summary>
        public T CreateOrGetContainer(String name, Func<T, Boolean> match)
        {
            T container = this.containers.FirstOrDefault(match);
            if (container == null)
            {
                container = this.containers.Create(name);
            }

            this.handedOut.Add(ContainerWrapper.Unwrap(container));
            return container;
        }

        public void Dispose()
        {
            foreach (T container in this.containers.Where(c => !this.handedOut.Contains(ContainerWrapper.Unwrap(c))).ToList())
            {
                this.containers.Remove(container);
            }
        }

        #endregion
    }
}
